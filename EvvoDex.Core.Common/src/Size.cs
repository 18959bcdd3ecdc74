/*
 * Defines a mutable width-and-height value of doubles with exact field-by-field equality,
 * component-wise addition and subtraction, and conversions to and from PointD. The Equals
 * overloads, both operators and IsEmpty all go through the static Equals.
 */
using System;

namespace EvvoDex.Core.Common
{
    /// <summary>
    /// A mutable struct, like PointD. Setting Width or Height on a copy leaves the stored value
    /// unchanged.
    /// </summary>
    [Serializable]
    public struct SizeD
    {
        private double _width;
        private double _height;

        #region Properties
        public static SizeD Empty
        {
            // Empty is built new on each read, and IsEmpty is true only for exactly (0, 0).
            get { return new SizeD(0, 0); }
        }

        [System.ComponentModel.Browsable(false)]
        public bool IsEmpty
        {
            get { return this.Equals(Empty); }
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
        #endregion

        public SizeD(PointD point)
        {
            // X is taken as the width and Y as the height, with no sign check.
            _width = point.X;
            _height = point.Y;
        }

        public SizeD(double width, double height)
        {
            _width = width;
            _height = height;
        }

        public static explicit operator PointD(SizeD size)
        {
            // The explicit conversion passes the size to PointD's constructor that takes a SizeD.
            return new PointD(size);
        }

        public override bool Equals(object obj)
        {
            // Only a boxed SizeD can match because of the type check.
            return obj != null && this.GetType() == obj.GetType() && Equals(this, (SizeD)obj);
        }

        public bool Equals(SizeD size)
        {
            return Equals(this, size);
        }

        public static bool Equals(SizeD size1, SizeD size2)
        {
            // Both dimensions are compared exactly, with no tolerance.
            return (size1.Width == size2.Width && size1.Height == size2.Height);
        }

        public static bool operator ==(SizeD size1, SizeD size2)
        {
            return Equals(size1, size2);
        }

        public static bool operator !=(SizeD size1, SizeD size2)
        {
            return !Equals(size1, size2);
        }

        #region Methods
        public static SizeD Add(SizeD size1, SizeD size2)
        {
            // Addition works per component: (3, 4) + (1, 2) gives (4, 6).
            return new SizeD(size1.Width + size2.Width, size1.Height + size2.Height);
        }

        public static SizeD Subtract(SizeD size1, SizeD size2)
        {
            // Subtraction can give negative sizes, for example (1, 2) − (3, 4) gives (−2, −2).
            return new SizeD(size1.Width - size2.Width, size1.Height - size2.Height);
        }

        public static SizeD operator +(SizeD size1, SizeD size2)
        {
            return SizeD.Add(size1, size2);
        }

        public static SizeD operator -(SizeD size1, SizeD size2)
        {
            return SizeD.Subtract(size1, size2);
        }
        #endregion

        public override int GetHashCode()
        {
            // The XOR combination gives equal sizes equal hashes.
            return Width.GetHashCode() ^ Height.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Width = {0}  Height = {1}", Width, Height);
        }
    }
}
