/*
 * Draws a horizontal or vertical ruler in a WinForms control. The host sets RulerScale (how many
 * ruler units the control's length spans), RulerPosition (the unit at the leading edge) and
 * MousePos, and each of these setters repaints. The Paint handler turns units into pixels by
 * dividing the control's length by the scale. It then draws four tiers of tick marks, the zero
 * line, the numbers and a red mouse line, in that order. The context menu only raises
 * VisibleChanging and leaves the actual toggle to the host.
 */
namespace EvvoDex.Hosts.Fx20
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// ルーラー表示コントロール
	/// </summary>
	public class RulerControl : UserControl
	{
		/// <summary>
		/// Owns the context menu, so Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem menuVisibleChange;

		/// <summary>
		/// 使用しているリソースを解放します。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true 。マネージ リソースを破棄しない場合は false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuVisibleChange = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVisibleChange});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(177, 26);
			this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
			// 
			// menuVisibleChange
			// 
			this.menuVisibleChange.Name = "menuVisibleChange";
			this.menuVisibleChange.Size = new System.Drawing.Size(176, 22);
			this.menuVisibleChange.Text = "表示／非表示の切替";
			// 
			// RulerControl
			// 
			this.AllowDrop = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.DoubleBuffered = true;
			this.Name = "RulerControl";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.RulerControl_Paint);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// ルーラーコントロールの現在のサイズ
		/// </summary>
		public Size CurrentSize 
		{
			get
			{
				Size retsize = Size.Empty;

				// A hidden ruler reports no size, so the host can lay out without it. A visible
				// one is two scroll bars thick on each axis.
				if (this.Visible)
				{
					retsize = new Size (
						SystemInformation.VerticalScrollBarWidth, 
						SystemInformation.HorizontalScrollBarHeight);
					retsize.Width *= 2;
					retsize.Height *= 2;
				}

				return retsize;
			}
		}

		private Font _drawFont = new Font("Tahoma", 7f);

		/// <summary>
		/// 描画に使用するフォント
		/// </summary>
		public Font DrawFont
		{
			get {return _drawFont;}
			set 
			{
				// Null is rejected because painting reads the font directly.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				_drawFont = value;
			}
		}

		private RulerType _type;
		/// <summary>
		/// ルーラーの種類
		/// </summary>
		public RulerType Type
		{
			get {return _type;}
		}

		float scale;
		/// <summary>
		/// ルーラーの縮尺
		/// @pixel
		/// </summary>
		public float RulerScale
		{
			get {return scale;}
			set 
			{
				scale = value;
				this.Invalidate();
			}
		}

		float position;
		/// <summary>
		/// ルーラーの起点
		/// @pixel
		/// </summary>
		public float RulerPosition
		{
			get {return position;}
			set 
			{
				position = value;
				this.Invalidate();
			}
		}

		float mousePos;
		/// <summary>
		/// マウスの位置
		/// @pixel
		/// </summary>
		public float MousePos
		{
			get {return mousePos;}
			set 
			{
				mousePos = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Unlike the scale, position and mouse setters, these three setters do not invalidate, so
		/// a change shows only at the next repaint.
		/// </summary>
		private float tickBase = 100;
		/// <summary>
		/// 基本目盛り間隔
		/// </summary>
		public float TickBase
		{
			get {return tickBase;}
			set {tickBase = value;}
		}

		private float numberBase = 1;
		/// <summary>
		/// ルーラー座標に対する数値出力の倍率
		/// </summary>
		public float NumberBase
		{
			get {return numberBase;}
			set {numberBase = value;}
		}

		private bool autoTickBase = true;
		/// <summary>
		/// 基本目盛り間隔を自動調整するか
		/// </summary>
		public bool AutoTickBase
		{
			get {return autoTickBase;}
			set {autoTickBase = value;}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="type">ルーラーの種類を指定する</param>
		public RulerControl(RulerType type)
		{
			this.InitializeComponent();
			// Type has no setter, so the orientation is fixed here for the life of the control.
			this._type = type;
		}

		private void RulerControl_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(this.BackColor);

			// A zero or negative scale would make the pixel rate infinite or reversed, so only the
			// background is drawn.
			if (this.RulerScale <= 0) return;

			switch(Type)
			{
				case RulerType.Horizontal : drawRulerHorz(g); break;
				case RulerType.Vertical : drawRulerVert(g); break;
				// A corner ruler draws only the background.
				case RulerType.Corner : break;
			}
		}

		private void drawRulerHorz(Graphics g)
		{
			System.Drawing.Drawing2D.GraphicsState saved = g.Save();
			RectangleF bounds = this.Bounds;
			float tick = this.TickBase;
			// Pixels per ruler unit; for example, width 500 and scale 1000 give 0.5.
			float rate = bounds.Width / this.RulerScale;
			if (AutoTickBase)
			{
				// Widens the major interval by tens until it spans at least 50 pixels. At rate
				// 0.05 a base of 100 gives 5 px, so it becomes 1000 (50 px). An interval that is
				// already wider is never narrowed.
				while (rate * tick < 50)
				{
					tick *= 10;
				}
			}

			// Four tiers from finest to coarsest, each longer than the last: a twentieth, a tenth,
			// a half and the whole of the major interval, at 10, 25, 50 and 75 percent of the
			// height.
			drawLineHorz(g, rate, tick / 20, bounds.Height * 0.1f);
			drawLineHorz(g, rate, tick / 10, bounds.Height * 0.25f);
			drawLineHorz(g, rate, tick /  2, bounds.Height * 0.50f);
			drawLineHorz(g, rate, tick     , bounds.Height * 0.75f);

		
			// Pixel where ruler value zero falls. MousePos is added below in ruler units, which
			// gives (MousePos - RulerPosition) * rate.
			float pos = -(this.RulerPosition * rate);
			g.DrawLine(Pens.Black, pos, bounds.Top, pos, bounds.Bottom);

			drawNumberHorz(g, rate, tick);

			pos += this.MousePos * rate;
			g.DrawLine(Pens.Red, pos, bounds.Top, pos, bounds.Bottom);

			g.Restore(saved);
		}

		private void drawLineHorz(Graphics g, float rate, float step, float height)
		{
			// Tick count covering the scale plus two extra; for example, scale 1000 and step 5
			// give 202.
			int max = (int)(this.RulerScale / step) + 2;
			// Offset of the first tick at or before the leading edge: position 123, step 5 and
			// rate 0.5 give -1.5 px.
			float pos = -(this.RulerPosition % step) * rate;

			RectangleF bounds = this.Bounds;
			float bottom = bounds.Bottom;
			float top    = bottom - height;

			for (int i = 0; i < max; ++i)
			{
				float x = i * rate * step + pos;

				g.DrawLine(Pens.Black, x, top, x, bottom);
			}

		}

		private void drawNumberHorz(Graphics g, float rate, float step)
		{
			int max = (int)(this.RulerScale / step) + 2;
			float pos = -(this.RulerPosition % step) * rate;
			// Value of the first labelled tick, truncated to a multiple of the step. Position 123
			// and step 100 give 100, drawn at -11.5 px with rate 0.5, which matches the tick from
			// drawLineHorz.
			float val = (int)(this.RulerPosition / step) * step;

			Font font = DrawFont;
			string format = "{0}";

			RectangleF bounds = this.Bounds;
			// Ends the label box where the 25 percent marks begin, at three quarters of the
			// height.
			float y = bounds.Height - bounds.Height * 0.25f - font.Height;

			for (int i = 0; i < max; ++i)
			{
				float x = i * rate * step + pos;
				// NumberBase scales only the printed value; Math.Round rounds midpoints to even.
				string text = string.Format(format, Math.Round(val * this.NumberBase));
				g.DrawString(text, font, Brushes.Black, x, y);
				val += step;
			}
		}
	
		/// <summary>
		/// Mirrors drawRulerHorz, with height as the length axis and lines running across the
		/// width.
		/// </summary>
		private void drawRulerVert(Graphics g)
		{
			System.Drawing.Drawing2D.GraphicsState saved = g.Save();
			RectangleF bounds = this.Bounds;
			float tick = this.TickBase;
			float rate = bounds.Height / this.RulerScale;
			if (AutoTickBase)
			{
				while (rate * tick < 50)
				{
					tick *= 10;
				}
			}

			drawLineVert(g, rate, tick / 20, bounds.Width * 0.1f);
			drawLineVert(g, rate, tick / 10, bounds.Width * 0.25f);
			drawLineVert(g, rate, tick /  2, bounds.Width * 0.50f);
			drawLineVert(g, rate, tick     , bounds.Width * 0.75f);

		
			float pos = -(this.RulerPosition * rate);
			g.DrawLine(Pens.Black, bounds.Left, pos, bounds.Right, pos);

			drawNumberVert(g, rate, tick);

			pos += this.MousePos * rate;
			g.DrawLine(Pens.Red, bounds.Left, pos, bounds.Right, pos);

			g.Restore(saved);
		}

		private void drawLineVert(Graphics g, float rate, float step, float width)
		{
			int max = (int)(this.RulerScale / step) + 2;
			float pos = -(this.RulerPosition % step) * rate;

			RectangleF bounds = this.Bounds;
			float right = bounds.Right;
			float left = right - width;

			for (int i = 0; i < max; ++i)
			{
				float y = i * rate * step + pos;

				g.DrawLine(Pens.Black, left, y, right, y);
			}
		}

		private void drawNumberVert(Graphics g, float rate, float step)
		{
			int max = (int)(this.RulerScale / step) + 2;
			float pos = -(this.RulerPosition % step) * rate;
			float val = (int)(this.RulerPosition / step) * step;

			Font font = DrawFont;
			string format = "{0}";
			StringFormat sformat = new StringFormat();
			// Far alignment right-aligns each number so it ends at 90 percent of the width.
			sformat.Alignment = StringAlignment.Far;

			RectangleF bounds = this.Bounds;
			float x = bounds.Width - bounds.Width * 0.1f;

			for (int i = 0; i < max; ++i)
			{
				float y = i * rate * step + pos;
				string text = string.Format(format, Math.Round(val * this.NumberBase));
				g.DrawString(text, font, Brushes.Black, x, y, sformat);
				val += step;
			}
			sformat.Dispose();
		}

		private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ToolStripMenuItem menuItem = e.ClickedItem as ToolStripMenuItem;

			if (menuItem != null)
			{
				if (menuItem == menuVisibleChange)
				{
					// Only raises the event; changing Visible is left to handlers.
					this.OnVisibleChanging(this);
				}
			}
		}

		/// <summary>
		///		Occurs when Visible property value is changed.
		///		Visibleプロパティの値が変更される時に発生します。
		/// </summary>
		public event EventHandler VisibleChanging;

		/// <summary>
		///		Raises the VisibleChanging event.
		/// </summary>
		/// <remarks>You must call this method to notify of VisibleChanging event.</remarks>
		protected virtual void OnVisibleChanging(object sender)
		{
			if (VisibleChanging != null) VisibleChanging(sender, EventArgs.Empty);
		}
	}
}
