/*
 * Lets a user choose a hatch style and foreground and background colours, writing each choice
 * straight into a HatchBrush. The constructor stores the colour palette and hooks the colour
 * buttons' change events. Initialize must then be called with a brush before any choice is made,
 * since the style and colour handlers write to that brush. Initialize copies the brush's style
 * into six radio buttons and its colours into the two palette buttons, while a flag keeps the
 * style handler from writing back. UpdatePaletteInfo copies a new palette into the stored one and
 * refreshes the colour buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.CustomControl.Fx20;
using EvvoDex.Core.Common;

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// Edits a HatchBrush in place: each style or colour choice is written straight to the brush
	/// passed to Initialize.
	/// </summary>
	public class HatchBrushPanel : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// True while Initialize pushes brush values into the controls, so the CheckedChanged
		/// events this raises are not written back to the brush.
		/// </summary>
		private bool _initializing;
		/// <summary>
		/// Stays null until Initialize runs; UpdatePaletteInfo checks for that before reading its
		/// colours.
		/// </summary>
		private HatchBrush _brush;
		/// <summary>
		/// Both palette buttons get this same palette. It may be null, in which case
		/// UpdatePaletteInfo does nothing.
		/// </summary>
		private System.Drawing.Color[] _colors;
		private const UnitType _defaultUnit = UnitType.Millimeter;
		#region Component Designer

		private System.ComponentModel.IContainer components = null;		
		private System.Windows.Forms.RadioButton styleDiagonalCross;
		private System.Windows.Forms.RadioButton styleBackwardDiagonal;
		private System.Windows.Forms.RadioButton styleForwardDiagonal;
		private System.Windows.Forms.RadioButton styleCross;
		private System.Windows.Forms.RadioButton styleVertical;
		private System.Windows.Forms.RadioButton styleHorizontal;
		private PaletteButton foregroundColor;
		private PaletteButton backgroundColor;
		private System.Windows.Forms.Label unitWidth;
		private System.Windows.Forms.NumericUpDown lineWidth;
		private System.Windows.Forms.Label unitSpace;
		private System.Windows.Forms.NumericUpDown lineSpace;
		private void InitializeComponent()
		{
			this.styleDiagonalCross = new System.Windows.Forms.RadioButton();
			this.styleBackwardDiagonal = new System.Windows.Forms.RadioButton();
			this.styleForwardDiagonal = new System.Windows.Forms.RadioButton();
			this.styleCross = new System.Windows.Forms.RadioButton();
			this.styleVertical = new System.Windows.Forms.RadioButton();
			this.styleHorizontal = new System.Windows.Forms.RadioButton();
			this.backgroundColor = new EvvoDex.CustomControl.Fx20.PaletteButton();
			this.foregroundColor = new EvvoDex.CustomControl.Fx20.PaletteButton();
			this.lineSpace = new System.Windows.Forms.NumericUpDown();
			this.unitSpace = new System.Windows.Forms.Label();
			this.lineWidth = new System.Windows.Forms.NumericUpDown();
			this.unitWidth = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupConfigStyle = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label labelForeground = new System.Windows.Forms.Label();
			System.Windows.Forms.Label labelBackground = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupConfigLine = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label labelWidth = new System.Windows.Forms.Label();
			System.Windows.Forms.Label labelSpace = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupConfigColor = new System.Windows.Forms.GroupBox();
			groupConfigStyle.SuspendLayout();
			groupConfigColor.SuspendLayout();
			groupConfigLine.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lineSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidth)).BeginInit();
			this.SuspendLayout();
			// 
			// groupConfigStyle
			// 
			groupConfigStyle.Controls.Add(this.styleDiagonalCross);
			groupConfigStyle.Controls.Add(this.styleBackwardDiagonal);
			groupConfigStyle.Controls.Add(this.styleForwardDiagonal);
			groupConfigStyle.Controls.Add(this.styleCross);
			groupConfigStyle.Controls.Add(this.styleVertical);
			groupConfigStyle.Controls.Add(this.styleHorizontal);
			groupConfigStyle.Location = new System.Drawing.Point(3, 3);
			groupConfigStyle.Name = "groupBox1";
			groupConfigStyle.Size = new System.Drawing.Size(237, 62);
			groupConfigStyle.TabIndex = 0;
			groupConfigStyle.TabStop = false;
			groupConfigStyle.Text = "種類";
			// 
			// styleDiagonalCross
			// 
			this.styleDiagonalCross.AutoSize = true;
			this.styleDiagonalCross.Location = new System.Drawing.Point(150, 40);
			this.styleDiagonalCross.Name = "styleDiagonalCross";
			this.styleDiagonalCross.Size = new System.Drawing.Size(81, 16);
			this.styleDiagonalCross.TabIndex = 5;
			this.styleDiagonalCross.TabStop = true;
			this.styleDiagonalCross.Text = "斜め十字線";
			this.styleDiagonalCross.UseVisualStyleBackColor = true;
			this.styleDiagonalCross.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleBackwardDiagonal
			// 
			this.styleBackwardDiagonal.AutoSize = true;
			this.styleBackwardDiagonal.Location = new System.Drawing.Point(78, 40);
			this.styleBackwardDiagonal.Name = "styleBackwardDiagonal";
			this.styleBackwardDiagonal.Size = new System.Drawing.Size(67, 16);
			this.styleBackwardDiagonal.TabIndex = 4;
			this.styleBackwardDiagonal.TabStop = true;
			this.styleBackwardDiagonal.Text = "右上り線";
			this.styleBackwardDiagonal.UseVisualStyleBackColor = true;
			this.styleBackwardDiagonal.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleForwardDiagonal
			// 
			this.styleForwardDiagonal.AutoSize = true;
			this.styleForwardDiagonal.Location = new System.Drawing.Point(6, 40);
			this.styleForwardDiagonal.Name = "styleForwardDiagonal";
			this.styleForwardDiagonal.Size = new System.Drawing.Size(67, 16);
			this.styleForwardDiagonal.TabIndex = 3;
			this.styleForwardDiagonal.TabStop = true;
			this.styleForwardDiagonal.Text = "右下り線";
			this.styleForwardDiagonal.UseVisualStyleBackColor = true;
			this.styleForwardDiagonal.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleCross
			// 
			this.styleCross.AutoSize = true;
			this.styleCross.Location = new System.Drawing.Point(150, 18);
			this.styleCross.Name = "styleCross";
			this.styleCross.Size = new System.Drawing.Size(59, 16);
			this.styleCross.TabIndex = 2;
			this.styleCross.TabStop = true;
			this.styleCross.Text = "十字線";
			this.styleCross.UseVisualStyleBackColor = true;
			this.styleCross.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleVertical
			// 
			this.styleVertical.AutoSize = true;
			this.styleVertical.Location = new System.Drawing.Point(78, 18);
			this.styleVertical.Name = "styleVertical";
			this.styleVertical.Size = new System.Drawing.Size(59, 16);
			this.styleVertical.TabIndex = 1;
			this.styleVertical.TabStop = true;
			this.styleVertical.Text = "垂直線";
			this.styleVertical.UseVisualStyleBackColor = true;
			this.styleVertical.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// styleHorizontal
			// 
			this.styleHorizontal.AutoSize = true;
			this.styleHorizontal.Location = new System.Drawing.Point(6, 18);
			this.styleHorizontal.Name = "styleHorizontal";
			this.styleHorizontal.Size = new System.Drawing.Size(59, 16);
			this.styleHorizontal.TabIndex = 0;
			this.styleHorizontal.TabStop = true;
			this.styleHorizontal.Text = "水平線";
			this.styleHorizontal.UseVisualStyleBackColor = true;
			this.styleHorizontal.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// groupConfigColor
			// 
			groupConfigColor.Controls.Add(this.backgroundColor);
			groupConfigColor.Controls.Add(this.foregroundColor);
			groupConfigColor.Controls.Add(labelBackground);
			groupConfigColor.Controls.Add(labelForeground);
			groupConfigColor.Location = new System.Drawing.Point(3, 71);
			groupConfigColor.Name = "groupBox2";
			groupConfigColor.Size = new System.Drawing.Size(237, 81);
			groupConfigColor.TabIndex = 1;
			groupConfigColor.TabStop = false;
			groupConfigColor.Text = "色";
			// 
			// backgroundColor
			// 
			this.backgroundColor.Location = new System.Drawing.Point(50, 44);
			this.backgroundColor.Name = "backgroundColor";
			this.backgroundColor.Size = new System.Drawing.Size(123, 23);
			this.backgroundColor.TabIndex = 4;
			// 
			// foregroundColor
			// 
			this.foregroundColor.Location = new System.Drawing.Point(50, 15);
			this.foregroundColor.Name = "foregroundColor";
			this.foregroundColor.Size = new System.Drawing.Size(123, 23);
			this.foregroundColor.TabIndex = 3;
			// 
			// labelBackground
			// 
			labelBackground.AutoSize = true;
			labelBackground.Location = new System.Drawing.Point(6, 52);
			labelBackground.Name = "label2";
			labelBackground.Size = new System.Drawing.Size(29, 12);
			labelBackground.TabIndex = 2;
			labelBackground.Text = "背景";
			// 
			// labelForeground
			// 
			labelForeground.AutoSize = true;
			labelForeground.Location = new System.Drawing.Point(6, 21);
			labelForeground.Name = "label1";
			labelForeground.Size = new System.Drawing.Size(29, 12);
			labelForeground.TabIndex = 0;
			labelForeground.Text = "前景";
			// 
			// groupConfigLine
			// 
			groupConfigLine.Controls.Add(this.lineSpace);
			groupConfigLine.Controls.Add(this.unitSpace);
			groupConfigLine.Controls.Add(this.lineWidth);
			groupConfigLine.Controls.Add(labelSpace);
			groupConfigLine.Controls.Add(this.unitWidth);
			groupConfigLine.Controls.Add(labelWidth);
			groupConfigLine.Enabled = false;
			groupConfigLine.Location = new System.Drawing.Point(3, 158);
			groupConfigLine.Name = "groupBox3";
			groupConfigLine.Size = new System.Drawing.Size(237, 68);
			groupConfigLine.TabIndex = 2;
			groupConfigLine.TabStop = false;
			groupConfigLine.Text = "線";
			groupConfigLine.Visible = false;
			// 
			// lineSpace
			// 
			this.lineSpace.DecimalPlaces = 1;
			this.lineSpace.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineSpace.Location = new System.Drawing.Point(50, 43);
			this.lineSpace.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineSpace.Name = "lineSpace";
			this.lineSpace.Size = new System.Drawing.Size(60, 19);
			this.lineSpace.TabIndex = 4;
			this.lineSpace.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.lineSpace.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineSpace.Visible = false;
			this.lineSpace.ValueChanged += new System.EventHandler(this.line_ValueChanged);
			// 
			// unitSpace
			// 
			this.unitSpace.AutoSize = true;
			this.unitSpace.Location = new System.Drawing.Point(116, 50);
			this.unitSpace.Name = "unitSpace";
			this.unitSpace.Size = new System.Drawing.Size(23, 12);
			this.unitSpace.TabIndex = 5;
			this.unitSpace.Text = "mm";
			this.unitSpace.Visible = false;
			// 
			// lineWidth
			// 
			this.lineWidth.DecimalPlaces = 1;
			this.lineWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineWidth.Location = new System.Drawing.Point(50, 18);
			this.lineWidth.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.lineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineWidth.Name = "lineWidth";
			this.lineWidth.Size = new System.Drawing.Size(60, 19);
			this.lineWidth.TabIndex = 1;
			this.lineWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.lineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.lineWidth.Visible = false;
			this.lineWidth.ValueChanged += new System.EventHandler(this.line_ValueChanged);
			// 
			// labelSpace
			// 
			labelSpace.AutoSize = true;
			labelSpace.Location = new System.Drawing.Point(6, 45);
			labelSpace.Name = "label4";
			labelSpace.Size = new System.Drawing.Size(29, 12);
			labelSpace.TabIndex = 3;
			labelSpace.Text = "間隔";
			labelSpace.Visible = false;
			// 
			// unitWidth
			// 
			this.unitWidth.AutoSize = true;
			this.unitWidth.Location = new System.Drawing.Point(116, 25);
			this.unitWidth.Name = "unitWidth";
			this.unitWidth.Size = new System.Drawing.Size(23, 12);
			this.unitWidth.TabIndex = 2;
			this.unitWidth.Text = "mm";
			this.unitWidth.Visible = false;
			// 
			// labelWidth
			// 
			labelWidth.AutoSize = true;
			labelWidth.Location = new System.Drawing.Point(6, 20);
			labelWidth.Name = "label3";
			labelWidth.Size = new System.Drawing.Size(17, 12);
			labelWidth.TabIndex = 0;
			labelWidth.Text = "幅";
			labelWidth.Visible = false;
			// 
			// HatchBrushPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(groupConfigLine);
			this.Controls.Add(groupConfigColor);
			this.Controls.Add(groupConfigStyle);
			this.Name = "HatchBrushPanel";
			this.Size = new System.Drawing.Size(245, 370);
			groupConfigStyle.ResumeLayout(false);
			groupConfigStyle.PerformLayout();
			groupConfigColor.ResumeLayout(false);
			groupConfigColor.PerformLayout();
			groupConfigLine.ResumeLayout(false);
			groupConfigLine.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lineSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lineWidth)).EndInit();
			this.ResumeLayout(false);

		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region public

		public HatchBrushPanel(System.Drawing.Color[] colors)
		{
			// Runs first so the palette buttons exist before their ColorChanged events are hooked
			// below.
			this.InitializeComponent();
			// The array is kept, not copied; UpdatePaletteInfo may later overwrite its contents.
			_colors = colors;
			this.foregroundColor.ColorChanged += new System.EventHandler(_foreground_ColorChanged);
			this.backgroundColor.ColorChanged += new System.EventHandler(_background_ColorChanged);
		}
		/// <summary>
		/// Shows the settings of the given brush.
		/// </summary>
		/// <param name="brush"></param>
		public void Initialize(HatchBrush brush)
		{
			// Requires a non-null brush. A style other than the six shown leaves every radio
			// button unchecked.
			_initializing = true;
			_brush = brush;

			HatchBrushStyle style = _brush.Style;
			this.styleHorizontal.Checked = style == HatchBrushStyle.Horizontal;
			this.styleVertical.Checked = style == HatchBrushStyle.Vertical;
			this.styleCross.Checked = style == HatchBrushStyle.Cross;
			this.styleForwardDiagonal.Checked = style == HatchBrushStyle.ForwardDiagonal;
			this.styleBackwardDiagonal.Checked = style == HatchBrushStyle.BackwardDiagonal;
			this.styleDiagonalCross.Checked = style == HatchBrushStyle.DiagonalCross;

			// Each button gets the shared palette together with the brush's matching colour.
			this.foregroundColor.Initialize(_colors, _brush.ForegroundColor);
			this.backgroundColor.Initialize(_colors, _brush.BackgroundColor);
			_initializing = false;
		}

		/// <summary>
		/// Takes over an updated color palette.
		/// </summary>
		/// <param name="colorArray">Color palette</param>
		public void UpdatePaletteInfo(System.Drawing.Color[] colorArray)
		{
			// Nothing to update when the panel was built without a palette.
			if (_colors == null)
			{
				return;
			}
			// When the length is unchanged, Array.Resize keeps the same array, so the copy
			// overwrites the array passed to the constructor. colorArray must not be null.
			Array.Resize(ref _colors, colorArray.Length);
			// Copies every element, so _colors ends up holding exactly colorArray's contents. For
			// example, a 16-colour palette replaced by 20 colours becomes a new 20-element array.
			Array.Copy(colorArray, _colors, colorArray.Length);
			// Before the first Initialize there is no brush whose colours could be shown.
			if (_brush != null)
			{
				// The buttons get the new palette again, still paired with the brush's current
				// colours.
				this.foregroundColor.Initialize(_colors, _brush.ForegroundColor);
				this.backgroundColor.Initialize(_colors, _brush.BackgroundColor);
			}
		}
		#endregion

		#region Event Handlers

		private void style_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}
			// Each branch maps one radio button to one HatchBrushStyle. A new style button needs a
			// branch here and a matching line in Initialize.
			if (sender == this.styleHorizontal)
			{
				// Checking one radio button unchecks another, which also raises CheckedChanged;
				// only the newly checked button sets the style.
				if (this.styleHorizontal.Checked)
				{
					_brush.Style = HatchBrushStyle.Horizontal;
				}
			}
			else if (sender == this.styleVertical)
			{
				if (this.styleVertical.Checked)
				{
					_brush.Style = HatchBrushStyle.Vertical;
				}
			}
			else if (sender == this.styleCross)
			{
				if (this.styleCross.Checked)
				{
					_brush.Style = HatchBrushStyle.Cross;
				}
			}
			else if (sender == this.styleForwardDiagonal)
			{
				if (this.styleForwardDiagonal.Checked)
				{
					_brush.Style = HatchBrushStyle.ForwardDiagonal;
				}
			}
			else if (sender == this.styleBackwardDiagonal)
			{
				if (this.styleBackwardDiagonal.Checked)
				{
					_brush.Style = HatchBrushStyle.BackwardDiagonal;
				}
			}
			else if (sender == this.styleDiagonalCross)
			{
				if (this.styleDiagonalCross.Checked)
				{
					_brush.Style = HatchBrushStyle.DiagonalCross;
				}
			}
		}
		private void line_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}
		}
		private void _foreground_ColorChanged(object sender, EventArgs e)
		{
			// The event sender is cast to the colour type and assigned to the brush unchanged.
			// This relies on Initialize having set _brush.
			EvvoDex.Core.Common.Color color = (EvvoDex.Core.Common.Color)sender;
			_brush.ForegroundColor = color;
		}

		private void _background_ColorChanged(object sender, EventArgs e)
		{
			// Works the same way as the foreground handler, but for the background colour.
			EvvoDex.Core.Common.Color color = (EvvoDex.Core.Common.Color)sender;
			_brush.BackgroundColor = color;
		}
		#endregion
	}
}
