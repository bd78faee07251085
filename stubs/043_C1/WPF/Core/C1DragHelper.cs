// Stand-in for C1.WPF.Core's C1DragHelper, C1DragHelperMode, C1DragDirection and the drag event
// data: follows pointer drags on one element (WPF promotes touch and pen to these mouse events)
// and reports a preview on press, the start once the pointer passes the threshold, each step with
// its translations, and the end, as C1DragDropManager, the list view, the grid, the calendar, the
// window and the chart use them. No inertia is simulated: no step is inertial.
using System;
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Core
{
    /// <summary>
    /// The axes and the kind of a drag. X and Y report one axis only; the others report both.
    /// </summary>
    [Flags]
    public enum C1DragHelperMode
    {
        X = 1,
        Y = 2,
        Both = X | Y,
        XY = X | Y,
        TranslateXY = X | Y,
        Horizontal = 4,
        Vertical = 8,
        Scrolling = 16,
        Tearing = 32,
        Hovering = 64
    }

    /// <summary>
    /// The direction of the first movement of a drag.
    /// </summary>
    public enum C1DragDirection
    {
        Left,
        Right,
        Up,
        Down
    }

    /// <summary>
    /// Raised on press, before a drag: the handler may change how the drag is followed or cancel it.
    /// </summary>
    public class C1DragPreviewEventArgs : C1InputEventArgs
    {
        internal C1DragPreviewEventArgs(UIElement source, RoutedEventArgs originalEventArgs)
            : base(source, originalEventArgs)
        {
        }

        public C1DragHelperMode Mode { get; set; }

        public bool CaptureElementOnPointerPressed { get; set; }

        /// <summary>
        /// The distance that the pointer must move before the drag starts.
        /// </summary>
        public double InitialThreshold { get; set; }

        /// <summary>
        /// Starts the drag only after the pointer was held still for a moment.
        /// </summary>
        public bool StartByHolding { get; set; }

        public bool Cancel { get; set; }
    }

    public class C1DragStartedEventArgs : C1InputEventArgs
    {
        internal C1DragStartedEventArgs(UIElement source, RoutedEventArgs originalEventArgs, C1DragDirection direction, Point cumulativeTranslation)
            : base(source, originalEventArgs)
        {
            Direction = direction;
            CumulativeTranslation = cumulativeTranslation;
        }

        public C1DragDirection Direction { get; }

        public Point CumulativeTranslation { get; }
    }

    /// <summary>
    /// The event data of a drag step.
    /// </summary>
    public class C1DragDeltaEventArgs : C1InputEventArgs
    {
        internal C1DragDeltaEventArgs(UIElement source, RoutedEventArgs originalEventArgs, Point deltaTranslation, Point cumulativeTranslation)
            : base(source, originalEventArgs)
        {
            DeltaTranslation = deltaTranslation;
            CumulativeTranslation = cumulativeTranslation;
        }

        /// <summary>
        /// The translation since the previous step.
        /// </summary>
        public Point DeltaTranslation { get; }

        /// <summary>
        /// The translation since the drag began.
        /// </summary>
        public Point CumulativeTranslation { get; }

        /// <summary>
        /// True for a step made by inertia after the pointer was released.
        /// </summary>
        public bool IsInertial => false;

        internal bool IsCompleted { get; private set; }

        /// <summary>
        /// Ends the drag: no further steps are reported until the button is pressed again.
        /// </summary>
        public void Complete()
        {
            IsCompleted = true;
        }
    }

    public class C1DragCompletedEventArgs : C1InputEventArgs
    {
        internal C1DragCompletedEventArgs(UIElement source, RoutedEventArgs originalEventArgs, Point cumulativeTranslation)
            : base(source, originalEventArgs)
        {
            CumulativeTranslation = cumulativeTranslation;
        }

        public Point CumulativeTranslation { get; }
    }

    /// <summary>
    /// Reports pointer drags on an element; the events are raised with the element as sender.
    /// </summary>
    public class C1DragHelper
    {
        private static readonly TimeSpan HoldingTime = TimeSpan.FromMilliseconds(500);

        private readonly FrameworkElement _element;
        private readonly C1DragHelperMode _initialMode;
        private readonly double _initialThreshold;
        private readonly bool _initialCapture;
        private readonly bool _initialStartByHolding;
        private readonly bool _handledEventsToo;
        private C1DragHelperMode _mode;
        private double _threshold;
        private bool _capture;
        private bool _startByHolding;
        private bool _pressed;
        private bool _dragging;
        private Point _start;
        private Point _last;
        private DateTime _pressTime;

        /// <param name="useInertia">Accepted for the callers; no inertial steps follow a release here.</param>
        /// <param name="startByHolding">The preview's StartByHolding to begin with.</param>
        /// <param name="markEventsHandled">Marks the mouse moves of a started drag as handled.</param>
        public C1DragHelper(FrameworkElement element, C1DragHelperMode mode = C1DragHelperMode.Both, double? threshold = null,
            bool captureElementOnPointerPressed = false, bool handledEventsToo = false, bool useInertia = false,
            bool startByHolding = false, bool markEventsHandled = false)
        {
            _element = element;
            _initialMode = mode;
            _initialThreshold = threshold ?? 0d;
            _initialCapture = captureElementOnPointerPressed;
            _initialStartByHolding = startByHolding;
            _handledEventsToo = handledEventsToo;
            MarkEventsHandled = markEventsHandled;
            if (_element != null)
            {
                _element.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftButtonDown), handledEventsToo);
                _element.AddHandler(UIElement.MouseMoveEvent, new MouseEventHandler(OnMouseMove), handledEventsToo);
                _element.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp), handledEventsToo);
                _element.AddHandler(UIElement.LostMouseCaptureEvent, new MouseEventHandler(OnLostMouseCapture), handledEventsToo);
            }
        }

        private bool MarkEventsHandled { get; }

        /// <summary>
        /// Occurs when the button is pressed, before a drag can start.
        /// </summary>
        public event EventHandler<C1DragPreviewEventArgs> DragPreview;

        /// <summary>
        /// Occurs when the pointer has moved past the threshold.
        /// </summary>
        public event EventHandler<C1DragStartedEventArgs> DragStarted;

        /// <summary>
        /// Occurs at each pointer move of a drag.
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
            _mode = _initialMode;
            _threshold = _initialThreshold;
            _capture = _initialCapture;
            _startByHolding = _initialStartByHolding;
            var preview = new C1DragPreviewEventArgs(_element, e)
            {
                Mode = _mode,
                InitialThreshold = _threshold,
                CaptureElementOnPointerPressed = _capture,
                StartByHolding = _startByHolding
            };
            DragPreview?.Invoke(_element, preview);
            if (preview.Cancel)
                return;
            _mode = preview.Mode;
            _threshold = preview.InitialThreshold;
            _capture = preview.CaptureElementOnPointerPressed;
            _startByHolding = preview.StartByHolding;
            _pressed = true;
            _dragging = false;
            _pressTime = DateTime.Now;
            _start = _last = e.GetPosition(null);
            if (_capture)
                _element.CaptureMouse();
        }

        private Point Mask(Point translation)
        {
            bool x = _mode != C1DragHelperMode.Y && _mode != C1DragHelperMode.Vertical;
            bool y = _mode != C1DragHelperMode.X && _mode != C1DragHelperMode.Horizontal;
            return new Point(x ? translation.X : 0d, y ? translation.Y : 0d);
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
            var translation = Mask(new Point(position.X - _start.X, position.Y - _start.Y));
            if (!_dragging)
            {
                if (Math.Abs(translation.X) + Math.Abs(translation.Y) < _threshold)
                    return;
                if (_startByHolding && DateTime.Now - _pressTime < HoldingTime)
                {
                    // Moved before the hold: no drag for this press.
                    End(e);
                    return;
                }
                _dragging = true;
                var direction = Math.Abs(translation.X) >= Math.Abs(translation.Y)
                    ? (translation.X < 0 ? C1DragDirection.Left : C1DragDirection.Right)
                    : (translation.Y < 0 ? C1DragDirection.Up : C1DragDirection.Down);
                DragStarted?.Invoke(_element, new C1DragStartedEventArgs(_element, e, direction, translation));
                if (!_pressed)
                    return;
            }
            var delta = Mask(new Point(position.X - _last.X, position.Y - _last.Y));
            _last = position;
            var args = new C1DragDeltaEventArgs(_element, e, delta, translation);
            DragDelta?.Invoke(_element, args);
            if (MarkEventsHandled)
                e.Handled = true;
            if (args.IsCompleted)
                End(e);
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            End(e);
        }

        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            if (_capture)
                End(e);
        }

        private void End(MouseEventArgs e)
        {
            bool captured = _capture && _element != null && _element.IsMouseCaptured;
            bool dragging = _dragging;
            _pressed = false;
            _dragging = false;
            if (captured)
                _element.ReleaseMouseCapture();
            if (dragging)
            {
                var position = e?.GetPosition(null) ?? _last;
                DragCompleted?.Invoke(_element, new C1DragCompletedEventArgs(_element, e, Mask(new Point(position.X - _start.X, position.Y - _start.Y))));
            }
        }
    }
}
