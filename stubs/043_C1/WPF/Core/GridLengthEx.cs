// Stand-in for C1.WPF.Core's GridLengthEx: the unset length (Auto, which takes the default), the
// one-star length, comparing two lengths, and the first set length of a chain of defaults.
using System;
using System.Windows;

namespace C1.WPF.Core
{
    internal static class GridLengthEx
    {
        /// <summary>
        /// The length that means "not set": Auto.
        /// </summary>
        public static GridLength Default => GridLength.Auto;

        public static GridLength Star => new GridLength(1, GridUnitType.Star);

        public static bool IsSame(GridLength length1, GridLength length2) =>
            length1.GridUnitType == length2.GridUnitType && (length1.Value == length2.Value || double.IsNaN(length1.Value) && double.IsNaN(length2.Value));

        /// <summary>
        /// The first length of <paramref name="lengths"/> that is set (not Auto); Auto when none is.
        /// </summary>
        public static GridLength Cascade(params Func<GridLength>[] lengths)
        {
            foreach (var length in lengths)
            {
                var value = length();
                if (!value.IsAuto)
                    return value;
            }
            return GridLength.Auto;
        }
    }
}
