/*
 * Draws arcs and converts between angles and points on the ellipse given by the centre and radii
 * of Bounds. Render chooses the drawing call from Shape and passes points produced by
 * calculateArcPoint. The StartPoint and EndPoint setters go the other way through
 * calculateArcAngle. Each render opens Drawing.Instance with BeginDraw and closes it with EndDraw.
 */
using System;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
    public partial class Arc
    {
        #region Override Methods and Properties

        public override void Render(object drawingObject)
        {
            Drawing drawing = Drawing.Instance;
            drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

            Brush brush = null;
            
            // Two zero angles, or a box with zero width or height, fall back to an outline-only
            // ellipse, because brush is still null at this point.
            if ((this.StartAngle == 0.0 && this.EndAngle == 0.0) || 
                this.Bounds.Width == 0.0 || this.Bounds.Height == 0.0)
            {
                drawing.DrawEllipse(brush, this.Stroke, this.Bounds);
            }
            else
            {
                // Only Pie and Chord are closed, so a plain arc is never filled.
                if (this.Closed)
                {
                    brush = this.Fill;
                }

                switch (this.Shape)
                {
                    case ArcShape.Arc   :
                        drawing.DrawArc  (brush, this.Stroke, this.Bounds, this.StartPoint, this.EndPoint, this.IsClockwise);
                        break;

                    case ArcShape.Pie   :
                        drawing.DrawPie  (brush, this.Stroke, this.Bounds, this.StartPoint, this.EndPoint, this.IsClockwise);
                        break;

                    case ArcShape.Chord :
                        drawing.DrawChord(brush, this.Stroke, this.Bounds, this.StartPoint, this.EndPoint, this.IsClockwise);
                        break;

                    default:
                        // A Shape value outside the three handled cases throws.
                        throw new System.ComponentModel.InvalidEnumArgumentException();
                }
            }

            drawing.EndDraw();
        }

        #endregion

        #region Private Methods and Properties

        private double calculateArcAngle(PointD point)
        {
            double angle = 0.0;

            RectD bounds = this.Bounds;

            // Empty bounds skip the calculation and return 0.
            if (!bounds.IsEmpty)
            {
                PointD center = bounds.Center;

                // Clamping keeps the point inside the rectangle before it is measured from the
                // centre.
                point.X = Math.Max(point.X, bounds.Left);
                point.X = Math.Min(point.X, bounds.Right);
                point.Y = Math.Max(point.Y, bounds.Top);
                point.Y = Math.Min(point.Y, bounds.Bottom);

                point.X -= center.X;
                point.Y -= center.Y;

                double arccos = Math.Acos(point.X / bounds.RadiusX);
                double arcsin = Math.Asin(point.Y / bounds.RadiusY);

                // When Y is at or above zero, the acos of X/RadiusX gives 0 to 180 degrees; for
                // example, X = 0 gives 90. When Y is below zero and X is not negative, asin is
                // used instead and gives a negative angle, such as -90 for (0, -RadiusY), which
                // the angle setters then normalize. When both are negative, the result is
                // MaximumRadian minus the arccos.
                if (point.Y >= 0.0)
                {
                    angle = Angles.RadianToDegree(arccos);
                }
                else if (point.X >= 0.0)
                {
                    angle = Angles.RadianToDegree(arcsin);
                }
                else
                {
                    angle = Angles.RadianToDegree(Angles.MaximumRadian - arccos);
                }
            }

            return angle;
        }

        private PointD calculateArcPoint(double angle)
        {
            PointD point = PointD.Empty;

            RectD bounds = this.Bounds;
            PointD center = bounds.Center;

            double radian = Angles.DegreeToRadian(angle);

            // This is the parametric ellipse point: angle 0 gives (center.X + RadiusX, center.Y)
            // and 90 gives (center.X, center.Y + RadiusY), the inverse of calculateArcAngle's acos
            // branch.
            point.X = bounds.RadiusX * Math.Cos(radian);
            point.Y = bounds.RadiusY * Math.Sin(radian);

            point.Offset(center);

            return point;
        }

        #endregion
    }
}
