/*
 * Converts percentage opacity and transparency values either to a 0-to-1 fraction or into each
 * other, and each public method passes its input through the same range check first.
 */
using System;

namespace EvvoDex.Core.Common
{
    /// <summary>
    /// Values are percentages from 0 to 100; anything outside that range throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static class Alpha
    {
        public const double Minimum = 0;
        public const double Maximum = 100;
        /// <summary>
        /// Full opacity and zero transparency describe the same fully visible state.
        /// </summary>
        public const double DefaultOpacity = 100;
        public const double DefaultTransparency = 0;

        public static double OpacityValue(double opacity)
        {
            // For example, 75 gives 0.75.
            return checkValue(opacity) / Maximum;
        }

        public static double TransparencyValue(double transparency)
        {
            // Uses the same scale as opacity without inverting it, so 40 gives 0.4.
            return checkValue(transparency) / Maximum;
        }

        public static double OpacityToTransparency(double opacity)
        {
            // For example, opacity 30 gives transparency 70.
            return  Maximum - checkValue(opacity);
        }

        public static double TransparencyToOpacity(double transparency)
        {
            // For example, transparency 100 gives opacity 0.
            return Maximum - checkValue(transparency);
        }

        private static double checkValue(double value)
        {
            // NaN fails both comparisons, so it passes the check and comes back as NaN.
            if (value < Minimum || value > Maximum)
            {
                throw new ArgumentOutOfRangeException();
            }

            return value;
        }
    }
}
