// Stand-in for C1.WPF.Core's C1DragHelper, C1DragHelperMode and its drag event data: follows
// mouse drags on one element and reports the press (DragPreview, which may cancel the drag or
// change its threshold and capture), the start, each step with the translation since the button
// was pressed, and the end, as C1DragDropManager and the grid use them. C1TapHelper (declared
// here, members in C1TapHelper.cs) stands in for the tap helper.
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
        Both = X | Y,
        TranslateXY = Both
    }

    /// <summary>
    /// The event data of a drag step.
    /// </summary>
    public class C1DragDeltaEventArgs : C1InputEventArgs
    {
        internal C1DragDeltaEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs, Point cumulativeTranslation)
            : base(source, originalEventArgs)
        {
            CumulativeTranslation = cumulativeTranslation;
        }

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
    /// The event data of a press that may start a drag: a handler may cancel the drag, capture
    /// the pointer at once or change the distance the pointer must move before the drag starts.
    /// </summary>
    public class C1DragPreviewEventArgs : C1InputEventArgs
    {
        internal C1DragPreviewEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs, bool captureElementOnPointerPressed, double initialThreshold)
            : base(source, originalEventArgs)
        {
            CaptureElementOnPointerPressed = captureElementOnPointerPressed;
            InitialThreshold = initialThreshold;
        }

        public bool Cancel { get; set; }

        public bool CaptureElementOnPointerPressed { get; set; }

        public double InitialThreshold { get; set; }

        /// <summary>
        /// Whether a touch drag starts only after the finger is held; a mouse drag ignores it.
        /// </summary>
        public bool StartByHolding { get; set; }
    }

    /// <summary>
    /// The event data of the start of a drag.
    /// </summary>
    public class C1DragStartedEventArgs : C1InputEventArgs
    {
        internal C1DragStartedEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs)
            : base(source, originalEventArgs)
        {
        }
    }

    /// <summary>
    /// The event data of the end of a drag.
    /// </summary>
    public class C1DragCompletedEventArgs : C1InputEventArgs
    {
        internal C1DragCompletedEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs)
            : base(source, originalEventArgs)
        {
        }
    }

    /// <summary>
    /// Reports mouse drags on an element. The events are raised with the element as sender.
    /// </summary>
    public class C1DragHelper
    {
        private readonly FrameworkElement _element;
        private readonly C1DragHelperMode _mode;
        private readonly double _defaultThreshold;
        private readonly bool _defaultCaptureElementOnPointerPressed;
        private double _threshold;
        private bool _captureElementOnPointerPressed;
        private bool _pressed;
        private bool _dragging;
        private Point _start;

        public C1DragHelper(FrameworkElement element, C1DragHelperMode mode = C1DragHelperMode.Both, double? threshold = null,
            bool captureElementOnPointerPressed = false, bool handledEventsToo = false)
        {
            _element = element;
            _mode = mode;
            _defaultThreshold = threshold ?? 0d;
            _defaultCaptureElementOnPointerPressed = captureElementOnPointerPressed;
            if (_element != null)
            {
                _element.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftButtonDown), handledEventsToo);
                _element.AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove), handledEventsToo);
                _element.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp), handledEventsToo);
                _element.AddHandler(UIElement.LostMouseCaptureEvent, new MouseEventHandler(OnLostMouseCapture), handledEventsToo);
            }
        }

        /// <summary>
        /// Occurs when the button is pressed, before a drag can start.
        /// </summary>
        public event EventHandler<C1DragPreviewEventArgs> DragPreview;

        /// <summary>
        /// Occurs when the pointer first moves past the threshold.
        /// </summary>
        public event EventHandler<C1DragStartedEventArgs> DragStarted;

        /// <summary>
        /// Occurs at each mouse move of a drag, once the pointer has moved past the threshold.
        /// </summary>
        public event EventHandler<C1DragDeltaEventArgs> DragDelta;

        /// <summary>
        /// Occurs when a started drag ends.
        /// </summary>
        public event EventHandler<C1DragCompletedEventArgs> DragCompleted;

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
            End(null);
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var preview = new C1DragPreviewEventArgs(_element, e, _defaultCaptureElementOnPointerPressed, _defaultThreshold);
            DragPreview?.Invoke(_element, preview);
            if (preview.Cancel)
                return;
            _threshold = preview.InitialThreshold;
            _captureElementOnPointerPressed = preview.CaptureElementOnPointerPressed;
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
                End(e);
                return;
            }
            var position = e.GetPosition(null);
            var translation = new Point(
                _mode.HasFlag(C1DragHelperMode.X) ? position.X - _start.X : 0d,
                _mode.HasFlag(C1DragHelperMode.Y) ? position.Y - _start.Y : 0d);
            if (!_dragging && Math.Abs(translation.X) + Math.Abs(translation.Y) < _threshold)
                return;
            if (!_dragging)
            {
                _dragging = true;
                DragStarted?.Invoke(_element, new C1DragStartedEventArgs(_element, e));
            }
            var args = new C1DragDeltaEventArgs(_element, e, translation);
            DragDelta?.Invoke(_element, args);
            if (args.IsCompleted)
                End(e);
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            End(e);
        }

        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            if (_captureElementOnPointerPressed)
                End(e);
        }

        /// <summary>
        /// Ends the press; a started drag reports its end with <paramref name="e"/>.
        /// </summary>
        private void End(RoutedEventArgs e)
        {
            bool captured = _captureElementOnPointerPressed && _element != null && _element.IsMouseCaptured;
            bool dragging = _dragging;
            _pressed = false;
            _dragging = false;
            if (captured)
                _element.ReleaseMouseCapture();
            if (dragging)
                DragCompleted?.Invoke(_element, new C1DragCompletedEventArgs(_element, e));
        }
    }

    /// <summary>
    /// The tap helper of a control (members in C1TapHelper.cs).
    /// </summary>
    public partial class C1TapHelper
    {
    }
}
