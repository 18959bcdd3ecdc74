/*
 * Defines a mutable rectangle value that stores an origin plus a width and a height as doubles.
 * The edge, corner, centre and radius properties are computed from those four fields on each read.
 * Every equality path (the Equals overloads, both operators and IsEmpty) ends in the static
 * Equals, which compares the four fields exactly. Offset, Inflate and the instance Union overloads
 * change the struct in place, so they affect a variable or field but not a copy returned from a
 * property. Union builds its result through the two-point constructor, which orders the corners.
 */
using System;

namespace EvvoDex.Core.Common
{
    /// <summary>
    /// A mutable struct, like PointD. Width and Height are kept as given; the two-point
    /// constructor normalises the corners.
    /// </summary>
    [Serializable]
    public struct RectD
    {
        /// <summary>
        /// The origin is the Left/Top corner, and Right and Bottom add the width and height to it.
        /// </summary>
        private double _x;
        private double _y;
        /// <summary>
        /// Width and height are never sign-checked, so a negative width puts Right to the left of
        /// Left.
        /// </summary>
        private double _width;
        private double _height;

        #region Properties
        public static RectD Empty
        {
            // A new all-zero value is built on each read, so there is no shared instance to
            // change.
            get { return new RectD(0, 0, 0, 0); }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsEmpty
        {
            // Only exactly (0,0,0,0) counts as empty, so a zero-sized rectangle at (5,5) is not
            // empty.
            get { return this.Equals(Empty); }
        }

        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public PointD Location
        {
            get { return new PointD(_x, _y); }
            // Setting Location moves the rectangle and leaves its size unchanged.
            set { _x = value.X; _y = value.Y; }
        }

        public SizeD Size
        {
            get { return new SizeD(_width, _height); }
            // Setting Size resizes the rectangle about its fixed Left/Top corner.
            set { _width = value.Width; _height = value.Height; }
        }

        public double Left { get { return _x; } }
        public double Top { get { return _y; } }
        /// <summary>
        /// For X = 10 and Width = 5, Right is 15.
        /// </summary>
        public double Right { get { return _x + _width; } }
        public double Bottom { get { return _y + _height; } }

        public PointD TopLeft { get { return new PointD(Left, Top); } }
        public PointD TopRight { get { return new PointD(Right, Top); } }
        public PointD BottomLeft { get { return new PointD(Left, Bottom); } }
        public PointD BottomRight { get { return new PointD(Right, Bottom); } }
        /// <summary>
        /// For (10, 20, 6, 4) the centre is (13, 22).
        /// </summary>
        public PointD Center { get { return new PointD(_x + _width / 2, _y + _height / 2); } }

        /// <summary>
        /// The radii are half the size, as for an ellipse inscribed in the rectangle.
        /// </summary>
        public double RadiusX { get { return _width / 2; } }
        public double RadiusY { get { return _height / 2; } }
        #endregion

        public RectD(double x, double y, double width, double height)
        {
            _x = x;
            _y = y;
            _width = width;
            _height = height;
        }

        public RectD(PointD location, SizeD size)
            : this(location.X, location.Y, size.Width, size.Height)
        {
        }

        /// <summary>
        /// The bounds of two corner points, in any order.
        /// </summary>
        public RectD(PointD point1, PointD point2)
            : this(Math.Min(point1.X, point2.X), Math.Min(point1.Y, point2.Y),
                Math.Abs(point2.X - point1.X), Math.Abs(point2.Y - point1.Y))
        {
        }

        public override bool Equals(object obj)
        {
            // The GetType check means only a boxed RectD can match, so another boxed type with the
            // same numbers compares unequal.
            return obj != null && this.GetType() == obj.GetType() && Equals(this, (RectD)obj);
        }

        public bool Equals(RectD rect)
        {
            return Equals(this, rect);
        }

        public static bool Equals(RectD rect1, RectD rect2)
        {
            // The comparison is exact on doubles, with no tolerance for rounding.
            return (rect1.X == rect2.X && rect1.Y == rect2.Y && rect1.Width == rect2.Width && rect1.Height == rect2.Height);
        }

        public static bool operator ==(RectD rect1, RectD rect2)
        {
            return Equals(rect1, rect2);
        }

        public static bool operator !=(RectD rect1, RectD rect2)
        {
            return !Equals(rect1, rect2);
        }

        #region Methods
        public void Offset(double offsetX, double offsetY)
        {
            // Offset moves only the origin; the size stays the same.
            _x += offsetX;
            _y += offsetY;
        }

        public void Offset(PointD point)
        {
            Offset(point.X, point.Y);
        }

        public void Offset(SizeD size)
        {
            Offset(size.Width, size.Height);
        }

        /// <summary>
        /// Grows each side by the amount, so the width grows by twice x.
        /// </summary>
        public void Inflate(double x, double y)
        {
            // Inflate(2, 3) on (10, 10, 20, 20) gives (8, 7, 24, 26); negative amounts shrink it,
            // and large ones can make the size negative.
            _x -= x;
            _y -= y;
            _width += 2 * x;
            _height += 2 * y;
        }

        public void Inflate(SizeD size)
        {
            Inflate(size.Width, size.Height);
        }

        public bool Contains(double x, double y)
        {
            // Edges are inclusive, so a point on Right or Bottom is inside; with a negative width
            // or height, no point passes.
            return (x >= Left && x <= Right && y >= Top && y <= Bottom);
        }

        public bool Contains(PointD point)
        {
            return Contains(point.X, point.Y);
        }

        public void Union(RectD rect)
        {
            // The assignment to this replaces the whole value with the normalised union.
            this = RectD.Union(this, rect);
        }

        public void Union(PointD point)
        {
            // The point is treated as a zero-sized rectangle, and the current origin still counts,
            // so Empty united with (5,5) gives (0,0,5,5).
            this = RectD.Union(this, new RectD(point.X, point.Y, 0, 0));
        }

        public static RectD Union(RectD rect1, RectD rect2)
        {
            // The corners are taken as min Left/Top and max Right/Bottom: (0,0,2,2) and (5,1,1,3)
            // give (0,0,6,4).
            return new RectD(
                new PointD(Math.Min(rect1.Left, rect2.Left), Math.Min(rect1.Top, rect2.Top)),
                new PointD(Math.Max(rect1.Right, rect2.Right), Math.Max(rect1.Bottom, rect2.Bottom)));
        }
        #endregion

        public override int GetHashCode()
        {
            // Equal rectangles always hash the same, because each field hash is combined by XOR.
            return X.GetHashCode() ^ Y.GetHashCode() ^ Width.GetHashCode() ^ Height.GetHashCode();
        }

        public override string ToString()
        {
            // The output shows the four stored fields, not the derived edges.
            return string.Format("X = {0}  Y = {1}  Width = {2}  Height = {3}", X, Y, Width, Height);
        }
    }
}
