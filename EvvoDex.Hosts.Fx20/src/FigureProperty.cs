/*
 * Edits one figure part through a tabbed WinForms panel with line, fill, shape and block pages.
 * Assigning Parts stores the figure and calls InitializeProperty, which loads each page from it
 * while _initializing makes the shape-page handlers return early. After loading, each shape-page
 * handler writes its control's value straight to the figure, and only when the figure is the
 * matching subtype. Fill edits come back through the fill panel's Changed event. DeskBounds and
 * PartsSize are read while loading, so they need to be set before Parts is assigned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.CustomControl.Fx20;
using EvvoDex.Pstyle.Common;

using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;
using Color = System.Drawing.Color;


namespace EvvoDex.Hosts.Fx20 {
	//--------------------------------------------------------------------
	//--------------------------------------------------------------------
	public class FigureProperty : System.Windows.Forms.UserControl {
		//--------------------------------------------------------------------
		//--------------------------------------------------------------------
		#region フィールド定義

		EvvoDex.Core.Parts.Figures.Figure _parts;
		/// <summary>
		/// Hosted on the line tab. It is built with the palette colors and loaded from the figure's
		/// Stroke and Closed values in InitializeProperty.
		/// </summary>
		StrokePanel _strokePanel;					// 線パネル
		/// <summary>
		/// Hosted on the fill tab. Its Changed event is the only way fill edits reach the figure.
		/// </summary>
		FillPanel _fillPanel;						// 背景パネル
		/// <summary>
		/// Hosted on the block tab and loaded with the figure together with DeskBounds and
		/// PartsSize.
		/// </summary>
		BlockPanel _blockPanel;						// ブロック設定パネル

		/// <summary>
		/// Set while InitializeProperty copies figure values into the controls. Those assignments
		/// raise ValueChanged and CheckedChanged, and each handler returns early on this flag so
		/// loading never writes back to the figure.
		/// </summary>
		bool _initializing;							// 初期化中はイベントを処理しない

		#endregion

		//--------------------------------------------------------------------
		#region コンポーネント

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Pages are added in the order line, fill, shape, block, and tabControl1_HelpRequested
		/// maps SelectedIndex by that order.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage strokePage;
		private System.Windows.Forms.TabPage fillPage;
		private System.Windows.Forms.TabPage blockPage;
		private System.Windows.Forms.TabPage shapePage;
		/// <summary>
		/// Enabled only for polylines and Bezier curves. Toggling it writes the figure's Closed
		/// flag.
		/// </summary>
		private System.Windows.Forms.CheckBox shapeClosed;
		/// <summary>
		/// shapeArc, shapePie and shapeChord share one group box, so checking one clears the
		/// others. All three raise CheckedChanged into shapeArc_CheckedChanged.
		/// </summary>
		private System.Windows.Forms.RadioButton shapeArc;
		private System.Windows.Forms.RadioButton shapeChord;
		private System.Windows.Forms.RadioButton shapePie;
		/// <summary>
		/// Set in the designer to one decimal place with a 0.1 step. The constructor replaces its
		/// range with the configured radius limits.
		/// </summary>
		private System.Windows.Forms.NumericUpDown shapeRadiusY;
		private System.Windows.Forms.NumericUpDown shapeRadiusX;
		/// <summary>
		/// Starts at the designer value of 38 with one decimal place. It is enabled only while the
		/// star shape is selected.
		/// </summary>
		private System.Windows.Forms.NumericUpDown shapeRatio;
		/// <summary>
		/// Holds a whole-number corner count. The constructor replaces its designer range with
		/// configured limits.
		/// </summary>
		private System.Windows.Forms.NumericUpDown shapeNumber;
		private System.Windows.Forms.RadioButton shapePolygon;
		private System.Windows.Forms.RadioButton shapeStar;
		/// <summary>
		/// Accepts 0 to 360 in 0.1 steps. Both angle controls share shapeAngle_Changed, which uses
		/// the sender to choose StartAngle or EndAngle.
		/// </summary>
		private System.Windows.Forms.NumericUpDown shapeEndAngle;
		private System.Windows.Forms.NumericUpDown shapeStartAngle;
		private System.Windows.Forms.CheckBox shapeClockwise;
		/// <summary>
		/// Holds a help keyword for each page, set in InitializeComponent.
		/// tabControl1_HelpRequested chooses the same keywords by selected index.
		/// </summary>
		private System.Windows.Forms.HelpProvider helpProvider1;

		//--------------------------------------------------------------------
		// 使用中のリソースをすべてクリーンアップします。
		//--------------------------------------------------------------------
		protected override void Dispose(bool disposing) {
			// components holds only designer components. The panels built in the constructor are
			// children of the tab pages, so base.Dispose disposes them with the control tree.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//--------------------------------------------------------------------
		// コントロールの配置
		//--------------------------------------------------------------------
		private void InitializeComponent() {
			this.shapeClosed = new System.Windows.Forms.CheckBox();
			this.shapeClockwise = new System.Windows.Forms.CheckBox();
			this.shapeEndAngle = new System.Windows.Forms.NumericUpDown();
			this.shapeStartAngle = new System.Windows.Forms.NumericUpDown();
			this.shapeArc = new System.Windows.Forms.RadioButton();
			this.shapeChord = new System.Windows.Forms.RadioButton();
			this.shapePie = new System.Windows.Forms.RadioButton();
			this.shapeRadiusY = new System.Windows.Forms.NumericUpDown();
			this.shapeRadiusX = new System.Windows.Forms.NumericUpDown();
			this.shapeRatio = new System.Windows.Forms.NumericUpDown();
			this.shapeNumber = new System.Windows.Forms.NumericUpDown();
			this.shapePolygon = new System.Windows.Forms.RadioButton();
			this.shapeStar = new System.Windows.Forms.RadioButton();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.strokePage = new System.Windows.Forms.TabPage();
			this.fillPage = new System.Windows.Forms.TabPage();
			this.shapePage = new System.Windows.Forms.TabPage();
			this.blockPage = new System.Windows.Forms.TabPage();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox4 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			groupBox4.SuspendLayout();
			groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeEndAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeStartAngle)).BeginInit();
			groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeRadiusY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeRadiusX)).BeginInit();
			groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeRatio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeNumber)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.shapePage.SuspendLayout();
			this.SuspendLayout();
			//
			// label2
			//
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(6, 43);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(84, 12);
			label2.TabIndex = 3;
			label2.Text = "丸み比率(垂直)";
			//
			// label5
			//
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(6, 19);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(29, 12);
			label5.TabIndex = 0;
			label5.Text = "形状";
			//
			// label6
			//
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(6, 41);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(29, 12);
			label6.TabIndex = 3;
			label6.Text = "角数";
			//
			// label3
			//
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(166, 24);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(11, 12);
			label3.TabIndex = 2;
			label3.Text = "%";
			//
			// label4
			//
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(166, 48);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(11, 12);
			label4.TabIndex = 5;
			label4.Text = "%";
			//
			// label8
			//
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(166, 69);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(11, 12);
			label8.TabIndex = 7;
			label8.Text = "%";
			//
			// label1
			//
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 19);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(84, 12);
			label1.TabIndex = 0;
			label1.Text = "丸み比率(水平)";
			//
			// label7
			//
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(6, 65);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(29, 12);
			label7.TabIndex = 5;
			label7.Text = "比率";
			//
			// groupBox4
			//
			groupBox4.Controls.Add(this.shapeClosed);
			groupBox4.Location = new System.Drawing.Point(6, 282);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(240, 39);
			groupBox4.TabIndex = 3;
			groupBox4.TabStop = false;
			groupBox4.Text = "連続直線/自由曲線/ベジェ曲線";
			//
			// shapeClosed
			//
			this.shapeClosed.AutoSize = true;
			this.shapeClosed.Location = new System.Drawing.Point(9, 18);
			this.shapeClosed.Name = "shapeClosed";
			this.shapeClosed.Size = new System.Drawing.Size(106, 16);
			this.shapeClosed.TabIndex = 0;
			this.shapeClosed.Text = "閉じた形状にする";
			this.shapeClosed.UseVisualStyleBackColor = true;
			this.shapeClosed.CheckedChanged += new System.EventHandler(this.shapeClosed_CheckedChanged);
			//
			// groupBox3
			//
			groupBox3.Controls.Add(this.shapeClockwise);
			groupBox3.Controls.Add(this.shapeEndAngle);
			groupBox3.Controls.Add(this.shapeStartAngle);
			groupBox3.Controls.Add(this.shapeArc);
			groupBox3.Controls.Add(this.shapeChord);
			groupBox3.Controls.Add(this.shapePie);
			groupBox3.Controls.Add(label12);
			groupBox3.Controls.Add(label9);
			groupBox3.Controls.Add(label13);
			groupBox3.Controls.Add(label10);
			groupBox3.Controls.Add(label11);
			groupBox3.Location = new System.Drawing.Point(6, 169);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(240, 108);
			groupBox3.TabIndex = 2;
			groupBox3.TabStop = false;
			groupBox3.Text = "円弧";
			//
			// shapeClockwise
			//
			this.shapeClockwise.AutoSize = true;
			this.shapeClockwise.Location = new System.Drawing.Point(9, 87);
			this.shapeClockwise.Name = "shapeClockwise";
			this.shapeClockwise.Size = new System.Drawing.Size(153, 16);
			this.shapeClockwise.TabIndex = 10;
			this.shapeClockwise.Text = "回転方向を時計回りにする";
			this.shapeClockwise.UseVisualStyleBackColor = true;
			this.shapeClockwise.CheckedChanged += new System.EventHandler(this.shapeClockwise_CheckedChanged);
			//
			// shapeEndAngle
			//
			this.shapeEndAngle.DecimalPlaces = 1;
			this.shapeEndAngle.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.shapeEndAngle.Location = new System.Drawing.Point(100, 63);
			this.shapeEndAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
			this.shapeEndAngle.Name = "shapeEndAngle";
			this.shapeEndAngle.Size = new System.Drawing.Size(60, 19);
			this.shapeEndAngle.TabIndex = 8;
			this.shapeEndAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeEndAngle.ValueChanged += new System.EventHandler(this.shapeAngle_Changed);
			//
			// shapeStartAngle
			//
			this.shapeStartAngle.DecimalPlaces = 1;
			this.shapeStartAngle.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.shapeStartAngle.Location = new System.Drawing.Point(100, 39);
			this.shapeStartAngle.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
			this.shapeStartAngle.Name = "shapeStartAngle";
			this.shapeStartAngle.Size = new System.Drawing.Size(60, 19);
			this.shapeStartAngle.TabIndex = 5;
			this.shapeStartAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeStartAngle.ValueChanged += new System.EventHandler(this.shapeAngle_Changed);
			//
			// shapeArc
			//
			this.shapeArc.AutoSize = true;
			this.shapeArc.Location = new System.Drawing.Point(75, 18);
			this.shapeArc.Name = "shapeArc";
			this.shapeArc.Size = new System.Drawing.Size(47, 16);
			this.shapeArc.TabIndex = 1;
			this.shapeArc.TabStop = true;
			this.shapeArc.Text = "円弧";
			this.shapeArc.UseVisualStyleBackColor = true;
			this.shapeArc.CheckedChanged += new System.EventHandler(this.shapeArc_CheckedChanged);
			//
			// shapeChord
			//
			this.shapeChord.AutoSize = true;
			this.shapeChord.Location = new System.Drawing.Point(185, 18);
			this.shapeChord.Name = "shapeChord";
			this.shapeChord.Size = new System.Drawing.Size(47, 16);
			this.shapeChord.TabIndex = 3;
			this.shapeChord.TabStop = true;
			this.shapeChord.Text = "弓形";
			this.shapeChord.UseVisualStyleBackColor = true;
			this.shapeChord.CheckedChanged += new System.EventHandler(this.shapeArc_CheckedChanged);
			//
			// shapePie
			//
			this.shapePie.AutoSize = true;
			this.shapePie.Location = new System.Drawing.Point(130, 18);
			this.shapePie.Name = "shapePie";
			this.shapePie.Size = new System.Drawing.Size(47, 16);
			this.shapePie.TabIndex = 2;
			this.shapePie.TabStop = true;
			this.shapePie.Text = "扇形";
			this.shapePie.UseVisualStyleBackColor = true;
			this.shapePie.CheckedChanged += new System.EventHandler(this.shapeArc_CheckedChanged);
			//
			// label12
			//
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(6, 65);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(53, 12);
			label12.TabIndex = 7;
			label12.Text = "終了角度";
			//
			// label9
			//
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(6, 19);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(29, 12);
			label9.TabIndex = 0;
			label9.Text = "形状";
			//
			// label13
			//
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(166, 69);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(17, 12);
			label13.TabIndex = 9;
			label13.Text = "度";
			//
			// label10
			//
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(6, 41);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(53, 12);
			label10.TabIndex = 4;
			label10.Text = "開始角度";
			//
			// label11
			//
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(166, 45);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(17, 12);
			label11.TabIndex = 6;
			label11.Text = "度";
			//
			// groupBox1
			//
			groupBox1.Controls.Add(this.shapeRadiusY);
			groupBox1.Controls.Add(this.shapeRadiusX);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(label3);
			groupBox1.Controls.Add(label4);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(6, 6);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(240, 66);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "矩形";
			//
			// shapeRadiusY
			//
			this.shapeRadiusY.DecimalPlaces = 1;
			this.shapeRadiusY.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.shapeRadiusY.Location = new System.Drawing.Point(100, 42);
			this.shapeRadiusY.Name = "shapeRadiusY";
			this.shapeRadiusY.Size = new System.Drawing.Size(60, 19);
			this.shapeRadiusY.TabIndex = 4;
			this.shapeRadiusY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeRadiusY.ValueChanged += new System.EventHandler(this.shapeRectangle_ValueChanged);
			//
			// shapeRadiusX
			//
			this.shapeRadiusX.DecimalPlaces = 1;
			this.shapeRadiusX.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.shapeRadiusX.Location = new System.Drawing.Point(100, 18);
			this.shapeRadiusX.Name = "shapeRadiusX";
			this.shapeRadiusX.Size = new System.Drawing.Size(60, 19);
			this.shapeRadiusX.TabIndex = 1;
			this.shapeRadiusX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeRadiusX.ValueChanged += new System.EventHandler(this.shapeRectangle_ValueChanged);
			//
			// groupBox2
			//
			groupBox2.Controls.Add(this.shapeRatio);
			groupBox2.Controls.Add(this.shapeNumber);
			groupBox2.Controls.Add(this.shapePolygon);
			groupBox2.Controls.Add(this.shapeStar);
			groupBox2.Controls.Add(label5);
			groupBox2.Controls.Add(label6);
			groupBox2.Controls.Add(label8);
			groupBox2.Controls.Add(label7);
			groupBox2.Location = new System.Drawing.Point(6, 77);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(240, 87);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "多角形";
			//
			// shapeRatio
			//
			this.shapeRatio.DecimalPlaces = 1;
			this.shapeRatio.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
			this.shapeRatio.Location = new System.Drawing.Point(100, 63);
			this.shapeRatio.Name = "shapeRatio";
			this.shapeRatio.Size = new System.Drawing.Size(60, 19);
			this.shapeRatio.TabIndex = 6;
			this.shapeRatio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeRatio.Value = new decimal(new int[] { 38, 0, 0, 0 });
			this.shapeRatio.ValueChanged += new System.EventHandler(this.shapePolygon_Changed);
			//
			// shapeNumber
			//
			this.shapeNumber.Location = new System.Drawing.Point(100, 39);
			this.shapeNumber.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
			this.shapeNumber.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
			this.shapeNumber.Name = "shapeNumber";
			this.shapeNumber.Size = new System.Drawing.Size(60, 19);
			this.shapeNumber.TabIndex = 4;
			this.shapeNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shapeNumber.Value = new decimal(new int[] { 3, 0, 0, 0 });
			this.shapeNumber.ValueChanged += new System.EventHandler(this.shapePolygon_Changed);
			//
			// shapePolygon
			//
			this.shapePolygon.AutoSize = true;
			this.shapePolygon.Location = new System.Drawing.Point(75, 18);
			this.shapePolygon.Name = "shapePolygon";
			this.shapePolygon.Size = new System.Drawing.Size(59, 16);
			this.shapePolygon.TabIndex = 1;
			this.shapePolygon.TabStop = true;
			this.shapePolygon.Text = "多角形";
			this.shapePolygon.UseVisualStyleBackColor = true;
			this.shapePolygon.CheckedChanged += new System.EventHandler(this.shapePolygon_Changed);
			//
			// shapeStar
			//
			this.shapeStar.AutoSize = true;
			this.shapeStar.Location = new System.Drawing.Point(150, 18);
			this.shapeStar.Name = "shapeStar";
			this.shapeStar.Size = new System.Drawing.Size(47, 16);
			this.shapeStar.TabIndex = 2;
			this.shapeStar.TabStop = true;
			this.shapeStar.Text = "星形";
			this.shapeStar.UseVisualStyleBackColor = true;
			this.shapeStar.CheckedChanged += new System.EventHandler(this.shapePolygon_Changed);
			//
			// tabControl1
			//
			this.tabControl1.Controls.Add(this.strokePage);
			this.tabControl1.Controls.Add(this.fillPage);
			this.tabControl1.Controls.Add(this.shapePage);
			this.tabControl1.Controls.Add(this.blockPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider1.SetHelpKeyword(this.tabControl1, "");
			this.helpProvider1.SetHelpNavigator(this.tabControl1, System.Windows.Forms.HelpNavigator.Topic);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tabControl1.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.tabControl1, true);
			this.tabControl1.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tabControl1_HelpRequested);
			//
			// strokePage
			//
			this.helpProvider1.SetHelpKeyword(this.strokePage, "html/hidd_fig_line.htm");
			this.helpProvider1.SetHelpNavigator(this.strokePage, System.Windows.Forms.HelpNavigator.Topic);
			this.strokePage.Location = new System.Drawing.Point(4, 21);
			this.strokePage.Name = "strokePage";
			this.strokePage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.strokePage, true);
			this.strokePage.Size = new System.Drawing.Size(250, 450);
			this.strokePage.TabIndex = 0;
			this.strokePage.Text = "線";
			this.strokePage.UseVisualStyleBackColor = true;
			//
			// fillPage
			//
			this.helpProvider1.SetHelpKeyword(this.fillPage, "html/hidd_Fill.htm");
			this.helpProvider1.SetHelpNavigator(this.fillPage, System.Windows.Forms.HelpNavigator.Topic);
			this.fillPage.Location = new System.Drawing.Point(4, 21);
			this.fillPage.Name = "fillPage";
			this.fillPage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.fillPage, true);
			this.fillPage.Size = new System.Drawing.Size(250, 450);
			this.fillPage.TabIndex = 1;
			this.fillPage.Text = "塗りつぶし";
			this.fillPage.UseVisualStyleBackColor = true;
			//
			// shapePage
			//
			this.shapePage.Controls.Add(groupBox4);
			this.shapePage.Controls.Add(groupBox3);
			this.shapePage.Controls.Add(groupBox1);
			this.shapePage.Controls.Add(groupBox2);
			this.helpProvider1.SetHelpKeyword(this.shapePage, "html/hidd_fig_shape.htm");
			this.helpProvider1.SetHelpNavigator(this.shapePage, System.Windows.Forms.HelpNavigator.Topic);
			this.shapePage.Location = new System.Drawing.Point(4, 21);
			this.shapePage.Name = "shapePage";
			this.shapePage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.shapePage, true);
			this.shapePage.Size = new System.Drawing.Size(250, 450);
			this.shapePage.TabIndex = 3;
			this.shapePage.Text = "形状";
			this.shapePage.UseVisualStyleBackColor = true;
			//
			// blockPage
			//
			this.helpProvider1.SetHelpKeyword(this.blockPage, "html/hidd_block.htm");
			this.helpProvider1.SetHelpNavigator(this.blockPage, System.Windows.Forms.HelpNavigator.Topic);
			this.blockPage.Location = new System.Drawing.Point(4, 21);
			this.blockPage.Name = "blockPage";
			this.blockPage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.blockPage, true);
			this.blockPage.Size = new System.Drawing.Size(250, 450);
			this.blockPage.TabIndex = 2;
			this.blockPage.Text = "ブロック";
			this.blockPage.UseVisualStyleBackColor = true;
			//
			// FigureProperty
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.DoubleBuffered = true;
			this.Name = "FigureProperty";
			this.Size = new System.Drawing.Size(258, 475);
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeEndAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeStartAngle)).EndInit();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeRadiusY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeRadiusX)).EndInit();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.shapeRatio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shapeNumber)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.shapePage.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		//--------------------------------------------------------------------
		#region public プロパティ
		public EvvoDex.Core.Common.RectD DeskBounds = new RectD(0, 0, 100, 100);
		/// <summary>
		/// The default is the configured maximum part size, which the block panel receives as its
		/// limit.
		/// </summary>
		public EvvoDex.Core.Common.SizeD PartsSize = new SizeD(EvvoDex.Pstyle.Common.ConfigSettings.Parts.MaximumWidth, EvvoDex.Pstyle.Common.ConfigSettings.Parts.MaximumHeight);

		//--------------------------------------------------------------------	
		// このコントロールでサポートしているパーツの種類を確認します。
		// サポートしていない場合は false が返されます。
		public bool IsSupportedParts(PartsBase parts) {
			// 引数エラー
			if (parts == null) { throw new ArgumentNullException(); }

			// The test is an is check, so any type derived from Figure is accepted as well.
			bool isSupported = (parts is Figure);

			return isSupported;
		}

		//--------------------------------------------------------------------
		// 図形バーツ
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		public PartsBase Parts {
			get {
				// Returns the stored figure typed as PartsBase. It is null until a supported part
				// has been assigned.
				return _parts;
			}
			set {
				// A null value throws from IsSupportedParts. A part that is not a Figure is
				// ignored, so the previous figure and the controls stay as they were.
				if (IsSupportedParts(value)) {
					// Figure クラスではないといけない

					_parts = value as Figure;
					// DeskBounds and PartsSize go to the block panel here, so set them before
					// assigning Parts.
					InitializeProperty();
				}

			}
		}

		#endregion

		//--------------------------------------------------------------------
		#region コンストラクタ / デストラクタ

		//--------------------------------------------------------------------
		// 図形プロパティパネル
		//--------------------------------------------------------------------
		public FigureProperty() {
			// 通常の初期化
			InitializeComponent();

			// 塗りつぶし/線色パレット情報
			Color[] paletteInfo = EditControl.GetPaletteInfo();

			// 線パネル
			_strokePanel = new StrokePanel(paletteInfo);
			// Each panel is docked to fill its page and given a transparent background, so the
			// page's visual-style background shows through.
			strokePage.Controls.Add(_strokePanel);
			_strokePanel.Dock = DockStyle.Fill;
			_strokePanel.BackColor = Color.Transparent;

			// 背景パネル
			_fillPanel = new FillPanel(paletteInfo);
			// Only the fill panel's changes are written back here, and this handler does not check
			// _initializing.
			_fillPanel.Changed += new EventHandler(_fillPanel_Changed);
			fillPage.Controls.Add(_fillPanel);
			_fillPanel.Dock = DockStyle.Fill;
			_fillPanel.BackColor = Color.Transparent;

			// 矩形
			shapeRadiusX.Minimum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Rectangle.MinimumRadius);
			// These ranges replace the designer values. A figure value outside them would make the
			// Value assignment in InitializeShapePage throw.
			shapeRadiusX.Maximum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Rectangle.MaximumRadius);
			// The vertical radius uses the same configured bounds as the horizontal one.
			shapeRadiusY.Minimum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Rectangle.MinimumRadius);
			shapeRadiusY.Maximum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Rectangle.MaximumRadius);

			// 多角形
			shapeNumber.Minimum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Polygon.MinimumCorner);
			// These limits override the designer's 3 to 60 corner range.
			shapeNumber.Maximum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Polygon.MaximumCorner);

			// Changing the range moves the designer's default ratio of 38 into the new range if it
			// falls outside.
			shapeRatio.Minimum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Polygon.MinimumRatio);
			// Values below the new minimum are raised to it, and values above the new maximum are
			// lowered to it.
			shapeRatio.Maximum = Convert.ToDecimal(EvvoDex.Core.Parts.ConfigSettings.Figures.Polygon.MaximumRatio);

			// ブロック設定パネル
			_blockPanel = new BlockPanel();
            // Uses the same docking and transparency setup as the line and fill panels.
            blockPage.Controls.Add(_blockPanel);
			_blockPanel.Dock = DockStyle.Fill;
			_blockPanel.BackColor = Color.Transparent;
		}

		#endregion

		//--------------------------------------------------------------------
		#region 色見本 情報更新

		//--------------------------------------------------------------------
		// 線パネル/背景パネル内の色見本情報を更新
		//--------------------------------------------------------------------
		public void UpdatePaletteInfo(Color[] colorArray) {
			// 線パレット
			_strokePanel.UpdatePaletteInfo(colorArray);

			// 背景パネル
			_fillPanel.UpdatePaletteInfo(colorArray);
		}

		#endregion

		//--------------------------------------------------------------------
		#region 初期化

		//--------------------------------------------------------------------
		public void InitializeProperty() {
			// This must be set before any panel Initialize call or any Value assignment, so that
			// every event those calls raise hits the early return in its handler.
			_initializing = true;			// イベントを処理しない

			// With no figure, the controls keep whatever they last showed.
			if (_parts != null) {
				// 閉じた図形でない場合は、背景タブを使用できないようにします
				fillPage.Enabled = _parts.Closed;

				// Pages are loaded in the order line, fill, shape, block, all inside the
				// _initializing window.
				_strokePanel.Initialize(_parts.Stroke, _parts.Closed);
				_fillPanel.Initialize(_parts.Fill);

				// The shape page loads while _initializing is still true, so its value changes are
				// not sent back to the figure.
				InitializeShapePage();

				// DeskBounds and PartsSize are read only here, so changing them later has no
				// effect until InitializeProperty runs again.
				_blockPanel.Initialize(_parts, DeskBounds, PartsSize);
			}

			// Cleared after loading, so that later user edits get past the guard at the top of
			// each handler.
			_initializing = false;			// イベント処理を再開する
		}

		//--------------------------------------------------------------------
		private void InitializeShapePage() {
			// Holds the current figure-type test and is reused for the rectangle, polygon, arc and
			// curve groups in turn.
			bool sw;
			// 矩形
			sw = (_parts is Rectangle);
			// Each group is enabled only for its figure type. The other groups are reset so values
			// from the previous figure do not stay visible.
			shapeRadiusX.Enabled = sw;
			shapeRadiusY.Enabled = sw;
			if (sw) {
				Rectangle rect = _parts as Rectangle;
				// The radius is converted from double to decimal. It has to lie within the
				// configured range set in the constructor, or the Value assignment throws.
				shapeRadiusX.Value = Convert.ToDecimal(rect.RadiusX);
				shapeRadiusY.Value = Convert.ToDecimal(rect.RadiusY);
			} else {
				// Minimum is always inside the range, so this reset cannot throw.
				shapeRadiusX.Value = shapeRadiusX.Minimum;
				// Resetting to Minimum raises ValueChanged, which shapeRectangle_ValueChanged
				// ignores while _initializing is set.
				shapeRadiusY.Value = shapeRadiusY.Minimum;
			}
			// The second argument matches the control's DecimalPlaces: 1 for the radii and ratio,
			// 0 for the corner count.
			NumericUpDownEx.UpdateEditText(shapeRadiusX, 1);
			NumericUpDownEx.UpdateEditText(shapeRadiusY, 1);



			// 多角形
			sw = (_parts is Polygon);
			shapePolygon.Enabled = sw;
			shapeStar.Enabled = sw;
			shapeNumber.Enabled = sw;
			shapeRatio.Enabled = sw;
			if (sw) {
				Polygon poly = _parts as Polygon;
				// Setting Checked raises CheckedChanged on both buttons. shapePolygon_Changed
				// returns early for these because loading is in progress.
				shapePolygon.Checked = (poly.Shape == PolygonShape.Polygon);
				shapeStar.Checked = (poly.Shape == PolygonShape.Star);
				// The integer corner count becomes a decimal with no fraction, which matches
				// shapeNumber's zero decimal places.
				shapeNumber.Value = Convert.ToDecimal(poly.Corner);
				shapeRatio.Value = Convert.ToDecimal(poly.Ratio);
				// This comes after the general enabling because the ratio applies only to stars.
				// It stays disabled for plain polygons.
				shapeRatio.Enabled = shapeStar.Checked;
			} else {
				// Both buttons are cleared, so a non-polygon figure shows no shape selected.
				shapePolygon.Checked = false;
				shapeStar.Checked = false;
				// For a figure that is not a polygon, both counters drop to their configured
				// minimums rather than back to the designer's default ratio of 38.
				shapeNumber.Value = shapeNumber.Minimum;
				shapeRatio.Value = shapeRatio.Minimum;
			}
			NumericUpDownEx.UpdateEditText(shapeNumber, 0);
			NumericUpDownEx.UpdateEditText(shapeRatio, 1);



			// 円弧
			sw = (_parts is Arc);
			shapeArc.Enabled = sw;
			shapePie.Enabled = sw;
			shapeChord.Enabled = sw;
			shapeStartAngle.Enabled = sw;
			shapeEndAngle.Enabled = sw;
			shapeClockwise.Enabled = sw;
			if (sw) {
				Arc arc = _parts as Arc;
				// At most one of these three comparisons can be true. For an Arc whose Shape is
				// Arc, Pie or Chord, exactly one button ends up checked.
				shapeArc.Checked = (arc.Shape == ArcShape.Arc);
				shapePie.Checked = (arc.Shape == ArcShape.Pie);
				shapeChord.Checked = (arc.Shape == ArcShape.Chord);
				// Both angles must lie between 0 and 360, or the Value assignment throws.
				shapeStartAngle.Value = Convert.ToDecimal(arc.StartAngle);
				shapeEndAngle.Value = Convert.ToDecimal(arc.EndAngle);
				// This raises CheckedChanged, which shapeClockwise_CheckedChanged ignores during
				// loading.
				shapeClockwise.Checked = arc.IsClockwise;
			} else {
				// Only the shape buttons are cleared. The angle and direction controls keep their
				// last values while disabled.
				shapeArc.Checked = false;
				shapePie.Checked = false;
				shapeChord.Checked = false;
			}
			NumericUpDownEx.UpdateEditText(shapeStartAngle, 1);
			NumericUpDownEx.UpdateEditText(shapeEndAngle, 1);


			// 自由曲線
			sw = (_parts is PolyLine) || (_parts is PolyBezier);
			// Only polylines and Bezier curves can be opened or closed from this tab.
			shapeClosed.Enabled = sw;
			if (sw) {
				// The checkbox mirrors the figure's Closed flag. A later user toggle goes through
				// shapeClosed_CheckedChanged.
				shapeClosed.Checked = _parts.Closed;
			} else {
				shapeClosed.Checked = false;
			}

		}

		#endregion


		//--------------------------------------------------------------------
		#region イベント

		//--------------------------------------------------------------------
		// 背景パネルでプロパティが変更された
		//--------------------------------------------------------------------
		private void _fillPanel_Changed(object sender, EventArgs e) {
			// Replaces the figure's Fill with the panel's current value on every change. _parts
			// must be non-null whenever the panel raises Changed.
			_parts.Fill = _fillPanel.Fill;

		}


		//--------------------------------------------------------------------
		// 矩形の値
		//--------------------------------------------------------------------
		private void shapeRectangle_ValueChanged(object sender, EventArgs e) {
			// 初期化作業中はイベントを処理しない
			if (_initializing) { return; }

			// 矩形か？
			Figure fig = _parts as Rectangle;
			// The as cast gives null for any other figure type, so for those figures the event
			// writes nothing.
			if (fig != null) {
				// Only the control that raised the event is written, so the other radius keeps its
				// existing value on the figure.
				Rectangle rect = fig as Rectangle;

				// 矩形 角の丸み・水平
				if (sender == shapeRadiusX) { rect.RadiusX = Convert.ToDouble(shapeRadiusX.Value); }

				// 矩形 角の丸み・垂直
				if (sender == shapeRadiusY) { rect.RadiusY = Convert.ToDouble(shapeRadiusY.Value); }
			}
		}

		//--------------------------------------------------------------------
		// 多角形の値
		//--------------------------------------------------------------------
		private void shapePolygon_Changed(object sender, EventArgs e) {
			// 初期化作業中はイベントを処理しない
			if (_initializing) { return; }

			// 多角形か？
			Figure fig = _parts as Polygon;
			// If the figure is not a Polygon the cast gives null, and no control value is written.
			if (fig != null) {
				Polygon poly = fig as Polygon;

				// 多角形 多角形・星形
				if (sender == shapePolygon || sender == shapeStar) {
					// Switching radio buttons raises CheckedChanged on both the button being
					// cleared and the one being set. Testing Checked lets only the newly checked
					// button set the shape.
					if (sender == shapePolygon && shapePolygon.Checked) { poly.Shape = PolygonShape.Polygon; }
					else if (sender == shapeStar && shapeStar.Checked) { poly.Shape = PolygonShape.Star; }
					// The ratio control is enabled or disabled together with the star option.
					shapeRatio.Enabled = shapeStar.Checked;
				}

				// 多角形 角数比率
				if (sender == shapeNumber || sender == shapeRatio) {
					// shapeNumber has no decimal places, so the conversion to an integer receives
					// whole numbers.
					if (sender == shapeNumber) { poly.Corner = Convert.ToInt32(shapeNumber.Value); }
					else if (sender == shapeRatio) { poly.Ratio = Convert.ToDouble(shapeRatio.Value); }
				}
			}
		}

		//--------------------------------------------------------------------
		// 円弧の値
		//--------------------------------------------------------------------
		private void shapeArc_CheckedChanged(object sender, EventArgs e) {
			// 初期化作業中はイベントを処理しない
			if (_initializing) { return; }

			// 円弧か？
			Figure fig = _parts as Arc;

			// Switching from Arc to Pie raises CheckedChanged twice: first from shapeArc, whose
			// Checked is now false, so no branch matches; then from shapePie, which sets Pie.
			// Shape is therefore set once.
			if (fig != null) {
				Arc arc = fig as Arc;

				// 円弧 形状
				if (sender == shapeArc && shapeArc.Checked) { arc.Shape = ArcShape.Arc; }
				else if (sender == shapePie && shapePie.Checked) { arc.Shape = ArcShape.Pie; }
				else if (sender == shapeChord && shapeChord.Checked) { arc.Shape = ArcShape.Chord; }

			}
		}

		//--------------------------------------------------------------------
		// 円弧の値
		//--------------------------------------------------------------------
		private void shapeAngle_Changed(object sender, EventArgs e) {
			// 初期化作業中はイベントを処理しない
			if (_initializing) { return; }

			// 円弧か？
			Figure fig = _parts as Arc;

			// For example, moving shapeStartAngle to 45.5 sets StartAngle to 45.5 as a double and
			// leaves EndAngle untouched.
			if (fig != null) {
				Arc arc = fig as Arc;

				// 円弧 開始角度
				if (sender == shapeStartAngle) { arc.StartAngle = Convert.ToDouble(shapeStartAngle.Value); }

				// 円弧 終了角度
				if (sender == shapeEndAngle) { arc.EndAngle = Convert.ToDouble(shapeEndAngle.Value); }

			}
		}

		//--------------------------------------------------------------------
		// 円弧の値
		//--------------------------------------------------------------------
		private void shapeClockwise_CheckedChanged(object sender, EventArgs e) {
			// 初期化作業中はイベントを処理しない
			if (_initializing) { return; }

			// 円弧か？
			Figure fig = _parts as Arc;

			if (fig != null) {
				Arc arc = fig as Arc;

				// The checkbox state is written directly. Unchecking it sets IsClockwise to false.
				arc.IsClockwise = shapeClockwise.Checked;
			}
		}


		//--------------------------------------------------------------------
		private void shapeClosed_CheckedChanged(object sender, EventArgs e) {
			// 初期化作業中はイベントを処理しない
			if (_initializing) { return; }

			// This handler does not refresh fillPage.Enabled. The fill tab follows Closed only
			// when InitializeProperty runs again.
			_parts.Closed = shapeClosed.Checked;
		}

		//-------------------------------------------------------------
		private void tabControl1_HelpRequested(object sender, HelpEventArgs hlpevent) {
			string keyword = string.Empty;

			// Each case follows the order the pages were added to tabControl1 (line, fill, shape,
			// block), not their TabIndex values. Reordering the pages needs this switch updated to
			// match the keywords set in InitializeComponent.
			switch (tabControl1.SelectedIndex) {
				// These keywords match the ones assigned to each page with SetHelpKeyword in
				// InitializeComponent.
				case 0:			// 線
					keyword = "html/hidd_fig_line.htm";
					break;

				case 1:			// 背景
					keyword = "html/hidd_Fill.htm";
					break;

				case 2:			// 図形
					keyword = "html/hidd_fig_shape.htm";
					break;

				case 3:			// ブロック
					keyword = "html/hidd_block.htm";
					break;
			}

			// With no page selected the keyword stays empty.
			Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.Topic, keyword);
		}

		#endregion 

	}
}
