/*
 * A WinForms user control that edits the properties of a date part across six tabs: date settings,
 * font, fill, stroke, shadow and block. Assigning Parts stores the part and calls
 * InitializeProperty, which loads every page from it while _initializing is set, so most change
 * handlers do not write the loaded values back. After that, each handler copies its control's
 * value straight onto the part. Font, fill, stroke, shadow fill and block editing are handled by
 * child panels that the constructor creates and docks into the tab pages. The hidden culture combo
 * box drives the format list: choosing a culture rebuilds a map from sample display strings to
 * patterns, and choosing a list entry stores the pattern and a culture with a matching calendar on
 * the part.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Text;
using EvvoDex.Pstyle.Parts.Text;
using EvvoDex.CustomControl.Fx20;
using Color = System.Drawing.Color;
using ConfigSettings = EvvoDex.Core.Common.ConfigSettings;

namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    /// 日付のプロパティ編集コントロールを表します。
    /// </summary>
    public class DateProperty : System.Windows.Forms.UserControl
    {
        // メンバ変数の宣言
        private System.ComponentModel.IContainer components;//リソース

        /// <summary>
        /// Hosts the six pages in the order date, font, fill, stroke, shadow, block.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage datePage;
        private System.Windows.Forms.TabPage fontPage;
        private System.Windows.Forms.TabPage fillPage;
        private System.Windows.Forms.TabPage strokePage;
        private System.Windows.Forms.TabPage blockPage;
        /// <summary>
        /// Supplies only the time of day; dateTimePicker_ValueChanged takes the calendar date from
        /// datePicker.
        /// </summary>
        private System.Windows.Forms.DateTimePicker timePicker;
        /// <summary>
        /// Limited by the designer to years 1900 through 2200, so a part's DateTime outside that
        /// span cannot be shown here.
        /// </summary>
        private System.Windows.Forms.DateTimePicker datePicker;
        private System.Windows.Forms.NumericUpDown offsetYears;
        private System.Windows.Forms.NumericUpDown offsetDays;
        private System.Windows.Forms.NumericUpDown offsetMonths;
        /// <summary>
        /// When checked, it enables the three offset spinners and maps to DateTimeSpecified.Offset.
        /// </summary>
        private System.Windows.Forms.RadioButton Offset;
        /// <summary>
        /// Hidden by the designer; it maps to DateTimeSpecified.Fixed.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton;
        private System.Windows.Forms.ListBox formatListBox;
        /// <summary>
        /// Hidden by the designer, yet its selection still rebuilds the format list and supplies
        /// the culture that is stored with a format.
        /// </summary>
        private System.Windows.Forms.ComboBox cultureComboBox;
        private System.Windows.Forms.Button currentButton;
		private System.Windows.Forms.GroupBox groupBox4;
		/// <summary>
		/// With radioUpdate_not, it sets DateUpdateTiming to Printing or Non.
		/// </summary>
		private System.Windows.Forms.RadioButton radioUpdate_print;
		private System.Windows.Forms.RadioButton radioUpdate_not;
        private System.Windows.Forms.TabPage shadowPage;
        private System.Windows.Forms.NumericUpDown shadowOffsetY;
        private System.Windows.Forms.Label unitShadowOffsetY;
        private System.Windows.Forms.RadioButton shadowTypeSkew;
        private System.Windows.Forms.RadioButton shadowTypeNone;
        private System.Windows.Forms.NumericUpDown shadowAngle;
        private System.Windows.Forms.NumericUpDown shadowOffsetX;
        private System.Windows.Forms.RadioButton shadowTypeTranslate;
        private System.Windows.Forms.Label unitShadowOffsetX;
        /// <summary>
        /// Container placed below the shadow type group; the constructor docks _shadowFillPanel
        /// inside it.
        /// </summary>
        private System.Windows.Forms.Panel brushPanel;
        private System.Windows.Forms.HelpProvider helpProvider1;

        /// <summary>
        /// Set by InitializeProperty while controls are being filled from _parts; guarded handlers
        /// return early while it is true.
        /// </summary>
        private bool _initializing;//初期化中

        /// <summary>
        /// The part being edited; handlers read and write it without a null check, so Parts must be
        /// assigned before the user can change anything.
        /// </summary>
        private DateBase _parts;//対象となるオブジェクト
        private FontPanel _fontPanel;
        private StrokePanel _strokePanel;
        private FillPanel _fillPanel;
        /// <summary>
        /// A second FillPanel, separate from _fillPanel, that edits the shadow's fill instead of
        /// the font's fill.
        /// </summary>
        private FillPanel _shadowFillPanel;
        private BlockPanel _blockPanel;

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds only designer-created components; the child panels
            // are owned through the Controls collections.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region コンポーネント デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.currentButton = new System.Windows.Forms.Button();
            this.datePicker = new System.Windows.Forms.DateTimePicker();
            this.timePicker = new System.Windows.Forms.DateTimePicker();
            this.radioButton = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.Offset = new System.Windows.Forms.RadioButton();
            this.offsetYears = new System.Windows.Forms.NumericUpDown();
            this.offsetMonths = new System.Windows.Forms.NumericUpDown();
            this.offsetDays = new System.Windows.Forms.NumericUpDown();
            this.cultureComboBox = new System.Windows.Forms.ComboBox();
            this.formatListBox = new System.Windows.Forms.ListBox();
            this.shadowOffsetY = new System.Windows.Forms.NumericUpDown();
            this.unitShadowOffsetY = new System.Windows.Forms.Label();
            this.shadowTypeSkew = new System.Windows.Forms.RadioButton();
            this.shadowTypeNone = new System.Windows.Forms.RadioButton();
            this.shadowAngle = new System.Windows.Forms.NumericUpDown();
            this.shadowOffsetX = new System.Windows.Forms.NumericUpDown();
            this.shadowTypeTranslate = new System.Windows.Forms.RadioButton();
            this.unitShadowOffsetX = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.datePage = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioUpdate_print = new System.Windows.Forms.RadioButton();
            this.radioUpdate_not = new System.Windows.Forms.RadioButton();
            this.fontPage = new System.Windows.Forms.TabPage();
            this.fillPage = new System.Windows.Forms.TabPage();
            this.strokePage = new System.Windows.Forms.TabPage();
            this.shadowPage = new System.Windows.Forms.TabPage();
            this.brushPanel = new System.Windows.Forms.Panel();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox8 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();

            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offsetYears)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetMonths)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetDays)).BeginInit();
            groupBox3.SuspendLayout();
            groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetX)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.datePage.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.shadowPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(107, 17);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(29, 12);
            label1.TabIndex = 3;
            label1.Text = "年数";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(107, 42);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(29, 12);
            label2.TabIndex = 3;
            label2.Text = "月数";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(107, 67);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(29, 12);
            label3.TabIndex = 3;
            label3.Text = "日数";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.currentButton);
            groupBox1.Controls.Add(this.datePicker);
            groupBox1.Controls.Add(this.timePicker);
            groupBox1.Location = new System.Drawing.Point(6, 6);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(237, 74);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "日時";
            // 
            // currentButton
            // 
            this.currentButton.Location = new System.Drawing.Point(123, 43);
            this.currentButton.Name = "currentButton";
            this.currentButton.Size = new System.Drawing.Size(107, 23);
            this.currentButton.TabIndex = 1;
            this.currentButton.Text = "現在日時取得";
            this.currentButton.UseVisualStyleBackColor = true;
            this.currentButton.Click += new System.EventHandler(this.currentButton_Click);
            // 
            // datePicker
            // 
            this.datePicker.Location = new System.Drawing.Point(6, 18);
            this.datePicker.MaxDate = new System.DateTime(2200, 12, 31, 0, 0, 0, 0);
            this.datePicker.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.datePicker.Name = "datePicker";
            this.datePicker.Size = new System.Drawing.Size(135, 19);
            this.datePicker.TabIndex = 0;
            this.datePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // timePicker
            // 
            this.timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePicker.Location = new System.Drawing.Point(147, 18);
            this.timePicker.Name = "timePicker";
            this.timePicker.ShowUpDown = true;
            this.timePicker.Size = new System.Drawing.Size(80, 19);
            this.timePicker.TabIndex = 0;
            this.timePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.radioButton);
            groupBox2.Controls.Add(this.radioButton2);
            groupBox2.Controls.Add(this.Offset);
            groupBox2.Controls.Add(this.offsetYears);
            groupBox2.Controls.Add(label3);
            groupBox2.Controls.Add(this.offsetMonths);
            groupBox2.Controls.Add(label2);
            groupBox2.Controls.Add(this.offsetDays);
            groupBox2.Controls.Add(label1);
            groupBox2.Location = new System.Drawing.Point(7, 86);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(236, 95);
            groupBox2.TabIndex = 6;
            groupBox2.TabStop = false;
            groupBox2.Text = "日時加算";
            // 
            // radioButton
            // 
            this.radioButton.AutoSize = true;
            this.radioButton.Location = new System.Drawing.Point(6, 18);
            this.radioButton.Name = "radioButton";
            this.radioButton.Size = new System.Drawing.Size(76, 16);
            this.radioButton.TabIndex = 1;
            this.radioButton.TabStop = true;
            this.radioButton.Text = "加算しない";
            this.radioButton.UseVisualStyleBackColor = true;
            this.radioButton.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(122, 18);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(71, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "現在日時";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // Offset
            // 
            this.Offset.AutoSize = true;
            this.Offset.Location = new System.Drawing.Point(6, 45);
            this.Offset.Name = "Offset";
            this.Offset.Size = new System.Drawing.Size(66, 16);
            this.Offset.TabIndex = 1;
            this.Offset.TabStop = true;
            this.Offset.Text = "加算する";
            this.Offset.UseVisualStyleBackColor = true;
            this.Offset.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // offsetYears
            // 
            this.offsetYears.Location = new System.Drawing.Point(150, 15);
            this.offsetYears.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.offsetYears.Name = "offsetYears";
            this.offsetYears.Size = new System.Drawing.Size(60, 19);
            this.offsetYears.TabIndex = 2;
            this.offsetYears.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.offsetYears.ValueChanged += new System.EventHandler(this.offsetValues_ValueChanged);
            // 
            // offsetMonths
            // 
            this.offsetMonths.Location = new System.Drawing.Point(150, 40);
            this.offsetMonths.Maximum = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.offsetMonths.Minimum = new decimal(new int[] {
            11,
            0,
            0,
            -2147483648});
            this.offsetMonths.Name = "offsetMonths";
            this.offsetMonths.Size = new System.Drawing.Size(60, 19);
            this.offsetMonths.TabIndex = 2;
            this.offsetMonths.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.offsetMonths.ValueChanged += new System.EventHandler(this.offsetValues_ValueChanged);
            // 
            // offsetDays
            // 
            this.offsetDays.Location = new System.Drawing.Point(150, 65);
            this.offsetDays.Maximum = new decimal(new int[] {
            364,
            0,
            0,
            0});
            this.offsetDays.Minimum = new decimal(new int[] {
            364,
            0,
            0,
            -2147483648});
            this.offsetDays.Name = "offsetDays";
            this.offsetDays.Size = new System.Drawing.Size(60, 19);
            this.offsetDays.TabIndex = 2;
            this.offsetDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.offsetDays.ValueChanged += new System.EventHandler(this.offsetValues_ValueChanged);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.cultureComboBox);
            groupBox3.Controls.Add(label5);
            groupBox3.Controls.Add(label4);
            groupBox3.Controls.Add(this.formatListBox);
            groupBox3.Location = new System.Drawing.Point(6, 187);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(236, 143);
            groupBox3.TabIndex = 7;
            groupBox3.TabStop = false;
            groupBox3.Text = "書式";
            // 
            // cultureComboBox
            // 
            this.cultureComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cultureComboBox.DropDownWidth = 230;
            this.cultureComboBox.FormattingEnabled = true;
            this.cultureComboBox.Location = new System.Drawing.Point(70, 18);
            this.cultureComboBox.Name = "cultureComboBox";
            this.cultureComboBox.Size = new System.Drawing.Size(160, 20);
            this.cultureComboBox.TabIndex = 4;
            this.cultureComboBox.Visible = false;
            this.cultureComboBox.SelectedIndexChanged += new System.EventHandler(this.cultureComboBox_SelectedIndexChanged);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 45);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(55, 12);
            label5.TabIndex = 3;
            label5.Text = "フォーマット";
            label5.Visible = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 21);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(43, 12);
            label4.TabIndex = 3;
            label4.Text = "ロケール";
            label4.Visible = false;
            // 
            // formatListBox
            // 
            this.formatListBox.FormattingEnabled = true;
            this.formatListBox.ItemHeight = 12;
            this.formatListBox.Location = new System.Drawing.Point(6, 17);
            this.formatListBox.Name = "formatListBox";
            this.formatListBox.Size = new System.Drawing.Size(224, 112);
            this.formatListBox.TabIndex = 5;
            this.formatListBox.SelectedIndexChanged += new System.EventHandler(this.formatListBox_SelectedIndexChanged);
            // 
            // groupBox8
            // 
            groupBox8.Controls.Add(this.shadowOffsetY);
            groupBox8.Controls.Add(this.unitShadowOffsetY);
            groupBox8.Controls.Add(this.shadowTypeSkew);
            groupBox8.Controls.Add(label8);
            groupBox8.Controls.Add(this.shadowTypeNone);
            groupBox8.Controls.Add(this.shadowAngle);
            groupBox8.Controls.Add(this.shadowOffsetX);
            groupBox8.Controls.Add(label12);
            groupBox8.Controls.Add(this.shadowTypeTranslate);
            groupBox8.Controls.Add(label11);
            groupBox8.Controls.Add(this.unitShadowOffsetX);
            groupBox8.Controls.Add(label7);
            groupBox8.Location = new System.Drawing.Point(6, 6);
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new System.Drawing.Size(240, 112);
            groupBox8.TabIndex = 1;
            groupBox8.TabStop = false;
            groupBox8.Text = "種類";
            // 
            // shadowOffsetY
            // 
            this.shadowOffsetY.DecimalPlaces = 1;
            this.shadowOffsetY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shadowOffsetY.Location = new System.Drawing.Point(120, 64);
            this.shadowOffsetY.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.shadowOffsetY.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.shadowOffsetY.Name = "shadowOffsetY";
            this.shadowOffsetY.Size = new System.Drawing.Size(60, 19);
            this.shadowOffsetY.TabIndex = 4;
            this.shadowOffsetY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shadowOffsetY.ValueChanged += new System.EventHandler(this.shadowOffset_ValueChanged);
            // 
            // unitShadowOffsetY
            // 
            this.unitShadowOffsetY.AutoSize = true;
            this.unitShadowOffsetY.Location = new System.Drawing.Point(186, 69);
            this.unitShadowOffsetY.Name = "unitShadowOffsetY";
            this.unitShadowOffsetY.Size = new System.Drawing.Size(23, 12);
            this.unitShadowOffsetY.TabIndex = 5;
            this.unitShadowOffsetY.Text = "mm";
            // 
            // shadowTypeSkew
            // 
            this.shadowTypeSkew.AutoSize = true;
            this.shadowTypeSkew.Location = new System.Drawing.Point(6, 88);
            this.shadowTypeSkew.Name = "shadowTypeSkew";
            this.shadowTypeSkew.Size = new System.Drawing.Size(47, 16);
            this.shadowTypeSkew.TabIndex = 2;
            this.shadowTypeSkew.TabStop = true;
            this.shadowTypeSkew.Text = "伸長";
            this.shadowTypeSkew.UseVisualStyleBackColor = true;
            this.shadowTypeSkew.CheckedChanged += new System.EventHandler(this.shadowType_CheckedChanged);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(86, 66);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(12, 12);
            label8.TabIndex = 3;
            label8.Text = "Y";
            // 
            // shadowTypeNone
            // 
            this.shadowTypeNone.AutoSize = true;
            this.shadowTypeNone.Location = new System.Drawing.Point(6, 18);
            this.shadowTypeNone.Name = "shadowTypeNone";
            this.shadowTypeNone.Size = new System.Drawing.Size(42, 16);
            this.shadowTypeNone.TabIndex = 0;
            this.shadowTypeNone.TabStop = true;
            this.shadowTypeNone.Text = "なし";
            this.shadowTypeNone.UseVisualStyleBackColor = true;
            this.shadowTypeNone.CheckedChanged += new System.EventHandler(this.shadowType_CheckedChanged);
            // 
            // shadowAngle
            // 
            this.shadowAngle.DecimalPlaces = 1;
            this.shadowAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shadowAngle.Location = new System.Drawing.Point(120, 88);
            this.shadowAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.shadowAngle.Name = "shadowAngle";
            this.shadowAngle.Size = new System.Drawing.Size(60, 19);
            this.shadowAngle.TabIndex = 1;
            this.shadowAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shadowAngle.Value = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.shadowAngle.ValueChanged += new System.EventHandler(this.shadowOffset_ValueChanged);
            // 
            // shadowOffsetX
            // 
            this.shadowOffsetX.DecimalPlaces = 1;
            this.shadowOffsetX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shadowOffsetX.Location = new System.Drawing.Point(120, 40);
            this.shadowOffsetX.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.shadowOffsetX.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.shadowOffsetX.Name = "shadowOffsetX";
            this.shadowOffsetX.Size = new System.Drawing.Size(60, 19);
            this.shadowOffsetX.TabIndex = 1;
            this.shadowOffsetX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shadowOffsetX.ValueChanged += new System.EventHandler(this.shadowOffset_ValueChanged);
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(188, 91);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(17, 12);
            label12.TabIndex = 2;
            label12.Text = "度";
            // 
            // shadowTypeTranslate
            // 
            this.shadowTypeTranslate.AutoSize = true;
            this.shadowTypeTranslate.Location = new System.Drawing.Point(6, 40);
            this.shadowTypeTranslate.Name = "shadowTypeTranslate";
            this.shadowTypeTranslate.Size = new System.Drawing.Size(47, 16);
            this.shadowTypeTranslate.TabIndex = 1;
            this.shadowTypeTranslate.TabStop = true;
            this.shadowTypeTranslate.Text = "移動";
            this.shadowTypeTranslate.UseVisualStyleBackColor = true;
            this.shadowTypeTranslate.CheckedChanged += new System.EventHandler(this.shadowType_CheckedChanged);
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(86, 90);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(29, 12);
            label11.TabIndex = 0;
            label11.Text = "角度";
            // 
            // unitShadowOffsetX
            // 
            this.unitShadowOffsetX.AutoSize = true;
            this.unitShadowOffsetX.Location = new System.Drawing.Point(186, 45);
            this.unitShadowOffsetX.Name = "unitShadowOffsetX";
            this.unitShadowOffsetX.Size = new System.Drawing.Size(23, 12);
            this.unitShadowOffsetX.TabIndex = 2;
            this.unitShadowOffsetX.Text = "mm";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(86, 42);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(12, 12);
            label7.TabIndex = 0;
            label7.Text = "X";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.datePage);
            this.tabControl1.Controls.Add(this.fontPage);
            this.tabControl1.Controls.Add(this.fillPage);
            this.tabControl1.Controls.Add(this.strokePage);
            this.tabControl1.Controls.Add(this.shadowPage);
            this.tabControl1.Controls.Add(this.blockPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider1.SetHelpNavigator(this.tabControl1, System.Windows.Forms.HelpNavigator.Topic);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControl1, true);
            this.tabControl1.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.TabIndex = 0;
            // 
            // datePage
            // 
            this.datePage.Controls.Add(this.groupBox4);
            this.datePage.Controls.Add(groupBox3);
            this.datePage.Controls.Add(groupBox2);
            this.datePage.Controls.Add(groupBox1);
            this.helpProvider1.SetHelpKeyword(this.datePage, "html/hidd_date.htm");
            this.helpProvider1.SetHelpNavigator(this.datePage, System.Windows.Forms.HelpNavigator.Topic);
            this.datePage.Location = new System.Drawing.Point(4, 22);
            this.datePage.Name = "datePage";
            this.datePage.Padding = new System.Windows.Forms.Padding(3);
            this.helpProvider1.SetShowHelp(this.datePage, true);
            this.datePage.Size = new System.Drawing.Size(250, 449);
            this.datePage.TabIndex = 0;
            this.datePage.Text = "設定";
            this.datePage.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioUpdate_print);
            this.groupBox4.Controls.Add(this.radioUpdate_not);
            this.groupBox4.Location = new System.Drawing.Point(8, 336);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(235, 70);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "更新方法";
            // 
            // radioUpdate_print
            // 
            this.radioUpdate_print.AutoSize = true;
            this.radioUpdate_print.Location = new System.Drawing.Point(17, 42);
            this.radioUpdate_print.Name = "radioUpdate_print";
            this.radioUpdate_print.Size = new System.Drawing.Size(135, 16);
            this.radioUpdate_print.TabIndex = 0;
            this.radioUpdate_print.Text = "印刷開始時に更新する";
            this.radioUpdate_print.UseVisualStyleBackColor = true;
            this.radioUpdate_print.CheckedChanged += new System.EventHandler(this.radioUpdate_CheckedChanged);
            // 
            // radioUpdate_not
            // 
            this.radioUpdate_not.AutoSize = true;
            this.radioUpdate_not.Checked = true;
            this.radioUpdate_not.Location = new System.Drawing.Point(17, 20);
            this.radioUpdate_not.Name = "radioUpdate_not";
            this.radioUpdate_not.Size = new System.Drawing.Size(76, 16);
            this.radioUpdate_not.TabIndex = 0;
            this.radioUpdate_not.TabStop = true;
            this.radioUpdate_not.Text = "更新しない";
            this.radioUpdate_not.UseVisualStyleBackColor = true;
            this.radioUpdate_not.CheckedChanged += new System.EventHandler(this.radioUpdate_CheckedChanged);
            // 
            // fontPage
            // 
            this.helpProvider1.SetHelpKeyword(this.fontPage, "html/hidd_Font.htm");
            this.helpProvider1.SetHelpNavigator(this.fontPage, System.Windows.Forms.HelpNavigator.Topic);
            this.fontPage.Location = new System.Drawing.Point(4, 22);
            this.fontPage.Name = "fontPage";
            this.fontPage.Padding = new System.Windows.Forms.Padding(3);
            this.helpProvider1.SetShowHelp(this.fontPage, true);
            this.fontPage.Size = new System.Drawing.Size(250, 449);
            this.fontPage.TabIndex = 1;
            this.fontPage.Text = "フォント";
            this.fontPage.UseVisualStyleBackColor = true;
            // 
            // fillPage
            // 
            this.helpProvider1.SetHelpKeyword(this.fillPage, "html/hidd_Fill.htm");
            this.helpProvider1.SetHelpNavigator(this.fillPage, System.Windows.Forms.HelpNavigator.Topic);
            this.fillPage.Location = new System.Drawing.Point(4, 22);
            this.fillPage.Name = "fillPage";
            this.fillPage.Padding = new System.Windows.Forms.Padding(3);
            this.helpProvider1.SetShowHelp(this.fillPage, true);
            this.fillPage.Size = new System.Drawing.Size(250, 449);
            this.fillPage.TabIndex = 2;
            this.fillPage.Text = "塗りつぶし";
            this.fillPage.UseVisualStyleBackColor = true;
            // 
            // strokePage
            // 
            this.helpProvider1.SetHelpKeyword(this.strokePage, "html/hidd_Stroke.htm");
            this.helpProvider1.SetHelpNavigator(this.strokePage, System.Windows.Forms.HelpNavigator.Topic);
            this.strokePage.Location = new System.Drawing.Point(4, 22);
            this.strokePage.Name = "strokePage";
            this.strokePage.Padding = new System.Windows.Forms.Padding(3);
            this.helpProvider1.SetShowHelp(this.strokePage, true);
            this.strokePage.Size = new System.Drawing.Size(250, 449);
            this.strokePage.TabIndex = 3;
            this.strokePage.Text = "輪郭";
            this.strokePage.UseVisualStyleBackColor = true;
            // 
            // shadowPage
            // 
            this.shadowPage.Controls.Add(this.brushPanel);
            this.shadowPage.Controls.Add(groupBox8);
            this.helpProvider1.SetHelpKeyword(this.shadowPage, "html/hidd_Shadow.htm");
            this.helpProvider1.SetHelpNavigator(this.shadowPage, System.Windows.Forms.HelpNavigator.Topic);
            this.shadowPage.Location = new System.Drawing.Point(4, 22);
            this.shadowPage.Name = "shadowPage";
            this.helpProvider1.SetShowHelp(this.shadowPage, true);
            this.shadowPage.Size = new System.Drawing.Size(250, 449);
            this.shadowPage.TabIndex = 5;
            this.shadowPage.Text = "影";
            this.shadowPage.UseVisualStyleBackColor = true;
            // 
            // brushPanel
            // 
            this.brushPanel.Location = new System.Drawing.Point(3, 123);
            this.brushPanel.Name = "brushPanel";
            this.brushPanel.Size = new System.Drawing.Size(246, 327);
            this.brushPanel.TabIndex = 3;
            // 
            // blockPage
            // 
            this.helpProvider1.SetHelpKeyword(this.blockPage, "html/hidd_block.htm");
            this.helpProvider1.SetHelpNavigator(this.blockPage, System.Windows.Forms.HelpNavigator.Topic);
            this.blockPage.Location = new System.Drawing.Point(4, 22);
            this.blockPage.Name = "blockPage";
            this.blockPage.Padding = new System.Windows.Forms.Padding(3);
            this.helpProvider1.SetShowHelp(this.blockPage, true);
            this.blockPage.Size = new System.Drawing.Size(250, 449);
            this.blockPage.TabIndex = 4;
            this.blockPage.Text = "ブロック";
            this.blockPage.UseVisualStyleBackColor = true;
            // 
            // DateProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "DateProperty";
            this.Size = new System.Drawing.Size(258, 475);
            groupBox1.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.offsetYears)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetMonths)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetDays)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox8.ResumeLayout(false);
            groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetX)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.datePage.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.shadowPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region プロパティ
        /// <summary>
        /// プロパティ編集を行う対象のパーツを取得または設定します。
        /// </summary>
        public DateBase Parts
        {
            get { return _parts; }

            set
            {
                // Every assignment reloads all pages from the new part.
                if (value == null)
                {
                    // The exception is thrown before _parts is replaced, so the previously loaded
                    // part stays in place.
                    throw new ArgumentNullException();
                }

                _parts = value;

                // Runs after _parts is replaced, so every page shows the new part's values.
                InitializeProperty();
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 指定したパーツがサポートされているかどうかを返却します。
        /// </summary>
        /// <param name="parts">判定する対象のパーツ</param>
        /// <returns>指定したパーツがサポートされていれば true を返却します。</returns>
        public bool IsSupportedParts(PartsBase parts)
        {
            if (parts == null)
            {
                // A null argument is rejected rather than reported as unsupported.
                throw new ArgumentNullException();
            }

            // Only DateBase parts and their subclasses can be edited here.
            return (parts is DateBase);
        }

        /// <summary>
        /// Read by InitializeProperty for the block panel, so set these before assigning Parts.
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100, 100);
        /// <summary>
        /// Defaults to the configured maximum part width and height; InitializeProperty passes it
        /// to the block panel together with DeskBounds.
        /// </summary>
        public SizeD PartsSize = new SizeD(EvvoDex.Pstyle.Common.ConfigSettings.Parts.MaximumWidth, EvvoDex.Pstyle.Common.ConfigSettings.Parts.MaximumHeight);

        /// <summary>
        /// Written by cultureComboBox_SelectedIndexChanged after each successful rebuild of the
        /// format list.
        /// </summary>
        private System.Globalization.CultureInfo _culture = CultureInfo.CurrentCulture;
        /// <summary>
        /// Maps each display string shown in formatListBox to the format pattern that produced it;
        /// both the lookup when loading and the lookup when selecting go through it.
        /// </summary>
        private Dictionary<string, string> _patternDictionary = new Dictionary<string, string>();

        public DateProperty()
        {
            // Must run first, because the tab pages and brushPanel that receive the child panels
            // are created here.
            InitializeComponent();
            // The same palette is given to the fill, stroke and shadow fill panels.
            Color[] colorArray = EditControl.GetPaletteInfo();

            //ロケールリストをコンボボックスに追加（カルチャ名）
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            // The items are CultureInfo objects, so both selection handlers cast SelectedItem back
            // to CultureInfo.
            cultureComboBox.Items.AddRange(cultures);
            cultureComboBox.ValueMember = "DisplayName";

            _fontPanel = new FontPanel();
            // The font panel raises separate events for font, frame and text stretch, and each one
            // is mapped to its own property on the part.
            _fontPanel.TextFontChanged += new System.EventHandler(_fontPanel_TextFontChanged);
            _fontPanel.FrameChanged += new System.EventHandler(_fontPanel_FrameChanged);
            _fontPanel.TextStretchChanged += new EventHandler(_fontPanel_TextStretchChanged);
            this.fontPage.Controls.Add(_fontPanel);
            _fontPanel.Dock = DockStyle.Fill;
            _fontPanel.BackColor = Color.Transparent;

            // Edits the fill of the part's Font; _fillPanel_Changed writes the result back.
            _fillPanel = new FillPanel(colorArray);
            _fillPanel.Changed += new System.EventHandler(_fillPanel_Changed);
            this.fillPage.Controls.Add(_fillPanel);
            _fillPanel.Dock = DockStyle.Fill;
            _fillPanel.BackColor = Color.Transparent;

            // Receives the palette like the fill panels; InitializeProperty loads it from the
            // part's Font.Stroke.
            _strokePanel = new StrokePanel(colorArray);
            this.strokePage.Controls.Add(_strokePanel);
            _strokePanel.Dock = DockStyle.Fill;
            _strokePanel.BackColor = Color.Transparent;

            // Docked into brushPanel on the shadow page rather than directly into a tab page.
            _shadowFillPanel = new FillPanel(colorArray);
            _shadowFillPanel.Changed += new System.EventHandler(_shadowFillPanel_Changed);
            this.brushPanel.Controls.Add(_shadowFillPanel);
            _shadowFillPanel.Dock = DockStyle.Fill;
            _shadowFillPanel.BackColor = Color.Transparent;

            // Loaded by InitializeProperty with the part, DeskBounds and PartsSize.
            _blockPanel = new BlockPanel();
            this.blockPage.Controls.Add(_blockPanel);
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = Color.Transparent;
        }

        /// <summary>
        /// プロパティグリッドに渡された選択パーツのプロパティ表示を初期化します
        /// </summary>
        public void InitializeProperty()
        {
            // Filling the controls fires their change handlers. This flag keeps the guarded
            // handlers from writing the values being loaded back into _parts.
            _initializing = true;

            // With a null part, only the flag is toggled and the controls keep their current
            // values.
            if (_parts != null)
            {
                //設定ページの初期化
                InitializeDatePage();

                // Frame, font and text stretch are all passed together, so the font page reflects
                // all three at once.
                _fontPanel.Initialize(_parts.Frame, _parts.Font, _parts.TextStretch);
                // The fill and stroke pages read the Fill and Stroke held by the part's current
                // Font object.
                _fillPanel.Initialize(_parts.Font.Fill);
                _strokePanel.Initialize(_parts.Font.Stroke, true);

                //影ページの初期化
                InitializeShadowPage();

                // DeskBounds and PartsSize are read here, so any change to them only shows after
                // the next load.
                _blockPanel.Initialize(_parts, DeskBounds, PartsSize);
            }

            _initializing = false;
        }

        /// <summary>
        /// 編集コントロールのパレット情報を更新します。
        /// </summary>
        public void UpdatePaletteInfo(Color[] colorArray)
        {
            // Only the three color-picking panels receive the new palette; the font and block
            // panels are not updated.
            _fillPanel.UpdatePaletteInfo(colorArray);
            _strokePanel.UpdatePaletteInfo(colorArray);
            _shadowFillPanel.UpdatePaletteInfo(colorArray);
        }

        /// <summary>
        /// 設定ページを初期化します
        /// </summary>
        private void InitializeDatePage()
        {
            // The date picker only accepts values between its MinDate and MaxDate. A stored value
            // outside that range throws, the exception is swallowed, and both pickers keep their
            // previous values.
            try
            {
                // The time picker is given the full DateTime but shows only its time of day.
                datePicker.Value = _parts.DateTime;
                timePicker.Value = _parts.DateTime;
            }
            catch { }
            
            // If DateTimeSpecified holds none of these three values, no radio button in the group
            // is checked.
            radioButton.Checked = _parts.DateTimeSpecified == DateTimeSpecified.Now;
            // Each assignment fires radioButton_CheckedChanged, which sets the offset enables even
            // while loading.
            radioButton2.Checked = _parts.DateTimeSpecified == DateTimeSpecified.Fixed;
            Offset.Checked = _parts.DateTimeSpecified == DateTimeSpecified.Offset;

            // NumericUpDown.Value throws outside its range. The stored offsets must lie within
            // years -100..100 (default Maximum), months -11..11 and days -364..364.
            offsetYears.Value = Convert.ToDecimal(_parts.OffsetYears);
            offsetMonths.Value = Convert.ToDecimal(_parts.OffsetMonths);
            offsetDays.Value = Convert.ToDecimal(_parts.OffsetDays);
            // The offset fields are enabled only while Offset is checked.
            offsetYears.Enabled = offsetMonths.Enabled = offsetDays.Enabled = Offset.Checked;

            // Setting SelectedItem fires cultureComboBox_SelectedIndexChanged, which has no
            // _initializing check and rebuilds _patternDictionary and the format list. The format
            // lookup below depends on that, so this line must stay ahead of it.
            cultureComboBox.SelectedItem = _parts.Culture;

			// radioUpdate_CheckedChanged does not check _initializing, so when the checked button
			// changes, these assignments write the loaded timing back onto _parts.
			radioUpdate_not.Checked = (_parts.DateUpdateTiming == DateUpdateTiming.Non);
			radioUpdate_print.Checked = (_parts.DateUpdateTiming == DateUpdateTiming.Printing);
            
            //形式
            if (_patternDictionary.ContainsValue(_parts.Format))
            {
                // Stays empty when no key matches the computed index.
                string selectedValue = string.Empty;
                int selectedIndex = 0;
                int count = 0;
                // The entry is found by position: the index of the matching pattern among Values
                // picks the key at the same index among Keys. Keys and Values enumerate in the
                // same order while the dictionary is unchanged. For example, if Format equals the
                // third value, selectedIndex is 2 and the third display string is selected.
                foreach (string value in _patternDictionary.Values)
                {
                    // Comparison is ordinal string equality against the pattern, not the display
                    // text.
                    if (value == _parts.Format)
                    {
                        break;
                    }
                    selectedIndex++;
                }
                foreach (string key in _patternDictionary.Keys)
                {
                    if (selectedIndex == count)
                    {
                        selectedValue = key;
                    }
                    count++;
                }
                // Runs while _initializing is set, so formatListBox_SelectedIndexChanged returns
                // without writing Format back; if Format is not among the patterns, the previous
                // selection stays as it was.
                formatListBox.SelectedItem = selectedValue;
            }
        }

        /// <summary>
        /// 日付、時間が変更された場合に実行されます
        /// </summary>
        private void dateTimePicker_ValueChanged(object sender, System.EventArgs e)
        {
            // While loading, the two pickers are set one at a time, and writing between them would
            // join the new date with the old time.
            if (_initializing) { return; }

            // Both pickers are read whichever one fired, so the stored value always joins their
            // current contents.
            DateTime date = datePicker.Value;
            DateTime time = timePicker.Value;

            // The day comes from datePicker and the time of day from timePicker. Milliseconds
            // become zero.
            _parts.DateTime = new DateTime(date.Year, date.Month, date.Day, time.Hour
                , time.Minute, time.Second);
        }

        /// <summary>
        /// 設定が変更された場合に実行されます
        /// </summary>
        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Placed before the _initializing check so the enables follow the loaded mode as well
            // as user clicks.
            offsetYears.Enabled = offsetMonths.Enabled = offsetDays.Enabled = Offset.Checked;

            if (_initializing) { return; }

            // Within a group, each radio button raises CheckedChanged when it is cleared and again
            // when it is set. Testing Checked keeps only the newly chosen one. radioButton maps to
            // Now, and the hidden radioButton2 maps to Fixed.
            if ((sender == radioButton) && radioButton.Checked)
            {
                _parts.DateTimeSpecified = DateTimeSpecified.Now;
            }
            else if ((sender == radioButton2) && radioButton2.Checked)
            {
                _parts.DateTimeSpecified = DateTimeSpecified.Fixed;
            }
            else if ((sender == Offset) && Offset.Checked)
            {
                _parts.DateTimeSpecified = DateTimeSpecified.Offset;
            }
        }

        /// <summary>
        /// オフセット値が変更された場合に実行されます
        /// </summary>
        private void offsetValues_ValueChanged(object sender, EventArgs e)
        {
            // Each spinner updates only its own offset field; the other two are left unchanged.
            if (_initializing) { return; }

            //年
            if (sender == offsetYears)
            {
                // The spinner ranges keep the stored years within -100..100.
                _parts.OffsetYears = Convert.ToInt32(offsetYears.Value);
            }
            //月
            else if (sender == offsetMonths)
            {
                _parts.OffsetMonths = Convert.ToInt32(offsetMonths.Value);
            }
            //日
            else if (sender == offsetDays)
            {
                _parts.OffsetDays = Convert.ToInt32(offsetDays.Value);
            }
        }


        /// <summary>
        /// ロケール名が変更された場合に実行されます
        /// </summary>
        private void cultureComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Nothing is selected while the combo box is empty. The format list is then left as it
            // was.
            CultureInfo culture = cultureComboBox.SelectedItem as CultureInfo;

            if (culture != null)
            {
                // Cleared before refilling, so a culture that adds no entries leaves the list
                // empty.
                _patternDictionary.Clear();

                // Supplies the same pattern set for every culture; the culture only affects the
                // rendered text and whether entries are kept.
                DateTimeJapaneseFomatInfo info = new DateTimeJapaneseFomatInfo();
                string[] patterns = info.GetAllDateTimePatternsJapanese();

                string displayFormat;

                //リストボックスに追加
                foreach (string pattern in patterns)
                {
                    // Patterns that start with "g" or "y.M" are rendered with JapaneseCalendar and
                    // all others with GregorianCalendar. formatListBox_SelectedIndexChanged
                    // applies the same test, so both places must change together, or the stored
                    // calendar will differ from the one the sample text was built with.
                    if (pattern.StartsWith("g") || pattern.StartsWith("y.M"))
                    {
                        // This changes the calendar on the culture object held in the combo box
                        // itself, and after the loop it keeps the calendar chosen for the last
                        // pattern.
                        culture.DateTimeFormat.Calendar = new JapaneseCalendar();
                    }
                    else
                    {
                        culture.DateTimeFormat.Calendar = new GregorianCalendar();
                    }

                    // The list keys are sample strings built from the part's current DateTime. A
                    // format is looked up by this text, not by the pattern.
                    displayFormat = _parts.DateTime.ToString(pattern, culture);
                    
                    // Entries are added only for a culture whose ThreeLetterWindowsLanguageName is
                    // "JPN". Any other culture leaves the dictionary and the list empty. When two
                    // patterns give the same display text for this date, only the first pattern is
                    // kept.
                    if (culture.ThreeLetterWindowsLanguageName == "JPN" && !_patternDictionary.ContainsKey(displayFormat))
                    {
                        _patternDictionary.Add(displayFormat, pattern);
                    }
                }

                // The list shows the keys in the dictionary's enumeration order, the same order
                // InitializeDatePage walks to match a format to its entry.
                string[] items = new string[_patternDictionary.Count]; 
                _patternDictionary.Keys.CopyTo(items, 0);

                formatListBox.Items.Clear();
                // Clearing and refilling the list drops any earlier selection.
                formatListBox.Items.AddRange(items);
                // The culture is kept only when it produced a new list.
                this._culture = culture;
            }
        }

        /// <summary>
        /// 表示形式が変更された場合に実行されます
        /// </summary>
        private void formatListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Blocks write-back when InitializeDatePage selects the entry that matches the stored
            // format.
            if (_initializing) { return; }

            if (formatListBox.SelectedItem != null)
            {
                // The key is the sample text shown in the list, which _patternDictionary maps back
                // to its pattern.
                string key = formatListBox.SelectedItem.ToString();
                string value = string.Empty;

                // A key that is missing from the dictionary leaves both Culture and Format
                // unchanged.
                if (_patternDictionary.TryGetValue(key, out value))
                {
                    // Same prefix test as the list builder, so the stored calendar matches the one
                    // used for the sample text.
                    if (value.StartsWith("g") || value.StartsWith("y.M"))
                    {
                        CultureInfo culture = cultureComboBox.SelectedItem as CultureInfo;
                        // The calendar is set on the combo box's culture object before that object
                        // is passed to the part.
                        culture.DateTimeFormat.Calendar = new JapaneseCalendar();
                        _parts.Culture = culture;
                    }
                    else
                    {
                        CultureInfo culture = cultureComboBox.SelectedItem as CultureInfo;
                        culture.DateTimeFormat.Calendar = new GregorianCalendar();
                        _parts.Culture = culture;
                    }

                    // Written after Culture, so the part has both the pattern and its calendar
                    // once this handler returns.
                    _parts.Format = value;
                }
            }
        }
        /// <summary>
        /// 更新方法が変更された時に実行されます。
        /// </summary>
        private void radioUpdate_CheckedChanged(object sender, System.EventArgs e)
        {
            // The same cleared-then-set pair of events occurs here, and only the checked sender is
            // written.
            if (sender == radioUpdate_not && radioUpdate_not.Checked)
            {
                _parts.DateUpdateTiming = DateUpdateTiming.Non;
            }
            else if (sender == radioUpdate_print && radioUpdate_print.Checked)
            {
                // There is no _initializing check, so this write also happens during loading.
                _parts.DateUpdateTiming = DateUpdateTiming.Printing;
            }
        }

        /// <summary>
        /// 現在日時取得ボタンが押された時に実行されます
        /// </summary>
        private void currentButton_Click(object sender, EventArgs e)
        {
            // Each assignment fires dateTimePicker_ValueChanged, so _parts.DateTime is written
            // twice. The first write pairs the new date with the old time, and the two reads of
            // DateTime.Now may differ slightly.
            datePicker.Value = DateTime.Now;
            // DateTime.Now is read a second time here, so the stored time can differ slightly from
            // the read used for the date.
            timePicker.Value = DateTime.Now;
        }

        /// <summary>
        /// This handler and the two after it copy one value from the font panel onto the part when
        /// that panel raises its event; none of them checks _initializing.
        /// </summary>
        private void _fontPanel_TextFontChanged(object sender, EventArgs e)
        {
            // フォント変更
            _parts.Font = _fontPanel.TextFont;
        }

        private void _fontPanel_FrameChanged(object sender, EventArgs e)
        {
            // フレーム変更
            _parts.Frame = _fontPanel.TextFrame;
        }

        private void _fontPanel_TextStretchChanged(object sender, EventArgs e)
        {
            // フォント伸縮変更
            _parts.TextStretch = _fontPanel.TextStretch;
        }

        /// <summary>
        /// The Font object is read at the moment of the change, so the fill is written to whichever
        /// Font the part holds at that time.
        /// </summary>
        private void _fillPanel_Changed(object sender, EventArgs e)
        {
            // The fill is stored on the part's current Font object.
            _parts.Font.Fill = _fillPanel.Fill;
        }

        #region 影ページに関する処理
        /// <summary>
        /// 影ページの初期化を行います。
        /// </summary>
        private void InitializeShadowPage()
        {
            // Read once for loading; the change handlers read _parts.Shadow again each time they
            // run.
            TextShadow shadow = _parts.Shadow;

            // Each assignment fires shadowType_CheckedChanged, which sets the enable states for
            // the loaded type before it returns on _initializing.
            shadowTypeNone.Checked = (shadow.Type == TextShadowType.None);
            shadowTypeTranslate.Checked = (shadow.Type == TextShadowType.Translate);
            shadowTypeSkew.Checked = (shadow.Type == TextShadowType.Skew);

            // Read in millimetres to match the mm unit labels and the unit that
            // shadowOffset_ValueChanged writes with.
            PointD shadowOffset = shadow.GetShadowPosition(UnitType.Millimeter);

            // Minimum and Maximum are set before Value so that a configured range wider than the
            // designer's ±50 or 0..360 does not reject the stored value.
            shadowOffsetX.Minimum = Convert.ToDecimal(ConfigSettings.TextShadow.MinimumOffset);
            shadowOffsetX.Maximum = Convert.ToDecimal(ConfigSettings.TextShadow.MaximumOffset);
            // Value is assigned while _initializing is set, so shadowOffset_ValueChanged does not
            // write the loaded offset back.
            shadowOffsetX.Value = Convert.ToDecimal(shadowOffset.X);

            shadowOffsetY.Minimum = Convert.ToDecimal(ConfigSettings.TextShadow.MinimumOffset);
            shadowOffsetY.Maximum = Convert.ToDecimal(ConfigSettings.TextShadow.MaximumOffset);
            shadowOffsetY.Value = Convert.ToDecimal(shadowOffset.Y);

            shadowAngle.Minimum = Convert.ToDecimal(ConfigSettings.TextShadow.MinimumSkewAngle);
            shadowAngle.Maximum = Convert.ToDecimal(ConfigSettings.TextShadow.MaximumSkewAngle);
            // The stored angle must lie within the configured skew range, or the assignment
            // throws.
            shadowAngle.Value = Convert.ToDecimal(shadow.SkewAngle);
            // Called with 1, which matches the one decimal place the designer gives these
            // spinners.
            NumericUpDownEx.UpdateEditText(shadowOffsetX, 1);
            NumericUpDownEx.UpdateEditText(shadowOffsetY, 1);
            NumericUpDownEx.UpdateEditText(shadowAngle, 1);

            // Loads the fill that belongs to the shadow, not the font fill.
            _shadowFillPanel.Initialize(shadow.Fill);
        }

        /// <summary>
        /// 影の種類が変更された時に実行されます
        /// </summary>
        private void shadowType_CheckedChanged(object sender, EventArgs e)
        {
            // The enable states are updated before the _initializing check so they also follow the
            // shadow type loaded in InitializeShadowPage. Translate enables X/Y, Skew enables the
            // angle, and None disables the fill panel.
            shadowOffsetX.Enabled = shadowTypeTranslate.Checked;
            shadowOffsetY.Enabled = shadowTypeTranslate.Checked;
            shadowAngle.Enabled = shadowTypeSkew.Checked;
            _shadowFillPanel.Enabled = !shadowTypeNone.Checked;

            if (_initializing) { return; }

            // Read after the guard, so the handler changes the shadow object the part currently
            // holds.
            TextShadow shadow = _parts.Shadow;

            // Each radio button raises this event when it is cleared and again when it is set;
            // only the sender that is now checked writes the type, so each click causes one write.
            if (sender == shadowTypeNone && shadowTypeNone.Checked)
            {
                shadow.Type = TextShadowType.None;
            }
            else if (sender == shadowTypeTranslate && shadowTypeTranslate.Checked)
            {
                shadow.Type = TextShadowType.Translate;
            }

            // Kept as a separate test, but since only the checked sender passes, at most one of
            // the three branches runs per event.
            if (sender == shadowTypeSkew && shadowTypeSkew.Checked)
            {
                shadow.Type = TextShadowType.Skew;
            }
        }

        /// <summary>
        /// 影のオフセット値が変更された時に実行されます
        /// </summary>
        private void shadowOffset_ValueChanged(object sender, EventArgs e)
        {
            if (_initializing) { return; }

            TextShadow shadow = _parts.Shadow;

            // For example, if X is changed to 2.5 while Y shows 1.0, the shadow position becomes
            // (2.5, 1.0) mm.
            if (sender == shadowOffsetX || sender == shadowOffsetY)
            {
                // Both X and Y are written together in millimetres, whichever of the two changed.
                shadow.SetShadowPosition(UnitType.Millimeter
                    , new PointD(Convert.ToDouble(shadowOffsetX.Value)
                    , Convert.ToDouble(shadowOffsetY.Value)));
            }
            else if (sender == shadowAngle)
            {
                // The angle is stored as a double in the units the spinner shows, with no
                // conversion.
                shadow.SkewAngle = Convert.ToDouble(shadowAngle.Value);
            }
        }

        /// <summary>
        /// 影の編集コントロールの値が変更された時に実行されます
        /// </summary>
        private void _shadowFillPanel_Changed(object sender, EventArgs e)
        {
            // Writes to the Shadow object the part holds at the time of the change; there is no
            // _initializing check.
            _parts.Shadow.Fill = _shadowFillPanel.Fill;
        }
        #endregion

		private void tabControl1_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			string strUrl = string.Empty;
			// The indexes follow the order in which pages are added to tabControl1, and the topics
			// match each page's HelpKeyword. Any other index passes an empty topic.
			switch (this.tabControl1.SelectedIndex)
			{
				case 0:
					strUrl = "html/hidd_date.htm";
					break;
				case 1:
					strUrl = "html/hidd_Font.htm";
					break;
				case 2:
					strUrl = "html/hidd_Fill.htm";
					break;
				case 3:
					strUrl = "html/hidd_Stroke.htm";
					break;
				case 4:
					strUrl = "html/hidd_Shadow.htm";
					break;
				case 5:
					strUrl = "html/hidd_block.htm";
					break;
			}
			Help.ShowHelp(this, "Wideprnp.chm",HelpNavigator.Topic, strUrl);
		}
        #endregion
    }
}
