// Stand-in for the members of C1.WPF.Core's C1ScrollViewer that the grid uses (the frozen edges
// are in C1ScrollViewer.cs): changing the view in one call, the view-changing, view-changed and
// scroll-bar events with the view before and after, a zoom factor, and slots for the eight frozen
// header bands around the content. It is WPF's ScrollViewer underneath: it scrolls its content
// and keeps the header elements it is given without hosting them (plain), and it shows no scroll
// tip.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace C1.WPF.Core
{
    /// <summary>
    /// Whether a scroll viewer zooms.
    /// </summary>
    public enum ZoomMode
    {
        Disabled,
        Enabled
    }

    /// <summary>
    /// The scroll-bar actions that a scroll reports, in the order of WPF's ScrollEventType.
    /// </summary>
    public enum C1ScrollEventType
    {
        EndScroll,
        First,
        LargeDecrement,
        LargeIncrement,
        Last,
        SmallDecrement,
        SmallIncrement,
        ThumbPosition,
        ThumbTrack
    }

    /// <summary>
    /// The offsets and zoom of a scroll viewer's view.
    /// </summary>
    public class C1ScrollViewerView
    {
        public C1ScrollViewerView(double horizontalOffset, double verticalOffset, double zoomFactor)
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
        public C1ScrollViewerViewChangingEventArgs(C1ScrollViewerView nextView, C1ScrollViewerView finalView)
        {
            NextView = nextView;
            FinalView = finalView;
        }

        public C1ScrollViewerView NextView { get; }

        public C1ScrollViewerView FinalView { get; }
    }

    public class C1ScrollViewerViewChangedEventArgs : EventArgs
    {
        public C1ScrollViewerViewChangedEventArgs(bool isIntermediate)
        {
            IsIntermediate = isIntermediate;
        }

        public bool IsIntermediate { get; }
    }

    /// <summary>
    /// A scroll-bar action: a handler may replace the offsets it scrolls to and set Handled.
    /// </summary>
    public class C1ScrollViewerScrollEventArgs : EventArgs
    {
        public C1ScrollViewerScrollEventArgs(C1ScrollEventType eventType, bool isVertical, C1ScrollViewerView currentView, C1ScrollViewerView nextView)
        {
            EventType = eventType;
            IsVertical = isVertical;
            CurrentView = currentView;
            NextView = nextView;
            HorizontalOffset = nextView.HorizontalOffset;
            VerticalOffset = nextView.VerticalOffset;
            ZoomFactor = nextView.ZoomFactor;
        }

        public C1ScrollEventType EventType { get; }

        public bool IsVertical { get; }

        public C1ScrollViewerView CurrentView { get; }

        public C1ScrollViewerView NextView { get; }

        public double HorizontalOffset { get; set; }

        public double VerticalOffset { get; set; }

        public double ZoomFactor { get; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// The scroll tip shown while scrolling: its content, where it pops up and for which bar.
    /// </summary>
    public class ScrollToolTipEventArgs : EventArgs
    {
        private readonly Func<Point> _popUpPosition;
        private Point? _position;

        public ScrollToolTipEventArgs(object content, Func<Point> popUpPosition, Orientation orientation)
        {
            Content = content;
            _popUpPosition = popUpPosition;
            Orientation = orientation;
        }

        public object Content { get; set; }

        public Orientation Orientation { get; }

        public Point PopUpPosition
        {
            get { return _position ?? (_popUpPosition != null ? _popUpPosition() : new Point()); }
            set { _position = value; }
        }
    }

    public partial class C1ScrollViewer
    {
        public static readonly DependencyProperty ScrollTipStyleProperty = DependencyPropertyEx.Register<C1ScrollViewer, Style>(nameof(ScrollTipStyle), null);

        private C1ScrollViewerView _view = new C1ScrollViewerView(0d, 0d, 1d);

        public C1ScrollViewer()
        {
            AddHandler(ScrollBar.ScrollEvent, new ScrollEventHandler(OnScrollBarScroll));
        }

        public event EventHandler<C1ScrollViewerViewChangingEventArgs> ViewChanging;

        public event EventHandler<C1ScrollViewerViewChangedEventArgs> ViewChanged;

        public event EventHandler<C1ScrollViewerScrollEventArgs> Scroll;

        /// <summary>
        /// Occurs when a scroll tip is shown; this stand-in shows none.
        /// </summary>
        public event EventHandler<ScrollToolTipEventArgs> ToolTipShown;

        public Style ScrollTipStyle
        {
            get { return (Style)GetValue(ScrollTipStyleProperty); }
            set { SetValue(ScrollTipStyleProperty, value); }
        }

        public ZoomMode ZoomMode { get; set; }

        public double MinZoomFactor { get; set; } = 1d;

        public double ZoomFactor => _view.ZoomFactor;

        public double HorizontalSmallChange { get; set; }

        public double VerticalSmallChange { get; set; }

        public bool BringIntoViewOnFocusChange { get; set; } = true;

        public FrameworkElement TopHeader { get; set; }

        public FrameworkElement TopLeftHeader { get; set; }

        public FrameworkElement TopRightHeader { get; set; }

        public FrameworkElement LeftHeader { get; set; }

        public FrameworkElement RightHeader { get; set; }

        public FrameworkElement BottomHeader { get; set; }

        public FrameworkElement BottomLeftHeader { get; set; }

        public FrameworkElement BottomRightHeader { get; set; }

        /// <summary>
        /// Scrolls to the given offsets (null keeps an offset) and zoom factor (at least
        /// MinZoomFactor; null keeps it). The view changes at once; there is no animation.
        /// </summary>
        public void ChangeView(double? horizontalOffset, double? verticalOffset, float? zoomFactor, bool disableAnimation = false)
        {
            var zoom = zoomFactor.HasValue && ZoomMode == ZoomMode.Enabled ? Math.Max(MinZoomFactor, zoomFactor.Value) : _view.ZoomFactor;
            var next = new C1ScrollViewerView(horizontalOffset ?? _view.HorizontalOffset, verticalOffset ?? _view.VerticalOffset, zoom);
            SetView(next);
            if (horizontalOffset.HasValue)
                ScrollToHorizontalOffset(horizontalOffset.Value);
            if (verticalOffset.HasValue)
                ScrollToVerticalOffset(verticalOffset.Value);
        }

        protected override void OnScrollChanged(ScrollChangedEventArgs e)
        {
            base.OnScrollChanged(e);
            if (e.HorizontalChange != 0d || e.VerticalChange != 0d)
                SetView(new C1ScrollViewerView(e.HorizontalOffset, e.VerticalOffset, _view.ZoomFactor));
        }

        private void SetView(C1ScrollViewerView next)
        {
            if (next.HorizontalOffset == _view.HorizontalOffset && next.VerticalOffset == _view.VerticalOffset && next.ZoomFactor == _view.ZoomFactor)
                return;
            ViewChanging?.Invoke(this, new C1ScrollViewerViewChangingEventArgs(next, next));
            _view = next;
            ViewChanged?.Invoke(this, new C1ScrollViewerViewChangedEventArgs(false));
        }

        /// <summary>
        /// Reports a scroll-bar action; a handler that sets Handled decides the offset it scrolls
        /// to.
        /// </summary>
        private void OnScrollBarScroll(object sender, ScrollEventArgs e)
        {
            if (!(e.OriginalSource is ScrollBar bar))
                return;
            bool isVertical = bar.Orientation == Orientation.Vertical;
            var next = isVertical
                ? new C1ScrollViewerView(_view.HorizontalOffset, e.NewValue, _view.ZoomFactor)
                : new C1ScrollViewerView(e.NewValue, _view.VerticalOffset, _view.ZoomFactor);
            var args = new C1ScrollViewerScrollEventArgs((C1ScrollEventType)(int)e.ScrollEventType, isVertical, _view, next);
            Scroll?.Invoke(this, args);
            if (args.Handled)
            {
                if (isVertical)
                    ScrollToVerticalOffset(args.VerticalOffset);
                else
                    ScrollToHorizontalOffset(args.HorizontalOffset);
            }
        }
    }
}
