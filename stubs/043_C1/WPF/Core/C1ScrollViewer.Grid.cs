// Stand-in for the members of C1.WPF.Core's C1ScrollViewer that the grid uses besides the frozen
// edges (C1ScrollViewer.cs) and the view and zoom (C1ScrollViewer.View.cs): the scroll-bar event,
// with the view before and after, and slots for the eight frozen header bands around the content.
// It is WPF's ScrollViewer underneath: it keeps the header elements it is given without hosting
// them (plain), and it shows no scroll tip.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace C1.WPF.Core
{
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

        public C1ScrollViewer()
        {
            AddHandler(ScrollBar.ScrollEvent, new ScrollEventHandler(OnScrollBarScroll));
        }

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
        /// Reports a scroll-bar action; a handler that sets Handled decides the offset it scrolls
        /// to.
        /// </summary>
        private void OnScrollBarScroll(object sender, ScrollEventArgs e)
        {
            if (!(e.OriginalSource is ScrollBar bar))
                return;
            bool isVertical = bar.Orientation == Orientation.Vertical;
            var current = new C1ScrollViewerView(HorizontalOffset, VerticalOffset, ZoomFactor);
            var next = isVertical
                ? new C1ScrollViewerView(HorizontalOffset, e.NewValue, ZoomFactor)
                : new C1ScrollViewerView(e.NewValue, VerticalOffset, ZoomFactor);
            var args = new C1ScrollViewerScrollEventArgs((C1ScrollEventType)(int)e.ScrollEventType, isVertical, current, next);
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
