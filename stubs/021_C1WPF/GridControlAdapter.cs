// Stand-in for C1.WPF.Grid's GridControlAdapter, which no file of the grid parts holds: what a
// C1GridControl shows, in view indexes. The base holds the sizes of the rows and columns (each
// row's and column's info: a fixed, automatic or star size with its limits and visibility),
// lays them out (offsets, extents, the row or column at a position, the cells in a viewport;
// star columns share the viewport width left over, automatic ones take the largest size their
// cells asked for), raises the row and column changes, and routes the cell, selection, edit,
// drag, resize and input calls to the grid control; GridAdapter overrides the rest for FlexGrid.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridControlAdapter
    {
        private const double DefaultColumnWidth = 64d;
        private const double DefaultRowHeight = 32d;

        private readonly Dictionary<int, double> _desiredColumnWidths = new Dictionary<int, double>();
        private readonly Dictionary<int, double> _desiredRowHeights = new Dictionary<int, double>();
        private Layout _columns;
        private Layout _rows;

        /// <summary>
        /// The size of a column: its width (fixed, automatic or star), limits and visibility, and
        /// the width it is laid out with.
        /// </summary>
        public class ColumnInfo
        {
            public ColumnInfo(GridLength width, double minWidth, double maxWidth, bool isVisible)
            {
                Width = width;
                MinWidth = minWidth;
                MaxWidth = maxWidth;
                IsVisible = isVisible;
            }

            public GridLength Width { get; }

            public double MinWidth { get; }

            public double MaxWidth { get; }

            public bool IsVisible { get; }

            /// <summary>
            /// The width the column is laid out with (0 when hidden).
            /// </summary>
            public double RenderWidth { get; internal set; }
        }

        /// <summary>
        /// The size of a row: its height (fixed, automatic or star), limits and visibility, and
        /// the height it is laid out with.
        /// </summary>
        public class RowInfo
        {
            public RowInfo(GridLength height, double minHeight, double maxHeight, bool isVisible)
            {
                Height = height;
                MinHeight = minHeight;
                MaxHeight = maxHeight;
                IsVisible = isVisible;
            }

            public GridLength Height { get; }

            public double MinHeight { get; }

            public double MaxHeight { get; }

            public bool IsVisible { get; }

            /// <summary>
            /// The height the row is laid out with (0 when hidden).
            /// </summary>
            public double RenderHeight { get; internal set; }
        }

        /// <summary>
        /// The grid control this adapter serves.
        /// </summary>
        public C1GridControl Grid { get; internal set; }

        public event EventHandler<GridControlAdapterNotifyChange> RowsChanging;

        public event EventHandler<GridControlAdapterNotifyChange> RowsChanged;

        public event EventHandler<GridControlAdapterNotifyChange> ColumnsChanging;

        public event EventHandler<GridControlAdapterNotifyChange> ColumnsChanged;

        #region structure

        public virtual int RowsCount => 0;

        public virtual int ColumnsCount => 0;

        public GridControlRange FullRange => new GridControlRange(0, 0, RowsCount, ColumnsCount);

        /// <summary>
        /// The cells that the cursor and the selection may reach.
        /// </summary>
        public virtual GridControlRange NavigableRange => FullRange;

        public bool IsValidRange(GridControlRange range)
        {
            return range != null && range.Row >= 0 && range.Column >= 0 && range.Row2 < RowsCount && range.Column2 < ColumnsCount;
        }

        public virtual ColumnInfo GetDefaultColumn()
        {
            return new ColumnInfo(new GridLength(DefaultColumnWidth), 0d, double.PositiveInfinity, true);
        }

        public virtual RowInfo GetDefaultRow()
        {
            return new RowInfo(new GridLength(DefaultRowHeight), 0d, double.PositiveInfinity, true);
        }

        public ColumnInfo DefaultColumn => GetDefaultColumn();

        public RowInfo DefaultRow => GetDefaultRow();

        protected internal virtual ColumnInfo GetColumnInfo(int column) => DefaultColumn;

        protected internal virtual RowInfo GetRowInfo(int row) => DefaultRow;

        public ColumnInfo GetActualColumnInfo(int column)
        {
            var info = GetColumnInfo(column);
            info.RenderWidth = GetColumnRenderWidth(column);
            return info;
        }

        public RowInfo GetActualRowInfo(int row)
        {
            var info = GetRowInfo(row);
            info.RenderHeight = GetRowRenderHeight(row);
            return info;
        }

        #endregion

        #region layout

        /// <summary>
        /// Sizes laid out for one axis, with their running offsets; rebuilt when the sizes, the
        /// count or the viewport change.
        /// </summary>
        private sealed class Layout
        {
            public double[] Sizes;
            public double[] Offsets;
            public double Viewport;
        }

        private double ViewportLength(bool columns)
        {
            if (Grid == null)
                return 0d;
            var zoom = Grid.ZoomScale > 0 ? Grid.ZoomScale : 1d;
            return (columns ? Grid.ViewportWidth : Grid.ViewportHeight) / zoom;
        }

        private Layout GetLayout(bool columns)
        {
            var count = columns ? ColumnsCount : RowsCount;
            var viewport = ViewportLength(columns);
            var layout = columns ? _columns : _rows;
            if (layout != null && layout.Sizes.Length == count && layout.Viewport == viewport)
                return layout;

            var sizes = new double[count];
            var stars = new double[count];
            var mins = new double[count];
            var maxs = new double[count];
            double fixedTotal = 0d, starTotal = 0d;
            for (int i = 0; i < count; i++)
            {
                GridLength length;
                bool visible;
                if (columns)
                {
                    var info = GetColumnInfo(i);
                    length = info.Width; visible = info.IsVisible; mins[i] = info.MinWidth; maxs[i] = info.MaxWidth;
                }
                else
                {
                    var info = GetRowInfo(i);
                    length = info.Height; visible = info.IsVisible; mins[i] = info.MinHeight; maxs[i] = info.MaxHeight;
                }
                if (!visible)
                    continue;
                if (length.IsStar)
                {
                    stars[i] = length.Value;
                    starTotal += length.Value;
                    continue;
                }
                var desired = columns ? _desiredColumnWidths : _desiredRowHeights;
                double size;
                if (length.IsAuto || double.IsNaN(length.Value))
                    size = desired.TryGetValue(i, out var d) ? d : (columns ? DefaultColumn.Width.Value : DefaultRow.Height.Value);
                else
                    size = length.Value;
                sizes[i] = Clamp(size, mins[i], maxs[i]);
                fixedTotal += sizes[i];
            }
            if (starTotal > 0d)
            {
                var left = Math.Max(0d, viewport - fixedTotal);
                for (int i = 0; i < count; i++)
                {
                    if (stars[i] > 0d)
                        sizes[i] = Clamp(left * stars[i] / starTotal, mins[i], maxs[i]);
                }
            }
            var offsets = new double[count + 1];
            for (int i = 0; i < count; i++)
                offsets[i + 1] = offsets[i] + sizes[i];

            layout = new Layout { Sizes = sizes, Offsets = offsets, Viewport = viewport };
            if (columns)
                _columns = layout;
            else
                _rows = layout;
            return layout;
        }

        private static double Clamp(double value, double min, double max)
        {
            if (double.IsNaN(value) || value < 0d)
                value = 0d;
            if (!double.IsNaN(min) && value < min)
                value = min;
            if (!double.IsNaN(max) && value > max)
                value = max;
            return value;
        }

        private static double Offset(Layout layout, int index)
        {
            var count = layout.Sizes.Length;
            if (index <= 0)
                return 0d;
            return index >= count ? layout.Offsets[count] : layout.Offsets[index];
        }

        /// <summary>
        /// Drops the laid-out sizes; the next query lays the rows or columns out again.
        /// </summary>
        private void InvalidateLayout(bool columns)
        {
            if (columns)
                _columns = null;
            else
                _rows = null;
        }

        public double GetColumnRenderWidth(int column)
        {
            var layout = GetLayout(true);
            return column >= 0 && column < layout.Sizes.Length ? layout.Sizes[column] : 0d;
        }

        public double GetRowRenderHeight(int row)
        {
            var layout = GetLayout(false);
            return row >= 0 && row < layout.Sizes.Length ? layout.Sizes[row] : 0d;
        }

        /// <summary>
        /// The offset of <paramref name="column"/> from the first column.
        /// </summary>
        public double GetColumnOffset(int column) => Offset(GetLayout(true), column);

        /// <summary>
        /// The width of the columns from <paramref name="start"/> up to <paramref name="end"/>
        /// (excluded); negative when end comes first.
        /// </summary>
        public double GetColumnOffset(int start, int end)
        {
            var layout = GetLayout(true);
            return Offset(layout, end) - Offset(layout, start);
        }

        public double GetRowOffset(int row) => Offset(GetLayout(false), row);

        public double GetRowOffset(int start, int end)
        {
            var layout = GetLayout(false);
            return Offset(layout, end) - Offset(layout, start);
        }

        public double GetExtentWidth(GridControlRange range) =>
            range == null || range.ColumnsCount <= 0 ? 0d : GetColumnOffset(range.Column, range.Column + range.ColumnsCount);

        public double GetExtentHeight(GridControlRange range) =>
            range == null || range.RowsCount <= 0 ? 0d : GetRowOffset(range.Row, range.Row + range.RowsCount);

        public Size GetExtentSize(GridControlRange range) => new Size(GetExtentWidth(range), GetExtentHeight(range));

        /// <summary>
        /// The size the range asks for: automatic rows and columns at the size their cells asked
        /// for.
        /// </summary>
        public Size GetDesiredExtentSize(GridControlRange range) => GetExtentSize(range);

        /// <summary>
        /// The row of <paramref name="range"/> at <paramref name="position"/>, measured from the
        /// range's first row; with <paramref name="floor"/> a position between two rows gives the
        /// first, otherwise the second. Positions outside the range give its first or last row.
        /// </summary>
        public int GetRowAtPosition(GridControlRange range, double position, bool floor)
        {
            return GetAtPosition(GetLayout(false), range.Row, range.RowsCount, position, floor);
        }

        public int GetColumnAtPosition(GridControlRange range, double position, bool floor)
        {
            return GetAtPosition(GetLayout(true), range.Column, range.ColumnsCount, position, floor);
        }

        private static int GetAtPosition(Layout layout, int start, int count, double position, bool floor)
        {
            if (count <= 0)
                return start;
            var absolute = Offset(layout, start) + position;
            int lo = start, hi = start + count - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (Offset(layout, mid) <= absolute)
                    lo = mid;
                else
                    hi = mid - 1;
            }
            if (!floor && lo < start + count - 1 && Offset(layout, lo) < absolute)
                lo++;
            return lo;
        }

        /// <summary>
        /// The cells of <paramref name="displayRange"/> that lie in <paramref name="viewport"/>,
        /// given relative to the range's first cell.
        /// </summary>
        public GridControlRange GetCellsInViewport(GridControlRange displayRange, Rect viewport)
        {
            if (displayRange == null || displayRange.IsEmpty || viewport.IsEmpty)
                return new GridControlRange(displayRange?.Row ?? 0, displayRange?.Column ?? 0, 0, 0);
            var row = GetRowAtPosition(displayRange, viewport.Top, true);
            var row2 = GetRowAtPosition(displayRange, viewport.Bottom, true);
            var column = GetColumnAtPosition(displayRange, viewport.Left, true);
            var column2 = GetColumnAtPosition(displayRange, viewport.Right, true);
            return new GridControlRange(row, column, row2 - row + 1, column2 - column + 1);
        }

        #endregion

        #region changes

        public void OnRowsChanging(GridControlAdapterNotifyChange change)
        {
            RowsChanging?.Invoke(this, change);
        }

        public void OnRowsChanged(GridControlAdapterNotifyChange change)
        {
            InvalidateLayout(false);
            if (change.Action == GridControlAdapterNotifyChangeAction.Reset)
                _desiredRowHeights.Clear();
            RowsChanged?.Invoke(this, change);
        }

        public void OnColumnsChanging(GridControlAdapterNotifyChange change)
        {
            ColumnsChanging?.Invoke(this, change);
        }

        public void OnColumnsChanged(GridControlAdapterNotifyChange change)
        {
            InvalidateLayout(true);
            if (change.Action == GridControlAdapterNotifyChangeAction.Reset)
                _desiredColumnWidths.Clear();
            ColumnsChanged?.Invoke(this, change);
        }

        /// <summary>
        /// Tells the grid control that the number of frozen rows changed.
        /// </summary>
        public void OnFrozenRowsChanged()
        {
            Grid?.OnFrozenColumnsOrRowsChanged();
        }

        public void OnFrozenColumnsChanged()
        {
            Grid?.OnFrozenColumnsOrRowsChanged();
        }

        #endregion

        #region cells

        public virtual bool IsTopFreezingSeparatorVisible() => false;

        public virtual bool IsLeftFreezingSeparatorVisible() => false;

        public virtual bool IsBottomFreezingSeparatorVisible() => false;

        public virtual bool IsRightFreezingSeparatorVisible() => false;

        public virtual int GetFrozenColumns() => 0;

        public virtual int GetFrozenRightColumns() => 0;

        public virtual int GetFrozenRows() => 0;

        public virtual int GetFrozenBottomRows() => 0;

        /// <summary>
        /// Whether the size that the cells of <paramref name="range"/> ask for sizes their
        /// automatic row and column.
        /// </summary>
        protected internal virtual bool SaveDesiredCellSize(GridControlRange range) => false;

        /// <summary>
        /// Keeps the size a cell asked for, for its automatic row and column; a larger size lays
        /// them out again. Returns whether it did.
        /// </summary>
        internal bool SaveDesiredCellSize(GridControlRange range, Size size)
        {
            var laidOut = false;
            if (range.ColumnsCount == 1 && (!_desiredColumnWidths.TryGetValue(range.Column, out var width) || width < size.Width))
            {
                _desiredColumnWidths[range.Column] = size.Width;
                InvalidateLayout(true);
                laidOut = true;
            }
            if (range.RowsCount == 1 && (!_desiredRowHeights.TryGetValue(range.Row, out var height) || height < size.Height))
            {
                _desiredRowHeights[range.Row] = size.Height;
                InvalidateLayout(false);
                laidOut = true;
            }
            return laidOut;
        }

        /// <summary>
        /// The merged range that holds <paramref name="range"/>; the range itself when nothing is
        /// merged.
        /// </summary>
        protected internal virtual GridControlRange GetMergedRange(GridControlRange range) => range;

        public virtual void PrepareCell(GridControlRange range, GridControlCellView cell, Thickness internalBorders)
        {
        }

        /// <summary>
        /// The kind of cell view that shows <paramref name="range"/>; cells of one kind are
        /// reused for each other.
        /// </summary>
        public virtual object GetCellKind(GridControlRange range) => null;

        public virtual GridControlCellView CreateCell(GridControlRange range, object cellKind) => new GridControlCellView();

        public virtual void BindCell(GridControlRange range, GridControlCellView cell)
        {
        }

        public virtual void UnbindCell(GridControlRange range, GridControlCellView cell)
        {
        }

        public virtual string GetCellText(GridControlRange range) => string.Empty;

        public virtual void SetCellValue(GridControlRange range, object value)
        {
        }

        #endregion

        #region selection

        public virtual bool IsSelectionEnabled => true;

        public virtual bool IsCellSelection => true;

        public virtual bool IsColumnSelection => false;

        public virtual bool IsRowSelection => false;

        public virtual bool IsMultipleSelection => true;

        public virtual bool IsMultiRangeSelection => false;

        /// <summary>
        /// The range that selecting <paramref name="range"/> selects.
        /// </summary>
        public virtual GridControlRange GetSelectionRange(GridControlRange range) => range;

        /// <summary>
        /// How many selected ranges hold <paramref name="range"/>.
        /// </summary>
        public virtual int GetSelectedTimes(GridControlRange range)
        {
            var selectedRanges = Grid?.SelectedRanges;
            if (selectedRanges == null || range == null)
                return 0;
            int times = 0;
            foreach (var selected in selectedRanges)
            {
                if (selected != null && selected.Intersects(range))
                    times++;
            }
            return times;
        }

        /// <summary>
        /// Redraws the cells of the ranges whose selection changed.
        /// </summary>
        public virtual void RefreshSelectedRanges(IReadOnlyList<GridControlRange> ranges)
        {
            if (Grid == null || ranges == null)
                return;
            foreach (var range in ranges)
            {
                if (range != null)
                    Grid.Refresh(range, false);
            }
        }

        protected internal virtual void ApplySelectionState(GridControlRange range, GridControlCellView cell)
        {
            cell.SelectedTimes = GetSelectedTimes(range);
        }

        protected internal virtual void OnSelectionChanging(GridControlSelectionEventArgs e) => Grid?.OnSelectionChanging(e);

        protected internal virtual void OnSelectionChanged(GridControlSelectionEventArgs e) => Grid?.OnSelectionChanged(e);

        protected internal virtual void OnCursorChanging(GridControlRangeEventArgs e) => Grid?.OnCursorChanging(e);

        protected internal virtual void OnCursorChanged(GridControlRangeEventArgs e) => Grid?.OnCursorChanged(e);

        #endregion

        #region edit

        public virtual bool AllowEditing(GridControlRange range) => false;

        public virtual FrameworkElement CreateCellEditor(GridControlRange range) => null;

        public virtual void OnEditEnded(GridControlRange range, FrameworkElement editor, bool editCancelled)
        {
        }

        protected internal virtual void OnBeginningEdit(GridControlEditEventArgs e) => Grid?.OnBeginningEdit(e);

        protected internal virtual void OnPrepareCellForEdit(GridControlEditEventArgs e) => Grid?.OnPrepareCellForEdit(e);

        protected internal virtual void OnCellEditEnding(GridControlEditEventArgs e) => Grid?.OnCellEditEnding(e);

        protected internal virtual void OnCellEditEnded(GridControlEditEventArgs e) => Grid?.OnCellEditEnded(e);

        #endregion

        #region drag and drop

        protected internal virtual bool CanDragColumn(int row, int column) => false;

        protected internal virtual bool CanDragRow(int row, int column) => false;

        protected internal virtual bool CanDropColumn(int from, int to) => false;

        protected internal virtual bool CanDropRow(int from, int to) => false;

        protected internal virtual Task DropColumnAsync(int from, int to) => Task.CompletedTask;

        protected internal virtual Task DropRowAsync(int from, int to) => Task.CompletedTask;

        #endregion

        #region resize

        protected internal virtual bool CanSetColumnWidth(int row, int column) => false;

        protected internal virtual bool CanSetRowHeight(int row, int column) => false;

        protected internal virtual void SetColumnWidth(int column, double width)
        {
        }

        protected internal virtual void SetRowHeight(int row, double height)
        {
        }

        protected internal virtual void OnResizingColumn(GridControlRangeEventArgs e)
        {
        }

        protected internal virtual void OnResizingRow(GridControlRangeEventArgs e)
        {
        }

        protected internal virtual void OnResizedColumn(GridControlRangeEventArgs e)
        {
        }

        protected internal virtual void OnResizedRow(GridControlRangeEventArgs e)
        {
        }

        protected internal virtual void OnScrollTipShown(ScrollToolTipEventArgs e)
        {
        }

        #endregion

        #region input

        public virtual bool IsMouseOverEnabled => false;

        public virtual GridControlRange GetHoverRange(int hoverRow, int hoverColumn) => new GridControlRange(hoverRow, hoverColumn);

        protected internal virtual void OnCellTapped(GridControlTapEventArgs e) => Grid?.OnCellTapped(e);

        protected internal virtual void OnCellDoubleTapped(GridControlTapEventArgs e) => Grid?.OnCellDoubleTapped(e);

        protected internal virtual void OnCellLongPressed(GridControlTapEventArgs e) => Grid?.OnCellLongPressed(e);

        protected internal virtual void OnCellPointerEntered(GridControlInputEventArgs e) => Grid?.OnCellPointerEntered(e);

        protected internal virtual void OnCellPointerExited(GridControlInputEventArgs e) => Grid?.OnCellPointerExited(e);

        protected internal virtual bool OnKeyDown(KeyEventArgs e) => Grid != null && Grid.HandleKeyDown(e);

        protected internal virtual void OnTextInput(TextCompositionEventArgs e) => Grid?.HandleInput(e);

        #endregion
    }
}
