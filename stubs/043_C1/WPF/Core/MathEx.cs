// Stand-in for C1.WPF.Core's own numeric helpers (DoubleEx, MathEx), with the members that its
// files call.
using System;

namespace C1.WPF.Core
{
    internal static partial class DoubleEx
    {
        internal static bool IsFinite(this double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }
    }

    internal static partial class MathEx
    {
        internal static double Ceiling(double value) => Math.Ceiling(value);

        internal static double Floor(double value) => Math.Floor(value);

        /// <summary>
        /// Clamps value into [min, max], both ends included. A max below min gives min, as the
        /// callers use it as a clamp (also on a viewport not measured yet, whose max is 0).
        /// </summary>
        internal static double Between(double min, double max, double value, bool included = false)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        internal static int Between(int min, int max, int value, bool included = false)
        {
            return Math.Max(min, Math.Min(max, value));
        }
    }
}
