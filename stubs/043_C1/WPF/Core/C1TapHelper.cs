// Stand-in for the members of C1.WPF.Core's C1TapHelper (declared in C1DragHelper.cs) that the
// grid, the calendar, the window and the chart use: reports the presses and releases of the mouse
// buttons on one element as taps (a release taps only when the pointer stayed put; a press taps
// too when tapOnPointerPressed is set), double taps, holds (the left button kept down for half a
// second) and the start and end of each press.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace C1.WPF.Core
{
    public partial class C1TapHelper
    {
        private static readonly TimeSpan HoldingTime = TimeSpan.FromMilliseconds(500);
        private readonly FrameworkElement _element;
        private readonly bool _handledEventsToo;
        private readonly bool _tapOnPointerPressed;
        private readonly bool _detectDoubleTap;
        private DispatcherTimer _holdingTimer;
        private MouseButtonEventArgs _pressedArgs;
        private Point _pressedPosition;
        private bool _moved;

        public C1TapHelper(FrameworkElement element, bool handledEventsToo, bool tapOnPointerPressed, bool detectDoubleTap)
        {
            _element = element;
            _handledEventsToo = handledEventsToo;
            _tapOnPointerPressed = tapOnPointerPressed;
            _detectDoubleTap = detectDoubleTap;
            if (_element != null)
            {
                _element.AddHandler(UIElement.MouseDownEvent, new MouseButtonEventHandler(OnMouseDown), handledEventsToo);
                _element.AddHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(OnMouseUp), handledEventsToo);
                _element.AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove), handledEventsToo);
            }
        }

        public event EventHandler<C1InputEventArgs> ManipulationStarted;

        public event EventHandler<C1InputEventArgs> ManipulationCompleted;

        public event EventHandler<C1TappedEventArgs> Tapped;

        public event EventHandler<C1TappedEventArgs> DoubleTapped;

        public event EventHandler<C1TappedEventArgs> Holding;

        /// <summary>
        /// Stops following the element.
        /// </summary>
        public void FinalizeHelper()
        {
            StopHolding();
            if (_element != null)
            {
                _element.RemoveHandler(UIElement.MouseDownEvent, new MouseButtonEventHandler(OnMouseDown));
                _element.RemoveHandler(UIElement.MouseUpEvent, new MouseButtonEventHandler(OnMouseUp));
                _element.RemoveHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove));
            }
        }

        private static bool IsRight(MouseButtonEventArgs e) => e.ChangedButton == MouseButton.Right;

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left && e.ChangedButton != MouseButton.Right)
                return;
            _pressedArgs = e;
            _pressedPosition = e.GetPosition(_element);
            _moved = false;
            ManipulationStarted?.Invoke(_element, new C1InputEventArgs(_element, e));
            if (_tapOnPointerPressed)
                Tapped?.Invoke(_element, new C1TappedEventArgs(_element, e, true, IsRight(e)));
            if (_detectDoubleTap && e.ClickCount == 2 && !IsRight(e))
                DoubleTapped?.Invoke(_element, new C1TappedEventArgs(_element, e, true, false));
            if (!IsRight(e))
                StartHolding();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (_pressedArgs == null || _moved)
                return;
            var position = e.GetPosition(_element);
            var threshold = C1InputEventArgs.GetDefaultThreshold(C1PointerDeviceType.Mouse);
            if (Math.Abs(position.X - _pressedPosition.X) > threshold || Math.Abs(position.Y - _pressedPosition.Y) > threshold)
            {
                _moved = true;
                StopHolding();
            }
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (_pressedArgs == null || _pressedArgs.ChangedButton != e.ChangedButton)
                return;
            StopHolding();
            _pressedArgs = null;
            if (!_moved)
                Tapped?.Invoke(_element, new C1TappedEventArgs(_element, e, false, IsRight(e)));
            ManipulationCompleted?.Invoke(_element, new C1InputEventArgs(_element, e));
        }

        private void StartHolding()
        {
            StopHolding();
            _holdingTimer = new DispatcherTimer { Interval = HoldingTime };
            _holdingTimer.Tick += OnHoldingTick;
            _holdingTimer.Start();
        }

        private void StopHolding()
        {
            if (_holdingTimer != null)
            {
                _holdingTimer.Stop();
                _holdingTimer.Tick -= OnHoldingTick;
                _holdingTimer = null;
            }
        }

        private void OnHoldingTick(object sender, EventArgs e)
        {
            var pressed = _pressedArgs;
            StopHolding();
            if (pressed != null && !_moved)
            {
                // A hold replaces the tap of the release.
                _moved = true;
                Holding?.Invoke(_element, new C1TappedEventArgs(_element, pressed, true, false));
            }
        }
    }
}
