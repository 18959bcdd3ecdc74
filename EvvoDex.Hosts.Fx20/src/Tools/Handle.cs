/*
 * One editing handle of a part. It keeps a point in the part's coordinates and a size in the
 * part's unit, and places its square by mapping the point through RenderMatrix. The type flags
 * decide both the cursor and the shape: a green circle for rotation, a yellow square for edit
 * points, and a white square otherwise. HitTest reuses Bounds, and Bounds depends on the zoom
 * captured by the last Render.
 */
using System;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// 部品の編集ハンドル（HandleCollection の要素）
	/// </summary>
	/// <remarks>
	/// The point is in the part's own unrotated frame; Bounds is the handle square in rendered
	/// page space, in the part's unit. Render records the view's zoom, so the square keeps its
	/// screen size and hit tests match what was drawn.
	/// </remarks>
	public class Handle
	{
		private PartsBase _parts;
		private HandleTypes _type;
		private PointD _point;
		private SizeD _size;
		private PointD _anchor;
		private bool _hasAnchor;
		/// <summary>
		/// The scale starts at 1, so Bounds and HitTest use the unscaled size until the first
		/// Render.
		/// </summary>
		private double _scale = 1.0;

		public Handle(PartsBase parts, HandleTypes type, PointD point)
			: this(parts, type, point, DefaultSize(parts))
		{
		}

		public Handle(PartsBase parts, HandleTypes type, PointD point, SizeD size)
		{
			_parts = parts;
			_type = type;
			_point = point;
			_size = size;
		}

		/// <summary>
		/// ベジェ制御点のハンドル（anchor は対応するアンカー点、線で結んで描画）
		/// </summary>
		public Handle(PartsBase parts, HandleTypes type, PointD point, SizeD size, PointD anchor)
			: this(parts, type, point, size)
		{
			_anchor = anchor;
			_hasAnchor = true;
		}

		/// <summary>
		/// 既定のハンドルサイズ（画面上 8 ピクセル）を部品の単位で返します
		/// </summary>
		public static SizeD DefaultSize(PartsBase parts)
		{
			Drawing d = Drawing.Instance;
			return UnitTypeConverter.ToSize(parts.Unit, d.DpiX, d.DpiY, new SizeD(8, 8));
		}

		public PartsBase Parts
		{
			get { return _parts; }
		}

		public HandleTypes Type
		{
			get { return _type; }
		}

		public virtual Cursor Cursor
		{
			get
			{
				switch (_type)
				{
					case HandleTypes.BoundsLeft:
					case HandleTypes.BoundsRight:
						return Cursors.SizeWE;
					case HandleTypes.BoundsTop:
					case HandleTypes.BoundsBottom:
						return Cursors.SizeNS;
					case HandleTypes.BoundsTopLeft:
					case HandleTypes.BoundsBottomRight:
						return Cursors.SizeNWSE;
					case HandleTypes.BoundsTopRight:
					case HandleTypes.BoundsBottomLeft:
						return Cursors.SizeNESW;
				}
				// Masking with Rotate catches every Rotate value. Resize alone and all Edit values
				// fall back to a cross cursor.
				return ((_type & HandleTypes.Rotate) > 0) ? Cursors.Hand : Cursors.Cross;
			}
		}

		/// <summary>
		/// 描画空間でのハンドルの矩形
		/// </summary>
		public virtual RectD Bounds
		{
			get
			{
				PointD center = _parts.RenderMatrix.Transform(_point);
				// Dividing by the zoom shrinks the square in page space: a size of 4 at zoom 2
				// becomes 2 wide, which is the same width on screen.
				double width = _size.Width / _scale;
				double height = _size.Height / _scale;
				return new RectD(center.X - width / 2, center.Y - height / 2, width, height);
			}
		}

		public virtual void UpdatePoint(PointD point)
		{
			_point = point;
		}

		/// <summary>
		/// 指定部品のハンドルが指定点（描画空間、部品の単位）にあるかどうか
		/// </summary>
		public virtual bool HitTest(PartsBase parts, PointD point)
		{
			return parts == _parts && Bounds.Contains(point);
		}

		public virtual void Render(object drawingObject)
		{
			System.Drawing.Graphics graphics = drawingObject as System.Drawing.Graphics;
			if (graphics != null)
			{
				// Elements[0] is the transform's M11, read here as the zoom. A zero or negative
				// value falls back to 1, so Bounds never divides by zero or flips sign.
				_scale = graphics.Transform.Elements[0];
				if (_scale <= 0)
				{
					_scale = 1.0;
				}
			}

			Drawing d = Drawing.Instance;
			// Bounds is already in rendered page space, so drawing uses an identity matrix rather
			// than the part's matrix.
			d.BeginDraw(drawingObject, _parts.Unit, Matrix.Identity, 100);
			RectD bounds = Bounds;
			if (_hasAnchor)
			{
				// The gray line from the mapped anchor to the square's center is drawn first, so
				// the square paints over the line's end.
				d.DrawLine(Pens.Gray, bounds, _parts.RenderMatrix.Transform(_anchor), bounds.Center);
			}
			if ((_type & HandleTypes.Rotate) > 0)
			{
				d.DrawEllipse(Brushes.LightGreen, Pens.Black, bounds);
			}
			else if ((_type & HandleTypes.Edit) > 0)
			{
				d.DrawRectangle(Brushes.Yellow, Pens.Black, bounds);
			}
			else
			{
				d.DrawRectangle(Brushes.White, Pens.Black, bounds);
			}
			d.EndDraw();
		}
	}
}
