/*
 * Presents a grid of row and column headers, data cells and footer rows to the generic grid
 * control as one flat space of view indices. The row axis runs column-header rows, then cell rows,
 * then footer rows; the column axis runs row-header columns, then cell columns. Nearly every query
 * or event is converted from view indices to a region plus a local index and handed to the factory
 * at the top of a doubly linked chain of cell factories. Model change notifications travel the
 * other way, turned into view indices before being raised. Chain edits are wrapped in reset
 * notifications for both axes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    internal class GridAdapter : GridControlAdapter
    {
        /// <summary>
        /// Bottom end of the factory chain; the setter links a new bottom in place of the old one.
        /// </summary>
        private GridCellFactory _bottomCellFactory;
        /// <summary>
        /// Head of the chain; every forwarded call goes to this factory, so it must be set before
        /// any query runs.
        /// </summary>
        private GridCellFactory _topCellFactory;

        public GridAdapter(FlexGrid grid)
        {
            Grid = grid;
        }

        public FlexGrid Grid { get; }

        /// <summary>
        /// Replacing the bottom raises Changing resets for both axes, relinks the chain, then
        /// raises the matching Changed resets, so the view rebuilds against the new chain.
        /// </summary>
        public GridCellFactory BottomCellFactory
        {
            get => _bottomCellFactory;
            internal set
            {
                if (_bottomCellFactory != value)
                {
                    OnRowsChanging(GridControlAdapterNotifyChange.CreateResetChange());
                    OnColumnsChanging(GridControlAdapterNotifyChange.CreateResetChange());

                    // The new bottom takes over the old bottom's upward link, so factories pushed
                    // above the old bottom stay in the chain.
                    var previous = _bottomCellFactory?.Previous;
                    _bottomCellFactory = value;
                    _bottomCellFactory.Previous = previous;
                    _bottomCellFactory.Adapter = this;
                    // With nothing above it, the bottom is the only factory, so it also becomes
                    // the top that calls are forwarded to.
                    if (_bottomCellFactory.Previous == null)
                    {
                        _topCellFactory = _bottomCellFactory;
                    }

                    // Points the factory above at the new bottom to close the doubly linked chain
                    // from both sides.
                    if (previous != null)
                    {
                        previous.Next = _bottomCellFactory;
                    }

                    OnRowsChanged(GridControlAdapterNotifyChange.CreateResetChange());
                    OnColumnsChanged(GridControlAdapterNotifyChange.CreateResetChange());
                }
            }
        }

        public GridCellFactory TopCellFactory
        {
            get => _topCellFactory;
            // Assigning a new top also attaches it to this adapter; unequal values only, so
            // reassigning the same factory does nothing.
            private set
            {
                if (_topCellFactory != value)
                {
                    _topCellFactory = value;
                    _topCellFactory.Adapter = this;
                }
            }
        }

        /// <summary>
        /// Unlinks one factory from anywhere in the chain and joins its neighbours. Next is
        /// dereferenced without a check, so the factory being popped must sit above some other
        /// factory.
        /// </summary>
        internal void PopCellFactory(GridLinkedCellFactory cellFactory)
        {
            OnRowsChanging(GridControlAdapterNotifyChange.CreateResetChange());
            OnColumnsChanging(GridControlAdapterNotifyChange.CreateResetChange());
            var next = cellFactory.Next;
            var previous = cellFactory.Previous;
            // A factory with no Previous is the current top, so its Next becomes the new top.
            if (previous != null)
            {
                previous.Next = next;
            }
            else
            {
                _topCellFactory = next;
            }

            next.Previous = previous;
            // Clearing Adapter and both links detaches the popped factory fully, so it no longer
            // references this chain.
            cellFactory.Adapter = null;
            cellFactory.Next = null;
            cellFactory.Previous = null;

            OnRowsChanged(GridControlAdapterNotifyChange.CreateResetChange());
            OnColumnsChanged(GridControlAdapterNotifyChange.CreateResetChange());
        }

        /// <summary>
        /// Places a factory above the current top, so it receives every forwarded call first. The
        /// top must already exist, which means BottomCellFactory has to be assigned before any
        /// push.
        /// </summary>
        internal void PushCellFactory(GridLinkedCellFactory cellFactory)
        {
            OnRowsChanging(GridControlAdapterNotifyChange.CreateResetChange());
            OnColumnsChanging(GridControlAdapterNotifyChange.CreateResetChange());
            cellFactory.Next = _topCellFactory;
            cellFactory.Adapter = this;
            _topCellFactory.Previous = cellFactory;
            _topCellFactory = cellFactory;
            OnRowsChanged(GridControlAdapterNotifyChange.CreateResetChange());
            OnColumnsChanged(GridControlAdapterNotifyChange.CreateResetChange());
        }

        #region Capacity

        /// <summary>
        /// The column axis has no footer band: row-header columns followed by cell columns.
        /// </summary>
        public override int ColumnsCount => CellsColumnsCount + RowHeaderColumnsCount;

        /// <summary>
        /// For example 1 column-header row, 100 cell rows and 1 footer row give 102 view rows.
        /// </summary>
        public override int RowsCount => CellsRowsCount + ColumnHeaderRowsCount + ColumnFooterRowsCount;

        /// <summary>
        /// Every band size is read from the current top factory, so all index conversions in this
        /// class follow the chain's present state.
        /// </summary>
        private int CellsColumnsCount => TopCellFactory.CellsColumnsCount;

        private int CellsRowsCount => TopCellFactory.CellsRowsCount;

        private int RowHeaderColumnsCount => TopCellFactory.RowHeaderColumnsCount;

        private int ColumnHeaderRowsCount => TopCellFactory.ColumnHeaderRowsCount;

        private int ColumnFooterRowsCount => TopCellFactory.ColumnFooterRowsCount;
        #endregion Capacity

        #region Default Structure

        public override ColumnInfo GetDefaultColumn()
        {
            return TopCellFactory.GetDefaultColumn();
        }

        public override RowInfo GetDefaultRow()
        {
            return TopCellFactory.GetDefaultRow();
        }

        /// <summary>
        /// Splits the view column into row header or cell plus a local index before asking the
        /// factory.
        /// </summary>
        protected internal override ColumnInfo GetColumnInfo(int column)
        {
            var (rowColType, col) = ConvertFromViewColumnIndex(column);
            return TopCellFactory.GetColumnInfo(rowColType, col);
        }

        /// <summary>
        /// Splits the view row into header, cell or footer band plus the index within that band.
        /// </summary>
        protected internal override RowInfo GetRowInfo(int row)
        {
            var (rowColType, r) = ConvertFromViewRowIndex(row);
            return TopCellFactory.GetRowInfo(rowColType, r);
        }
        #endregion Default Structure

        #region Logical Cells

        /// <summary>
        /// Starts just past the header rows and header columns and spans only the cell band, so
        /// header and footer rows are left out of keyboard navigation.
        /// </summary>
        public override GridControlRange NavigableRange => new GridControlRange(ColumnHeaderRowsCount, RowHeaderColumnsCount, CellsRowsCount, CellsColumnsCount);

        /// <summary>
        /// Each cell-level call below follows the same pattern: view range to region type plus
        /// model range, then the top factory.
        /// </summary>
        protected internal override bool SaveDesiredCellSize(GridControlRange range)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);
            return TopCellFactory.SaveDesiredCellSize(cellType!.Value, modelRange);
        }

        /// <summary>
        /// A single cell is converted to the model, merged there and converted back to view
        /// indices.
        /// </summary>
        protected internal override GridControlRange GetMergedRange(GridControlRange range)
        {
            if (range.IsSingleCell)
            {
                var (cellType, modelRange) = ConvertToModelRange(range);
                var mergedRange = TopCellFactory.GetMergedRange(cellType!.Value, modelRange);
                return ConvertToViewRange(cellType, mergedRange);
            }
            else
            {
                // For a larger range each cell's merge is unioned in, and the pass repeats while
                // the union keeps growing, since a newly covered cell may belong to a further
                // merge. Example: a range over one cell of a merge spanning two rows grows to both
                // rows, and the next pass also takes in any merge reached by the second row.
                GridControlRange viewRange = range;
                GridControlRange newRange = viewRange;
                do
                {
                    foreach (GridControlRange cell in viewRange.Cells)
                    {
                        GridControlRange singleCellRange = GetMergedRange(cell);
                        newRange = newRange.Union(singleCellRange);
                    }

                    // Stops once a full pass adds nothing, so the result covers every merge that
                    // touches it.
                    if (newRange == viewRange)
                    {
                        break;
                    }

                    viewRange = newRange;
                }
                while (true);

                return viewRange;
            }
        }

        /// <summary>
        /// The freezing separators and frozen counts are passed through unchanged from the top
        /// factory.
        /// </summary>
        public override bool IsTopFreezingSeparatorVisible() => TopCellFactory.IsTopFreezingSeparatorVisible();

        public override bool IsLeftFreezingSeparatorVisible() => TopCellFactory.IsLeftFreezingSeparatorVisible();

        public override bool IsBottomFreezingSeparatorVisible() => TopCellFactory.IsBottomFreezingSeparatorVisible();

        public override bool IsRightFreezingSeparatorVisible() => TopCellFactory.IsRightFreezingSeparatorVisible();

        public override int GetFrozenColumns() => TopCellFactory.GetFrozenColumns();

        public override int GetFrozenRightColumns() => TopCellFactory.GetFrozenRightColumns();

        public override int GetFrozenRows() => TopCellFactory.GetFrozenRows();

        public override int GetFrozenBottomRows() => TopCellFactory.GetFrozenBottomRows();

        /// <summary>
        /// The view is handed over as GridCellView through an as-cast, so a view of another type
        /// arrives at the factory as null.
        /// </summary>
        public override void PrepareCell(GridControlRange range, GridControlCellView cell, Thickness internalBorders)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);
            TopCellFactory.PrepareCell(cellType!.Value, modelRange, cell as GridCellView, internalBorders);
        }
        #endregion Cells

        #region Cell Kind
        /// <summary>
        /// The kind decides which views can be reused for a range; it and the create, bind and
        /// unbind calls below all pass through the same conversion.
        /// </summary>
        public override object GetCellKind(GridControlRange range)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);
            return TopCellFactory.GetCellKind(cellType!.Value, modelRange);
        }

        public override GridControlCellView CreateCell(GridControlRange range, object cellKind)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);

            return TopCellFactory.CreateCell(cellType!.Value, modelRange, cellKind);
        }

        public override void BindCell(GridControlRange range, GridControlCellView cell)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);
            TopCellFactory.BindCell(cellType!.Value, modelRange, cell as GridCellView);
        }

        public override void UnbindCell(GridControlRange range, GridControlCellView cell)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);
            TopCellFactory.UnbindCell(cellType!.Value, modelRange, cell as GridCellView);
        }
        #endregion

        #region Cell Text

        public override string GetCellText(GridControlRange range)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);
            return TopCellFactory.GetCellText(cellType!.Value, modelRange);
        }

        public override void SetCellValue(GridControlRange range, object value)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);
            TopCellFactory.SetCellValue(cellType!.Value, modelRange, value);
        }
        #endregion

        #region Selection
        /// <summary>
        /// Selection modes come from the top factory, so a factory pushed onto the chain can change
        /// how the grid selects.
        /// </summary>
        public override bool IsSelectionEnabled
        {
            get
            {
                return TopCellFactory.IsSelectionEnabled;
            }
        }

        public override bool IsCellSelection => TopCellFactory.IsCellSelection;

        public override bool IsColumnSelection => TopCellFactory.IsColumnSelection;

        public override bool IsRowSelection => TopCellFactory.IsRowSelection;

        public override bool IsMultipleSelection => TopCellFactory.IsMultipleSelection;

        public override bool IsMultiRangeSelection => TopCellFactory.IsMultiRangeSelection;

        /// <summary>
        /// Unlike ApplySelectionState, these selection queries pass view ranges to the factory
        /// without conversion.
        /// </summary>
        public override GridControlRange GetSelectionRange(GridControlRange range) => TopCellFactory.GetSelectionRange(range);

        public override int GetSelectedTimes(GridControlRange range) => TopCellFactory.GetSelectedTimes(range);

        public override void RefreshSelectedRanges(IReadOnlyList<GridControlRange> ranges) => TopCellFactory.RefreshSelectedRanges(ranges);

        /// <summary>
        /// Selection styling is applied per cell using the converted region type and model range.
        /// </summary>
        protected internal override void ApplySelectionState(GridControlRange range, GridControlCellView cell)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);
            TopCellFactory.ApplySelectionState(cellType!.Value, modelRange, cell as GridCellView);
        }

        /// <summary>
        /// Selection and edit event hooks only defer to the base adapter.
        /// </summary>
        protected internal override void OnSelectionChanging(GridControlSelectionEventArgs e)
        {
            base.OnSelectionChanging(e);
        }

        protected internal override void OnSelectionChanged(GridControlSelectionEventArgs e)
        {
            base.OnSelectionChanged(e);
        }
        #endregion Selection

        #region Edit
        /// <summary>
        /// Only data cells can be edited; header, footer and corner regions return false before the
        /// factory is asked.
        /// </summary>
        public override bool AllowEditing(GridControlRange range)
        {
            var (cellType, modelRange) = ConvertToModelRange(range);
            if (cellType != GridCellType.Cell)
            {
                return false;
            }

            return TopCellFactory.AllowEditing(modelRange);
        }

        /// <summary>
        /// The region type is discarded here, so the editor is created from the model range alone;
        /// AllowEditing has already restricted edits to data cells.
        /// </summary>
        public override FrameworkElement CreateCellEditor(GridControlRange range)
        {
            var (_, modelRange) = ConvertToModelRange(range);
            return TopCellFactory.CreateCellEditor(modelRange);
        }

        /// <summary>
        /// Receives the editor and whether the edit was cancelled, with the range translated to
        /// model indices for the factory.
        /// </summary>
        public override void OnEditEnded(GridControlRange range, FrameworkElement editor, bool editCancelled)
        {
            var (_, modelRange) = ConvertToModelRange(range);
            TopCellFactory.OnEditEnded(modelRange, editor, editCancelled);
        }

        protected internal override void OnBeginningEdit(GridControlEditEventArgs e)
        {
            base.OnBeginningEdit(e);
        }

        protected internal override void OnPrepareCellForEdit(GridControlEditEventArgs e)
        {
            base.OnPrepareCellForEdit(e);
        }

        protected internal override void OnCellEditEnding(GridControlEditEventArgs e)
        {
            base.OnCellEditEnding(e);
        }

        protected internal override void OnCellEditEnded(GridControlEditEventArgs e)
        {
            base.OnCellEditEnded(e);
        }
        #endregion Edit

        #region Drag and Drop

        /// <summary>
        /// Both coordinates are converted, so the factory sees the region of the cell under the
        /// pointer as well as its local indices.
        /// </summary>
        protected internal override bool CanDragColumn(int row, int column)
        {
            var (rowColType, rowIndex) = ConvertFromViewRowIndex(row);
            var (columnColType, columnIndex) = ConvertFromViewColumnIndex(column);
            return TopCellFactory.CanDragColumn(rowColType, rowIndex, columnColType, columnIndex);
        }

        protected internal override bool CanDragRow(int row, int column)
        {
            var (rowColType, rowIndex) = ConvertFromViewRowIndex(row);
            var (columnColType, columnIndex) = ConvertFromViewColumnIndex(column);
            return TopCellFactory.CanDragRow(rowColType, rowIndex, columnColType, columnIndex);
        }

        /// <summary>
        /// Source and target must lie in the same band. With one row-header column, from=0 maps to
        /// (Header, 0) and to=3 maps to (Cell, 2), so the drop is refused.
        /// </summary>
        protected internal override bool CanDropColumn(int from, int to)
        {
            var (rowColType, fromIndex) = ConvertFromViewColumnIndex(from);
            var (toRowColType, toIndex) = ConvertFromViewColumnIndex(to);
            if (rowColType != toRowColType)
            {
                return false;
            }

            return TopCellFactory.CanDropColumn(rowColType, fromIndex, toIndex);
        }

        protected internal override bool CanDropRow(int from, int to)
        {
            var (rowColType, fromIndex) = ConvertFromViewRowIndex(from);
            var (toRowColType, toIndex) = ConvertFromViewRowIndex(to);
            if (rowColType != toRowColType)
            {
                return false;
            }

            return TopCellFactory.CanDropRow(rowColType, fromIndex, toIndex);
        }

        /// <summary>
        /// A drop across bands returns without doing anything, matching CanDropColumn.
        /// </summary>
        protected internal override async Task DropColumnAsync(int from, int to)
        {
            var (rowColType, fromIndex) = ConvertFromViewColumnIndex(from);
            var (toRowColType, toIndex) = ConvertFromViewColumnIndex(to);
            if (rowColType != toRowColType)
            {
                return;
            }

            await TopCellFactory.DropColumnAsync(rowColType, fromIndex, toIndex);
        }

        /// <summary>
        /// Same band rule as DropColumnAsync, applied to header, cell and footer rows.
        /// </summary>
        protected internal override async Task DropRowAsync(int from, int to)
        {
            var (rowColType, fromIndex) = ConvertFromViewRowIndex(from);
            var (toRowColType, toIndex) = ConvertFromViewRowIndex(to);
            if (rowColType != toRowColType)
            {
                return;
            }

            await TopCellFactory.DropRowAsync(rowColType, fromIndex, toIndex);
        }
        #endregion Drag and Drop

        #region Resize
        /// <summary>
        /// Both indices negative is treated as a grid-wide query answered by the AllowResizing
        /// Columns flag. Otherwise column widths can be dragged only from rows inside the visible
        /// column-header rows, and the factory decides per column.
        /// </summary>
        protected internal override bool CanSetColumnWidth(int row, int column)
        {
            if (row < 0 && column < 0)
            {
                return GridAllowResizingEx.Has(Grid.AllowResizing, GridAllowResizing.Columns);
            }
            else if (row >= Grid.ColumnHeaders.VisibleRowsCount)
            {
                return false;
            }
            else
            {
                var (type, index) = ConvertFromViewColumnIndex(column);
                return TopCellFactory.CanSetColumnWidth(type, index);
            }
        }

        /// <summary>
        /// Mirror of CanSetColumnWidth: grid-wide query via the Rows flag, otherwise row heights
        /// can be dragged only from the visible row-header columns.
        /// </summary>
        protected internal override bool CanSetRowHeight(int row, int column)
        {
            if (row < 0 && column < 0)
            {
                return GridAllowResizingEx.Has(Grid.AllowResizing, GridAllowResizing.Rows);
            }
            else if (column >= Grid.RowHeaders.VisibleColumnsCount)
            {
                return false;
            }
            else
            {
                var (type, index) = ConvertFromViewRowIndex(row);
                return TopCellFactory.CanSetRowHeight(type, index);
            }
        }

        /// <summary>
        /// After the width is stored, the change is announced on the rows channel as a dimension
        /// change of (-1, 1). SetRowHeight does the opposite, announcing a height change on the
        /// columns channel.
        /// </summary>
        protected internal override void SetColumnWidth(int column, double width)
        {
            var (type, index) = ConvertFromViewColumnIndex(column);
            TopCellFactory.SetColumnWidth(type, index, width);
            OnRowsChanged(GridControlAdapterNotifyChange.CreateDimensionChange(-1, 1));
        }

        protected internal override void SetRowHeight(int row, double height)
        {
            var (type, index) = ConvertFromViewRowIndex(row);
            TopCellFactory.SetRowHeight(type, index, height);
            OnColumnsChanged(GridControlAdapterNotifyChange.CreateDimensionChange(-1, 1));
        }

        /// <summary>
        /// Wraps the view event in model-based args and copies Cancel back, so the factory can veto
        /// the resize.
        /// </summary>
        protected internal override void OnResizingColumn(GridControlRangeEventArgs e)
        {
            var (cellType, range) = ConvertToModelRange(e.CellRange);
            var evt = new GridCellRangeEventArgs(e.Cancellable, cellType!.Value, range);
            TopCellFactory.OnResizingColumn(evt);
            e.Cancel = evt.Cancel;
        }

        protected internal override void OnResizingRow(GridControlRangeEventArgs e)
        {
            var (cellType, range) = ConvertToModelRange(e.CellRange);
            var evt = new GridCellRangeEventArgs(e.Cancellable, cellType!.Value, range);
            TopCellFactory.OnResizingRow(evt);
            e.Cancel = evt.Cancel;
        }

        /// <summary>
        /// Cancel is copied back after the resize has finished as well, matching the resizing
        /// handlers.
        /// </summary>
        protected internal override void OnResizedColumn(GridControlRangeEventArgs e)
        {
            var (cellType, range) = ConvertToModelRange(e.CellRange);
            var evt = new GridCellRangeEventArgs(e.Cancellable, cellType!.Value, range);
            TopCellFactory.OnResizedColumn(evt);
            e.Cancel = evt.Cancel;
        }

        protected internal override void OnResizedRow(GridControlRangeEventArgs e)
        {
            var (cellType, range) = ConvertToModelRange(e.CellRange);
            var evt = new GridCellRangeEventArgs(e.Cancellable, cellType!.Value, range);
            TopCellFactory.OnResizedRow(evt);
            e.Cancel = evt.Cancel;
        }
        #endregion Resize

        #region ScrollTip
        /// <summary>
        /// Builds event args whose row and column come from delegates that map the popup position
        /// to view indices and then to band plus local index. Scroll position is divided by
        /// ZoomScale to get unscaled units before the popup offset is added.
        /// </summary>
        protected internal override void OnScrollTipShown(ScrollToolTipEventArgs e)
        {
            var evt = new GridScrollTipEventArgs(e.Content,
                () => ConvertFromViewRowIndex(GetRowAtPosition(Grid.ContentPanel.DisplayRange, Grid.ScrollPosition.Y / Grid.ZoomScale + e.PopUpPosition.Y, true)),
                () => ConvertFromViewColumnIndex(GetColumnAtPosition(Grid.ContentPanel.DisplayRange, Grid.ScrollPosition.X / Grid.ZoomScale + e.PopUpPosition.X, true)),
                () => e.PopUpPosition,
                e.Orientation);
            TopCellFactory.OnScrollTipShown(evt);
            // For vertical scrolling over a data row with ScrollTipTemplate set, the content
            // becomes that row's data item shown through the template, replacing anything the
            // factory set.
            if (e.Orientation == Orientation.Vertical && Grid.ScrollTipTemplate != null && evt.RowType == GridRowColType.Cell)
            {
                var rowObj = Grid.Rows[evt.Row];
                evt.Content = new ContentControl()
                {
                    Content = rowObj.DataItem,
                    ContentTemplate = Grid.ScrollTipTemplate
                };
            }

            // The control's content and position are overwritten only when some content was
            // produced; otherwise its defaults stay.
            if (evt.Content != null)
            {
                e.Content = evt.Content;
                e.PopUpPosition = evt.PopUpPosition;
            }
        }
        #endregion ScrollTip

        #region Input
        /// <summary>
        /// Hover and pointer events are passed to the factory in view coordinates without
        /// conversion.
        /// </summary>
        public override bool IsMouseOverEnabled => TopCellFactory.IsMouseOverEnabled;

        public override GridControlRange GetHoverRange(int hoverRow, int hoverColumn) => TopCellFactory.GetHoverRange(hoverRow, hoverColumn);

        protected internal override void OnCellTapped(GridControlTapEventArgs e)
        {
            TopCellFactory.OnCellTapped(e);
        }

        protected internal override void OnCellDoubleTapped(GridControlTapEventArgs e)
        {
            TopCellFactory.OnCellDoubleTapped(e);
        }

        protected internal override void OnCellLongPressed(GridControlTapEventArgs e)
        {
            TopCellFactory.OnCellLongPressed(e);
        }

        protected internal override void OnCellPointerEntered(GridControlInputEventArgs e)
        {
            TopCellFactory.OnCellPointerEntered(e);
        }

        protected internal override void OnCellPointerExited(GridControlInputEventArgs e)
        {
            TopCellFactory.OnCellPointerExited(e);
        }

        /// <summary>
        /// The factory's return value is passed back as the key handling result.
        /// </summary>
        protected internal override bool OnKeyDown(KeyEventArgs e)
        {
            return TopCellFactory.OnKeyDown(e);
        }
        #endregion Input

        #region Internal
        /// <summary>
        /// Translates a model row change into view indices. Header-row changes are dropped when
        /// column headers are hidden, because those rows are not in the view. Example: with 1
        /// header row, adding 2 cell rows at model index 5 becomes a view add at 6 for 2 rows.
        /// </summary>
        internal void OnRowsChanging(GridCellFactoryNotifyChange change)
        {
            if (change.Type == GridRowColType.Header && !GridHeadersVisibilityEx.Has(Grid.ActualHeadersVisibility, GridHeadersVisibility.Column))
            {
                return;
            }

            switch (change.Action)
            {
                // Each action is rebuilt with its starting index moved into view space; counts and
                // flags are carried over as they are.
                case GridControlAdapterNotifyChangeAction.Add:
                    OnRowsChanging(GridControlAdapterNotifyChange.CreateAddChange(ConvertToViewRow(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Remove:
                    OnRowsChanging(GridControlAdapterNotifyChange.CreateRemoveChange(ConvertToViewRow(change.Type, change.OldStartingIndex), change.OldItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Replace:
                    OnRowsChanging(GridControlAdapterNotifyChange.CreateReplaceChange(ConvertToViewRow(change.Type, change.NewStartingIndex), change.OldItemsCount, change.NewItemsCount));
                    break;
                // A move converts both the old and the new starting index through the same band
                // offset.
                case GridControlAdapterNotifyChangeAction.Move:
                    OnRowsChanging(GridControlAdapterNotifyChange.CreateMoveChange(ConvertToViewRow(change.Type, change.OldStartingIndex), ConvertToViewRow(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Reset:
                    OnRowsChanging(GridControlAdapterNotifyChange.CreateResetChange());
                    break;
                case GridControlAdapterNotifyChangeAction.VisiblilityChange:
                    OnRowsChanging(GridControlAdapterNotifyChange.CreateVisibilityChange(ConvertToViewRow(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsVisible, change.IsAnimated));
                    break;
                // Dimension changes are reported for one row at the converted index, whatever
                // count the model change carried.
                case GridControlAdapterNotifyChangeAction.DimensionChange:
                    OnRowsChanging(GridControlAdapterNotifyChange.CreateDimensionChange(ConvertToViewRow(change.Type, change.NewStartingIndex), 1));
                    break;
            }
        }

        /// <summary>
        /// Same translation as OnRowsChanging; callers are expected to raise the Changing form
        /// before the Changed form of the same change.
        /// </summary>
        internal void OnRowsChanged(GridCellFactoryNotifyChange change)
        {
            if (change.Type == GridRowColType.Header && !GridHeadersVisibilityEx.Has(Grid.ActualHeadersVisibility, GridHeadersVisibility.Column))
            {
                return;
            }

            switch (change.Action)
            {
                case GridControlAdapterNotifyChangeAction.Add:
                    OnRowsChanged(GridControlAdapterNotifyChange.CreateAddChange(ConvertToViewRow(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Remove:
                    OnRowsChanged(GridControlAdapterNotifyChange.CreateRemoveChange(ConvertToViewRow(change.Type, change.OldStartingIndex), change.OldItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Replace:
                    OnRowsChanged(GridControlAdapterNotifyChange.CreateReplaceChange(ConvertToViewRow(change.Type, change.NewStartingIndex), change.OldItemsCount, change.NewItemsCount));
                    break;
                case GridControlAdapterNotifyChangeAction.Move:
                    OnRowsChanged(GridControlAdapterNotifyChange.CreateMoveChange(ConvertToViewRow(change.Type, change.OldStartingIndex), ConvertToViewRow(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Reset:
                    OnRowsChanged(GridControlAdapterNotifyChange.CreateResetChange());
                    break;
                case GridControlAdapterNotifyChangeAction.VisiblilityChange:
                    OnRowsChanged(GridControlAdapterNotifyChange.CreateVisibilityChange(ConvertToViewRow(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsVisible, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.DimensionChange:
                    OnRowsChanged(GridControlAdapterNotifyChange.CreateDimensionChange(ConvertToViewRow(change.Type, change.NewStartingIndex), 1));
                    break;
            }
        }

        /// <summary>
        /// Column counterpart of OnRowsChanging. Header columns are skipped when row headers are
        /// hidden, which is why the Row flag is tested here.
        /// </summary>
        internal void OnColumnsChanging(GridCellFactoryNotifyChange change)
        {
            if (change.Type == GridRowColType.Header && !GridHeadersVisibilityEx.Has(Grid.ActualHeadersVisibility, GridHeadersVisibility.Row))
            {
                return;
            }

            switch (change.Action)
            {
                case GridControlAdapterNotifyChangeAction.Add:
                    OnColumnsChanging(GridControlAdapterNotifyChange.CreateAddChange(ConvertToViewColumn(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Remove:
                    OnColumnsChanging(GridControlAdapterNotifyChange.CreateRemoveChange(ConvertToViewColumn(change.Type, change.OldStartingIndex), change.OldItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Replace:
                    OnColumnsChanging(GridControlAdapterNotifyChange.CreateReplaceChange(ConvertToViewColumn(change.Type, change.NewStartingIndex), change.OldItemsCount, change.NewItemsCount));
                    break;
                case GridControlAdapterNotifyChangeAction.Move:
                    OnColumnsChanging(GridControlAdapterNotifyChange.CreateMoveChange(ConvertToViewColumn(change.Type, change.OldStartingIndex), ConvertToViewColumn(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Reset:
                    OnColumnsChanging(GridControlAdapterNotifyChange.CreateResetChange());
                    break;
                case GridControlAdapterNotifyChangeAction.VisiblilityChange:
                    OnColumnsChanging(GridControlAdapterNotifyChange.CreateVisibilityChange(ConvertToViewColumn(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsVisible, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.DimensionChange:
                    OnColumnsChanging(GridControlAdapterNotifyChange.CreateDimensionChange(ConvertToViewColumn(change.Type, change.NewStartingIndex), 1));
                    break;
            }
        }

        /// <summary>
        /// Same translation as OnColumnsChanging for the completed change; a footer type is offset
        /// like a cell column.
        /// </summary>
        internal void OnColumnsChanged(GridCellFactoryNotifyChange change)
        {
            if (change.Type == GridRowColType.Header && !GridHeadersVisibilityEx.Has(Grid.ActualHeadersVisibility, GridHeadersVisibility.Row))
            {
                return;
            }

            switch (change.Action)
            {
                case GridControlAdapterNotifyChangeAction.Add:
                    OnColumnsChanged(GridControlAdapterNotifyChange.CreateAddChange(ConvertToViewColumn(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Remove:
                    OnColumnsChanged(GridControlAdapterNotifyChange.CreateRemoveChange(ConvertToViewColumn(change.Type, change.OldStartingIndex), change.OldItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Replace:
                    OnColumnsChanged(GridControlAdapterNotifyChange.CreateReplaceChange(ConvertToViewColumn(change.Type, change.NewStartingIndex), change.OldItemsCount, change.NewItemsCount));
                    break;
                case GridControlAdapterNotifyChangeAction.Move:
                    OnColumnsChanged(GridControlAdapterNotifyChange.CreateMoveChange(ConvertToViewColumn(change.Type, change.OldStartingIndex), ConvertToViewColumn(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.Reset:
                    OnColumnsChanged(GridControlAdapterNotifyChange.CreateResetChange());
                    break;
                case GridControlAdapterNotifyChangeAction.VisiblilityChange:
                    OnColumnsChanged(GridControlAdapterNotifyChange.CreateVisibilityChange(ConvertToViewColumn(change.Type, change.NewStartingIndex), change.NewItemsCount, change.IsVisible, change.IsAnimated));
                    break;
                case GridControlAdapterNotifyChangeAction.DimensionChange:
                    OnColumnsChanged(GridControlAdapterNotifyChange.CreateDimensionChange(ConvertToViewColumn(change.Type, change.NewStartingIndex), 1));
                    break;
            }
        }

        /// <summary>
        /// Raises Changing resets for both axes; pair it with OnRowsAndColumnsReset around a bulk
        /// change.
        /// </summary>
        protected internal void OnRowsAndColumnsResetting()
        {
            OnRowsChanging(GridControlAdapterNotifyChange.CreateResetChange());
            OnColumnsChanging(GridControlAdapterNotifyChange.CreateResetChange());
        }

        /// <summary>
        /// Closes a bulk change by raising Changed resets for both axes, after the model has been
        /// updated.
        /// </summary>
        protected internal void OnRowsAndColumnsReset()
        {
            OnRowsChanged(GridControlAdapterNotifyChange.CreateResetChange());
            OnColumnsChanged(GridControlAdapterNotifyChange.CreateResetChange());
        }

        /// <summary>
        /// Two steps: split the view range into region and local range, then let the top factory
        /// map that local range to its model range and type.
        /// </summary>
        internal (GridCellType? cellType, GridCellRange range) ConvertToModelRange(GridControlRange range)
        {
            if (range == null)
            {
                return (null, null);
            }

            var (cellType, localRange) = ConvertToModelLocalRange(range);
            return TopCellFactory.GetModelRange(cellType!.Value, (GridCellRange)localRange);
        }

        /// <summary>
        /// Inverse of ConvertToModelRange: the factory maps the model range to a local one, then
        /// band offsets are added back; a null type or range yields null.
        /// </summary>
        internal GridControlRange ConvertToViewRange(GridCellType? cellType, GridCellRange range)
        {
            if (cellType == null || range == null)
            {
                return null;
            }

            var (type, localRange) = TopCellFactory.GetFromModelRange(cellType.Value, range);
            return ConvertToViewLocalRange(type, (GridControlRange)localRange);
        }

        // The cell view type in an adapter are either ColumnHeader、RowHeader、Cell、ColumnFooter.
        // The model row type are either Header、Cell、Footer, but not seperate header/footer into two parts like view model.
        // So a conversion is needed between these two.
        internal (GridCellType? cellType, GridControlRange range) ConvertToModelLocalRange(GridControlRange range)
        {
            if (range == null)
            {
                return (null, null);
            }

            // Band sizes are read once, so all three tests below use the same counts.
            int columnHeaderRows = ColumnHeaderRowsCount;
            int cellsRows = CellsRowsCount;
            int rowHeaderCols = RowHeaderColumnsCount;

            // Only the top-left cell picks the region, so a range crossing bands is typed by its
            // origin and keeps its original row and column counts.
            bool isTopMax = range.Row < columnHeaderRows;
            bool isBottomMax = range.Row >= columnHeaderRows + cellsRows;
            bool isRowHeader = range.Column < rowHeaderCols;
            GridCellType cellType =
                isRowHeader ? isTopMax ? GridCellType.TopLeftHeader
                : isBottomMax ? GridCellType.BottomLeftHeader : GridCellType.RowHeader
                : isTopMax ? GridCellType.TopHeader
                : isBottomMax ? GridCellType.BottomHeader : GridCellType.Cell;

            // Example with 1 header row, 10 cell rows and 1 row-header column: view (3, 4) becomes
            // Cell (2, 3); view (11, 0) becomes BottomLeftHeader (0, 0).
            int row = isTopMax ? range.Row : isBottomMax ? range.Row - columnHeaderRows - cellsRows : range.Row - columnHeaderRows;
            int col = isRowHeader ? range.Column : range.Column - rowHeaderCols;

            return (cellType, new GridControlRange(row, col, range.RowsCount, range.ColumnsCount));
        }

        private GridControlRange ConvertToViewLocalRange(GridCellType? cellType, GridControlRange range)
        {
            // Without a cell type, a non-negative index is taken as the cell band and a negative
            // one leaves the band unknown.
            var rowType = cellType == null ? ((range != null && range.Row >= 0) ? GridRowColType.Cell : default(GridRowColType?)) : cellType.Value.GetRowType();
            var columnType = cellType == null ? ((range != null && range.Column >= 0) ? GridRowColType.Cell : default(GridRowColType?)) : cellType.Value.GetColumnType();

            // A negative or missing start is clamped to 0 before the band offset is added.
            var row = Math.Max(0, range?.Row ?? 0);
            var col = Math.Max(0, range?.Column ?? 0);
            var rows = range?.RowsCount ?? 0;
            var cols = range?.ColumnsCount ?? 0;

            // Cell rows shift past the header rows; footer rows also shift past the cell rows.
            if (rowType != null && rowType != GridRowColType.Header)
            {
                row += ColumnHeaderRowsCount;
                if (rowType == GridRowColType.Footer)
                {
                    row += CellsRowsCount;
                }
            }

            if (columnType != null && columnType != GridRowColType.Header)
            {
                col += RowHeaderColumnsCount;
            }

            // A negative or missing row start means the whole band. Rows run from the computed
            // start to the end of that band: header count for headers, header plus cells for
            // cells, and all bands when the type is footer or unknown. Example: type Cell, Row -1,
            // 1 header row, 10 cell rows gives start 1 and 10 rows.
            if (range == null || range.Row < 0)
            {
                rows = ColumnHeaderRowsCount;
                if (rowType != GridRowColType.Header)
                {
                    rows += CellsRowsCount;
                    if (rowType != GridRowColType.Cell)
                    {
                        rows += ColumnFooterRowsCount;
                    }
                }

                rows -= row;
            }

            // Same whole-axis rule for columns: header count for header columns, otherwise header
            // plus cell columns, minus the start.
            if (range == null || range.Column < 0)
            {
                cols = RowHeaderColumnsCount;
                if (columnType != GridRowColType.Header)
                {
                    cols += CellsColumnsCount;
                }

                cols -= col;
            }

            return new GridControlRange(row, col, rows, cols);
        }

        /// <summary>
        /// Example with 2 header rows and 50 cell rows: footer row 0 maps to view row 52, cell row
        /// 3 to view row 5.
        /// </summary>
        private int ConvertToViewRow(GridRowColType rowType, int row)
        {
            return rowType switch
            {
                GridRowColType.Footer => CellsRowsCount + ColumnHeaderRowsCount + row,
                GridRowColType.Header => row,
                _ => ColumnHeaderRowsCount + row,
            };
        }

        /// <summary>
        /// Any non-header column type, footer included, is offset past the row-header columns.
        /// </summary>
        private int ConvertToViewColumn(GridRowColType columnType, int col)
        {
            return columnType switch
            {
                GridRowColType.Header => col,
                _ => RowHeaderColumnsCount + col,
            };
        }

        /// <summary>
        /// Only Header or Cell can come out; the column axis has no footer band.
        /// </summary>
        private (GridRowColType type, int) ConvertFromViewColumnIndex(int column)
        {
            bool isRowHeader = column < RowHeaderColumnsCount;
            return (isRowHeader ? GridRowColType.Header : GridRowColType.Cell, isRowHeader ? column : column - RowHeaderColumnsCount);
        }

        /// <summary>
        /// Rows at or past the end of the cell band count as footer, with the index measured from
        /// the first footer row.
        /// </summary>
        internal (GridRowColType type, int index) ConvertFromViewRowIndex(int row)
        {
            bool isTopMax = row < ColumnHeaderRowsCount;
            bool isBottomMax = row >= ColumnHeaderRowsCount + CellsRowsCount;
            GridRowColType rowColType = isTopMax ? GridRowColType.Header : isBottomMax ? GridRowColType.Footer : GridRowColType.Cell;
            int r = isTopMax ? row : isBottomMax ? row - ColumnHeaderRowsCount - CellsRowsCount : row - ColumnHeaderRowsCount;

            return (rowColType, r);
        }

        /// <summary>
        /// The render, height and offset helpers map a band and local index back to a view index,
        /// then call the base overload that takes view indices.
        /// </summary>
        internal double GetColumnRenderWidth(GridRowColType type, int index)
        {
            return GetColumnRenderWidth(ConvertToViewColumn(type, index));
        }

        internal double GetRowRenderHeight(GridRowColType type, int index)
        {
            return GetRowRenderHeight(ConvertToViewRow(type, index));
        }

        internal double GetColumnOffset(GridRowColType type, int index)
        {
            return GetColumnOffset(0, ConvertToViewColumn(type, index));
        }
        #endregion Internal
    }
}
