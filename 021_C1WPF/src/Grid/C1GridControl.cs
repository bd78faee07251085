/*
 * Hosts a scrollable, zoomable grid view split into nine panels: a scrolling content area ringed
 * by frozen top, bottom, left and right bands and four corners. An adapter supplies row and column
 * counts, sizes and frozen counts, and the control turns these into each panel's display range and
 * outer borders. Scroll viewer events keep HorizontalOffset, VerticalOffset and ZoomScale current,
 * and from them every panel's viewport is rebuilt. Scroll positions can be snapped to row and
 * column edges, and Refresh passes redraws to each panel that overlaps a range. Assigning a new
 * adapter rewires its change events and clears the selection and cursor.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.Grid
{
    /// <summary>
    /// The C1GridControl provides a flexible grid view.
    /// </summary>
    [C1Control(GenerateTheme = true)]
    [StyleTypedProperty(Property = "ScrollTipStyle", StyleTargetType = typeof(ToolTip))]
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class C1GridControl : C1View, INotifyPropertyChanged
    {
        private GridControlAdapter _adapter;
        private GridControlKeyboardHandler _keyboardHandler;
        private GridControlEditHandler _editHandler;
        private GridControlSelectionHandler _selectionHandler;
        private C1TapHelper tapHelper;
        private C1DragHelper dragHelper;
        private C1HoverHelper hoverHelper;

        internal static Thickness DefaultCellPadding = new Thickness(2);
        internal static readonly double DefaultIconSize = 16;

        /// <summary>
        /// Static empty Style objects typed to the cell, selection and cursor cell classes, so
        /// every grid instance shares the same three objects.
        /// </summary>
        private static Style DEFAULT_CELL_STYLE = new Style(typeof(GridControlCell));
        private static Style DEFAULT_SELECTION_STYLE = new Style(typeof(GridControlSelectionCell));
        private static Style DEFAULT_CURSOR_STYLE = new Style(typeof(GridControlCursorCell));

        #region Dependency Properties

        [C1DependencyProperty]
        bool _showMarquee = false;

        [C1DependencyProperty]
        GridEnterAction _keyActionEnter = GridEnterAction.None;

        [C1DependencyProperty]
        GridScrollMode _scrollMode = GridScrollMode.Dimension;

        [C1DependencyProperty]
        private Style _scrollTipStyle;

        [C1DependencyProperty]
        GridLostFocusEditMode _lostFocusEditMode = GridLostFocusEditMode.CancelEdit;

        [C1DependencyProperty(OnChangedCallback = nameof(UpdateGridLinesBrush))]
        Brush _gridLinesBrush;

        [C1DependencyProperty(OnChangedCallback = nameof(UpdateFrozenLinesBrush))]
        Brush _frozenLinesBrush;

        [C1DependencyProperty]
        Brush _mouseOverBrush;

        /// <summary>
        /// Both adorner brushes name the same OnChangedCallback, so a change to either one
        /// reapplies the selection adorner colors.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateSelectionAdornersColors))]
        Brush _selectionAdornerBrush;

        [C1DependencyProperty(OnChangedCallback = nameof(UpdateSelectionAdornersColors))]
        Brush _selectionAdornerBorderBrush;

        #endregion

        private CachedValue<Style> _actualCellStyle;
        private CachedValue<Style> _actualSelectionStyle;
        private CachedValue<Style> _actualCursorStyle;

        private CancellationTokenSource _animationCTS;
        private GridControlRange _cursorRange;
        private IReadOnlyList<GridControlRange> _fixedSelection; // selection when cursor moved with Tab from last cell to next row
        private GridControlRange _changingSelection;
        private FrameworkElement _draggingSelectionAdorner;
        private double _dragPointerStartOffset;
        private bool _isAutoScrolling;
        private DateTime _autoScrollTimeStamp;
        private Point _autoScrollPointerPosition;
        private double _autoScrollSpeed;
        private const double MAX_AUTO_SCROLL_SPEED = 1500d;
        private static C1Easing AUTO_SCROLL_EASING;
        private Cursor _previousCursor;
        /// <summary>
        /// Lazy wrapper, so the theme is only computed when its value is first read.
        /// </summary>
        private Lazy<ThemeEx> _getThemeFunc;

        internal C1.WPF.Core.C1ScrollViewer ScrollViewer { get; set; }

        internal GridSelectionLayer SelectionLayer { get; set; }

        internal GridManipulationLayer ManipulationLayer { get; set; }

        /// <summary>
        /// These nine panels may each be null; every method below that touches them checks each one
        /// before use.
        /// </summary>
        internal GridControlPanel ContentPanel { get; set; }
        internal GridControlPanel TopPanel { get; set; }
        internal GridControlPanel BottomPanel { get; set; }
        internal GridControlPanel LeftPanel { get; set; }
        internal GridControlPanel TopLeftPanel { get; set; }
        internal GridControlPanel BottomLeftPanel { get; set; }
        internal GridControlPanel TopRightPanel { get; set; }
        internal GridControlPanel RightPanel { get; set; }
        internal GridControlPanel BottomRightPanel { get; set; }

        public GridControlAdapter Adapter
        {
            get => _adapter;
            set
            {
                // On the first assignment there is no old adapter, so this block is skipped.
                // Otherwise the visible cells are refreshed while the old adapter is still
                // attached, and then all four of its change events are unsubscribed and its Grid
                // link is cleared.
                if (_adapter != null)
                {
                    Refresh();
                    _adapter.RowsChanging -= OnAdapterRowsChanging;
                    _adapter.RowsChanged -= OnAdapterRowsChanged;
                    _adapter.ColumnsChanging -= OnAdapterColumnsChanging;
                    _adapter.ColumnsChanged -= OnAdapterColumnsChanged;
                    _adapter.Grid = null;
                }

                // A null value is replaced by a default GridControlAdapter, so Adapter is never
                // null after the first assignment.
                _adapter = value ?? new GridControlAdapter();
                _adapter.Grid = this;
                // Selection and cursor refer to cells of the old adapter, so both are cleared
                // before any event of the new adapter can fire.
                _selectionHandler?.MoveSelection((IEnumerable<GridControlRange>)null, true, false);
                MoveCursor(null);

                _adapter.RowsChanging += OnAdapterRowsChanging;
                _adapter.RowsChanged += OnAdapterRowsChanged;
                _adapter.ColumnsChanging += OnAdapterColumnsChanging;
                _adapter.ColumnsChanged += OnAdapterColumnsChanged;
                // The panel display ranges depend on the new adapter's row, column and frozen
                // counts, so they are recomputed last.
                UpdateDisplayRanges();
            }
        }

        internal GridControlKeyboardHandler KeyboardHandler
        {
            get => _keyboardHandler;
            set
            {
                if (_keyboardHandler != null)
                {
                    // The old handler is detached first. A null value is then replaced with a
                    // default handler, in the same way as Adapter.
                    _keyboardHandler.Grid = null;
                }

                _keyboardHandler = value ?? new GridControlKeyboardHandler();
                _keyboardHandler.Grid = this;
            }
        }

        public GridUpdateAnimation UpdateAnimation { get; private set; }


        #region Events
        public event EventHandler ScrollPositionChanged;
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Events processing
        /// <summary>
        /// Occurs after the cell editor opens.
        /// </summary>
        protected internal virtual void OnBeginningEdit(GridControlEditEventArgs e)
        {
            // Raises PropertyChanged for EditorRange, so bindings see the editor range once the
            // editor has opened; OnCellEditEnded does the same after it closes.
            OnPropertyChanged(nameof(EditorRange));
        }

        /// <summary>
        /// Occurs just before the cell editor opens.
        /// </summary>
        protected internal virtual void OnPrepareCellForEdit(GridControlEditEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the cell editor is about to close.
        /// </summary>
        protected internal virtual void OnCellEditEnding(GridControlEditEventArgs e)
        {
        }

        /// <summary>
        /// Occurs when the cell editor has closed.
        /// </summary>
        protected internal virtual void OnCellEditEnded(GridControlEditEventArgs e)
        {
            OnPropertyChanged(nameof(EditorRange));
        }

        /// <summary>
        /// Occurs when the selection is about to change.
        /// </summary>
        protected internal virtual void OnSelectionChanging(GridControlSelectionEventArgs e)
        {
        }

        /// <summary>
        /// Occurs after the selection has changed.
        /// </summary>
        protected internal virtual void OnSelectionChanged(GridControlSelectionEventArgs e)
        {
            // Raises PropertyChanged for Selection so that bound views refresh after every
            // selection change.
            OnPropertyChanged(nameof(Selection));
        }

        /// <summary>
        /// Occurs after the view has scrolled.
        /// </summary>
        protected internal virtual void OnScrollPositionChanged(EventArgs e)
        {
            // A new EventArgs is passed to ScrollPositionChanged rather than e. ViewRange is then
            // reported as changed, because it is derived from the scroll position.
            ScrollPositionChanged?.Invoke(this, new EventArgs());
            OnPropertyChanged(nameof(ViewRange));
        }

        /// <summary>
        /// Occurs after the value of a property has changed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnToolTipShown(object sender, C1.WPF.Core.ScrollToolTipEventArgs e)
        {
            // Passes the scroll tip event on to the adapter.
            Adapter.OnScrollTipShown(e);
        }

        #endregion

        /// <summary>
        /// Null until ContentPanel is set. After that, the adapter maps the content panel's display
        /// range and the unzoomed Viewport to the cells that are visible.
        /// </summary>
        public GridControlRange ViewRange =>
            ContentPanel is null ? null : Adapter.GetCellsInViewport(ContentPanel.DisplayRange, Viewport);

        public Rect Viewport
        {
            get
            {
                // Uses unzoomed units: offsets and sizes are divided by ZoomScale. Only the
                // top-left frozen size is subtracted, and negative sizes are clamped to 0.
                // Example: ViewportWidth 600 at zoom 2 with a 100-wide frozen left part gives
                // width 200.
                Size frozenTopLeftSize = Adapter.GetExtentSize(TopLeftPanel?.DisplayRange ?? GridControlRange.Empty);
                var viewportWidth = ViewportWidth / ZoomScale;
                var width = Math.Max(0, viewportWidth - frozenTopLeftSize.Width);
                var viewportHeight = ViewportHeight / ZoomScale;
                var height = Math.Max(0, viewportHeight - frozenTopLeftSize.Height);
                var top = VerticalOffset / ZoomScale;
                var left = HorizontalOffset / ZoomScale;

                return new Rect(left, top, width, height);
            }
        }

        public Point ScrollPosition
        {
            get => new Point(HorizontalOffset, VerticalOffset);
            // The setter scrolls without animation and leaves the zoom unchanged.
            set => ChangeView(value.X, value.Y, null, true);
        }

        /// <summary>
        /// Both are 0 until a scroll viewer is attached.
        /// </summary>
        internal double ViewportWidth => ScrollViewer?.ViewportWidth ?? 0;
        internal double ViewportHeight => ScrollViewer?.ViewportHeight ?? 0;

        internal double HorizontalOffset { get; set; }
        internal double VerticalOffset { get; set; }
        /// <summary>
        /// Offsets are kept in zoomed pixels. Many methods divide them by this factor to get grid
        /// units.
        /// </summary>
        internal double ZoomScale { get; private set; }

        /// <summary>
        /// Gets the width of the frozen region on the left side of the GridControl.
        /// </summary>
        /// <remarks>
        /// <para>This value is scaled by the current value of the zoom factor.</para>
        /// </remarks>
        internal double FrozenLeft => Adapter.GetColumnOffset(TopLeftPanel.DisplayRange.Column + TopLeftPanel.DisplayRange.ColumnsCount) * ZoomScale;

        /// <summary>
        /// Gets the width of the frozen region on the right side of the GridControl.
        /// </summary>
        /// <remarks>
        /// <para>This value is scaled by the current value of the zoom factor.</para>
        /// </remarks>
        internal double FrozenRight => Adapter.GetColumnOffset(TopRightPanel.DisplayRange.Column, TopRightPanel.DisplayRange.Column + TopRightPanel.DisplayRange.ColumnsCount) * ZoomScale;

        /// <summary>
        /// Gets the height of the frozen region at the top of the GridControl.
        /// </summary>
        /// <remarks>
        /// <para>This value is scaled by the current value of the zoom factor.</para>
        /// </remarks>
        internal double FrozenTop => Adapter.GetRowOffset(TopLeftPanel.DisplayRange.Row + TopLeftPanel.DisplayRange.RowsCount) * ZoomScale;

        /// <summary>
        /// Gets the height of the frozen region at the bottom of the GridControl.
        /// </summary>
        /// <remarks>
        /// <para>This value is scaled by the current value of the zoom factor.</para>
        /// </remarks>
        internal double FrozenBottom => Adapter.GetRowOffset(BottomLeftPanel.DisplayRange.Row, BottomLeftPanel.DisplayRange.Row + BottomLeftPanel.DisplayRange.RowsCount) * ZoomScale;

        /// <summary>
        /// Total column width (the offset just past the last column) times the zoom.
        /// ScrollableWidth below is negative when the content is narrower than the viewport.
        /// </summary>
        public double ExtentWidth => Adapter.GetColumnOffset(Adapter.ColumnsCount) * ZoomScale;
        public double ExtentHeight => Adapter.GetRowOffset(Adapter.RowsCount) * ZoomScale;
        internal double ScrollableWidth => ExtentWidth - ViewportWidth;
        internal double ScrollableHeight => ExtentHeight - ViewportHeight;

        /// <summary>
        /// Scrolls to the specified position.
        /// </summary>
        /// <param name="horizontalOffset">The horizontal offset to scroll to. <c>null</c> for no change.</param>
        /// <param name="verticalOffset">The vertical offset to scroll to. <c>null</c> for no change.</param>
        /// <param name="zoomScale">The zoom factor to use. <c>null</c> for no change.</param>
        public void ChangeView(double? horizontalOffset, double? verticalOffset, double? zoomScale = null, bool disableAnimation = false) =>
            ScrollViewer?.ChangeView(horizontalOffset, verticalOffset, zoomScale.HasValue ? (float?)Math.Max(1d, zoomScale.Value) : null, disableAnimation);

        private void OnScrollViewerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A size change keeps the current offsets and zoom but recomputes the viewports of all
            // panels, since frozen areas and visible sizes depend on the viewport size.
            UpdateViewport();
            ManipulationLayer?.InvalidateViewport();
        }

        private void OnScrollViewerScroll(object sender, C1ScrollViewerScrollEventArgs e)
        {
            // && binds tighter than ||. Vertical thumb dragging therefore snaps in every
            // ScrollMode, while the end of a scroll snaps only in Dimension mode.
            if (e.EventType == C1ScrollEventType.ThumbTrack && e.IsVertical ||
                e.EventType == C1ScrollEventType.EndScroll && ScrollMode == GridScrollMode.Dimension)
            {

                if (e.IsVertical)
                {
                    // Both offsets are converted to unzoomed units before comparing. Moving
                    // backwards (next offset less than current) asks the snap helper to round
                    // down.
                    var currentVerticalOffset = e.CurrentView.VerticalOffset / e.CurrentView.ZoomFactor;
                    var verticalOffset = e.VerticalOffset / e.ZoomFactor;
                    // The is var pattern always matches, so whenever the offset changes it is
                    // replaced by the snapped value, converted back to zoomed units. The event is
                    // marked handled.
                    if (currentVerticalOffset != verticalOffset && GetSnapVerticalOffset(verticalOffset, e.NextView.VerticalOffset < e.CurrentView.VerticalOffset) is var y)
                    {
                        e.VerticalOffset = y * e.ZoomFactor;
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    var currentHorizontalOffset = e.CurrentView.HorizontalOffset / e.CurrentView.ZoomFactor;
                    var horizontalOffset = e.HorizontalOffset / e.ZoomFactor;
                    if (currentHorizontalOffset != horizontalOffset && GetSnapHorizontalOffset(horizontalOffset, e.NextView.HorizontalOffset < e.CurrentView.HorizontalOffset) is var x)
                    {
                        e.HorizontalOffset = x * e.ZoomFactor;
                        e.Handled = true;
                    }
                }
            }
        }

        protected virtual double GetSnapVerticalOffset(double verticalOffset, bool floor)
        {
            // Finds the row at the offset within the content panel, rounding as floor requests,
            // and returns that row's start relative to the first scrolling row. The result is
            // always a row edge.
            var r = Adapter.GetRowAtPosition(ContentPanel.DisplayRange, verticalOffset, floor);
            return Adapter.GetRowOffset(ContentPanel.DisplayRange.Row, r);
        }

        protected virtual double GetSnapHorizontalOffset(double horizontalOffset, bool floor)
        {
            // Snaps to the start of the column under the offset, or to the next column's start.
            // That happens when the part of the column already scrolled past exceeds its width
            // times d, and d shrinks from 1 at offset 0 towards 0 at the end of the scroll range.
            var c = Adapter.GetColumnAtPosition(ContentPanel.DisplayRange, horizontalOffset, true);
            var x = Adapter.GetColumnOffset(ContentPanel.DisplayRange.Column, c);
            var w = Adapter.GetColumnRenderWidth(c);
            var d = 1d - horizontalOffset / ScrollableWidth;
            // Example: ScrollableWidth 1000 and offset 500 give d 0.5. With a column starting at
            // 450 and 80 wide, 50 is more than 40, so the result is 530.
            if (horizontalOffset - x > (w * d))
                x += w;
            return x;
        }

        private void OnScrollViewerLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnScrollViewerViewChanging(object sender, C1ScrollViewerViewChangingEventArgs e)
        {
            // The old zoom is saved before UpdateViewport overwrites ZoomScale with the incoming
            // view, so a zoom change can be detected afterwards.
            var zoomScale = ZoomScale;
            UpdateViewport(e.NextView.HorizontalOffset, e.NextView.VerticalOffset, e.NextView.ZoomFactor);
            ManipulationLayer.InvalidateViewport();

            // The manipulation layer's zoom update runs only when the factor really changed, not
            // on plain scrolls.
            if (!zoomScale.ApproximateEquals(ZoomScale))
            {
                ManipulationLayer.UpdateZoom();
            }
        }

        private void OnScrollViewerViewChanged(object sender, C1ScrollViewerViewChangedEventArgs e)
        {
            // Once a view change completes, the selection layer is redrawn, the grid selection
            // menu is hidden and animations are stopped.
            SelectionLayer.InvalidateLayer();
            ShowGridSelectionMenu(false, null);
            StopAnimations();
        }

        private void UpdateViewport()
        {
            // Reapplies the stored offsets and zoom, for use when sizes change but the scroll
            // position does not.
            UpdateViewport(HorizontalOffset, VerticalOffset, ZoomScale);
        }

        private void UpdateViewport(double horizontalOffset, double verticalOffset, double zoomScale)
        {
            HorizontalOffset = horizontalOffset;
            VerticalOffset = verticalOffset;
            // The stored values change even with no scroll viewer, and OnScrollPositionChanged is
            // raised in either case.
            ZoomScale = zoomScale;

            if (ScrollViewer != null)
            {
                // panel client viewport
                Size frozenTopLeftSize = Adapter.GetExtentSize(TopLeftPanel?.DisplayRange ?? GridControlRange.Empty);
                var frozenBottomHeight = Adapter.GetExtentHeight(BottomLeftPanel?.DisplayRange ?? GridControlRange.Empty);
                var frozenRightWidth = Adapter.GetExtentWidth(TopRightPanel?.DisplayRange ?? GridControlRange.Empty);

                var viewportWidth = ViewportWidth / zoomScale;
                // The scrolling area is the viewport less all frozen sides, in unzoomed units, and
                // never below 0. Example: viewport 800 at zoom 1, 100 frozen on the left and 50 on
                // the right gives width 650.
                var width = Math.Max(0, viewportWidth - frozenTopLeftSize.Width - frozenRightWidth);
                var viewportHeight = ViewportHeight / zoomScale;
                var height = Math.Max(0, viewportHeight - frozenTopLeftSize.Height - frozenBottomHeight);
                var top = verticalOffset / zoomScale;
                var left = horizontalOffset / zoomScale;

                if (ContentPanel != null)
                {
                    // Only the content panel scrolls in both directions. The top and bottom bands
                    // follow only left, the left and right bands follow only top, and the corners
                    // stay at the origin.
                    var contentViewport = new Rect(left, top, width, height);
                    ContentPanel.Viewport = AugmentViewport(contentViewport);
                }

                if (TopLeftPanel != null)
                {
                    var topLeftViewport = new Rect(0, 0, viewportWidth, viewportHeight);
                    TopLeftPanel.Viewport = AugmentViewport(topLeftViewport);
                }

                if (TopPanel != null)
                {
                    var topViewport = new Rect(left, 0, width, viewportHeight);
                    TopPanel.Viewport = AugmentViewport(topViewport);
                }

                if (BottomPanel != null)
                {
                    var bottomViewport = new Rect(left, 0, width, viewportHeight);
                    BottomPanel.Viewport = AugmentViewport(bottomViewport);
                }

                if (BottomLeftPanel != null)
                {
                    var bottomLeftViewport = new Rect(0, 0, viewportWidth, viewportHeight);
                    BottomLeftPanel.Viewport = AugmentViewport(bottomLeftViewport);
                }

                if (LeftPanel != null)
                {
                    var leftViewport = new Rect(0, top, viewportWidth, height);
                    LeftPanel.Viewport = AugmentViewport(leftViewport);
                }

                if (TopRightPanel != null)
                {
                    var topRightViewport = new Rect(0, 0, viewportWidth, viewportHeight);
                    TopRightPanel.Viewport = AugmentViewport(topRightViewport);
                }

                if (RightPanel != null)
                {
                    var rightViewport = new Rect(0, top, viewportWidth, height);
                    RightPanel.Viewport = AugmentViewport(rightViewport);
                }

                if (BottomRightPanel != null)
                {
                    var bottomRightViewport = new Rect(0, 0, viewportWidth, viewportHeight);
                    BottomRightPanel.Viewport = AugmentViewport(bottomRightViewport);
                }
            }

            OnScrollPositionChanged(new EventArgs());
        }

        /// <summary>
        /// Returns the rectangle unchanged, so each panel gets exactly the computed viewport.
        /// </summary>
        private Rect AugmentViewport(Rect viewport) => viewport;

        private static Rect AugmentViewport(Rect viewport, double augmentWidth, double augmentHeight)
        {
            // Widens the rectangle by the given amounts split across both sides, without letting
            // left or top go below 0.
            var left = Math.Max(0, viewport.Left - augmentWidth / 2);
            var top = Math.Max(0, viewport.Top - augmentHeight / 2);
            var width = viewport.Width + augmentWidth;
            var height = viewport.Height + augmentHeight;
            return new Rect(left, top, width, height);
        }

        internal void UpdateDisplayRanges()
        {
            // The four frozen counts are limited to what fits, with bottom rows bounded by the
            // rows left after the top frozen rows and right columns likewise.
            // UpdatePanelsOuterBorders repeats this calculation, so the two must stay in step.
            var frozenRows = MathEx.Between(0, Adapter.RowsCount, Adapter.GetFrozenRows(), true);
            var frozenBottomRows = MathEx.Between(0, Adapter.RowsCount - frozenRows, Adapter.GetFrozenBottomRows(), true);
            var frozenCols = Math.Min(Adapter.GetFrozenColumns(), Adapter.ColumnsCount);
            var frozenRightCols = MathEx.Between(0, Adapter.ColumnsCount - frozenCols, Adapter.GetFrozenRightColumns(), true);

            // Example: 100 rows, 10 columns, 2 top, 1 bottom, 1 left and 2 right frozen. Content
            // gets rows 2 to 98 and columns 1 to 7 (97 by 7), and TopRightPanel gets rows 0 to 1
            // and columns 8 to 9.
            if (ContentPanel != null)
                ContentPanel.DisplayRange = new GridControlRange(frozenRows, frozenCols, Adapter.RowsCount - frozenRows - frozenBottomRows, Adapter.ColumnsCount - frozenCols - frozenRightCols);

            if (TopLeftPanel != null)
                TopLeftPanel.DisplayRange = new GridControlRange(0, 0, frozenRows, frozenCols);

            if (TopPanel != null)
                TopPanel.DisplayRange = new GridControlRange(0, frozenCols, frozenRows, Adapter.ColumnsCount - frozenCols - frozenRightCols);

            if (LeftPanel != null)
                LeftPanel.DisplayRange = new GridControlRange(frozenRows, 0, Adapter.RowsCount - frozenRows - frozenBottomRows, frozenCols);

            if (BottomPanel != null)
                BottomPanel.DisplayRange = new GridControlRange(Adapter.RowsCount - frozenBottomRows, frozenCols, frozenBottomRows, Adapter.ColumnsCount - frozenCols - frozenRightCols);

            if (BottomLeftPanel != null)
                BottomLeftPanel.DisplayRange = new GridControlRange(Adapter.RowsCount - frozenBottomRows, 0, frozenBottomRows, frozenCols);

            if (TopRightPanel != null)
                TopRightPanel.DisplayRange = new GridControlRange(0, Adapter.ColumnsCount - frozenRightCols, frozenRows, frozenRightCols);

            if (RightPanel != null)
                RightPanel.DisplayRange = new GridControlRange(frozenRows, Adapter.ColumnsCount - frozenRightCols, Adapter.RowsCount - frozenRows - frozenBottomRows, frozenRightCols);

            if (BottomRightPanel != null)
                BottomRightPanel.DisplayRange = new GridControlRange(Adapter.RowsCount - frozenBottomRows, Adapter.ColumnsCount - frozenRightCols, frozenBottomRows, frozenRightCols);

            // The manipulation layer is updated after every panel has its new range, and the
            // borders depend on the same frozen counts.
            ManipulationLayer?.UpdateDisplayRanges();
            UpdatePanelsOuterBorders();
        }

        private void UpdatePanelsOuterBorders()
        {
            // Each panel gets a border width of 1 only on the sides that face another region. The
            // content panel has a border on a side only when that side has frozen rows or columns.
            var frozenRows = MathEx.Between(0, Adapter.RowsCount, Adapter.GetFrozenRows(), true);
            var frozenBottomRows = MathEx.Between(0, Adapter.RowsCount - frozenRows, Adapter.GetFrozenBottomRows(), true);
            var frozenCols = Math.Min(Adapter.GetFrozenColumns(), Adapter.ColumnsCount);
            var frozenRightCols = MathEx.Between(0, Adapter.ColumnsCount - frozenCols, Adapter.GetFrozenRightColumns(), true);

            if (ContentPanel != null)
                ContentPanel.OuterBorders = ThicknessEx.Create(frozenCols > 0 ? 1 : 0, frozenRows > 0 ? 1 : 0, frozenRightCols > 0 ? 1 : 0, frozenBottomRows > 0 ? 1 : 0);

            if (TopLeftPanel != null)
                TopLeftPanel.OuterBorders = ThicknessEx.Create(0, 0, 1, 1);

            if (TopPanel != null)
                TopPanel.OuterBorders = ThicknessEx.Create(frozenCols > 0 ? 1 : 0, 0, 0, 1);

            if (LeftPanel != null)
                LeftPanel.OuterBorders = ThicknessEx.Create(0, frozenRows > 0 ? 1 : 0, 1, 0);

            if (BottomPanel != null)
                BottomPanel.OuterBorders = ThicknessEx.Create(frozenCols > 0 ? 1 : 0, 1, 0, 0);

            if (BottomLeftPanel != null)
                BottomLeftPanel.OuterBorders = ThicknessEx.Create(0, 1, 1, 0);

            if (TopRightPanel != null)
                TopRightPanel.OuterBorders = ThicknessEx.Create(1, 0, 0, 1);

            if (RightPanel != null)
                RightPanel.OuterBorders = ThicknessEx.Create(1, frozenRows > 0 ? 1 : 0, 0, frozenBottomRows > 0 ? 1 : 0);

            if (BottomRightPanel != null)
                BottomRightPanel.OuterBorders = ThicknessEx.Create(1, 1, 0, 0);
        }

        public void ScrollIntoView(GridControlRange range, double padding = 8, bool disableAnimation = false)
        {
            if (ScrollViewer != null)
            {
                // Works in unzoomed units. Each axis is computed only when the range starts inside
                // the scrolling content panel; otherwise it stays null, so ChangeView leaves that
                // axis unchanged.
                var scale = ZoomScale;
                var curX = HorizontalOffset / scale;
                var curY = VerticalOffset / scale;

                Size frozenTopLeftSize = Adapter.GetExtentSize(TopLeftPanel?.DisplayRange ?? GridControlRange.Empty);
                var frozenBottomHeight = Adapter.GetExtentHeight(BottomLeftPanel?.DisplayRange ?? GridControlRange.Empty);
                var frozenRightWidth = Adapter.GetExtentWidth(TopRightPanel?.DisplayRange ?? GridControlRange.Empty);
                var width = ViewportWidth / scale - frozenTopLeftSize.Width - frozenRightWidth;
                var height = ViewportHeight / scale - frozenTopLeftSize.Height - frozenBottomHeight;

                double? x = null, y = null;
                if (range.Column >= ContentPanel.DisplayRange.Column && range.Column <= ContentPanel.DisplayRange.Column2)
                {
                    // l is the range's start relative to the first scrolling column, and r is its
                    // width. With padding, l moves back by the padding and r grows by twice the
                    // padding, which gives a padding-sized margin on both sides.
                    var l = Adapter.GetColumnOffset(ContentPanel.DisplayRange.Column, range.Column);
                    var r = Adapter.GetColumnOffset(range.Column, range.Column + range.ColumnsCount);

                    l -= padding;
                    r += padding * 2;
                    // The current offset is kept within the range that shows the whole range.
                    // Example: start 500, width 100, padding 8, viewport 300, curX 0: the bounds
                    // are 308 and 492, so the view scrolls to 308, and the column then ends 8
                    // before the right edge.
                    x = MathEx.Between(l + r - width, l, curX, true) * scale;
                }

                if (range.Row >= ContentPanel.DisplayRange.Row && range.Row <= ContentPanel.DisplayRange.Row2)
                {
                    var t = Adapter.GetRowOffset(ContentPanel.DisplayRange.Row, range.Row);
                    var b = Adapter.GetRowOffset(range.Row, range.Row + range.RowsCount);

                    t -= padding;
                    b += padding * 2;
                    y = MathEx.Between(t + b - height, t, curY, true) * scale;
                }

                ChangeView(x, y, null, disableAnimation);
            }
        }

        /// <summary>
        /// Updates all visible cells with fresh data 
        /// </summary>
        public void Refresh(GridControlRange range = null, bool recycleCells = true)
        {
            // A null range means the adapter's full range.
            range = range != null ? range : Adapter.FullRange;
            if (ContentPanel != null)
            {
                // Each panel refreshes only its own part of the range; a null intersection means
                // no overlap, and that panel is skipped.
                var r = range.Intersection(ContentPanel.DisplayRange);
                if (r != null)
                    ContentPanel.Refresh(r, recycleCells);
            }

            if (TopLeftPanel != null)
            {
                var r = range.Intersection(TopLeftPanel.DisplayRange);
                if (r != null)
                    TopLeftPanel.Refresh(r, recycleCells);
            }

            if (TopPanel != null)
            {
                var r = range.Intersection(TopPanel.DisplayRange);
                if (r != null)
                    TopPanel.Refresh(r, recycleCells);
            }

            if (LeftPanel != null)
            {
                var r = range.Intersection(LeftPanel.DisplayRange);
                if (r != null)
                    LeftPanel.Refresh(r, recycleCells);
            }

            if (BottomPanel != null)
            {
                var r = range.Intersection(BottomPanel.DisplayRange);
                if (r != null)
                    BottomPanel.Refresh(r, recycleCells);
            }

            if (BottomLeftPanel != null)
            {
                var r = range.Intersection(BottomLeftPanel.DisplayRange);
                if (r != null)
                    BottomLeftPanel.Refresh(r, recycleCells);
            }

            if (TopRightPanel != null)
            {
                var r = range.Intersection(TopRightPanel.DisplayRange);
                if (r != null)
                    TopRightPanel.Refresh(r, recycleCells);
            }

            if (RightPanel != null)
            {
                var r = range.Intersection(RightPanel.DisplayRange);
                if (r != null)
                    RightPanel.Refresh(r, recycleCells);
            }

            if (BottomRightPanel != null)
            {
                var r = range.Intersection(BottomRightPanel.DisplayRange);
                if (r != null)
                    BottomRightPanel.Refresh(r, recycleCells);
            }

            // The manipulation layer receives the whole range, not a per-panel intersection.
            ManipulationLayer?.Refresh(range, recycleCells);
        }

        internal GridControlPanel GetPanel(GridControlRange range = null)
        {
            // Returns the first panel, in row-major order from the top-left corner, whose display
            // range overlaps range. A range spanning several panels therefore resolves to the one
            // earliest in that order, and null is returned when nothing overlaps.
            if (range == null)
                return null;

            return new[] {
                TopLeftPanel, TopPanel, TopRightPanel,
                LeftPanel, ContentPanel, RightPanel,
                BottomLeftPanel, BottomPanel, BottomRightPanel
            }.FirstOrDefault(panel => panel != null && range.Intersection(panel.DisplayRange) != null);
        }
    }
}
