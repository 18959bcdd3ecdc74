/*
 * Edits a stroke pen in place through a set of combos, a width box and a nested fill panel.
 * Initialize points the panel at a pen and loads every control from it under the _initializing
 * guard, so the change events raised by that loading write nothing back. After that, each control
 * handler writes its one property straight to the pen, and the nested panel's Changed event
 * replaces the pen's brush. Palette changes are passed on to the nested panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using EvvoDex.Core.Common;
using EvvoDex.CustomControl.Fx20;
using Color = System.Drawing.Color;

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// Edits a Pen in place. Every handler writes straight to the object given to Initialize, so
	/// Initialize must run before any control can be changed.
	/// </summary>
	public class StrokePanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// 初期化中フラグ。
		/// </summary>
		bool _initializing;
		/// <summary>
		/// Width is read from and written to the pen in this one unit, so the number in the width
		/// box is the number stored.
		/// </summary>
		const UnitType _defaultUnit = UnitType.Point;
		/// <summary>
		/// 枠線。
		/// </summary>
		EvvoDex.Core.Common.Pen _stroke;
		/// <summary>
		/// 枠線。
		/// </summary>
		public EvvoDex.Core.Common.Pen Stroke
		{
		    get
		    {
		        return _stroke;
		    }
		}
		/// <summary>
		/// 塗りつぶしのフィルパネル。
		/// </summary>
		FillPanel _fillPanel;
		
		public StrokePanel(System.Drawing.Color[] colors)
		{
			InitializeComponent();

			// 塗りつぶし
			_fillPanel = new FillPanel(colors);
			// The nested panel edits a fill of its own, and this subscription is the route by
			// which those edits reach the stroke's brush.
			_fillPanel.Changed += new EventHandler(_fillPanel_Changed);
			brushPanel.Controls.Add(_fillPanel);
			_fillPanel.Dock = DockStyle.Fill;
			_fillPanel.BackColor = Color.Transparent;
		}

		void _fillPanel_Changed(object sender, EventArgs e)
		{
			_stroke.Brush = _fillPanel.Fill;
		}

		/// <summary>
		/// 表示更新。
		/// </summary>
		/// <param name="stroke">枠線</param>
		/// <param name="closed">閉じているか？</param>
		public void Initialize(EvvoDex.Core.Common.Pen stroke, bool closed)
		{
			// Keeps the change handlers from writing back to the stroke while the controls are
			// loaded from it.
			_initializing = true;

            _stroke = stroke;

			// Each combo index is used as the enum's integer value, so the designer item order
			// must match the enum order.
			dashStyle.SelectedIndex = (int)_stroke.DashStyle;
			// The width is clamped to the box's range first, because a NumericUpDown throws on an
			// out-of-range Value. A 250-point pen shows as 200 and a 0.05-point pen shows as 0.1,
			// but the pen keeps its own width until the user edits the box.
			width.Value = Math.Min(width.Maximum, Math.Max(width.Minimum, Convert.ToDecimal(_stroke.GetPenWidth(_defaultUnit))));
			NumericUpDownEx.UpdateEditText (width, 1);
			lineJoin.SelectedIndex = (int)_stroke.LineJoin;
			startCap.SelectedIndex = (int)_stroke.StartCap;
			endCap.SelectedIndex = (int)_stroke.EndCap;
			dashCap.SelectedIndex = (int)_stroke.DashCap;
			// A closed outline has no ends, so its start and end caps cannot be edited.
			startCap.Enabled = !closed;
			endCap.Enabled = !closed;
			// Dash caps only apply between dashes, so a solid line disables them.
			dashCap.Enabled = !(_stroke.DashStyle == DashStyle.Solid);
			_fillPanel.Initialize(_stroke.Brush);

			// The flag is cleared only after every control is loaded, so later user edits reach
			// the pen.
			_initializing = false;
		}

		public void UpdatePaletteInfo(Color[] colorArray)
		{
			_fillPanel.UpdatePaletteInfo(colorArray);
		}

		void dashStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing) return;

            // Only the dashStyle combo is wired to this handler. The dash cap enable update below
            // runs even when this check fails.
            if (sender == dashStyle) {
    		    int styleInt = dashStyle.SelectedIndex;
                // An index of -1 or one past the last enum value is ignored, and the stroke keeps
                // its style.
                if (Enum.IsDefined(typeof(DashStyle), styleInt))
                    _stroke.DashStyle = (DashStyle)styleInt;
            }

			// Dashスタイルに応じて設定を制御
			dashCap.Enabled = !(_stroke.DashStyle == DashStyle.Solid);
		}

		void strokeWidth_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing) return;

			// Width is stored in points. The control limits it to 0.1 through 200 in steps of 0.1.
			_stroke.SetPenWidth(_defaultUnit, Convert.ToDouble(width.Value));
		}

		void strokeCap_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_initializing) return;

			// One handler serves all four combos, and the sender picks which property is written.
			int capInt;
			if (sender == lineJoin) {
				capInt = lineJoin.SelectedIndex;
				// Each branch uses the same guard as the dash style, so an index outside the enum
				// leaves that property unchanged.
				if (Enum.IsDefined(typeof(LineJoin), capInt))
					_stroke.LineJoin = (LineJoin)capInt;
			}
			else if (sender == dashCap) {
				capInt = dashCap.SelectedIndex;
				if (Enum.IsDefined(typeof(LineCap), capInt))
					_stroke.DashCap = (LineCap)capInt;
			}
			else if (sender == startCap) {
				capInt = startCap.SelectedIndex;
				if (Enum.IsDefined(typeof(LineCap), capInt))
					_stroke.StartCap = (LineCap)capInt;
			}
			else if (sender == endCap) {
				capInt = endCap.SelectedIndex;
				if (Enum.IsDefined(typeof(LineCap), capInt))
					_stroke.EndCap = (LineCap)capInt;
			}
		}

		#region コンポーネント デザイナで生成されたコード 

        #region 破棄、デザイナ用メソッド

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #endregion

		private System.Windows.Forms.NumericUpDown width;
		private System.Windows.Forms.Label unitWidth;
		private System.Windows.Forms.ComboBox dashCap;
		private System.Windows.Forms.ComboBox endCap;
		private System.Windows.Forms.ComboBox startCap;
		private System.Windows.Forms.Panel brushPanel;
		private System.Windows.Forms.ComboBox lineJoin;
		private System.Windows.Forms.ComboBox dashStyle;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The join combo and the three cap combos share strokeCap_SelectedIndexChanged. Every
		/// combo is a drop-down list, so only its listed items can be chosen. The width box's
		/// decimals use scale 1, so {1,0,0,65536} is 0.1.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.Label label2;
			System.Windows.Forms.GroupBox groupBox3;
			System.Windows.Forms.Label label3;
			System.Windows.Forms.Label label4;
			System.Windows.Forms.Label label5;
			System.Windows.Forms.Label label6;
			System.Windows.Forms.GroupBox groupBox2;
			System.Windows.Forms.GroupBox groupBox1;
			System.Windows.Forms.Label label1;
			this.dashCap = new System.Windows.Forms.ComboBox();
			this.lineJoin = new System.Windows.Forms.ComboBox();
			this.endCap = new System.Windows.Forms.ComboBox();
			this.startCap = new System.Windows.Forms.ComboBox();
			this.unitWidth = new System.Windows.Forms.Label();
			this.width = new System.Windows.Forms.NumericUpDown();
			this.dashStyle = new System.Windows.Forms.ComboBox();
			this.brushPanel = new System.Windows.Forms.Panel();
			label2 = new System.Windows.Forms.Label();
			groupBox3 = new System.Windows.Forms.GroupBox();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			groupBox2 = new System.Windows.Forms.GroupBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			label1 = new System.Windows.Forms.Label();
			groupBox3.SuspendLayout();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.width)).BeginInit();
			groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(6, 20);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(17, 12);
			label2.TabIndex = 0;
			label2.Text = "幅";
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.dashCap);
			groupBox3.Controls.Add(this.lineJoin);
			groupBox3.Controls.Add(this.endCap);
			groupBox3.Controls.Add(label4);
			groupBox3.Controls.Add(label3);
			groupBox3.Controls.Add(this.startCap);
			groupBox3.Controls.Add(label6);
			groupBox3.Controls.Add(label5);
			groupBox3.Location = new System.Drawing.Point(3, 52);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(237, 70);
			groupBox3.TabIndex = 2;
			groupBox3.TabStop = false;
			groupBox3.Text = "形状";
			// 
			// dashCap
			// 
			this.dashCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dashCap.FormattingEnabled = true;
			this.dashCap.Items.AddRange(new object[] {
            "平坦",
            "丸み",
            "四角形",
            "三角形"});
			this.dashCap.Location = new System.Drawing.Point(171, 18);
			this.dashCap.Name = "dashCap";
			this.dashCap.Size = new System.Drawing.Size(60, 20);
			this.dashCap.TabIndex = 3;
			this.dashCap.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			// 
			// lineJoin
			// 
			this.lineJoin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lineJoin.FormattingEnabled = true;
			this.lineJoin.Items.AddRange(new object[] {
            "鋭角",
            "面取り",
            "角丸"});
			this.lineJoin.Location = new System.Drawing.Point(55, 18);
			this.lineJoin.Name = "lineJoin";
			this.lineJoin.Size = new System.Drawing.Size(60, 20);
			this.lineJoin.TabIndex = 1;
			this.lineJoin.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			// 
			// endCap
			// 
			this.endCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.endCap.FormattingEnabled = true;
			this.endCap.Items.AddRange(new object[] {
            "平坦",
            "丸み",
            "四角形",
            "三角形"});
			this.endCap.Location = new System.Drawing.Point(171, 44);
			this.endCap.Name = "endCap";
			this.endCap.Size = new System.Drawing.Size(60, 20);
			this.endCap.TabIndex = 7;
			this.endCap.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			// 
			// label4
			// 
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(122, 21);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(29, 12);
			label4.TabIndex = 2;
			label4.Text = "破線";
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(6, 21);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(41, 12);
			label3.TabIndex = 0;
			label3.Text = "接合点";
			// 
			// startCap
			// 
			this.startCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.startCap.FormattingEnabled = true;
			this.startCap.Items.AddRange(new object[] {
            "平坦",
            "丸み",
            "四角形",
            "三角形"});
			this.startCap.Location = new System.Drawing.Point(55, 44);
			this.startCap.Name = "startCap";
			this.startCap.Size = new System.Drawing.Size(60, 20);
			this.startCap.TabIndex = 5;
			this.startCap.SelectedIndexChanged += new System.EventHandler(this.strokeCap_SelectedIndexChanged);
			// 
			// label6
			// 
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(122, 47);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(41, 12);
			label6.TabIndex = 6;
			label6.Text = "終了点";
			// 
			// label5
			// 
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(6, 47);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(41, 12);
			label5.TabIndex = 4;
			label5.Text = "開始点";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.unitWidth);
			groupBox2.Controls.Add(this.width);
			groupBox2.Controls.Add(label2);
			groupBox2.Location = new System.Drawing.Point(125, 3);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(115, 43);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "幅";
			// 
			// unitWidth
			// 
			this.unitWidth.AutoSize = true;
			this.unitWidth.Location = new System.Drawing.Point(86, 25);
			this.unitWidth.Name = "unitWidth";
			this.unitWidth.Size = new System.Drawing.Size(23, 12);
			this.unitWidth.TabIndex = 2;
			this.unitWidth.Text = "mm";
			// 
			// width
			// 
			this.width.DecimalPlaces = 1;
			this.width.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.width.Location = new System.Drawing.Point(30, 18);
			this.width.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.width.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.width.Name = "width";
			this.width.Size = new System.Drawing.Size(50, 19);
			this.width.TabIndex = 1;
			this.width.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.width.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.width.ValueChanged += new System.EventHandler(this.strokeWidth_ValueChanged);
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.dashStyle);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(116, 43);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "種類";
			// 
			// dashStyle
			// 
			this.dashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.dashStyle.FormattingEnabled = true;
			this.dashStyle.Items.AddRange(new object[] {
            "実線",
            "破線",
            "一点鎖線",
            "二点鎖線",
            "点線"});
			this.dashStyle.Location = new System.Drawing.Point(45, 17);
			this.dashStyle.Name = "dashStyle";
			this.dashStyle.Size = new System.Drawing.Size(65, 20);
			this.dashStyle.TabIndex = 1;
			this.dashStyle.SelectedIndexChanged += new System.EventHandler(this.dashStyle_SelectedIndexChanged);
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 20);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(29, 12);
			label1.TabIndex = 0;
			label1.Text = "種類";
			// 
			// brushPanel
			// 
			this.brushPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.brushPanel.Location = new System.Drawing.Point(0, 128);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(245, 322);
			this.brushPanel.TabIndex = 9;
			// 
			// StrokePanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(groupBox1);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox3);
			this.Controls.Add(this.brushPanel);
			this.Name = "StrokePanel";
			this.Size = new System.Drawing.Size(245, 450);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.width)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
        #endregion コンポーネント デザイナで生成されたコード 
	}
}
