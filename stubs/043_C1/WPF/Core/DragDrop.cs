// Stand-in for C1.WPF.Core's drag-and-drop types used by C1DragDropManager: DragDropEffect,
// DragDropEventHandler and UIElementAdorner (an adorner hosting one element).
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace C1.WPF.Core
{
    /// <summary>
    /// The effect of a drag/drop operation.
    /// </summary>
    public enum DragDropEffect
    {
        /// <summary>No drop is allowed.</summary>
        None,
        /// <summary>The dragged item is moved.</summary>
        Move,
        /// <summary>The dragged item is copied.</summary>
        Copy
    }

    /// <summary>
    /// Handles the drag/drop events of <see cref="C1DragDropManager"/>.
    /// </summary>
    public delegate void DragDropEventHandler(object sender, DragDropEventArgs e);

    /// <summary>
    /// An adorner that shows one element over the adorned element, at the element's desired size.
    /// </summary>
    internal class UIElementAdorner : Adorner, IDisposable
    {
        private UIElement _child;

        public UIElementAdorner(UIElement adornedElement, UIElement child) : base(adornedElement)
        {
            _child = child;
            AddVisualChild(child);
        }

        protected override int VisualChildrenCount => _child != null ? 1 : 0;

        protected override Visual GetVisualChild(int index)
        {
            if (_child == null || index != 0)
                throw new ArgumentOutOfRangeException(nameof(index));
            return _child;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            _child?.Measure(constraint);
            return _child?.DesiredSize ?? new Size();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            _child?.Arrange(new Rect(_child.DesiredSize));
            return finalSize;
        }

        /// <summary>
        /// Releases the hosted element, so it can be shown again elsewhere.
        /// </summary>
        public void Dispose()
        {
            if (_child != null)
            {
                RemoveVisualChild(_child);
                _child = null;
            }
        }
    }
}
