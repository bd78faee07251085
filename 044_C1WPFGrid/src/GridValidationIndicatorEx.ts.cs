/*
 * Adds a flag-containment test for GridValidationIndicator values.
 */
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    internal static class GridValidationIndicatorEx
    {
        /// <summary>
        /// True when every bit of the second value is set in the first; a zero second value always
        /// matches.
        /// </summary>
        public static bool Has(this GridValidationIndicator gridValidationIndicator1, GridValidationIndicator gridValidationIndicator2)
        {
            return (gridValidationIndicator1 & gridValidationIndicator2) == gridValidationIndicator2;
        }
    }
}
