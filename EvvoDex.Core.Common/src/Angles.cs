/*
 * Angle helpers that keep degrees in [0, 360) and radians in [0, 2π), convert between the two, and
 * find the direction of a line from a center point to another point. Both conversions normalize
 * their result, and CalculateLineDegree goes through CalculateLineRadian and then RadianToDegree,
 * so each angle these methods return lies in that half-open range.
 */
using System;

namespace EvvoDex.Core.Common
{
    public static class Angles
    {
        public const double MinimumDegree = 0;
        public const double MaximumDegree = 360;
        public const double MinimumRadian = 0;
        public const double MaximumRadian = 2 * Math.PI;

        #region Methods
        public static double DegreeToRadian(double degree)
        {
            return NormalizeRadian(degree * Math.PI / 180);
        }

        public static double RadianToDegree(double radian)
        {
            return NormalizeDegree(radian * 180 / Math.PI);
        }

        /// <summary>
        /// Adds or subtracts whole turns until the value fits, one loop pass per turn: -30 becomes
        /// 330, 725 becomes 5, and 360 itself becomes 0. NaN fails both tests and comes back
        /// unchanged.
        /// </summary>
        public static double NormalizeDegree(double degree)
        {
            while (degree < 0)
            {
                degree += MaximumDegree;
            }

            while (degree >= MaximumDegree)
            {
                degree -= MaximumDegree;
            }

            return degree;
        }

        /// <summary>
        /// The direction halfway between two directions, taken the short way round: 330 and 30
        /// give 0, 60 and 120 give 90.
        /// </summary>
        public static double MeanDegree(double degree1, double degree2)
        {
            // The normalized difference shifted by 180 lies in [0, 360), so half of it minus 90 is
            // a signed offset in [-90, 90) added to degree1. Opposite directions resolve one way:
            // 10 and 190 give 0 / 2 - 90 = -90, so the result is 280.
            return NormalizeDegree(degree1 + NormalizeDegree(degree2 - degree1 + 180.0) / 2.0 - 90.0);
        }

        public static double CalculateLineDegree(PointD center, PointD point)
        {
            var radian = CalculateLineRadian(center, point);

            return RadianToDegree(radian);
        }

        public static double NormalizeRadian(double radian)
        {
            while (radian < 0)
            {
                radian += MaximumRadian;
            }

            while (radian >= MaximumRadian)
            {
                radian -= MaximumRadian;
            }

            return radian;
        }

        /// <summary>
        /// Atan2 returns (-π, π], which NormalizeRadian lifts into [0, 2π): a point at (0, -1) from
        /// the center gives -π/2, which becomes 3π/2. A horizontal line skips Atan2, giving π when
        /// the point lies to the left and 0 otherwise, including when both points coincide.
        /// </summary>
        public static double CalculateLineRadian(PointD center, PointD point)
        {
            var dx = point.X - center.X;
            var dy = point.Y - center.Y;
            var ret = 0d;

            if (dy != 0)
            {
                ret = Math.Atan2(dy, dx);
            }
            else
            {
                if (dx < 0)
                {
                    ret = Math.PI;
                }
            }

            return NormalizeRadian(ret);
        }
        #endregion
    }
}
