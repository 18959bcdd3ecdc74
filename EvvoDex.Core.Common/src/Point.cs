/*
 * PointD, a mutable point with double coordinates: value equality, offsetting, and arithmetic with
 * SizeD. Point minus point gives a SizeD, and point plus or minus a SizeD gives a new point.
 * PointConverter lets a property grid show a PointD as expandable and edit it as "x, y" text,
 * using the invariant culture both ways. ToString uses a different, display-only format.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace EvvoDex.Core.Common
{
    internal class PointConverter : ExpandableStringConverter
    {
        /// <summary>
        /// Example: "1.5, 2" splits into "1.5" and " 2", and NumberStyles.Float accepts the leading
        /// space, giving (1.5, 2). Text with other than two parts, or a part that fails to parse,
        /// falls through to the base converter. So does any value that is not a string.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                var stringValue = (string)value;
                // Expects exactly two comma-separated parts, as ConvertTo writes them. Both
                // parsing here and formatting below use the invariant culture, not the culture
                // argument.
                var arr = stringValue.Split(new[] { ',' });

                double x, y;

                if (arr.Length == 2)
                {
                    if (double.TryParse(arr[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x) &&
                        double.TryParse(arr[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y))
                    {
                        return new PointD(x, y);
                    }
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// (1.5, 2) becomes "1.5, 2", which ConvertFrom reads back to the same point.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is PointD && destinationType == typeof(string))
            {
                var point = (PointD)value;

                return string.Format(CultureInfo.InvariantCulture, "{0}, {1}", point.X, point.Y);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    [TypeConverter(typeof(PointConverter))]
    [Serializable]
    public struct PointD
    {
        private double _x;
        private double _y;

        #region Properties
        public static PointD Empty
        {
            get { return new PointD(0, 0); }
        }

        /// <summary>
        /// True for (0, 0), which is also the value of default(PointD). Because -0.0 == 0.0, a
        /// point at (-0, 0) counts as empty too.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsEmpty
        {
            get { return this.Equals(Empty); }
        }

        public double X
        {
            get { return _x; }
            set
            {
                if (value != _x)
                {
                    _x = value;
                }
            }
        }

        public double Y
        {
            get { return _y; }
            set
            {
                if (value != _y)
                {
                    _y = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Width becomes X and height becomes Y, the inverse of the explicit conversion to SizeD
        /// below.
        /// </summary>
        public PointD(SizeD size)
        {
            _x = size.Width;
            _y = size.Height;
        }

        public PointD(double x, double y)
        {
            _x = x;
            _y = y;
        }

        public static explicit operator SizeD(PointD point)
        {
            return new SizeD(point);
        }

        /// <summary>
        /// The type check returns false for null or another type instead of letting the cast throw.
        /// Coordinates are compared with ==, so a point holding NaN is not equal even to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj != null && this.GetType() == obj.GetType() && Equals(this, (PointD)obj);
        }

        public bool Equals(PointD point)
        {
            return Equals(this, point);
        }

        public static bool Equals(PointD point1, PointD point2)
        {
            return (point1.X == point2.X && point1.Y == point2.Y);
        }

        public static bool operator ==(PointD point1, PointD point2)
        {
            return Equals(point1, point2);
        }

        public static bool operator !=(PointD point1, PointD point2)
        {
            return !Equals(point1, point2);
        }

        #region Methods
        public void Offset(PointD point)
        {
            Offset(point.X, point.Y);
        }

        /// <summary>
        /// Changes this struct in place. Called on a copy, such as one returned from a property
        /// getter, the change is lost.
        /// </summary>
        public void Offset(double offsetX, double offsetY)
        {
            X += offsetX;
            Y += offsetY;
        }

        /// <summary>
        /// Works on a local copy, so the argument stays unchanged: (1, 2) plus a size of 3 by 4
        /// gives (4, 6).
        /// </summary>
        public static PointD Add(PointD point, SizeD size)
        {
            PointD ret = point;

            ret.X += size.Width;
            ret.Y += size.Height;

            return ret;
        }

        public static PointD operator +(PointD point, SizeD size)
        {
            return PointD.Add(point, size);
        }

        /// <summary>
        /// Converts both points to SizeD and leaves the difference to SizeD.Subtract.
        /// </summary>
        public static SizeD Subtract(PointD point1, PointD point2)
        {
            return SizeD.Subtract((SizeD)point1, (SizeD)point2);
        }

        public static PointD Subtract(PointD point, SizeD size)
        {
            PointD ret = point;

            ret.X -= size.Width;
            ret.Y -= size.Height;

            return ret;
        }

        public static SizeD operator -(PointD point1, PointD point2)
        {
            return PointD.Subtract(point1, point2);
        }

        public static PointD operator -(PointD point, SizeD size)
        {
            return PointD.Subtract(point, size);
        }
        #endregion

        /// <summary>
        /// Equal points have equal coordinates, so they get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode();
        }

        /// <summary>
        /// Formats with the current culture in a display form, "X = 1.5  Y = 2", which
        /// PointConverter does not parse.
        /// </summary>
        public override string ToString()
        {
            return string.Format("X = {0}  Y = {1}", X, Y);
        }
    }
}
