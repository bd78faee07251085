/*
 * Holds the grid's dependency-property backing fields and runtime state, builds and tears down the
 * UI around template application and disposal, passes mouse-over updates to the nine cell panels,
 * and renders the grid as printable pages. Printing starts at the public GetPageImages, which gets
 * a zoom from GetZoom, splits the range with GetPageBreaks and builds each page with GetPageImage.
 * GetPageImage lays out the frozen rows and columns next to each page's cells. Every cell panel
 * made for printing is kept in _createdCellsPanel until DisposePrintingCellsPanel releases the
 * whole batch, so that call must follow once the page visuals are no longer needed.
 */
using C1.WPF.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using C1.CodeGeneration;
using C1.WPF.Grid;

namespace C1.WPF.Grid
{
    partial class C1GridControl
    {
        #region fields

        [C1DependencyProperty]
        private GridTabAction _keyActionTab = GridTabAction.Cycle;

        /// <summary>
        /// The OnChangedCallback argument names the method tied to changes of this value; grid-line
        /// visibility, grid-line width and cell padding below all name Refresh.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(UpdateZoomMode))]
        private GridZoomMode _zoomMode = GridZoomMode.Enabled;

        [C1DependencyProperty(OnChangedCallback = nameof(UpdateVerticalScrollBarVisibility))]
        private ScrollBarVisibility _verticalScrollBarVisibility = ScrollBarVisibility.Auto;

        [C1DependencyProperty(OnChangedCallback = nameof(UpdateHorizontalScrollBarVisibility))]
        private ScrollBarVisibility _horizontalScrollBarVisibility = ScrollBarVisibility.Auto;

        [C1DependencyProperty(OnChangedCallback = nameof(Refresh))]
        private GridLinesVisibility _gridLinesVisibility = GridLinesVisibility.Horizontal;

        /// <summary>
        /// Besides Refresh on change, new widths also go through OnValidateGridLinesWidth.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(Refresh), ValidationCallback = nameof(OnValidateGridLinesWidth))]
        private double _gridLinesWidth = 1;

        [C1DependencyProperty(OnChangedCallback = nameof(Refresh))]
        private Thickness _cellPadding = DefaultCellPadding;

        [C1DependencyProperty]
        private bool _isAnimated = true;

        [C1DependencyProperty]
        private Style _cellStyle = DEFAULT_CELL_STYLE;

        [C1DependencyProperty]
        private Style _selectionStyle = DEFAULT_SELECTION_STYLE;

        [C1DependencyProperty]
        private Style _cursorStyle = DEFAULT_CURSOR_STYLE;

        internal bool IsVirtualizationEnabled { get; set; } = true;

        private List<FlexGridAnimation> _animations = new List<FlexGridAnimation>();
        /// <summary>
        /// Both semaphores start with a count of one, so at most one caller can hold each at a
        /// time.
        /// </summary>
        private SemaphoreSlim _animationsSemaphore = new SemaphoreSlim(1);
        private SemaphoreSlim _draggingSemaphore = new SemaphoreSlim(1);
        private double _autoScrollLenght = 100;

        internal int MinDisplacedRowColumn = -1;
        internal int MaxDisplacedRowColumn = -1;

        internal int HoveringRow = -1;
        internal int HoveringColumn = -1;

        /// <summary>
        /// Every panel made by GetCellsPanelForPrinting is added here, and only
        /// DisposePrintingCellsPanel empties this list.
        /// </summary>
        private List<GridControlPanel> _createdCellsPanel = new List<GridControlPanel>();

        /// <summary>
        /// Set in OnApplyTemplate and cleared in Dispose; it tells both whether FinalizeUI has UI
        /// to release.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// The theme is resolved on first access. Dispose sets the lazy holder to null, so Theme is
        /// only usable before disposal.
        /// </summary>
        internal ThemeEx Theme => _getThemeFunc.Value;

        #endregion fields

        /// <summary>
        /// Displays data in a simple row-and-column format.
        /// </summary>
        public C1GridControl()
        {
            // The Lazy defers ThemeEx.ForContext until Theme is first read, rather than resolving
            // it during construction.
            _getThemeFunc = new Lazy<ThemeEx>(() => ThemeEx.ForContext(this));
            SA3.LicenseHelper.Validate(typeof(C1GridControl), this);
            // The model is set up before any template is applied and is released by FinalizeModel
            // in Dispose.
            InitializeModel();
        }

