// Stand-in for C1.WPF.Core's C1InputEventArgs: the position of a mouse, touch or stylus event
// relative to an element, as the drag/drop code reads it.
using System;
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Core
{
    public partial class C1InputEventArgs : EventArgs
    {
        /// <summary>
        /// The position of the pointer of <paramref name="e"/> relative to
        /// <paramref name="relativeTo"/> (to the window root when null); the current mouse
        /// position when the event carries none.
        /// </summary>
        public static Point GetPosition(RoutedEventArgs e, FrameworkElement relativeTo)
        {
            switch (e)
            {
                case MouseEventArgs mouse:
                    return mouse.GetPosition(relativeTo);
                case TouchEventArgs touch:
                    return touch.GetTouchPoint(relativeTo).Position;
                case StylusEventArgs stylus:
                    return stylus.GetPosition(relativeTo);
                default:
                    return Mouse.GetPosition(relativeTo);
            }
        }
    }
}
