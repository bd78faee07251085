// Stand-in for C1.WPF.Core's C1DragHelper, C1DragHelperMode and C1DragDeltaEventArgs: follows
// mouse drags on one element and reports the translation since the button was pressed, as
// C1DragDropManager uses them. C1TapHelper stands in for the tap helper, which C1Button only
// declares.
using System;
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Core
{
    /// <summary>
    /// The axes along which a drag is reported.
    /// </summary>
    [Flags]
    public enum C1DragHelperMode
    {
        X = 1,
        Y = 2,
        Both = X | Y
    }

    /// <summary>
    /// The event data of a drag step.
    /// </summary>
    public class C1DragDeltaEventArgs : EventArgs
    {
        internal C1DragDeltaEventArgs(RoutedEventArgs originalEventArgs, Point cumulativeTranslation)
        {
            OriginalEventArgs = originalEventArgs;
            CumulativeTranslation = cumulativeTranslation;
        }

        /// <summary>
        /// The input event that caused this step.
        /// </summary>
        public RoutedEventArgs OriginalEventArgs { get; }

        /// <summary>
        /// The translation since the drag began.
        /// </summary>
        public Point CumulativeTranslation { get; }

        internal bool IsCompleted { get; private set; }

        /// <summary>
        /// Ends the drag: no further steps are reported until the button is pressed again.
        /// </summary>
        public void Complete()
        {
            IsCompleted = true;
        }
    }

    /// <summary>
    /// Reports mouse drags on an element. DragDelta is raised with the element as sender.
    /// </summary>
    public class C1DragHelper
    {
        private readonly FrameworkElement _element;
        private readonly C1DragHelperMode _mode;
        private readonly double _threshold;
        private readonly bool _captureElementOnPointerPressed;
        private bool _pressed;
        private bool _dragging;
        private Point _start;

        public C1DragHelper(FrameworkElement element, C1DragHelperMode mode = C1DragHelperMode.Both, double? threshold = null,
            bool captureElementOnPointerPressed = false, bool handledEventsToo = false)
        {
            _element = element;
            _mode = mode;
            _threshold = threshold ?? 0d;
            _captureElementOnPointerPressed = captureElementOnPointerPressed;
            if (_element != null)
            {
                _element.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftButtonDown), handledEventsToo);
                _element.AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove), handledEventsToo);
                _element.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp), handledEventsToo);
                _element.AddHandler(UIElement.LostMouseCaptureEvent, new MouseEventHandler(OnLostMouseCapture), handledEventsToo);
            }
        }

        /// <summary>
        /// Occurs at each mouse move of a drag, once the pointer has moved past the threshold.
        /// </summary>
        public event EventHandler<C1DragDeltaEventArgs> DragDelta;

        /// <summary>
        /// Stops following the element.
        /// </summary>
        public void FinalizeHelper()
        {
            if (_element != null)
            {
                _element.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftButtonDown));
                _element.RemoveHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove));
                _element.RemoveHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp));
                _element.RemoveHandler(UIElement.LostMouseCaptureEvent, new MouseEventHandler(OnLostMouseCapture));
            }
            End();
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _pressed = true;
            _dragging = false;
            _start = e.GetPosition(null);
            if (_captureElementOnPointerPressed)
                _element.CaptureMouse();
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!_pressed)
                return;
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                End();
                return;
            }
            var position = e.GetPosition(null);
            var translation = new Point(
                _mode.HasFlag(C1DragHelperMode.X) ? position.X - _start.X : 0d,
                _mode.HasFlag(C1DragHelperMode.Y) ? position.Y - _start.Y : 0d);
            if (!_dragging && Math.Abs(translation.X) + Math.Abs(translation.Y) < _threshold)
                return;
            _dragging = true;
            var args = new C1DragDeltaEventArgs(e, translation);
            DragDelta?.Invoke(_element, args);
            if (args.IsCompleted)
                End();
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            End();
        }

        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            if (_captureElementOnPointerPressed)
                End();
        }

        private void End()
        {
            bool captured = _captureElementOnPointerPressed && _element != null && _element.IsMouseCaptured;
            _pressed = false;
            _dragging = false;
            if (captured)
                _element.ReleaseMouseCapture();
        }
    }

    /// <summary>
    /// The tap helper of a control; C1Button declares one and uses no member of it.
    /// </summary>
    public class C1TapHelper
    {
    }
}
