// Stand-in for C1.WPF.Core's C1HierarchicalPresenter: an item with a header and child items, as
// C1DragDropManager sizes its drag marker from it (the header's height is the whole height less
// the height of the panel that hosts the child items).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Core
{
    public class C1HierarchicalPresenter : HeaderedItemsControl
    {
        /// <summary>
        /// The panel that hosts the child items, or the presenter itself when its template has
        /// none. With <paramref name="applyTemplate"/> the template is applied first.
        /// </summary>
        internal FrameworkElement GetItemsHost(bool applyTemplate)
        {
            if (applyTemplate)
                ApplyTemplate();
            return (FrameworkElement)FindItemsHost(this) ?? this;
        }

        private static Panel FindItemsHost(DependencyObject element)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is Panel panel && panel.IsItemsHost)
                    return panel;
                var found = FindItemsHost(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
