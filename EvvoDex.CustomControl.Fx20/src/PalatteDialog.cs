using System;
using System.Drawing;
using System.Windows.Forms;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;

namespace EvvoDex.CustomControl.Fx20
{
	/// <summary>
	/// Borderless drop-down around a PaletteControl. A left click on a swatch sets the colour of
	/// Brush and closes it with OK; Esc or a click elsewhere closes it with Cancel.
	/// </summary>
	public class PalatteDialog : Form
	{
		#region Public Method
		/// <summary>
		/// Palette colours, twelve to a row. Setting them sizes the dialog.
		/// </summary>
		public System.Drawing.Color[] Colors
		{
			set
			{
				this._colors = value;
				this._columnSize = new Size(12, (value.Length + 11) / 12);
				this.paletteControl.ColumnSize = this._columnSize;
				this.ClientSize = this.paletteControl.GetPalettesSize(Size.Empty);
			}
		}

		/// <summary>
		/// The dialog works on a copy, so the brush given is unchanged when it is cancelled.
		/// </summary>
		public SolidBrush Brush
		{
			get
			{
				return this._brush;
			}
			set
			{
				this._brush = new SolidBrush(value.Color);
			}
		}
		#endregion Public Method

		#region Private/Protected Member
		private System.Drawing.Color[] _colors;
		private Size _columnSize;
		private SolidBrush _brush;

		private PaletteControl paletteControl;
		#endregion Private/Protected Member

		#region Constructor
		public PalatteDialog()
		{
			this.paletteControl = new PaletteControl();
			this.SuspendLayout();
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.Manual;
			this.ShowInTaskbar = false;
			this.KeyPreview = true;
			this.Controls.Add(this.paletteControl);
			this.paletteControl.MouseUp += new MouseEventHandler(this.paletteControl_MouseUp);
			this.Load += new EventHandler(this.PalatteDialog_Load);
			this.Deactivate += new EventHandler(this.PalatteDialog_Deactivate);
			this.KeyDown += new KeyEventHandler(this.PalatteDialog_KeyDown);
			this.ResumeLayout(false);
		}
		#endregion Constructor

		#region Event Handling Methods
		private void PalatteDialog_Load(object sender, EventArgs e)
		{
			// The brush colour marks its swatch, if the palette holds it.
			this.paletteControl.Initialize(this._columnSize, this._colors, false, false, this._brush, -1);
		}

		private void paletteControl_MouseUp(object sender, MouseEventArgs e)
		{
			// PaletteControl has already set the brush colour from the swatch under the pointer.
			if (e.Button == MouseButtons.Left && this.paletteControl.SelPalette != -1)
			{
				this.DialogResult = DialogResult.OK;
			}
		}

		private void PalatteDialog_Deactivate(object sender, EventArgs e)
		{
			if (this.DialogResult == DialogResult.None)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void PalatteDialog_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}
		#endregion Event Handling Methods
	}
}
