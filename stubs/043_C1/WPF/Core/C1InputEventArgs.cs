// Stand-in for C1.WPF.Core's C1InputEventArgs: the position of a mouse, touch or stylus event
// relative to an element, as the drag/drop code reads it; and, for the tap and drag helpers, the
// input event that they report (its position, the modifier keys, a hit test under the pointer).
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.Core
{
    public class C1InputEventArgs : EventArgs
    {
        public C1InputEventArgs()
        {
        }

        internal C1InputEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs)
        {
            Source = source;
            OriginalEventArgs = originalEventArgs;
            IsCtrlPressed = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            IsShiftPressed = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
        }

        /// <summary>
        /// The element whose helper reports the event.
        /// </summary>
        internal FrameworkElement Source { get; }

        /// <summary>
        /// The input event that caused this one.
        /// </summary>
        public RoutedEventArgs OriginalEventArgs { get; }

        /// <summary>
        /// Whether Ctrl was down when the event was raised.
        /// </summary>
        public bool IsCtrlPressed { get; }

        /// <summary>
        /// Whether Shift was down when the event was raised.
        /// </summary>
        public bool IsShiftPressed { get; }

        /// <summary>
        /// Marks the event (and the input event under it) as handled.
        /// </summary>
        public bool Handled
        {
            get { return OriginalEventArgs?.Handled ?? _handled; }
            set
            {
                _handled = value;
                if (OriginalEventArgs != null)
                    OriginalEventArgs.Handled = value;
            }
        }
        private bool _handled;

        /// <summary>
        /// The position of the pointer relative to <paramref name="relativeTo"/>.
        /// </summary>
        public Point GetPosition(FrameworkElement relativeTo)
        {
            return GetPosition(OriginalEventArgs, relativeTo);
        }

        /// <summary>
        /// The nearest element of type <typeparamref name="T"/> (the hit element or one of its
        /// parents inside the source element) within <paramref name="tolerance"/> of the pointer;
        /// null when there is none.
        /// </summary>
        public T HitTest<T>(double tolerance = 0d) where T : DependencyObject
        {
            if (Source == null)
                return null;
            var position = GetPosition(Source);
            T found = null;
            HitTestResultCallback callback = result =>
            {
                for (var element = result.VisualHit; element != null && element != Source; element = VisualTreeHelper.GetParent(element))
                {
                    if (element is T t)
                    {
                        found = t;
                        return HitTestResultBehavior.Stop;
                    }
                }
                return HitTestResultBehavior.Continue;
            };
            HitTestParameters parameters = tolerance > 0d
                ? new GeometryHitTestParameters(new EllipseGeometry(position, tolerance, tolerance))
                : new PointHitTestParameters(position);
            VisualTreeHelper.HitTest(Source, null, callback, parameters);
            return found;
        }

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
