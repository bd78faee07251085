using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Docking
{
    // helpers for tabbed documents rearrangement
    internal static class Extensions
    {
        /// <summary>
        /// Removes the element from its parent, then walks up removing each ancestor left with no
        /// items, so emptied containers do not linger in the layout.
        /// </summary>
        public static void Orphan(this FrameworkElement element)
        {
            // orphanize element, this may produce orphan ancestors
            for (;;)
            {
                // The cast assumes every parent in the chain is an ItemsControl; any other parent
                // type throws.
                var parent = (ItemsControl)element.Parent;
                if (parent == null)
                {
                    break;
                }

                parent.Items.Remove(element);

                // stop as soon as parent is not orphan
                if (parent is C1DockControl || !parent.Items.IsEmpty)
                {
                    break;
                }

                element = parent;
            }
        }
    }
}
