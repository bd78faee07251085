using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Core
{
    /// <summary>
    /// The event data for DragDrop events.
    /// </summary>
    public class DragDropEventArgs : EventArgs
    {
        /// <summary>
        /// Kept so GetPosition can measure the pointer later against any element the handler
        /// chooses.
        /// </summary>
        private RoutedEventArgs _mouseArgs;

		/// <summary>
		/// Gets the source object being dragged during DragDrop.
		/// </summary>
		public UIElement DragSource { get; internal set; }

		/// <summary>
		/// Gets the valid target of the current DragDrop.
		/// </summary>
        public UIElement DropTarget { get; internal set; }

		/// <summary>
		/// Gets or sets the drag/drop effect.
		/// </summary>
        public DragDropEffect Effect { get; set; }

		/// <summary>
		/// Gets or sets a ScrollViewer which defines where the pointer position is, 
		/// when set we will work from its coordinates system.
		/// </summary>
		/// <remarks>If want to handle the auto scroll of DragDrop, we may change the scrollable parent which defined in the
		/// <see cref="C1DragDropManager.DragAutoScroll"/>.</remarks>
		public ScrollViewer ScrollViewer { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="DragDropEventArgs"/> class.
		/// </summary>
		public DragDropEventArgs(RoutedEventArgs e, UIElement source, UIElement target, DragDropEffect effect, ScrollViewer scrollViewer)
        {
            DragSource = source;
            DropTarget = target;
            Effect = effect;
			ScrollViewer = scrollViewer;
            _mouseArgs = e;
        }

		/// <summary>
		/// Gets the position of the mouse relative to a given element.
		/// </summary>
		/// <param name="relativeTo">The element the mouse position is measured against.</param>
		public Point GetPosition(UIElement relativeTo)
		{
			// Positions come from the event that raised this notification; for auto-scroll and key
			// replays that is the last mouse move.
			return C1InputEventArgs.GetPosition(_mouseArgs, relativeTo as FrameworkElement);
		}
    }
}
