using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Common;

using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;
using Matrix = System.Drawing.Drawing2D.Matrix;


namespace EvvoDex.Hosts.Fx20.Tools
{
	/// <summary>
	/// Represents a collection of edit handles.
	/// </summary>
	public class HandleCollection :
		CollectionBase<Handle>
	{
		/// <summary>
		/// Handles are kept in insertion order; HitTest searches from the end, so later-added
		/// handles win where handles overlap.
		/// </summary>
		public HandleCollection()
		{
		}


		#region Methods

		/// <summary>
		/// Adds the edit handles for the specified part.
		/// </summary>
		/// <param name="parts">The part that owns the handles.</param>
		public virtual void AddHandle(PartsBase parts)
		{
			if (parts == null)
			{
				throw new ArgumentNullException();
			}

			RectD bounds = parts.Bounds;
			PointD center = bounds.Center;
			Type type = parts.GetType();
			SizeD size = Handle.DefaultSize(parts);

			// A Line gets no bounding or rotation handles, only one handle per point.
			if (!type.Equals(typeof(Line)))
			{
				// Handles on the bounding rectangle.
				Add(new Handle(parts, HandleTypes.BoundsTopLeft, bounds.TopLeft));
				Add(new Handle(parts, HandleTypes.BoundsTopRight, bounds.TopRight));
				Add(new Handle(parts, HandleTypes.BoundsBottomLeft, bounds.BottomLeft));
				Add(new Handle(parts, HandleTypes.BoundsBottomRight, bounds.BottomRight));
				Add(new Handle(parts, HandleTypes.BoundsLeft, new PointD(bounds.Left, center.Y)));
				Add(new Handle(parts, HandleTypes.BoundsTop, new PointD(center.X, bounds.Top)));
				Add(new Handle(parts, HandleTypes.BoundsRight, new PointD(bounds.Right, center.Y)));
				Add(new Handle(parts, HandleTypes.BoundsBottom, new PointD(center.X, bounds.Bottom)));
			}

			// Rotation handles just outside the bounding rectangle.
			RectD originalBounds = bounds;
			bounds.Inflate(size);
			// From here on handles are half the default size, e.g. a default of 8 by 6 gives 4 by
			// 3.
			size.Width /= 2;
			size.Height /= 2;
			if (!type.Equals(typeof(Line)))
			{
				Add(new Handle(parts, HandleTypes.RotateTopLeft, bounds.TopLeft, size));
				Add(new Handle(parts, HandleTypes.RotateBottomRight, bounds.BottomRight, size));
				Add(new Handle(parts, HandleTypes.RotateTopRight, bounds.TopRight, size));
				Add(new Handle(parts, HandleTypes.RotateBottomLeft, bounds.BottomLeft, size));
			}
			bounds = originalBounds;


			// Shape-specific handles.
			if (type.Equals(typeof(Rectangle)))
			{
				Rectangle rectangle = parts as Rectangle;
				PointD point = bounds.TopLeft;
				// The radius handle sits inward from the top-left corner by the corner radius.
				point += rectangle.RadiusSize;
				Add(new Handle(parts, HandleTypes.Radius, point, size));
			}
			else if (type.Equals(typeof(Arc)))
			{
				Arc arc = parts as Arc;
				Add(new Handle(parts, HandleTypes.ArcPoint, arc.StartPoint, size));
				Add(new Handle(parts, HandleTypes.ArcPoint, arc.EndPoint, size));
			}
			else if (type.Equals(typeof(Line)) ||
				type.Equals(typeof(PolyLine)))
			{
				PointBase point = parts as PointBase;

				int count = point.Points.Count;
				if (point.Closed)
				{
					// The last point of a closed figure repeats the first one.
					count--;
				}

				// A handle on every point.
				for (int i = 0; i < count; i++)
				{
					PointD p = point.Points[i];
					Add(new Handle(parts, HandleTypes.LinePoint, p, size));
				}
			}
			else if (type.Equals(typeof(PolyBezier)))
			{
				PointBase point = parts as PointBase;

				int count = point.Points.Count;
				if (point.Closed)
				{
					// The last point of a closed figure repeats the first one.
					count--;
				}

				// A handle on every point.
				for (int i = 0; i < count; i++)
				{
					PointD p = point.Points[i];
					// Bezier points come in runs of three: an anchor, then the control after it
					// and the control before the next anchor; each control is paired with its
					// neighbouring anchor.
					switch (i % 3)
					{
						case 0:
							Add(new Handle(parts, HandleTypes.BezierAnchor, p, size));
							break;
						case 1:
							Add(new Handle(parts, HandleTypes.BezierControl1, p, size, point.Points[i - 1]));
							break;
						case 2:
							Add(new Handle(parts, HandleTypes.BezierControl2, p, size, point.Points[i + 1]));
							break;
					}
				}
			}
		}

		public virtual Cursor GetCursor(PartsBase parts, PointD point)
		{
			Handle handle;

			handle = HitTest(parts, point);

			return (handle == null) ? null : handle.Cursor;
		}

		/// <summary>
		/// Returns the handle of the specified part that lies at the specified page point.
		/// </summary>
		/// <param name="parts">The part whose handles are tested.</param>
		/// <param name="point">The point in page coordinates.</param>
		/// <returns>The handle that was hit, or null.</returns>
		public virtual Handle HitTest(PartsBase parts, PointD point)
		{
			int count = Count;
			// Searches newest first, so shape-specific handles added last take priority over
			// bounding handles beneath them.
			for (int i = count - 1; i >= 0; i--)
			{
				Handle handle = this[i];
				if (handle.HitTest(parts, point))
				{
					return handle;
				}
			}

			return null;
		}

		public virtual void Render(object drawingObject)
		{
			#region Update handle positions

			foreach (Handle handle in this)
			{
				if (!handle.Parts.GetType().Equals(typeof(Line)))
				{
					// Rotation handles are repositioned on every draw to stay 5 screen units
					// outside the bounds at any zoom: the offset is divided by the transform's x
					// scale.
					Graphics graphics = drawingObject as Graphics;
					double value;
					value = UnitTypeConverter.ToValue(
						handle.Parts.Unit,
						graphics.DpiX,
						5);

					Matrix matrix;
					matrix = graphics.Transform;

					value = value / matrix.Elements[0];

					RectD bounds = handle.Parts.Bounds;
					bounds.Inflate(value, value);

					UpdateHandlePoint(handle, HandleTypes.RotateTopLeft, bounds.TopLeft);
					UpdateHandlePoint(handle, HandleTypes.RotateBottomRight, bounds.BottomRight);
					UpdateHandlePoint(handle, HandleTypes.RotateTopRight, bounds.TopRight);
					UpdateHandlePoint(handle, HandleTypes.RotateBottomLeft, bounds.BottomLeft);
				}
			}
			#endregion

			foreach (Handle handle in this)
			{
				handle.Render(drawingObject);
			}
		}

		private void UpdateHandlePoint(Handle handle, HandleTypes type, PointD point)
		{
			if (handle.Type == type)
			{
				handle.UpdatePoint(point);
			}
		}

		#endregion
	}
}
