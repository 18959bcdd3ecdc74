/*
 * Models a horizontal or vertical guide line that has two positions. ClientLocation is in control
 * pixels: ClientRender draws it as a black dashed line across the control's client rectangle.
 * Location is used by Render, which draws through the shared Drawing instance with the bar's Pen,
 * and by HitTest, which checks whether a point lies within 2 units of Location on the axis
 * crossing the line. GuideBarCollection renders every bar in order and returns the first bar whose
 * hit test succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;


namespace EvvoDex.Hosts.Fx20.Tools
{
    public class GuideBar
    {
        /// <summary>
        /// Set only by the constructor, so a bar never changes direction.
        /// </summary>
        private Orientation _orientation;
        private Point _clientLocation;
        private PointF _location;

        public virtual Orientation Orientation
        {
            get
            {
                return _orientation;
            }
        }

        public virtual Point ClientLocation
        {
            get
            {
                return _clientLocation;
            }
            set
            {
                _clientLocation = value;
            }
        }

        public virtual PointF Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }

        /// <summary>
        /// A horizontal line moves up and down, hence SizeNS; a vertical one uses SizeWE; any other
        /// value gives Default.
        /// </summary>
        public virtual Cursor Cursor
        {
            get
            {
                Cursor ret = Cursors.Default;

                switch (this.Orientation)
                {
                    case Orientation.Horizontal:
                        ret = Cursors.SizeNS;
                        break;
                    case Orientation.Vertical:
                        ret = Cursors.SizeWE;
                        break;
                    default:
                        break;
                }

                return ret;
            }
        }

        /// <summary>
        /// Used only by Render; ClientRender draws with its own black dashed pen instead.
        /// </summary>
        private EvvoDex.Core.Common.Pen _pen = EvvoDex.Core.Common.Pens.Green;

        public virtual EvvoDex.Core.Common.Pen Pen
        {
            get
            {
                return _pen;
            }
            set
            {
                _pen = value;
            }
        }

        public GuideBar(Orientation orientation)
        {
            _orientation = orientation;
        }

        /// <summary>
        /// Draws straight onto the control through CreateGraphics rather than in a Paint handler,
        /// using ClientLocation only.
        /// </summary>
        public virtual void ClientRender(Control control)
        {
            Graphics graphics = control.CreateGraphics();
            System.Drawing.Pen pen = new System.Drawing.Pen(Color.Black);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            Point pt = this.ClientLocation;
            Rectangle cr = control.ClientRectangle;
            switch (this.Orientation)
            {
                case Orientation.Horizontal:
                    // With a client rectangle 300 wide and pt.Y = 40, the line runs from (0,40) to
                    // (300,40).
                    graphics.DrawLine(pen, cr.Left, pt.Y, cr.Right, pt.Y);
                    break;
                case Orientation.Vertical:
                    graphics.DrawLine(pen, pt.X, cr.Top, pt.X, cr.Bottom);
                    break;
                default:
                    break;
            }

            pen.Dispose();
            graphics.Dispose();
        }

        /// <summary>
        /// Collapses rect to zero height or width at Location, so drawing from TopLeft to
        /// BottomRight gives a line across the whole rect.
        /// </summary>
        public virtual void Render(object drawingObject, RectangleF rect)
        {
            Drawing drawing = Drawing.Instance;
            UnitType outputUnit = drawing.OutputUnit;
            Matrix m = Matrix.Identity;
            double opacity = Alpha.DefaultOpacity;
            // The output unit, identity matrix and opacity of 100.0 must be set before any DrawLine,
            // and EndDraw must follow.
            drawing.BeginDraw(drawingObject, outputUnit, m, opacity);

            RectD rectd = new RectD(rect.X, rect.Y, rect.Width, rect.Height);
            PointD location = new PointD(this.Location.X, this.Location.Y);

            switch (this.Orientation)
            {
                case Orientation.Horizontal:
                    // For rect (10,20,100,50) and Location.Y = 35, rectd becomes (10,35,100,0) and
                    // the line runs from (10,35) to (110,35).
                    rectd.Y = location.Y;
                    rectd.Height = 0.0;
                    break;
                case Orientation.Vertical:
                    rectd.X = location.X;
                    rectd.Width = 0.0;
                    break;
                default:
                    // Unlike Cursor and HitTest, which fall back quietly, an unknown orientation
                    // throws here.
                    throw new NotSupportedException();
            }

            drawing.DrawLine(this.Pen, rectd, rectd.TopLeft, rectd.BottomRight);

            drawing.EndDraw();
        }

        /// <summary>
        /// The point is compared with Location, not ClientLocation, so it must be in the same
        /// coordinates as Location.
        /// </summary>
        public virtual bool HitTest(Point point)
        {
            RectangleF hitRect = new RectangleF(point, SizeF.Empty);
            // A zero-size rectangle at (5,10) becomes (3,8,4,4), so the bounds 8 and 12 are
            // inclusive. A horizontal bar at Y 11 hits; one at Y 13 misses.
            hitRect.Inflate(2.0f, 2.0f);

            bool ret = false;
            switch (this.Orientation)
            {
                case Orientation.Horizontal:
                    ret = (hitRect.Top <= this.Location.Y) && (this.Location.Y <= hitRect.Bottom);
                    break;
                case Orientation.Vertical:
                    ret = (hitRect.Left <= this.Location.X) && (this.Location.X <= hitRect.Right);
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Same ±2 inclusive test for fractional points.
        /// </summary>
        public virtual bool HitTest(PointF point)
        {
            RectangleF hitRect = new RectangleF(point, SizeF.Empty);
            hitRect.Inflate(2.0f, 2.0f);

            bool ret = false;
            switch (this.Orientation)
            {
                case Orientation.Horizontal:
                    ret = (hitRect.Top <= this.Location.Y) && (this.Location.Y <= hitRect.Bottom);
                    break;
                case Orientation.Vertical:
                    ret = (hitRect.Left <= this.Location.X) && (this.Location.X <= hitRect.Right);
                    break;
                default:
                    break;
            }

            return ret;
        }
    }

    /// <summary>
    /// Bar order decides HitTest results, because the first match is returned.
    /// </summary>
    public sealed class GuideBarCollection : EvvoDex.Core.Common.CollectionBase<GuideBar>
    {
        public GuideBarCollection() { }

        /// <summary>
        /// Each bar opens and closes its own drawing pass with the same target and rect.
        /// </summary>
        public void Render(object drawingObject, RectangleF rect)
        {
            foreach (GuideBar guideBar in this)
            {
                guideBar.Render(drawingObject, rect);
            }
        }

        public GuideBar HitTest(Point point)
        {
            foreach (GuideBar bar in this)
            {
                if (bar.HitTest(point))
                {
                    return bar;
                }
            }

            // No bar within tolerance, including an empty collection.
            return null;
        }

        public GuideBar HitTest(PointF point)
        {
            foreach (GuideBar bar in this)
            {
                if (bar.HitTest(point))
                {
                    return bar;
                }
            }

            return null;
        }
    }
}
