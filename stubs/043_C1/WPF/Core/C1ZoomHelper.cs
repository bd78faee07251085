// Stand-in for C1.WPF.Core's C1ZoomHelper, C1ZoomStartedEventArgs and C1ZoomDeltaEventArgs:
// reports zoom gestures on one element (a pinch of a touch manipulation, a turn of the mouse wheel
// with Ctrl held), as the chart's zoom behavior uses them: the start at a point, then each step's
// scale (above 1 enlarges).
using System;
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Core
{
    public class C1ZoomStartedEventArgs : EventArgs
    {
        readonly InputEventArgs _originalEventArgs;

        internal C1ZoomStartedEventArgs(InputEventArgs originalEventArgs)
        {
            _originalEventArgs = originalEventArgs;
        }

        /// <summary>
        /// The point of the gesture relative to an element.
        /// </summary>
        public Point GetPosition(UIElement relativeTo)
        {
            switch (_originalEventArgs)
            {
                case ManipulationStartedEventArgs manipulation:
                    var container = manipulation.ManipulationContainer as UIElement;
                    return container != null && relativeTo != null ? container.TranslatePoint(manipulation.ManipulationOrigin, relativeTo) : manipulation.ManipulationOrigin;
                case MouseEventArgs mouse:
                    return mouse.GetPosition(relativeTo);
                default:
                    return Mouse.GetPosition(relativeTo);
            }
        }
    }

    public class C1ZoomDeltaEventArgs : EventArgs
    {
        internal C1ZoomDeltaEventArgs(Point deltaScale)
        {
            DeltaScale = deltaScale;
        }

        /// <summary>
        /// The scale of this step in x and y.
        /// </summary>
        public Point DeltaScale { get; }
    }

    public class C1ZoomHelper
    {
        const double WheelStep = 1.1;

        readonly FrameworkElement _element;
        readonly bool _manipulation;
        readonly bool _mouseWheel;

        /// <param name="handledEventsToo">Also follows events that another handler has marked handled.</param>
        /// <param name="manipulation">Zooms on touch manipulations (the element accepts them).</param>
        /// <param name="mouseWheel">Zooms on Ctrl and the mouse wheel.</param>
        public C1ZoomHelper(FrameworkElement element, bool handledEventsToo = false, bool manipulation = true, bool mouseWheel = true)
        {
            _element = element;
            _manipulation = manipulation;
            _mouseWheel = mouseWheel;
            if (_element == null)
                return;
            if (_manipulation)
            {
                _element.IsManipulationEnabled = true;
                _element.AddHandler(UIElement.ManipulationStartedEvent, new EventHandler<ManipulationStartedEventArgs>(OnManipulationStarted), handledEventsToo);
                _element.AddHandler(UIElement.ManipulationDeltaEvent, new EventHandler<ManipulationDeltaEventArgs>(OnManipulationDelta), handledEventsToo);
            }
            if (_mouseWheel)
            {
                _element.AddHandler(UIElement.MouseWheelEvent, new MouseWheelEventHandler(OnMouseWheel), handledEventsToo);
            }
        }

        public event EventHandler<C1ZoomStartedEventArgs> ZoomStarted;

        public event EventHandler<C1ZoomDeltaEventArgs> ZoomDelta;

        /// <summary>
        /// Stops following the element.
        /// </summary>
        public void FinalizeHelper()
        {
            if (_element == null)
                return;
            _element.RemoveHandler(UIElement.ManipulationStartedEvent, new EventHandler<ManipulationStartedEventArgs>(OnManipulationStarted));
            _element.RemoveHandler(UIElement.ManipulationDeltaEvent, new EventHandler<ManipulationDeltaEventArgs>(OnManipulationDelta));
            _element.RemoveHandler(UIElement.MouseWheelEvent, new MouseWheelEventHandler(OnMouseWheel));
        }

        void OnManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            ZoomStarted?.Invoke(_element, new C1ZoomStartedEventArgs(e));
        }

        void OnManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            var scale = e.DeltaManipulation.Scale;
            if (scale.X != 1 || scale.Y != 1)
                ZoomDelta?.Invoke(_element, new C1ZoomDeltaEventArgs(new Point(scale.X, scale.Y)));
        }

        void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) == 0 || e.Delta == 0)
                return;
            ZoomStarted?.Invoke(_element, new C1ZoomStartedEventArgs(e));
            double f = e.Delta > 0 ? WheelStep : 1 / WheelStep;
            ZoomDelta?.Invoke(_element, new C1ZoomDeltaEventArgs(new Point(f, f)));
            e.Handled = true;
        }
    }
}
