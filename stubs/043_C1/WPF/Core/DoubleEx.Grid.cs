// Stand-in for the member of C1.WPF.Core's DoubleEx that the grid calls (the rest is in
// MathEx.cs): equality of two doubles up to rounding noise.
using System;

namespace C1.WPF.Core
{
    internal static partial class DoubleEx
    {
        /// <summary>
        /// Whether the values differ by no more than a millionth of the larger one (or of 1).
        /// </summary>
        internal static bool ApproximateEquals(this double value1, double value2)
        {
            if (value1 == value2)
                return true;
            var tolerance = 1e-6 * Math.Max(1d, Math.Max(Math.Abs(value1), Math.Abs(value2)));
            return Math.Abs(value1 - value2) <= tolerance;
        }
    }
}
