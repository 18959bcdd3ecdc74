/*
 * Wraps a ColorButton that, on left-click, opens a PalatteDialog of preset colours next to the
 * button. When the dialog returns OK, the control adopts the brush it chose, recolours the button
 * and raises ColorChanged. Initialize must be called first to supply the preset colours and the
 * starting colour and brush that the dialog is given.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using System.ComponentModel;
using Color = EvvoDex.Core.Common.Color;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;

namespace EvvoDex.CustomControl.Fx20
{
	public class PaletteButton : UserControl
	{
		public event EventHandler ColorChanged;

		#region Private/Protected Member

		/// <summary>
		/// This uses the EvvoDex.Core.Common colour type. ColorButton uses System.Drawing.Color, so
		/// values are copied across channel by channel.
		/// </summary>
		private Color _color = Color.FromArgb(255,0,0,0);
		private System.Drawing.Color[] _colors;

		private SolidBrush _brush;
		#endregion Private/Protected Member

		private System.ComponentModel.IContainer components;
		private ColorButton colorButton;

		public PaletteButton()
		{
			InitializeComponent();
		}

		private void PaletteButton_Load(object sender, EventArgs e)
		{
			// Makes the inner button fill this control's current size when the control loads.
			this.colorButton.SetBounds(0, 0, this.Bounds.Width, this.Bounds.Height, BoundsSpecified.Size);
		}

		public void Initialize(System.Drawing.Color[] colors, Color color)
		{
			this._colors = colors;
			this._color = color;
			this._brush = new SolidBrush(color);

			this.colorButton.Color = System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
		}

		private void colorButton_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			PalatteDialog dlg = new PalatteDialog();
			dlg.Colors = this._colors;
			dlg.Brush = this._brush;

			// Places the dialog under the button in screen coordinates, or above it when it would
			// pass the bottom of the working area. For a button at y 700 and 21 high, a 200-high
			// dialog and a working-area bottom of 860, 721 + 200 exceeds 860, so the dialog moves
			// up to 500.
			Rectangle rect = this.colorButton.Bounds;
			rect = this.RectangleToScreen(rect);
			Point pt = new Point(rect.X, rect.Y + rect.Height);
			Rectangle workingAreaRect = Screen.GetWorkingArea(this);
			int screenH = workingAreaRect.Bottom;
			if (pt.Y + dlg.Height > screenH)
			{
				pt.Y = rect.Y - dlg.Height;
			}
			dlg.SetBounds(pt.X, pt.Y, 0, 0, BoundsSpecified.Location); // the height of dlg is not decided

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this._brush = dlg.Brush;
				dlg.Dispose();
				this._color = this._brush.Color;
				this.colorButton.Color = System.Drawing.Color.FromArgb(_color.A, _color.R, _color.G, _color.B);
				this.colorButton.Refresh();

				if (ColorChanged != null)
				{
					// The sender is the new colour value, not this control.
					ColorChanged(_color, new EventArgs());
				}
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.colorButton = new ColorButton();
			this.SuspendLayout();
			// 
			// colorButton
			// 
			this.colorButton.Color = System.Drawing.Color.Black;
			this.colorButton.Location = new System.Drawing.Point(0, 0);
			this.colorButton.Margin = new System.Windows.Forms.Padding(0);
			this.colorButton.Name = "colorButton";
			this.colorButton.Size = new System.Drawing.Size(123, 21);
			this.colorButton.TabIndex = 0;
			this.colorButton.Text = "colorButton1";
			this.colorButton.UseVisualStyleBackColor = true;
			this.colorButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.colorButton_MouseUp);
			// 
			// PaletteButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.colorButton);
			this.Name = "PaletteButton";
			this.Load += new System.EventHandler(this.PaletteButton_Load);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
	}
}
