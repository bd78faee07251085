// Stand-in for the members of C1.WPF.Core's MathEx that the calendar calls: comparisons of any
// ordered values (dates among them) and the modulo that is never negative.
using System;

namespace C1.WPF.Core
{
    internal static partial class MathEx
    {
        internal static T Max<T>(T a, T b) where T : IComparable<T>
        {
            return a.CompareTo(b) >= 0 ? a : b;
        }

        internal static T Min<T>(T a, T b) where T : IComparable<T>
        {
            return a.CompareTo(b) <= 0 ? a : b;
        }

        /// <summary>
        /// Clamps value into [min, max]. With ignoreInvalidRange a max below min gives min.
        /// </summary>
        internal static T Between<T>(T min, T max, T value, bool ignoreInvalidRange = false) where T : IComparable<T>
        {
            if (!ignoreInvalidRange && max.CompareTo(min) < 0)
                throw new ArgumentException("max is less than min.");
            return Max(min, Min(max, value));
        }

        /// <summary>
        /// The remainder of value / divisor taken in 0..divisor-1, also for a negative value
        /// (AbsMod(-1, 7) is 6).
        /// </summary>
        internal static int AbsMod(int value, int divisor)
        {
            int r = value % divisor;
            return r < 0 ? r + divisor : r;
        }
    }
}