        #region impl

        #region private

        public override void OnApplyTemplate()
        {
            // A template can be applied more than once, so UI built for the previous template is
            // finalized before the new one is set up.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();

            // The flag is set before InitializeUI runs, so the next template change or Dispose
            // will finalize this UI.
            IsUIInitialized = true;

            InitializeUI();
        }

        protected override void Dispose(bool disposing)
        {
            // The IsDisposed guard makes a second Dispose skip the cleanup, while the base Dispose
            // is still called every time.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // FinalizeUI is skipped when no template was ever applied, since InitializeUI
                    // never ran.
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }

                    FinalizeModel();

                    // The theme is disposed only if it was actually created, so disposal does not
                    // force a theme lookup just to dispose it.
                    if (_getThemeFunc != null && _getThemeFunc.IsValueCreated)
                    {
                        _getThemeFunc.Value.Dispose();
                    }
                    _getThemeFunc = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion private

        #region internal/protexted

        public void UpdateMouseOver(GridControlRange range)
        {
            // A null range stands for the whole grid, so every panel refreshes its visible part.
            range = range ?? this.Adapter.FullRange;

            // Each panel refreshes only the part of the range that overlaps its DisplayRange, and
            // a null intersection means no overlap, so that panel is skipped. Panels that are null
            // are skipped.
            if (this.ContentPanel != null)
            {
                var intersect = range.Intersection(this.ContentPanel.DisplayRange);
                if (intersect != null)
                {
                    this.ContentPanel.UpdateMouseOver(intersect);
                }
            }
            if (this.TopLeftPanel != null)
            {
                var intersect = range.Intersection(this.TopLeftPanel.DisplayRange);
                if (intersect != null)
                {
                    this.TopLeftPanel.UpdateMouseOver(intersect);
                }
            }
            if (this.TopPanel != null)
            {
                var intersect = range.Intersection(this.TopPanel.DisplayRange);
                if (intersect != null)
                {
                    this.TopPanel.UpdateMouseOver(intersect);
                }
            }
            if (this.LeftPanel != null)
            {
                var intersect = range.Intersection(this.LeftPanel.DisplayRange);
                if (intersect != null)
                {
                    this.LeftPanel.UpdateMouseOver(intersect);
                }
            }
            if (this.BottomPanel != null)
            {
                var intersect = range.Intersection(this.BottomPanel.DisplayRange);
                if (intersect != null)
                {
                    this.BottomPanel.UpdateMouseOver(intersect);
                }
            }
            if (this.BottomLeftPanel != null)
            {
                var intersect = range.Intersection(this.BottomLeftPanel.DisplayRange);
                if (intersect != null)
                {
                    this.BottomLeftPanel.UpdateMouseOver(intersect);
                }
            }
            if (this.TopRightPanel != null)
            {
                var intersect = range.Intersection(this.TopRightPanel.DisplayRange);
                if (intersect != null)
                {
                    this.TopRightPanel.UpdateMouseOver(intersect);
                }
            }
            if (this.RightPanel != null)
            {
                var intersect = range.Intersection(this.RightPanel.DisplayRange);
                if (intersect != null)
                {
                    this.RightPanel.UpdateMouseOver(intersect);
                }
            }
            if (this.BottomRightPanel != null)
            {
                var intersect = range.Intersection(this.BottomRightPanel.DisplayRange);
                if (intersect != null)
                {
                    this.BottomRightPanel.UpdateMouseOver(intersect);
                }
            }
        }

        #region printing

