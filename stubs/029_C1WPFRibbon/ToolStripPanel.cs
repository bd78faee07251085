// Stand-in for C1.WPF.Ribbon's ToolStripPanel, ToolStripOverflow and the items-host lookup of the
// tool strip, written from C1ToolStrip: the panel that lines up a strip's tools (along the strip's
// orientation) as far as they fit, counts the tools it shows and tells the strip when the others
// must go to the overflow; and how a strip that runs out of room shows the rest.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Ribbon
{
    /// <summary>
    /// What a tool strip does with the tools that do not fit.
    /// </summary>
    public enum ToolStripOverflow
    {
        /// <summary>
        /// They are cut off; there is no overflow button.
        /// </summary>
        None,

        /// <summary>
        /// They are listed in the menu of the overflow button.
        /// </summary>
        Menu
    }

    public class ToolStripPanel : Panel
    {
        /// <summary>
        /// The number of children, from the first, that fit and are shown.
        /// </summary>
        public int ShownItemsCount { get; private set; }

        /// <summary>
        /// Whether some children did not fit at the last measure.
        /// </summary>
        public bool NeedsOverflow { get; private set; }

        private Orientation Orientation => (ItemsControl.GetItemsOwner(this) as C1ToolStrip)?.Orientation ?? Orientation.Horizontal;

        protected override Size MeasureOverride(Size availableSize)
        {
            bool horizontal = Orientation == Orientation.Horizontal;
            double available = horizontal ? availableSize.Width : availableSize.Height;
            double length = 0d, thickness = 0d;
            int shown = 0;
            bool full = false;
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(horizontal ? new Size(double.PositiveInfinity, availableSize.Height) : new Size(availableSize.Width, double.PositiveInfinity));
                double childLength = horizontal ? child.DesiredSize.Width : child.DesiredSize.Height;
                if (full || length + childLength > available)
                {
                    full = true;
                    continue;
                }
                length += childLength;
                thickness = System.Math.Max(thickness, horizontal ? child.DesiredSize.Height : child.DesiredSize.Width);
                shown++;
            }
            ShownItemsCount = shown;
            NeedsOverflow = shown < InternalChildren.Count;
            return horizontal ? new Size(length, thickness) : new Size(thickness, length);
        }

        /// <summary>
        /// The shown children are placed one after another; the others get no room.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            bool horizontal = Orientation == Orientation.Horizontal;
            double offset = 0d;
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                var child = InternalChildren[i];
                if (i >= ShownItemsCount)
                {
                    child.Arrange(new Rect());
                    continue;
                }
                double childLength = horizontal ? child.DesiredSize.Width : child.DesiredSize.Height;
                child.Arrange(horizontal ? new Rect(offset, 0, childLength, finalSize.Height) : new Rect(0, offset, finalSize.Width, childLength));
                offset += childLength;
            }
            return finalSize;
        }
    }

    internal static class ItemsControlEx
    {
        /// <summary>
        /// The panel that hosts the items of <paramref name="itemsControl"/> (after applying its
        /// template, when asked to); null when there is none yet.
        /// </summary>
        internal static Panel GetItemsHost(this ItemsControl itemsControl, bool applyTemplate)
        {
            if (applyTemplate)
                itemsControl.ApplyTemplate();
            return FindItemsHost(itemsControl, itemsControl);
        }

        private static Panel FindItemsHost(DependencyObject element, ItemsControl owner)
        {
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                if (child is Panel panel && panel.IsItemsHost && ItemsControl.GetItemsOwner(panel) == owner)
                    return panel;
                if (child is ItemsControl)
                    continue;
                var found = FindItemsHost(child, owner);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
