// Stand-in for C1.WPF.Core's C1TapHelper and C1TappedEventArgs: reports taps (press and release
// of a pointer button without a drag), double taps, holds and the start and end of a press on one
// element, as the list view, the grid, the calendar, the window, the chart and the spectrum pad
// use them. WPF promotes touch and pen to these mouse events.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace C1.WPF.Core
{
    public class C1TappedEventArgs : C1InputEventArgs
    {
        internal C1TappedEventArgs(UIElement source, RoutedEventArgs originalEventArgs, bool isDown, bool isRightTapped)
            : base(source, originalEventArgs)
        {
            IsDown = isDown;
            IsRightTapped = isRightTapped;
        }

        /// <summary>
        /// True for the tap reported on press, false for the one reported on release.
        /// </summary>
        public bool IsDown { get; }

        /// <summary>
        /// True when the right button made the tap.
        /// </summary>
        public bool IsRightTapped { get; }
    }

    /// <summary>
    /// Reports taps on an element; the events are raised with the element as sender.
    /// </summary>
    public class C1TapHelper
    {
        private static readonly TimeSpan HoldingTime = TimeSpan.FromMilliseconds(800);
        private const double TapDistance = 10d;

        private readonly UIElement _element;
        private readonly bool _tapOnPointerPressed;
        private readonly bool _captureElementOnPointerPressed;
        private readonly DispatcherTimer _holdTimer;
        private MouseButtonEventArgs _pressArgs;
        private Point _start;
        private bool _pressed;
        private bool _held;

        /// <param name="handledEventsToo">Also follows events that another handler has marked handled.</param>
        /// <param name="tapOnPointerPressed">Raises Tapped on press too (IsDown true), besides on release.</param>
        /// <param name="captureElementOnPointerPressed">Captures the pointer from press to release.</param>
        public C1TapHelper(UIElement element, bool handledEventsToo = false, bool tapOnPointerPressed = false, bool captureElementOnPointerPressed = false)
        {
            _element = element;
            _tapOnPointerPressed = tapOnPointerPressed;
            _captureElementOnPointerPressed = captureElementOnPointerPressed;
            _holdTimer = new DispatcherTimer { Interval = HoldingTime };
            _holdTimer.Tick += OnHoldTimerTick;
            if (_element != null)
            {
                _element.AddHandler(UIElement.MouseDownEvent, new MouseButtonEventHandler(OnMouseDown), handledEventsToo);
                _element.AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove), handledEventsToo);
                _element.AddHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(OnMouseUp), handledEventsToo);
            }
        }

        public event EventHandler<C1TappedEventArgs> Tapped;

        public event EventHandler<C1TappedEventArgs> DoubleTapped;

        /// <summary>
        /// Occurs when a pointer is held still on the element for a moment.
        /// </summary>
        public event EventHandler<C1TappedEventArgs> Holding;

        /// <summary>
        /// Occurs when a pointer is pressed on the element.
        /// </summary>
        public event EventHandler<C1InputEventArgs> ManipulationStarted;

        /// <summary>
        /// Occurs when the pressed pointer is released.
        /// </summary>
        public event EventHandler<C1InputEventArgs> ManipulationCompleted;

        /// <summary>
        /// Stops following the element.
        /// </summary>
        public void FinalizeHelper()
        {
            _holdTimer.Stop();
            if (_element != null)
            {
                _element.RemoveHandler(UIElement.MouseDownEvent, new MouseButtonEventHandler(OnMouseDown));
                _element.RemoveHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove));
                _element.RemoveHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(OnMouseUp));
                if (_pressed && _captureElementOnPointerPressed && _element.IsMouseCaptured)
                    _element.ReleaseMouseCapture();
            }
            _pressed = false;
        }

        private static bool IsTapButton(MouseButton button) => button == MouseButton.Left || button == MouseButton.Right;

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsTapButton(e.ChangedButton))
                return;
            _pressed = true;
            _held = false;
            _pressArgs = e;
            _start = e.GetPosition(_element);
            if (_captureElementOnPointerPressed)
                _element.CaptureMouse();
            ManipulationStarted?.Invoke(_element, new C1InputEventArgs(_element, e));
            if (e.ChangedButton == MouseButton.Left && e.ClickCount == 2)
            {
                DoubleTapped?.Invoke(_element, new C1TappedEventArgs(_element, e, true, false));
                return;
            }
            if (_tapOnPointerPressed)
                Tapped?.Invoke(_element, new C1TappedEventArgs(_element, e, true, e.ChangedButton == MouseButton.Right));
            _holdTimer.Start();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!_pressed)
                return;
            var position = e.GetPosition(_element);
            if (Math.Abs(position.X - _start.X) + Math.Abs(position.Y - _start.Y) > TapDistance)
                _holdTimer.Stop();
        }

        private void OnHoldTimerTick(object sender, EventArgs e)
        {
            _holdTimer.Stop();
            if (!_pressed)
                return;
            _held = true;
            Holding?.Invoke(_element, new C1TappedEventArgs(_element, _pressArgs, true, _pressArgs.ChangedButton == MouseButton.Right));
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (!_pressed || !IsTapButton(e.ChangedButton))
                return;
            _pressed = false;
            _holdTimer.Stop();
            if (_captureElementOnPointerPressed && _element.IsMouseCaptured)
                _element.ReleaseMouseCapture();
            ManipulationCompleted?.Invoke(_element, new C1InputEventArgs(_element, e));
            var position = e.GetPosition(_element);
            if (!_held && Math.Abs(position.X - _start.X) + Math.Abs(position.Y - _start.Y) <= TapDistance)
                Tapped?.Invoke(_element, new C1TappedEventArgs(_element, e, false, e.ChangedButton == MouseButton.Right));
        }
    }
}
