// Stand-in for C1.WPF.Core's C1ScrollViewer view members (zoom, ChangeView, ScrollIntoView, the
// ViewChanging and ViewChanged events) and ZoomMode, as the list view uses them. Zoom scales the
// content through a layout transform; WPF's scroll viewer moves at once, so each change is
// reported as ViewChanging followed by ViewChanged.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Core
{
    /// <summary>
    /// Whether the user and the code can zoom the content of a scroll viewer.
    /// </summary>
    public enum ZoomMode
    {
        Disabled,
        Enabled
    }

    /// <summary>
    /// The offsets and the zoom of a scroll viewer.
    /// </summary>
    public class C1ScrollViewerView
    {
        internal C1ScrollViewerView(double horizontalOffset, double verticalOffset, double zoomFactor)
        {
            HorizontalOffset = horizontalOffset;
            VerticalOffset = verticalOffset;
            ZoomFactor = zoomFactor;
        }

        public double HorizontalOffset { get; }

        public double VerticalOffset { get; }

        public double ZoomFactor { get; }
    }

    public class C1ScrollViewerViewChangingEventArgs : EventArgs
    {
        internal C1ScrollViewerViewChangingEventArgs(C1ScrollViewerView nextView)
        {
            NextView = nextView;
        }

        /// <summary>
        /// The view that the scroll viewer is going to.
        /// </summary>
        public C1ScrollViewerView NextView { get; }
    }

    public class C1ScrollViewerViewChangedEventArgs : EventArgs
    {
    }

    public partial class C1ScrollViewer : IDisposable
    {
        public static readonly DependencyProperty ZoomModeProperty = DependencyPropertyEx.Register<C1ScrollViewer, ZoomMode>(nameof(ZoomMode), ZoomMode.Disabled);
        public static readonly DependencyProperty MinZoomFactorProperty = DependencyPropertyEx.Register<C1ScrollViewer, double>(nameof(MinZoomFactor), 0.1d);
        public static readonly DependencyProperty MaxZoomFactorProperty = DependencyPropertyEx.Register<C1ScrollViewer, double>(nameof(MaxZoomFactor), 10d);

        private bool _viewEventsAttached;

        public ZoomMode ZoomMode
        {
            get { return (ZoomMode)GetValue(ZoomModeProperty); }
            set { SetValue(ZoomModeProperty, value); }
        }

        public double MinZoomFactor
        {
            get { return (double)GetValue(MinZoomFactorProperty); }
            set { SetValue(MinZoomFactorProperty, value); }
        }

        public double MaxZoomFactor
        {
            get { return (double)GetValue(MaxZoomFactorProperty); }
            set { SetValue(MaxZoomFactorProperty, value); }
        }

        /// <summary>
        /// The scale of the content; 1 until a zoom is set through ChangeView.
        /// </summary>
        public double ZoomFactor { get; private set; } = 1d;

        private EventHandler<C1ScrollViewerViewChangingEventArgs> _viewChanging;
        private EventHandler<C1ScrollViewerViewChangedEventArgs> _viewChanged;

        /// <summary>
        /// Occurs when the offsets or the zoom are about to show a new view.
        /// </summary>
        public event EventHandler<C1ScrollViewerViewChangingEventArgs> ViewChanging
        {
            add { AttachViewEvents(); _viewChanging += value; }
            remove { _viewChanging -= value; }
        }

        /// <summary>
        /// Occurs when the offsets or the zoom have changed.
        /// </summary>
        public event EventHandler<C1ScrollViewerViewChangedEventArgs> ViewChanged
        {
            add { AttachViewEvents(); _viewChanged += value; }
            remove { _viewChanged -= value; }
        }

        private void AttachViewEvents()
        {
            if (_viewEventsAttached)
                return;
            _viewEventsAttached = true;
            ScrollChanged += OnViewScrollChanged;
        }

        private void OnViewScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            RaiseViewChange();
        }

        private void RaiseViewChange()
        {
            _viewChanging?.Invoke(this, new C1ScrollViewerViewChangingEventArgs(new C1ScrollViewerView(HorizontalOffset, VerticalOffset, ZoomFactor)));
            _viewChanged?.Invoke(this, new C1ScrollViewerViewChangedEventArgs());
        }

        /// <summary>
        /// Scrolls to the given offsets and, while zooming is enabled, sets the zoom (kept between
        /// MinZoomFactor and MaxZoomFactor); a null leaves that part as it is. No animation is made.
        /// </summary>
        public bool ChangeView(double? horizontalOffset, double? verticalOffset, double? zoomFactor, bool disableAnimation = false)
        {
            if (zoomFactor.HasValue && ZoomMode == ZoomMode.Enabled)
            {
                var zoom = Math.Max(MinZoomFactor, Math.Min(MaxZoomFactor, zoomFactor.Value));
                if (zoom != ZoomFactor)
                {
                    ZoomFactor = zoom;
                    if (Content is FrameworkElement content)
                        content.LayoutTransform = zoom == 1d ? Transform.Identity : new ScaleTransform(zoom, zoom);
                    RaiseViewChange();
                }
            }
            if (horizontalOffset.HasValue)
                ScrollToHorizontalOffset(horizontalOffset.Value);
            if (verticalOffset.HasValue)
                ScrollToVerticalOffset(verticalOffset.Value);
            return true;
        }

        /// <summary>
        /// Scrolls the least that shows <paramref name="area"/> (in unzoomed content units).
        /// </summary>
        public void ScrollIntoView(Rect area, bool disableAnimation = false)
        {
            if (area.IsEmpty)
                return;
            double left = area.Left * ZoomFactor, right = area.Right * ZoomFactor;
            double top = area.Top * ZoomFactor, bottom = area.Bottom * ZoomFactor;
            double? x = null, y = null;
            if (left < HorizontalOffset || right - left > ViewportWidth)
                x = left;
            else if (right > HorizontalOffset + ViewportWidth)
                x = right - ViewportWidth;
            if (top < VerticalOffset || bottom - top > ViewportHeight)
                y = top;
            else if (bottom > VerticalOffset + ViewportHeight)
                y = bottom - ViewportHeight;
            ChangeView(x, y, null, disableAnimation);
        }

        /// <summary>
        /// The thickness of the vertical scroll bar (<paramref name="vertical"/> true) or of the
        /// horizontal one while it shows; 0 when it is hidden.
        /// </summary>
        public double GetScrollBarSize(bool vertical)
        {
            if (vertical)
                return ComputedVerticalScrollBarVisibility == Visibility.Visible ? SystemParameters.VerticalScrollBarWidth : 0d;
            return ComputedHorizontalScrollBarVisibility == Visibility.Visible ? SystemParameters.HorizontalScrollBarHeight : 0d;
        }

        public void Dispose()
        {
            if (_viewEventsAttached)
            {
                ScrollChanged -= OnViewScrollChanged;
                _viewEventsAttached = false;
            }
            _viewChanging = null;
            _viewChanged = null;
        }
    }
}
