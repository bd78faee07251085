// Stand-in for C1.WPF.Core's C1InputEventArgs and C1PointerDeviceType: a pointer event (mouse,
// touch or stylus) seen from an element, as the drag/drop code, the tap and drag helpers and their
// callers read it: position, device, modifier keys, the element under the pointer.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.Core
{
    /// <summary>
    /// The kind of device behind a pointer event.
    /// </summary>
    public enum C1PointerDeviceType
    {
        Touch,
        Pen,
        Mouse
    }

    public partial class C1InputEventArgs : EventArgs
    {
        public C1InputEventArgs(UIElement source, RoutedEventArgs originalEventArgs)
        {
            Source = source;
            OriginalEventArgs = originalEventArgs;
        }

        /// <summary>
        /// The element that the event is reported for.
        /// </summary>
        public UIElement Source { get; }

        /// <summary>
        /// The input event that this one is made from.
        /// </summary>
        public RoutedEventArgs OriginalEventArgs { get; }

        /// <summary>
        /// Setting it marks the original input event as handled too.
        /// </summary>
        public bool Handled
        {
            get { return OriginalEventArgs?.Handled ?? false; }
            set
            {
                if (OriginalEventArgs != null)
                    OriginalEventArgs.Handled = value;
            }
        }

        /// <summary>
        /// Touch and pen input reach WPF's mouse events with a stylus device; the tablet's kind
        /// tells them apart.
        /// </summary>
        public C1PointerDeviceType PointerDeviceType
        {
            get
            {
                StylusDevice stylus = null;
                switch (OriginalEventArgs)
                {
                    case TouchEventArgs _:
                        return C1PointerDeviceType.Touch;
                    case StylusEventArgs s:
                        stylus = s.StylusDevice;
                        break;
                    case MouseEventArgs m:
                        stylus = m.StylusDevice;
                        break;
                }
                if (stylus == null)
                    return C1PointerDeviceType.Mouse;
                return stylus.TabletDevice?.Type == TabletDeviceType.Touch ? C1PointerDeviceType.Touch : C1PointerDeviceType.Pen;
            }
        }

        public bool IsCtrlPressed => (Keyboard.Modifiers & ModifierKeys.Control) != 0;

        public bool IsShiftPressed => (Keyboard.Modifiers & ModifierKeys.Shift) != 0;

        /// <summary>
        /// The position of the pointer relative to <paramref name="relativeTo"/>.
        /// </summary>
        public Point GetPosition(UIElement relativeTo)
        {
            return GetPosition(OriginalEventArgs, relativeTo as FrameworkElement);
        }

        /// <summary>
        /// The innermost element of type <typeparamref name="T"/> (the hit element or one of its
        /// parents) under the pointer, inside <see cref="Source"/>; null when there is none. WPF's
        /// hit test already takes the element's scale into account, so the zoom needs no use here.
        /// </summary>
        public T HitTest<T>(double zoom = 1d) where T : class
        {
            if (Source == null)
                return null;
            var position = GetPosition(Source);
            DependencyObject hit = null;
            VisualTreeHelper.HitTest(Source, null, r =>
            {
                hit = r.VisualHit;
                return HitTestResultBehavior.Stop;
            }, new PointHitTestParameters(position));
            for (var element = hit; element != null; element = VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element))
            {
                if (element is T found)
                    return found;
                if (element == Source)
                    break;
            }
            return null;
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

        /// <summary>
        /// Whether a pen's barrel button is held during <paramref name="e"/>.
        /// </summary>
        public static bool GetIsBarrelButtonDown(RoutedEventArgs e)
        {
            StylusDevice stylus = (e as StylusEventArgs)?.StylusDevice ?? (e as MouseEventArgs)?.StylusDevice;
            return stylus != null && stylus.StylusButtons.Any(b =>
                b.Guid == StylusPointProperties.BarrelButton.Id && b.StylusButtonState == StylusButtonState.Down);
        }
    }
}
