/*
 * Draws a grid of colour cells filled row by row from the Colors array, and a left click selects
 * one and writes its colour into the shared brush. A ColorTip appears near the cell under the
 * pointer after a 700 ms delay. Initialize sizes the control from its parent and picks the
 * selected cell. Paint recomputes the cell size and stores the cell area in _innerRect, which
 * HitTest and GetPaletteRect depend on, so clicks and hovers find nothing until the first paint
 * after Initialize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace EvvoDex.CustomControl.Fx20
{
	public class PaletteControl : UserControl
	{
		#region Public Method
		public Size ColumnSize
		{
			set
			{
				this._columnSize = value;
			}
		}
		public Color[] Colors
		{
			get
			{
				return this._colors;
			}
		}

		public bool IsSizeFree
		{
			get
			{
				return this._sizeFree;
			}
		}

		public int SelPalette
		{
			get
			{
				return this._selPalette;
			}
		}
		#endregion Public Method

		#region Private/Protected Member

		/// <summary>
		/// Width is the number of columns and Height the number of rows; a cell's index is Width *
		/// row + column.
		/// </summary>
		private Size _columnSize = Size.Empty;
		private Color[] _colors;
		
		private bool _fitParent = true;
		private bool _sizeFree = false;

		/// <summary>
		/// Layout in pixels: a 1-pixel frame and a 4-pixel gap on each side surround cells of
		/// _unitSize, which is 16 unless size-free layout picks a cell size from 8 up to what fits.
		/// </summary>
		private int _defUnitSize = 16;
		private int _minUnitSize = 8;
		private int _frameWidth = 1;
		private int _gapWidth = 4;
		private int _unitSize = 16;
		private Rectangle _innerRect = Rectangle.Empty;

		/// <summary>
		/// Cell indices, where -1 means no selected or no hovered cell.
		/// </summary>
		private int _selPalette = -1;
		private int _hotPalette = -1;

		private EvvoDex.Core.Common.SolidBrush _brush;

		private ColorTip _colorTip;
		/// <summary>
		/// _colorTipShowReq is true while the timer runs for a pending show, and _colorTipShow is
		/// true once the tip is visible.
		/// </summary>
		private bool _colorTipShow;
		private bool _colorTipShowReq;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		#endregion Private/Protected Member

		#region Constructor

		public PaletteControl()
		{
			InitializeComponent();

			this._colorTip = new ColorTip();
			this.timer1.Tick += new System.EventHandler(ColTipClock);
			this.timer1.Interval = 700;
		}
		#endregion Constructor

		#region Public Method
		public void Initialize(Size columnSize, Color[] colors, bool sizeFree, bool fitParent, EvvoDex.Core.Common.SolidBrush brush, int selectIndex)
		{
			// Re-initialising with the same brush and no explicit index changes nothing.
			if (_brush != null && brush == _brush && selectIndex == -1)
			{
				return;
			}
			this._columnSize = columnSize;
			this._colors = colors;
			this._sizeFree = sizeFree;

			this._fitParent = fitParent;
			// A parent is required, because the palette size is worked out from the parent's size.
			Control parent = this.Parent;
			Size paletteSize = GetPalettesSize(parent.Bounds.Size);
			if (this._fitParent)
			{
				int height;
				// With fitParent the control takes the parent's width and the taller of the
				// parent's height and the palette's height.
				if (paletteSize.Height <= parent.Bounds.Height)
				{
					height = parent.Bounds.Height;
				}
				else
				{
					height = paletteSize.Height;
				}

				this.SetBounds(0, 0, parent.Bounds.Width, height, BoundsSpecified.All);
			}
			else
			{
				this.SetBounds(0, 0, paletteSize.Width, paletteSize.Height, BoundsSpecified.All);
			}

			// Clears the cell area so hit tests return -1 until Paint lays out the grid again.
			this._innerRect = new Rectangle(0, 0, 0, 0);
			
			this._brush = brush;
			if (brush != null)
			{
				// With a brush, a negative index selects the first cell whose colour matches the
				// brush by ARGB value, or -1 if none does; with no brush the previous selection
				// stays.
				if (selectIndex < 0)
				{
					this._selPalette = this.FindColor(Color.FromArgb(this._brush.Color.A, this._brush.Color.R, this._brush.Color.G, this._brush.Color.B));
				}
				else
				{
					this._selPalette = selectIndex;
				}
			}
		}

		public void SetBrush(EvvoDex.Core.Common.SolidBrush brush)
		{
			this._brush = brush;
			// Needs a non-null brush; the selection moves to the first matching cell, or to -1.
			this._selPalette = this.FindColor(Color.FromArgb(this._brush.Color.A, this._brush.Color.R, this._brush.Color.G, this._brush.Color.B));
		}

		public Size GetPalettesSize(Size baseSize)
		{
			int unitSize = this.GetPalleteUnitSize(baseSize);

			Size ret = Size.Empty;

			// Frame and gap are counted on both sides: 8 columns of 16-pixel cells give (1 + 4) *
			// 2 + 16 * 8 = 138.
			ret.Width = (this._frameWidth + this._gapWidth) * 2 + unitSize * this._columnSize.Width;
			ret.Height = (this._frameWidth + this._gapWidth) * 2 + unitSize * this._columnSize.Height;

			return ret;
		}

		private int GetPalleteUnitSize(Size baseSize)
		{
			int ret = _defUnitSize;

			// Size-free layout grows the cell from 8 until the grid is wider than baseSize, then
			// steps back one, giving the largest cell that fits the width; the height is only
			// clamped. For 8 columns and a width of 150, a cell of 17 gives 146 and 18 gives 154,
			// so 17 is used. A base narrower than the 8-pixel minimum is first widened to it.
			if (this._sizeFree)
			{
				int minWidth = (this._frameWidth + this._gapWidth) * 2 + this._minUnitSize * this._columnSize.Width;
				int minHeight = (this._frameWidth + this._gapWidth) * 2 + this._minUnitSize * this._columnSize.Height;
				if (baseSize.Width < minWidth)
				{
					baseSize.Width = minWidth;
				}
				if (baseSize.Height < minHeight)
				{
					baseSize.Height = minHeight;
				}

				ret = this._minUnitSize;

				while (true)
				{
					int tmpWidth = (this._frameWidth + this._gapWidth) * 2 + ret * this._columnSize.Width;
					if (tmpWidth > baseSize.Width)
					{
						break;
					}
					ret++;
				}
				ret--;
			}

			return ret;
		}

		#endregion Public Method

		#region  Event Handling Methods
		private void PaletteControl_Paint(object sender, PaintEventArgs e)
		{
			Rectangle rect = this.Bounds;
			this._unitSize = GetPalleteUnitSize(rect.Size);
			rect.Width = (this._frameWidth + this._gapWidth) * 2 + this._unitSize * this._columnSize.Width;
			rect.Height = (this._frameWidth + this._gapWidth) * 2 + this._unitSize * this._columnSize.Height;
			// Centres the grid horizontally in the control width: a control 200 wide with a
			// 138-pixel grid shifts it by (200 - 138) / 2 = 31.
			rect.X = rect.X + (this.Bounds.Width - rect.Width)/2;

			// The inner frame encloses the cells with one pixel on each side. _innerRect, deflated
			// by that pixel, starts exactly at the first cell and is what HitTest and
			// GetPaletteRect measure from.
			Rectangle innerRect = new Rectangle(rect.X + this._gapWidth, rect.Y + this._gapWidth, this._unitSize * this._columnSize.Width + 2, this._unitSize * this._columnSize.Height + 2);
			this._innerRect = innerRect;
			this._innerRect.Inflate(-1, -1);

			Graphics grfx = e.Graphics;
			grfx.Clear(Color.White);
			GraphicsState gs = grfx.Save();

			// A disabled palette shows only its two frames in grey on the control colour, with no
			// cells.
			if (!this.Enabled)
			{
				Brush brBackground = new SolidBrush(System.Drawing.Color.FromName(KnownColor.Control.ToString()));
				grfx.FillRectangle(brBackground, rect);

				Pen nullPen = new Pen(Color.FromName(KnownColor.GrayText.ToString()), 1);
				Rectangle drawRect = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
				grfx.DrawRectangle(nullPen, drawRect);

				drawRect = new Rectangle(innerRect.X, innerRect.Y, innerRect.Width - 1, innerRect.Height - 1);
				grfx.DrawRectangle(nullPen, drawRect);

				nullPen.Dispose();

				grfx.Restore(gs);
				return;
			}

			Pen penFrame = new Pen(Color.Black, 1);
			Rectangle rectFrame = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
			grfx.DrawRectangle(penFrame, rectFrame);
			rectFrame = new Rectangle(innerRect.X, innerRect.Y, innerRect.Width - 1, innerRect.Height - 1);
			grfx.DrawRectangle(penFrame, rectFrame);

			Pen penBorder = new Pen(Color.LightGray, 1);
			Pen penWhite = new Pen(Color.White, 1);
			Pen penBlack = new Pen(Color.Black, 1);

			Pen penHotWhite = new Pen(Color.White, 1);
			Pen penHotBlack = new Pen(Color.Black, 1);
			penHotBlack.DashStyle = DashStyle.Dot;

			Rectangle unitRect = new Rectangle(innerRect.X + 1, innerRect.Y + 1, this._unitSize, this._unitSize); 
			for (int r = 0; r < this._columnSize.Height; r++)
			{
				unitRect.Y = innerRect.Y + 1 + this._unitSize * r;
				for (int c = 0; c < this._columnSize.Width; c++)
				{
					unitRect.X = innerRect.X + 1 + this._unitSize * c;
					// Cells past the end of Colors stay blank when the grid has more slots than
					// colours.
					if (this._columnSize.Width * r + c < this._colors.Length)
					{
						// The colour fills all but a 1-pixel rim, which the light grey border then
						// covers.
						unitRect.Inflate(-1, -1);
						Color color = this._colors[_columnSize.Width * r + c];
						SolidBrush brush = new SolidBrush(color);
						grfx.FillRectangle(brush, unitRect);
						brush.Dispose();
						unitRect.Inflate(1, 1);

						rectFrame = new Rectangle(unitRect.X, unitRect.Y, unitRect.Width - 1, unitRect.Height - 1);
						grfx.DrawRectangle(penBorder, rectFrame);

						// Selection draws a white ring and a black ring just inside the border,
						// then restores rectFrame for the hover check.
						if (this._selPalette == _columnSize.Width * r + c)
						{
							rectFrame.Inflate(-1, -1);
							grfx.DrawRectangle(penWhite, rectFrame);
							rectFrame.Inflate(-1, -1);
							grfx.DrawRectangle(penBlack, rectFrame);
							rectFrame.Inflate(2, 2);
						}

						// Hover draws two white rings inside the border, then a dotted black line
						// over the outer of the two, giving a black-and-white dotted ring.
						if (this._hotPalette == _columnSize.Width * r + c)
						{
							rectFrame.Inflate(-1, -1);
							grfx.DrawRectangle(penHotWhite, rectFrame);
							rectFrame.Inflate(-1, -1);
							grfx.DrawRectangle(penHotWhite, rectFrame);
							rectFrame.Inflate(1, 1);
							grfx.DrawRectangle(penHotBlack, rectFrame);
						}
					}
				}
			}

			penFrame.Dispose();
			penBorder.Dispose();
			penWhite.Dispose();
			penBlack.Dispose();
			penHotWhite.Dispose();
			penHotBlack.Dispose();

			grfx.Restore(gs);
		}

		private void PaletteControl_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}

			int hitResult = HitTest(e);
			if (hitResult != -1)
			{
				int oldPalette = this._selPalette;
				Color selColor = this._colors[hitResult];
				// The brush is changed in place, so any holder of the same brush object sees the
				// new colour.
				if (this._brush != null)
				{
					this._brush.Color = EvvoDex.Core.Common.Color.FromArgb(selColor.A, selColor.R, selColor.G, selColor.B);
				}
				this._selPalette = hitResult;

				// Only the old and new cells are repainted, and Update paints them at once; for an
				// old index of -1 the rectangle is empty.
				Rectangle workRect = GetPaletteRect(oldPalette);
				Rectangle innerRect = GetPaletteRect(hitResult);

				this.Invalidate(workRect, false);
				this.Invalidate(innerRect, false);
				this.Update();

				this._colorTip.Color = this._colors[hitResult];

				if (this._hotPalette != hitResult)
				{
					this._hotPalette = hitResult;

					this._colorTip.Refresh();
				}
			}
		}

		private void PaletteControl_MouseMove(object sender, MouseEventArgs e)
		{
			int hitResult = HitTest(e);

			if (hitResult != -1)
			{
				this._colorTip.Color = this._colors[hitResult];
				if (this._hotPalette != hitResult)
				{
					Rectangle innerRect = GetPaletteRect(hitResult);
					innerRect = this.RectangleToScreen(innerRect);
					// The tip sits 1.5 cells to the right of and below the cell, which is 24
					// pixels with 16-pixel cells. It flips above the cell if it would pass the
					// working area's bottom, and is pushed left if it would pass the right edge.
					this._colorTip.Left = innerRect.X + _unitSize * 3 / 2;
					this._colorTip.Top = innerRect.Bottom + _unitSize * 3 / 2;
					
					Rectangle workingAreaRect = Screen.GetWorkingArea(this);
					int screenW = workingAreaRect.Right;
					int screenH = workingAreaRect.Bottom;

					if (this._colorTip.Bottom > screenH)
					{
						this._colorTip.Top = innerRect.Top - (this._colorTip.Height + _unitSize * 3 / 2);
					}

					if (this._colorTip.Right > screenW)
					{
						this._colorTip.Left = screenW - this._colorTip.Width;
					}

					// The delay runs only for the first cell entered; while the tip is visible or
					// already pending, it simply moves.
					if (!this._colorTipShow && !this._colorTipShowReq)
					{
						this.StartTimer();
					}

					int oldPalette = this._hotPalette;
					this._hotPalette = hitResult;
					Rectangle rect;
					if (oldPalette != -1)
					{
						rect = GetPaletteRect(oldPalette);
						this.Invalidate(rect, false);

					}

					rect = GetPaletteRect(this._hotPalette);
					this.Invalidate(rect, false);
					this.Update();

					this._colorTip.Refresh();
				}
			}
			else
			{
				// Off every cell the tip hides, the hover mark is cleared and any pending show is
				// cancelled.
				if (this._colorTipShow)
				{
					this._colorTip.Hide();
					this._colorTipShow = false;
				}

				if (this._hotPalette != -1)
				{
					Rectangle rect = GetPaletteRect(this._hotPalette);
					this.Invalidate(rect, false);
				}
				this._hotPalette = -1;
				this.StopTimer();
			}
		}
		#endregion Event Handling Methods

		#region Private/Protected Method

		private void PaletteControl_MouseLeave(object sender, EventArgs e)
		{
			if (this._colorTipShow)
			{
				this._colorTip.Hide();
				this._colorTipShow = false;
			}

			if (this._hotPalette != -1)
			{
				Rectangle rect = GetPaletteRect(this._hotPalette);
				this.Invalidate(rect, false);
			}
			this._hotPalette = -1;
			this.StopTimer();
		}

		private int HitTest(MouseEventArgs e)
		{
			int ret = -1;

			// Before the first paint, or after Initialize, _innerRect is empty and nothing is hit.
			if (!this._innerRect.IsEmpty)
			{
				Rectangle workRect = new Rectangle(this._innerRect.X, this._innerRect.Y, this._unitSize, this._unitSize);
				for (int r = 0; r < this._columnSize.Height; r++)
				{
					workRect.Y = this._innerRect.Y + this._unitSize * r;
					for (int c = 0; c < this._columnSize.Width; c++)
					{
						workRect.X = this._innerRect.X + this._unitSize * c;
						if (this._columnSize.Width * r + c < this._colors.Length)
						{
							if (workRect.Contains(e.X, e.Y))
							{
								return this._columnSize.Width * r + c;
							}
						}
					}
				}
			}
			return ret;
		}

		private int FindColor(Color refColor)
		{
			int i = 0;
			foreach(Color color in this._colors)
			{
				// Compares packed ARGB values rather than Color equality, so a named colour
				// matches an unnamed one with the same channels; the first match wins.
				if (color.ToArgb() == refColor.ToArgb())
				{
					return i;
				}

				i++;
			}
			return -1;
		}

		private Rectangle GetPaletteRect(int index)
		{
			Rectangle ret = new Rectangle(0, 0, 0, 0);
			// Returns an empty rectangle for -1 or for any index outside the grid.
			if (!this._innerRect.IsEmpty)
			{
				Rectangle workRect = new Rectangle(this._innerRect.X, this._innerRect.Y, this._unitSize, this._unitSize);
				for (int r = 0; r < this._columnSize.Height; r++)
				{
					workRect.Y = this._innerRect.Y + this._unitSize * r;
					for (int c = 0; c < this._columnSize.Width; c++)
					{
						workRect.X = this._innerRect.X + this._unitSize * c;
						if (this._columnSize.Width * r + c == index)
						{
							return workRect;
						}
					}
				}
			}

			return ret;
		}

		private void ColTipClock(object sender, EventArgs e)
		{
			// Fires once after the 700 ms delay, and the tip shows only if the request was not
			// cancelled in the meantime.
			if (this._colorTipShowReq)
			{
				this._colorTip.Show(this);
				this._colorTipShow = true;
			}
			StopTimer();
		}

		/// <summary>
		/// The timer state and _colorTipShowReq change together here and in StopTimer.
		/// </summary>
		private void StartTimer()
		{
			this.timer1.Start();
			this._colorTipShowReq = true;
		}

		private void StopTimer()
		{
			this.timer1.Stop();
			this._colorTipShowReq = false;
		}
		#endregion Private/Protected Method

		#region Designer generated code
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// PaletteControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.DoubleBuffered = true;
			this.Name = "PaletteControl";
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PaletteControl_MouseMove);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PaletteControl_Paint);
			this.MouseLeave += new System.EventHandler(this.PaletteControl_MouseLeave);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PaletteControl_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
		#endregion Designer generated code
	}
}
