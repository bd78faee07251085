/*
 * Extension helpers for double: comparison within a fixed 0.001 tolerance, an equality test that
 * also accepts matching NaN or infinities, a finiteness test, and conversion from degrees to
 * radians.
 */
using System;

namespace C1.WebStandards
{
    internal static class DoubleEx
    {
        public const double Epsilon = 0.001;

        private const double DegreesToRadians = Math.PI / 180;

        /// <summary>
        /// The tolerance is absolute and inclusive, so 2.0 and 2.0005 compare equal while 2.0 and
        /// 2.01 do not.
        /// </summary>
        public static bool ApproximateEquals(this double src, double dest)
        {
            return Math.Abs(src - dest) <= Epsilon;
        }

        /// <summary>
        /// NaN never equals NaN, and infinity minus infinity is NaN, so those pairs are matched
        /// before the tolerance test. Mixed pairs such as NaN against 1 or +Infinity against 1 end
        /// up false.
        /// </summary>
        public static bool EqualsOrBothNanOrInfinity(double x, double y)
        {
            if (double.IsNaN(x) && double.IsNaN(y))
            {
                return true;
            }

            if (double.IsPositiveInfinity(x) && double.IsPositiveInfinity(y))
            {
                return true;
            }

            if (double.IsNegativeInfinity(x) && double.IsNegativeInfinity(y))
            {
                return true;
            }

            return x.ApproximateEquals(y);
        }

        internal static bool IsFinite(this double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        public static double ConvertDegreesToRadians(this double degrees)
        {
            return DegreesToRadians * degrees;
        }
    }
}
