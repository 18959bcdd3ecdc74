/*
 * A small tool window that shows a colour swatch beside its red, green and blue values. The owner
 * sets Color and must then refresh the form, because the setter does not repaint. The form's Paint
 * handler refreshes the picture box, whose Paint handler fills the swatch and writes the three
 * channel values into the labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace EvvoDex.CustomControl.Fx20
{
	public class ColorTip : Form
	{
		#region Private/Protected Member
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label rValue;
		private System.Windows.Forms.Label gValue;
		private System.Windows.Forms.Label bValue;

		private Color _color = Color.Black;
		#endregion Private/Protected Member

		#region Public Method

		public Color Color
		{
			set
			{
				this._color = value;
			}
		}

		/// <summary>
		/// Showing the tip does not activate it, so the window under the pointer keeps focus and
		/// keyboard input.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}
		#endregion Public Method

		#region Constructor

		public ColorTip()
		{
			InitializeComponent();
		}
		#endregion Constructor

		#region Event Handling Methods
		private void ColorTip_Load(object sender, EventArgs e)
		{
		}

		private void ColorTip_Paint(object sender, PaintEventArgs e)
		{
			this.pictureBox1.Refresh();
		}

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			Graphics grfx = e.Graphics;
			GraphicsState gs = grfx.Save();
			Rectangle rectFrame = this.pictureBox1.ClientRectangle;

			SolidBrush brush = new SolidBrush(this._color);
			grfx.FillRectangle(brush, rectFrame);

			// The labels are updated while the swatch is painted, so they match the colour just
			// drawn.
			this.rValue.Text = this._color.R.ToString();
			this.gValue.Text = this._color.G.ToString();
			this.bValue.Text = this._color.B.ToString();
			
			grfx.Restore(gs);
		}
		#endregion Event Handling Methods

		#region Windows Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.rValue = new System.Windows.Forms.Label();
			this.gValue = new System.Windows.Forms.Label();
			this.bValue = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(3, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(56, 44);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(71, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(19, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "R :";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(71, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(19, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "G :";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(71, 34);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(19, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "B :";
			// 
			// rValue
			// 
			this.rValue.AutoSize = true;
			this.rValue.Location = new System.Drawing.Point(93, 4);
			this.rValue.Name = "rValue";
			this.rValue.Size = new System.Drawing.Size(23, 12);
			this.rValue.TabIndex = 4;
			this.rValue.Text = "255";
			// 
			// gValue
			// 
			this.gValue.AutoSize = true;
			this.gValue.Location = new System.Drawing.Point(93, 19);
			this.gValue.Name = "gValue";
			this.gValue.Size = new System.Drawing.Size(23, 12);
			this.gValue.TabIndex = 5;
			this.gValue.Text = "255";
			// 
			// bValue
			// 
			this.bValue.AutoSize = true;
			this.bValue.Location = new System.Drawing.Point(93, 34);
			this.bValue.Name = "bValue";
			this.bValue.Size = new System.Drawing.Size(23, 12);
			this.bValue.TabIndex = 6;
			this.bValue.Text = "255";
			// 
			// ColorTip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(118, 52);
			this.ControlBox = false;
			this.Controls.Add(this.bValue);
			this.Controls.Add(this.gValue);
			this.Controls.Add(this.rValue);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorTip";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ColorTip_Paint);
			this.Load += new System.EventHandler(this.ColorTip_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion Windows Designer generated code
	}
}
