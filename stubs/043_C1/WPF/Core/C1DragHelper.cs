// Stand-in for C1.WPF.Core's C1DragHelper, C1DragHelperMode and its drag event data
// (C1DragEventArgs, C1DragStartedEventArgs, C1DragDeltaEventArgs, C1DragCompletedEventArgs): follows
// mouse drags on one element and reports their start, each step (the translation since the button
// was pressed and since the last step) and their end, as C1DragDropManager and the controls use
// them. C1TapHelper and C1TappedEventArgs stand in for the tap helper: presses, releases, taps and
// double taps of the left button on one element.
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
        Horizontal = X,
        Vertical = Y,
        TranslateXY = X | Y
    }

    /// <summary>
    /// The event data of a drag: the input event under it and its position.
    /// </summary>
    public class C1DragEventArgs : C1InputEventArgs
    {
        internal C1DragEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs)
            : base(source, originalEventArgs)
        {
        }
    }

    /// <summary>
    /// The event data of the start of a drag.
    /// </summary>
    public class C1DragStartedEventArgs : C1DragEventArgs
    {
        internal C1DragStartedEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs)
            : base(source, originalEventArgs)
        {
        }
    }

    /// <summary>
    /// The event data of a drag step.
    /// </summary>
    public class C1DragDeltaEventArgs : C1DragEventArgs
    {
        internal C1DragDeltaEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs, Point cumulativeTranslation, Point deltaTranslation)
            : base(source, originalEventArgs)
        {
            CumulativeTranslation = cumulativeTranslation;
            DeltaTranslation = deltaTranslation;
        }

        /// <summary>
        /// The translation since the drag began.
        /// </summary>
        public Point CumulativeTranslation { get; }

        /// <summary>
        /// The translation since the previous step.
        /// </summary>
        public Point DeltaTranslation { get; }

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
    /// The event data of the end of a drag.
    /// </summary>
    public class C1DragCompletedEventArgs : C1DragEventArgs
    {
        internal C1DragCompletedEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs, Point cumulativeTranslation)
            : base(source, originalEventArgs)
        {
            CumulativeTranslation = cumulativeTranslation;
        }

        /// <summary>
        /// The translation of the whole drag.
        /// </summary>
        public Point CumulativeTranslation { get; }
    }

    /// <summary>
    /// Reports mouse drags on an element, with the element as sender: DragStarted once the
    /// pointer has moved past the threshold, DragDelta at each move, DragCompleted when the button
    /// is released (or the capture is lost) after a drag.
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
        private Point _last;

        /// <summary>
        /// The last three flags are taken as the callers give them; the stand-in follows the
        /// left button only and does not use them.
        /// </summary>
        public C1DragHelper(FrameworkElement element, C1DragHelperMode mode = C1DragHelperMode.Both, double? threshold = null,
            bool captureElementOnPointerPressed = false, bool handledEventsToo = false,
            bool unusedFlag1 = false, bool unusedFlag2 = false, bool unusedFlag3 = false)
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
        /// Occurs when the pointer has moved past the threshold with the button down.
        /// </summary>
        public event EventHandler<C1DragStartedEventArgs> DragStarted;

        /// <summary>
        /// Occurs at each mouse move of a drag, once the pointer has moved past the threshold.
        /// </summary>
        public event EventHandler<C1DragDeltaEventArgs> DragDelta;

        /// <summary>
        /// Occurs when a drag ends.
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
            _pressed = true;
            _dragging = false;
            _start = _last = e.GetPosition(null);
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
            var translation = Translation(_start, position);
            if (!_dragging)
            {
                if (Math.Abs(translation.X) + Math.Abs(translation.Y) < _threshold)
                    return;
                _dragging = true;
                DragStarted?.Invoke(_element, new C1DragStartedEventArgs(_element, e));
            }
            var args = new C1DragDeltaEventArgs(_element, e, translation, Translation(_last, position));
            _last = position;
            DragDelta?.Invoke(_element, args);
            if (args.IsCompleted)
                End(e);
        }

        private Point Translation(Point from, Point to)
        {
            return new Point(
                _mode.HasFlag(C1DragHelperMode.X) ? to.X - from.X : 0d,
                _mode.HasFlag(C1DragHelperMode.Y) ? to.Y - from.Y : 0d);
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

        private void End(MouseEventArgs e)
        {
            bool captured = _captureElementOnPointerPressed && _element != null && _element.IsMouseCaptured;
            bool dragged = _dragging;
            _pressed = false;
            _dragging = false;
            if (captured)
                _element.ReleaseMouseCapture();
            if (dragged && e != null)
                DragCompleted?.Invoke(_element, new C1DragCompletedEventArgs(_element, e, Translation(_start, e.GetPosition(null))));
        }
    }

    /// <summary>
    /// The event data of a tap.
    /// </summary>
    public class C1TappedEventArgs : C1InputEventArgs
    {
        internal C1TappedEventArgs(FrameworkElement source, RoutedEventArgs originalEventArgs)
            : base(source, originalEventArgs)
        {
        }
    }

    /// <summary>
    /// Reports left-button input on an element, with the element as sender: ManipulationStarted
    /// on a press, ManipulationCompleted on the release, Tapped on a release that has not moved
    /// past a few pixels, DoubleTapped on the second press of a double click.
    /// </summary>
    public class C1TapHelper
    {
        private const double TapTolerance = 4d;
        private readonly FrameworkElement _element;
        private readonly bool _captureElementOnPointerPressed;
        private bool _pressed;
        private Point _start;

        /// <summary>
        /// The last flag is taken as the callers give it; the stand-in does not use it.
        /// </summary>
        public C1TapHelper(FrameworkElement element, bool handledEventsToo = false, bool captureElementOnPointerPressed = false, bool unusedFlag = false)
        {
            _element = element;
            _captureElementOnPointerPressed = captureElementOnPointerPressed;
            if (_element != null)
            {
                _element.AddHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftButtonDown), handledEventsToo);
                _element.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp), handledEventsToo);
            }
        }

        public event EventHandler<C1InputEventArgs> ManipulationStarted;

        public event EventHandler<C1InputEventArgs> ManipulationCompleted;

        public event EventHandler<C1TappedEventArgs> Tapped;

        public event EventHandler<C1TappedEventArgs> DoubleTapped;

        /// <summary>
        /// Stops following the element.
        /// </summary>
        public void FinalizeHelper()
        {
            if (_element != null)
            {
                _element.RemoveHandler(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(OnMouseLeftButtonDown));
                _element.RemoveHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnMouseLeftButtonUp));
            }
            _pressed = false;
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _pressed = true;
            _start = e.GetPosition(null);
            if (_captureElementOnPointerPressed)
                _element.CaptureMouse();
            ManipulationStarted?.Invoke(_element, new C1InputEventArgs(_element, e));
            if (e.ClickCount == 2)
                DoubleTapped?.Invoke(_element, new C1TappedEventArgs(_element, e));
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!_pressed)
                return;
            _pressed = false;
            if (_captureElementOnPointerPressed && _element.IsMouseCaptured)
                _element.ReleaseMouseCapture();
            ManipulationCompleted?.Invoke(_element, new C1InputEventArgs(_element, e));
            var position = e.GetPosition(null);
            if (Math.Abs(position.X - _start.X) + Math.Abs(position.Y - _start.Y) <= TapTolerance)
                Tapped?.Invoke(_element, new C1TappedEventArgs(_element, e));
        }
    }
}