        /// <summary>
        /// Creates a list of horizontal and vertical breaks for printing with the specified zoom.
        /// </summary>
        /// <param name="printRange">The print range.</param>
        /// <param name="scaleMode">The scale mode.</param>
        /// <param name="pageSize">The page size.</param>
        /// <param name="zoom">The zoom value.</param>
        /// <param name="rowBreaks">The vertical page breaks (row indices) will be stored in this list.</param>
        /// <param name="colBreaks">The horizontal page breaks (column indices) will be stored in this list.</param>
        internal void GetPageBreaks(GridControlRange printRange, GridScaleMode scaleMode, Size pageSize, double zoom, List<int> rowBreaks, List<int> colBreaks)
        {
            // Breaks are measured against the page enlarged by zoom. For example, zoom 2 on a
            // 500-wide page fits 1000 units of grid content, which GetPageImage later scales back
            // down by 1/zoom.
            var zoomPageWidth = pageSize.Width * zoom;
            var zoomPageHeight = pageSize.Height * zoom;

            // The row loop below runs only when horIterCondition holds (ActualSize, PageWidth or
            // Selection), and the column loop only when verIterCondition holds (ActualSize or
            // Selection). Otherwise, such as in SinglePage, no breaks are found and only the range
            // end is added.
            var horIterCondition = scaleMode == GridScaleMode.ActualSize || scaleMode == GridScaleMode.PageWidth || scaleMode == GridScaleMode.Selection;
            var verIterCondition =  scaleMode == GridScaleMode.ActualSize || scaleMode == GridScaleMode.Selection;

            // The offset of the first unfrozen row or column equals the total size of the frozen
            // ones. It starts every page's running total because GetPageImage repeats the frozen
            // part on each page.
            var frozenColWidth = Adapter.GetColumnOffset(Adapter.GetFrozenColumns());
            var frozenRowHeight = Adapter.GetRowOffset(Adapter.GetFrozenRows());

            rowBreaks.Clear();
            double totalRowHeight = frozenRowHeight;
            for (int i = printRange.Row; i <= printRange.Row2 && horIterCondition; i++)
            {
                // Frozen rows are skipped because their height is already in frozenRowHeight, but
                // in Selection mode every row in the range is summed.
                if (i >= Adapter.GetFrozenRows() || scaleMode == GridScaleMode.Selection)
                {
                    var rowHeight = Adapter.GetRowRenderHeight(i);
                    totalRowHeight += rowHeight;
                    // Example: page height 300, frozen height 40 and rows of 100 give 140, 240,
                    // then 340, which exceeds 300. The break goes at the previous row, and the
                    // total restarts at 40 + 100 = 140 for the next page.
                    if (totalRowHeight > zoomPageHeight)
                    {
                        // Each break is the index of the last row on a page, and the next page
                        // starts one row after it.
                        rowBreaks.Add(i - 1);
                        totalRowHeight = frozenRowHeight + rowHeight;
                    }
                }
            }
            // The end of the range is added as a final break unless the last break found already
            // equals the grid's last row index, so the list is never empty.
            if (rowBreaks.Count == 0 || rowBreaks[rowBreaks.Count - 1] != Adapter.RowsCount - 1)
            {
                rowBreaks.Add(printRange.Row2);
            }

            colBreaks.Clear();
            double totalColWidth = frozenColWidth;
            for (int j = printRange.Column; j <= printRange.Column2 && verIterCondition; j++)
            {
                // The columns follow the same steps as the rows above, using each column's
                // RenderWidth and the frozen column width.
                if (j >= Adapter.GetFrozenColumns() || scaleMode == GridScaleMode.Selection)
                {
                    var colWidth = Adapter.GetActualColumnInfo(j).RenderWidth;
                    totalColWidth += colWidth;
                    if (totalColWidth > zoomPageWidth)
                    {
                        colBreaks.Add(j - 1);
                        totalColWidth = frozenColWidth + colWidth;
                    }
                }
            }
            // As with rows, the range's last column closes the final page unless the last break
            // already equals the grid's last column index.
            if (colBreaks.Count == 0 || colBreaks[colBreaks.Count - 1] != Adapter.ColumnsCount - 1)
            {
                colBreaks.Add(printRange.Column2);
            }
        }

