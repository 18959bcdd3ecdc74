/*
 * Draws an optional grid of evenly spaced lines over a rectangle. Render returns early unless
 * Visible is set. Otherwise it converts Step from the grid's Unit to the drawing's output unit,
 * then draws vertical and horizontal lines within one BeginDraw/EndDraw pair on the shared Drawing
 * instance.
 */
using System;
using System.Drawing;
using EvvoDex.Core.Common;
using Core = EvvoDex.Core.Common;

namespace EvvoDex.Hosts.Fx20.Tools {
	public class Grid {
		private Core::Pen _pen = Core::Pens.LightGray;
		public virtual Core::Pen Pen {
			get {
				return _pen;
			}
			set {
				_pen = value;
			}
		}

		/// <summary>
		/// The default is read from the shared Drawing's output unit when the grid is created.
		/// </summary>
		private Core::UnitType _unit = Core::Drawing.Instance.OutputUnit;
		public virtual Core::UnitType Unit {
			get {
				return _unit;
			}
			set {
				_unit = value;
			}
		}

		private double _step = 5 * 4;
		public virtual double Step {
			get {
				return _step;
			}
			set {
				// A zero or negative step would stop the Render loops from ever ending.
				if(value <= 0) {
				  throw new ArgumentOutOfRangeException();
				}
				_step = value;
			}
		}

		private bool _visible;
		public virtual bool Visible {
			get {
				return _visible;
			}
			set {
				_visible = value;
			}
		}

		public virtual void Render(object drawingObject, RectangleF rect) {
			if(!Visible) {
				return;
			}
			Core::Drawing drawing = Core::Drawing.Instance;
			Core::UnitType unit = drawing.OutputUnit;
			Core::Matrix matrix = Core::Matrix.Identity;
			double correction = 100;
			RectD r = new RectD(rect.X, rect.Y, rect.Width, rect.Height);
			double step = Core::Drawing.ToOutputUnit(this.Unit, this.Step);
			Core::Pen pen = this.Pen;

			drawing.BeginDraw(drawingObject, unit, matrix, correction);

			PointD p1 = new PointD(0, r.Top);
			PointD p2 = new PointD(0, r.Bottom);
			// Lines walk outward from 0 in both directions, so each one lies on a multiple of
			// step; with step 20 and r from -50 to 50, x takes 0, 20, 40, then -20, -40.
			for(double x=0; x<r.Right; x+=step) {
				p1.X = p2.X = x;
				drawing.DrawLine(pen, r, p1, p2);
			}
			for(double x=0-step; x>r.Left; x-=step) {
				p1.X = p2.X = x;
				drawing.DrawLine(pen, r, p1, p2);
			}

			p1 = new PointD(r.Left, 0);
			p2 = new PointD(r.Right, 0);
			for(double y=0; y<r.Bottom; y+=step) {
				p1.Y = p2.Y = y;
				drawing.DrawLine(pen, r, p1, p2);
			}
			for(double y=0-step; y>r.Top; y-=step) {
				p1.Y = p2.Y = y;
				drawing.DrawLine(pen, r, p1, p2);
			}

			drawing.EndDraw();
		}
	}
}
