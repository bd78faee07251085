// Stand-in for the member of C1.WPF.Core's ViewEx that finds the panel an element is laid out
// in, as the multi-month calendar calls it.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Core
{
    public static partial class ViewEx
    {
        /// <summary>
        /// The nearest visual ancestor of <paramref name="element"/> that is a Panel; null when
        /// there is none.
        /// </summary>
        internal static Panel GetParentPanel(this FrameworkElement element)
        {
            for (var parent = VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent is Panel panel)
                    return panel;
            }
            return null;
        }
    }
}