        /// <summary>
        /// Returns the zoom value to print with.
        /// </summary>
        /// <param name="scaleMode">The scale mode.</param>
        /// <param name="pageSize">The size of the page.</param>
        protected double GetZoom(GridScaleMode scaleMode, Size pageSize)
        {
            // ActualSize and Selection always print at scale 1, as does an empty page size, which
            // has no dimensions to divide by.
            if (scaleMode == GridScaleMode.ActualSize || scaleMode == GridScaleMode.Selection || pageSize.IsEmpty)
            {
                return 1;
            }

            // The extent is measured over the whole grid, not the print range, so the zoom fits
            // all rows and columns.
            var rng = new GridControlRange(0, 0, Adapter.RowsCount, Adapter.ColumnsCount);
            var contentSize = Adapter.GetDesiredExtentSize(rng);
            var zoom = 1.0;
            // SinglePage takes the larger of the width and height ratios so the content fits both
            // ways. For example, 1200×900 content on a 600×600 page gives ratios 2 and 1.5, so the
            // zoom is 2.
            if (scaleMode == GridScaleMode.SinglePage)
            {
                var zoomContentHeight = contentSize.Width / pageSize.Width;
                var zoomContentWidth = contentSize.Height / pageSize.Height;
                var zoom1 = Math.Max(zoomContentWidth, zoomContentHeight);

                // Only ratios above 1 are used, so content smaller than the page prints at scale 1
                // and is never enlarged.
                if (zoom1 > 1)
                {
                    zoom = zoom1;
                }
            }
            else
            {
                // Other modes, such as PageWidth, fit the width only, and rows are then split over
                // several pages by GetPageBreaks.
                var z = contentSize.Width / pageSize.Width;
                if (z > 1)
                {
                    zoom = z;
                }
            }

            return zoom;
        }

        /// <summary>
        /// Returns the root visuals of each page created for the rang with the specified scaling properties.
        /// </summary>
        /// <param name="range">The range to create its pages.</param>
        /// <param name="scaleMode">The scale mode.</param>
        /// <param name="contentSize">The size of the page on which the range would be printed.</param>
        /// <param name="maxPages">The maximum pages count to return.</param>
        public List<FrameworkElement> GetPageImages(GridControlRange range, GridScaleMode scaleMode, Size contentSize, int maxPages)
        {
            // The zoom must be known before the breaks are found, because GetPageBreaks measures
            // rows and columns against the page size multiplied by zoom.
            var zoom = GetZoom(scaleMode, contentSize);

            var rowBreaks = new List<int>();
            var colBreaks = new List<int>();
            GetPageBreaks(range, scaleMode, contentSize, zoom, rowBreaks, colBreaks);

            return GetPageImages(range, contentSize, maxPages, zoom, rowBreaks, colBreaks);
        }

