// Stand-in for the members of C1.WPF.Core's C1InputEventArgs that the grid uses (the static
// GetPosition is in C1InputEventArgs.cs): a pointer event of an element, with its device, its
// modifier keys, its position relative to any element and the element under it.
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Core
{
    /// <summary>
    /// The kind of device behind a pointer event.
    /// </summary>
    public enum C1PointerDeviceType
    {
        Mouse,
        Touch,
        Pen
    }

    public partial class C1InputEventArgs
    {
        /// <summary>
        /// The event <paramref name="originalEventArgs"/> that <paramref name="source"/> received.
        /// </summary>
        public C1InputEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs)
        {
            Source = source;
            OriginalEventArgs = originalEventArgs;
            PointerDeviceType = GetPointerDeviceType(originalEventArgs);
        }

        /// <summary>
        /// The element that received the event.
        /// </summary>
        public FrameworkElement Source { get; }

        /// <summary>
        /// The input event behind this one.
        /// </summary>
        public RoutedEventArgs OriginalEventArgs { get; }

        public C1PointerDeviceType PointerDeviceType { get; }

        /// <summary>
        /// Whether the event is handled; it reads and sets the input event's flag.
        /// </summary>
        public bool Handled
        {
            get { return OriginalEventArgs != null && OriginalEventArgs.Handled; }
            set
            {
                if (OriginalEventArgs != null)
                    OriginalEventArgs.Handled = value;
            }
        }

        public bool IsCtrlPressed => (Keyboard.Modifiers & ModifierKeys.Control) != 0;

        public bool IsShiftPressed => (Keyboard.Modifiers & ModifierKeys.Shift) != 0;

        /// <summary>
        /// Whether the platform's command key is down: the Windows key.
        /// </summary>
        public bool IsCommandPressed => (Keyboard.Modifiers & ModifierKeys.Windows) != 0;

        /// <summary>
        /// The pointer position relative to <paramref name="relativeTo"/>.
        /// </summary>
        public Point GetPosition(FrameworkElement relativeTo)
        {
            return GetPosition(OriginalEventArgs, relativeTo);
        }

        /// <summary>
        /// The element of type <typeparamref name="T"/> under the pointer: the element hit in the
        /// source, or its nearest ancestor of that type; null when there is none.
        /// </summary>
        public T HitTest<T>(double zoomScale = 1) where T : FrameworkElement
        {
            if (Source == null)
                return null;
            var hit = Source.HitTest(GetPosition(Source), zoomScale);
            while (hit != null && !(hit is T))
                hit = hit.GetParent(true);
            return hit as T;
        }

        /// <summary>
        /// The distance from an edge within which a pointer of the given kind grabs it.
        /// </summary>
        public static double GetDefaultThreshold(C1PointerDeviceType pointerDeviceType)
        {
            return pointerDeviceType == C1PointerDeviceType.Touch ? 12d : 4d;
        }

        /// <summary>
        /// Whether the barrel button of the pen behind <paramref name="e"/> is down.
        /// </summary>
        public static bool GetIsBarrelButtonDown(RoutedEventArgs e)
        {
            if (e is StylusEventArgs stylus && stylus.StylusDevice != null)
            {
                foreach (StylusButton button in stylus.StylusDevice.StylusButtons)
                {
                    if (button.Guid == StylusPointProperties.BarrelButton.Id && button.StylusButtonState == StylusButtonState.Down)
                        return true;
                }
            }
            return false;
        }

        private static C1PointerDeviceType GetPointerDeviceType(RoutedEventArgs e)
        {
            switch (e)
            {
                case TouchEventArgs _:
                    return C1PointerDeviceType.Touch;
                case StylusEventArgs stylus:
                    return stylus.StylusDevice?.TabletDevice?.Type == TabletDeviceType.Touch ? C1PointerDeviceType.Touch : C1PointerDeviceType.Pen;
                case MouseEventArgs mouse when mouse.StylusDevice != null:
                    return mouse.StylusDevice.TabletDevice?.Type == TabletDeviceType.Touch ? C1PointerDeviceType.Touch : C1PointerDeviceType.Pen;
                default:
                    return C1PointerDeviceType.Mouse;
            }
        }
    }

    /// <summary>
    /// A tap of a pointer: its press (IsDown) or its release, with the right button or not.
    /// </summary>
    public class C1TappedEventArgs : C1InputEventArgs
    {
        public C1TappedEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs, bool isDown, bool isRightTapped)
            : base(source, originalEventArgs)
        {
            IsDown = isDown;
            IsRightTapped = isRightTapped;
        }

        public bool IsDown { get; }

        public bool IsRightTapped { get; }
    }
}
