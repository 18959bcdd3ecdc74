/*
 * Converts lengths between measurement units by expressing each unit as a fraction of an inch and
 * dividing the two fractions. Pixels use a caller-given dpi in the pixel overloads and 96 dpi
 * elsewhere. Points, sizes and rectangles are converted one component at a time through the scalar
 * ToValue overloads, with X values using the X dpi and Y values using the Y dpi. The scale is
 * linear with no offset, so a rectangle's location and size can be converted separately.
 */
using System;

namespace EvvoDex.Core.Common
{
    /// <summary>
    /// 単位間の変換。ピクセルは指定の解像度（dpi）で換算し、単位同士の変換ではピクセルを
    /// Drawing の既定解像度と同じ 96 dpi とみなします。
    /// </summary>
    public static class UnitTypeConverter
    {
        /// <summary>
        /// 96 dpi is the pixel density used wherever a call gives none, including the non-pixel
        /// side of the mixed-dpi overloads.
        /// </summary>
        const double DefaultDpi = 96;

        #region Factors

        /// <summary>
        /// 1 単位が何インチかを返します。
        /// </summary>
        static double InchesPerUnit(UnitType unit, double dpi)
        {
            // Any unit outside the listed cases throws ArgumentOutOfRangeException.
            switch (unit)
            {
                case UnitType.Millimeter: return 1 / 25.4;
                case UnitType.Inch: return 1;
                case UnitType.Pixel: return 1 / dpi;
                case UnitType.Point: return 1 / 72d;
                // A Document unit is 1/300 inch.
                case UnitType.Document: return 1 / 300d;
                case UnitType.HundredthInch: return 1 / 100d;
                case UnitType.Twips: return 1 / 1440d;
                default: throw new ArgumentOutOfRangeException("unit");
            }
        }

        static double Factor(UnitType to, double toDpi, UnitType from, double fromDpi)
        {
            // The factor is the inches per source unit divided by the inches per target unit. For
            // millimetres to points, (1/25.4) / (1/72) ≈ 2.835, so 10 mm becomes about 28.35
            // points.
            return InchesPerUnit(from, fromDpi) / InchesPerUnit(to, toDpi);
        }

        #endregion

        #region Values

        public static double ToValue(UnitType to, UnitType from, double value)
        {
            // When both units are the same, the value is returned before any lookup, so no unit is
            // ever rejected on that path.
            return (to == from) ? value : value * Factor(to, DefaultDpi, from, DefaultDpi);
        }

        /// <summary>
        /// 指定解像度のピクセル値を単位に変換します。
        /// </summary>
        public static double ToValue(UnitType to, double fromDpi, double value)
        {
            // For 300 pixels at 300 dpi converted to inches, the result is 300 × (1/300) / 1 = 1.
            // If the target is Pixel, the result is rescaled to 96 dpi.
            return value * Factor(to, DefaultDpi, UnitType.Pixel, fromDpi);
        }

        /// <summary>
        /// 単位の値を指定解像度のピクセル値に変換します。
        /// </summary>
        public static double ToValue(double toDpi, UnitType from, double value)
        {
            // For 1 inch at 150 dpi, the result is 1 × 1 / (1/150) = 150 pixels.
            return value * Factor(UnitType.Pixel, toDpi, from, DefaultDpi);
        }

        #endregion

        #region Points

        public static PointD ToPoint(UnitType to, UnitType from, PointD point)
        {
            return new PointD(ToValue(to, from, point.X), ToValue(to, from, point.Y));
        }

        public static PointD ToPoint(UnitType to, double fromDpiX, double fromDpiY, PointD point)
        {
            // Each axis uses its own dpi, so non-square pixels convert correctly.
            return new PointD(ToValue(to, fromDpiX, point.X), ToValue(to, fromDpiY, point.Y));
        }

        public static PointD ToPoint(double toDpiX, double toDpiY, UnitType from, PointD point)
        {
            return new PointD(ToValue(toDpiX, from, point.X), ToValue(toDpiY, from, point.Y));
        }

        #endregion

        #region Sizes

        public static SizeD ToSize(UnitType to, UnitType from, SizeD size)
        {
            // Width and height use the same scale as the point overloads.
            return new SizeD(ToValue(to, from, size.Width), ToValue(to, from, size.Height));
        }

        public static SizeD ToSize(UnitType to, double fromDpiX, double fromDpiY, SizeD size)
        {
            return new SizeD(ToValue(to, fromDpiX, size.Width), ToValue(to, fromDpiY, size.Height));
        }

        public static SizeD ToSize(double toDpiX, double toDpiY, UnitType from, SizeD size)
        {
            return new SizeD(ToValue(toDpiX, from, size.Width), ToValue(toDpiY, from, size.Height));
        }

        #endregion

        #region Rectangles

        public static RectD ToRect(UnitType to, UnitType from, RectD rect)
        {
            // The location and the size are converted on their own and then combined, which
            // matches converting each corner because the scale has no offset.
            return new RectD(ToPoint(to, from, rect.Location), ToSize(to, from, rect.Size));
        }

        public static RectD ToRect(UnitType to, double fromDpiX, double fromDpiY, RectD rect)
        {
            // Both the location and the size take the same X and Y dpi.
            return new RectD(ToPoint(to, fromDpiX, fromDpiY, rect.Location), ToSize(to, fromDpiX, fromDpiY, rect.Size));
        }

        public static RectD ToRect(double toDpiX, double toDpiY, UnitType from, RectD rect)
        {
            return new RectD(ToPoint(toDpiX, toDpiY, from, rect.Location), ToSize(toDpiX, toDpiY, from, rect.Size));
        }

        #endregion
    }
}