        /// <summary>
        /// Returns the root visuals of each page created for the rang with the specified scaling properties.
        /// </summary>
        /// <param name="rng">The range to create its pages.</param>
        /// <param name="contentSize">The size of the page on which the range would be printed.</param>
        /// <param name="maxPages">The maximum pages count to return.</param>
        /// <param name="zoom">The zoom value to scale the elements by.</param>
        /// <param name="rowBreaks">The vertical page breaks (row indices in <paramref name="rng"/>).</param>
        /// <param name="colBreaks">The horizontal page breaks (column indices in <paramref name="rng"/>).</param>
        internal List<FrameworkElement> GetPageImages(GridControlRange rng, Size contentSize, int maxPages, double zoom, List<int> rowBreaks, List<int> colBreaks)
        {
            var zoomPageHeight = contentSize.Height * zoom;
            var zoomPageWidth = contentSize.Width * zoom;

            var frozenTop = Adapter.GetFrozenRows();
            var frozenLeft = Adapter.GetFrozenColumns();

            var result = new List<FrameworkElement>();

            // Pages are produced in row-major order: every column strip of the first row band,
            // then the next band. Once maxPages is reached, the inner loop adds nothing further.
            for (int i = 0; i < rowBreaks.Count; i++)
            {
                for (int j = 0; j < colBreaks.Count && result.Count < maxPages; j++)
                {
                    // A page starts at the range start or one past the previous break. For
                    // example, with the range starting at row 0 and breaks 9 and 19, the pages
                    // cover rows 0–9 and 10–19.
                    var offsetTop = i == 0 ? rng.Row : rowBreaks[i - 1] + 1;
                    var top = rowBreaks[i];

                    var offsetLeft = j == 0 ? rng.Column : colBreaks[j - 1] + 1;
                    var left = colBreaks[j];

                    // The last two arguments are counts, so break 9 after start 0 gives 10 rows.
                    var pageRange = new GridControlRange(offsetTop, offsetLeft, top + 1 - offsetTop, left + 1 - offsetLeft);
                    var img = GetPageImage(pageRange, zoomPageWidth, zoomPageHeight, zoom, frozenTop, frozenLeft);
                    result.Add(img);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the root visual of the page created for the <paramref name="range"/> with the specified zoom value.
        /// </summary>
        /// <param name="range">The range to print.</param>
        /// <param name="zoomPageWidth">The zoom page width.</param>
        /// <param name="zoomPageHeight">The zoom page height.</param>
        /// <param name="zoom">The zoom value to scale the elements by.</param>
        /// <param name="frozenRowsCount">The frozen rows count.</param>
        /// <param name="frozenColumnsCount">The frozen columns count.</param>
        internal FrameworkElement GetPageImage(GridControlRange range, double zoomPageWidth, double zoomPageHeight, double zoom, int frozenRowsCount, int frozenColumnsCount)
        {
            // The top band shows the frozen rows above this page's columns. With no frozen rows it
            // has zero rows but is still created and placed.
            var pnl = GetCellsPanelForPrinting();
            pnl.Viewport = new Rect(0, 0, zoomPageWidth, zoomPageHeight);
            pnl.DisplayRange = new GridControlRange(0, range.Column, frozenRowsCount, range.ColumnsCount);
            pnl.UpdateLayout();
            pnl.Arrange(new Rect(0, 0, zoomPageWidth, zoomPageHeight));
            pnl.HorizontalAlignment = HorizontalAlignment.Left;
            pnl.VerticalAlignment = VerticalAlignment.Top;

            GridControlPanel pnl11 = null;
            GridControlPanel pnl21 = null;

            // With frozen columns, two more panels are created: the frozen corner (pnl11) and the
            // frozen columns beside this page's rows (pnl21).
            if (frozenColumnsCount > 0)
            {
                pnl11 = GetCellsPanelForPrinting();
                pnl11.Viewport = new Rect(0, 0, zoomPageWidth, zoomPageHeight);
                pnl11.DisplayRange = new GridControlRange(0, 0, frozenRowsCount, frozenColumnsCount);
                pnl11.UpdateLayout();
                pnl11.Arrange(new Rect(0, 0, zoomPageWidth, zoomPageHeight));
                pnl11.HorizontalAlignment = HorizontalAlignment.Left;
                pnl11.VerticalAlignment = VerticalAlignment.Top;

                pnl21 = GetCellsPanelForPrinting();
                pnl21.Viewport = new Rect(0, 0, zoomPageWidth, zoomPageHeight);
                pnl21.DisplayRange = new GridControlRange(range.Row, 0, range.RowsCount, frozenColumnsCount);
                pnl21.UpdateLayout();
                pnl21.Arrange(new Rect(0, 0, zoomPageWidth, zoomPageHeight));
                pnl21.HorizontalAlignment = HorizontalAlignment.Left;
                pnl21.VerticalAlignment = VerticalAlignment.Top;
            }

            // This panel holds the page's own cells.
            var pnl22 = GetCellsPanelForPrinting();
            pnl22.Viewport = new Rect(0, 0, zoomPageWidth, zoomPageHeight);
            pnl22.DisplayRange = range;
            pnl22.UpdateLayout();
            pnl22.Arrange(new Rect(0, 0, zoomPageWidth, zoomPageHeight));
            pnl22.HorizontalAlignment = HorizontalAlignment.Left;
            pnl22.VerticalAlignment = VerticalAlignment.Top;

            // The layout uses Auto sizing for the first row and column, which hold the frozen
            // parts, and Star sizing for the page cells. FlowDirection is copied so right-to-left
            // grids keep their layout on paper.
            var grd = new System.Windows.Controls.Grid() { FlowDirection = FlowDirection };
            grd.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            grd.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });

            if (frozenColumnsCount > 0)
            {
                grd.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                grd.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

                System.Windows.Controls.Grid.SetRow(pnl11, 0); System.Windows.Controls.Grid.SetColumn(pnl11, 0);
                System.Windows.Controls.Grid.SetRow(pnl, 0); System.Windows.Controls.Grid.SetColumn(pnl, 1);
                System.Windows.Controls.Grid.SetRow(pnl21, 1); System.Windows.Controls.Grid.SetRow(pnl22, 1);
                System.Windows.Controls.Grid.SetColumn(pnl21, 0); System.Windows.Controls.Grid.SetColumn(pnl22, 1);
                grd.AddChild(pnl11);
                grd.AddChild(pnl);
                grd.AddChild(pnl21);
                grd.AddChild(pnl22);
            }
            else
            {
                // Without frozen columns, there is a single column: the frozen-row band goes above
                // the page cells.
                System.Windows.Controls.Grid.SetRow(pnl, 0); System.Windows.Controls.Grid.SetRow(pnl22, 1);
                grd.AddChild(pnl);
                grd.AddChild(pnl22);
            }

            // The wrapper copies the control's background, foreground and font settings, so the
            // cells inherit the grid's look even though they are built outside the control.
            var wrp = new C1Border() { Content = grd };
            wrp.Background = Background;
            wrp.Foreground = Foreground;
            wrp.FontFamily = FontFamily;
            wrp.FontSize = FontSize;
            wrp.FontStyle = FontStyle;
            wrp.FontWeight = FontWeight;
            wrp.FontStretch = FontStretch;
            wrp.HorizontalAlignment = HorizontalAlignment.Left;
            wrp.VerticalAlignment = VerticalAlignment.Top;
            // Layout is done at the zoomed page size, and this transform shrinks it back. For
            // example, zoom 2 turns a 1200-wide layout into 600.
            wrp.RenderTransform = new ScaleTransform() { ScaleX = 1 / zoom, ScaleY = 1 / zoom };

            // Layout is run here so the page is already measured and arranged at the zoomed size
            // when it is returned.
            wrp.UpdateLayout();
            wrp.Arrange(new Rect(0, 0, zoomPageWidth, zoomPageHeight));

            return wrp;
        }

        /// <summary>
        /// Print panels are read-only, show no selection and have SaveCellsDesiredSize turned off.
        /// Each one is recorded so DisposePrintingCellsPanel can release it later.
        /// </summary>
        private GridControlPanel GetCellsPanelForPrinting()
        {
            GridControlPanel prnPnl = new GridControlPanel(this);
            prnPnl.FlowDirection = FlowDirection;
            prnPnl.SaveCellsDesiredSize = false;
            prnPnl.IsReadOnly = true;
            prnPnl.ApplySelection = false;
            _createdCellsPanel.Add(prnPnl);
            return prnPnl;
        }

        /// <summary>
        /// Each panel is detached from its parent, refreshed with a null argument and unlinked from
        /// the grid, and then the list is emptied. The page visuals returned earlier contain these
        /// panels, so this call comes after they have been used.
        /// </summary>
        internal void DisposePrintingCellsPanel()
        {
            foreach (var item in _createdCellsPanel)
            {
                item.RemoveFromParent();
                item.Refresh(null, true);
                item.Grid = null;
            }
            _createdCellsPanel.Clear();
        }
         
        /// <summary>
        /// Returns the range to print.
        /// </summary>
        /// <param name="scaleMode">The scale mode.</param>
        internal GridControlRange GetPrintRange(GridScaleMode scaleMode)
        {
            // In Selection mode the current selection is printed. With no selection, the result is
            // a range at the origin with zero rows and zero columns.
            if (scaleMode == GridScaleMode.Selection)
            {
                var s = Selection;
                return s ?? new GridControlRange(0, 0, 0, 0);
            }
            // Otherwise only the unfrozen part is returned. For example, 100 rows with 2 frozen
            // start at row 2 and span 98 rows, and GetPageImage adds the frozen rows and columns
            // back to each page.
            return new GridControlRange(
                Adapter.GetFrozenRows(),
                Adapter.GetFrozenColumns(),
                Adapter.RowsCount - Adapter.GetFrozenRows(),
                Adapter.ColumnsCount - Adapter.GetFrozenColumns());
        }
        #endregion printing
        #endregion internal/protexted

        #endregion impl
    }
}
