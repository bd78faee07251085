/*
 * Converts between bool and Visibility, mapping false to Collapsed and treating both Hidden and
 * Collapsed as false.
 */
using System.Windows;

namespace C1.WPF.Core
{
    internal static class VisibilityEx
    {
        public static Visibility ToVisibility(this bool b)
        {
            return b ? Visibility.Visible : Visibility.Collapsed;
        }

        public static bool ToBool(this Visibility v) => v == Visibility.Visible;
    }
}
