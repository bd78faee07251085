/*
 * Presents the grid of the next factory in the chain transposed, swapping rows with columns and
 * row headers with column headers. Counts are read from the opposite axis of the next factory,
 * column footers are dropped, sizes cannot be set and every row and column takes the adapter's
 * default info. Cell types and ranges are converted in both directions by one swap, and selection
 * modes, change notifications and drag-and-drop checks are each sent to their opposite-axis
 * counterpart. Row-based selection modes become column-based ones and ListBox and MultiColumns
 * trade places, while any mode not listed becomes None.
 */
using System.Windows.Automation;
using C1.WPF.Core;
using static C1.WPF.Grid.GridControlAdapter;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Exchanges rows and columns including headers and pinnings.
    /// </summary>
    public class TransposedGridCellFactory : GridLinkedCellFactory
    {
        /// <inheritdoc/>
        public override int CellsRowsCount => Next.CellsColumnsCount;

        /// <inheritdoc/>
        public override int CellsColumnsCount => Next.CellsRowsCount;

        /// <inheritdoc/>
        public override int ColumnHeaderRowsCount => Next.RowHeaderColumnsCount;

        /// <inheritdoc/>
        public override int RowHeaderColumnsCount => Next.ColumnHeaderRowsCount;

        /// <inheritdoc/>
        public override int ColumnFooterRowsCount => 0;

        /// <summary>
        /// Maps view coordinates to the next factory's coordinates; since a swap is its own
        /// inverse, GetFromModelRange applies the same transform for the reverse direction.
        /// </summary>
        internal override (GridCellType cellType, GridCellRange range) GetModelRange(GridCellType cellType,
            GridCellRange range)
        {
            TransformCoordinates(ref cellType, ref range);

            return (cellType, range);
        }

        internal override (GridCellType cellType, GridCellRange range) GetFromModelRange(GridCellType cellType,
            GridCellRange range)
        {
            TransformCoordinates(ref cellType, ref range);

            return (cellType, range);
        }

        /// <inheritdoc/>
        public override bool AllowCustomCell(GridCellType cellType, GridCellRange range) =>
            Next.AllowCustomCell(cellType, range);

        /// <summary>
        /// Transform SelectionMode.
        /// </summary>
        protected internal override GridSelectionMode SelectionMode =>
            Next.SelectionMode switch
            {
                GridSelectionMode.Cell => GridSelectionMode.Cell,
                GridSelectionMode.CellRange => GridSelectionMode.CellRange,
                GridSelectionMode.Row => GridSelectionMode.Column,
                GridSelectionMode.RowRange => GridSelectionMode.ColumnRange,
                GridSelectionMode.Column => GridSelectionMode.Row,
                GridSelectionMode.ColumnRange => GridSelectionMode.RowRange,
                GridSelectionMode.MultiRange => GridSelectionMode.MultiRange,
                GridSelectionMode.ListBox => GridSelectionMode.MultiColumns,
                GridSelectionMode.MultiColumns => GridSelectionMode.ListBox,
                _ => GridSelectionMode.None
            };

        /// <summary>
        /// Ignores both type and index, so per-column and per-row settings of the next factory
        /// never reach the transposed view.
        /// </summary>
        protected internal override ColumnInfo GetColumnInfo(GridRowColType columnType, int column) => Adapter.DefaultColumn;
        protected internal override RowInfo GetRowInfo(GridRowColType rowType, int row) => Adapter.DefaultRow;

        /// <summary>
        /// Example: a ColumnHeader range covering row 0 to 0 and column 3 to 5 becomes a RowHeader
        /// range covering row 3 to 5 and column 0 to 0.
        /// </summary>
        private static void TransformCoordinates(ref GridCellType cellType, ref GridCellRange range)
        {
            TransformCellType(ref cellType);
            TransformRange(ref range);
        }

        /// <summary>
        /// Builds a new range with each row bound taken from the matching column bound and each
        /// column bound from the matching row bound, so (1,2)-(4,5) becomes (2,1)-(5,4).
        /// </summary>
        private static void TransformRange(ref GridCellRange range) =>
            range = new GridCellRange(range.Column, range.Row)
            {
                Row2 = range.Column2, Column2 = range.Row2
            };

        /// <summary>
        /// Only the two header types trade places; every other cell type passes through unchanged.
        /// </summary>
        private static void TransformCellType(ref GridCellType cellType)
        {
            switch (cellType)
            {
                case GridCellType.ColumnHeader:
                    cellType = GridCellType.RowHeader;
                    break;

                case GridCellType.RowHeader:
                    cellType = GridCellType.ColumnHeader;
                    break;
            }
        }

        /// <summary>
        /// A row change in the next factory is a column change in the transposed view, so it is
        /// reported upward as a column change to the previous factory, or to the base handling when
        /// this factory has no previous one.
        /// </summary>
        protected internal override void OnRowsChanging(GridCellFactoryNotifyChange change)
        {
            if (Previous != null)
            {
                Previous.OnColumnsChanging(change);
            }
            else
            {
                base.OnColumnsChanging(change);
            }
        }

        protected internal override void OnRowsChanged(GridCellFactoryNotifyChange change)
        {
            if (Previous != null)
            {
                Previous.OnColumnsChanged(change);
            }
            else
            {
                base.OnColumnsChanged(change);
            }
        }

        /// <summary>
        /// Mirrors the row handlers: a column change below is reported upward as a row change.
        /// </summary>
        protected internal override void OnColumnsChanging(GridCellFactoryNotifyChange change)
        {
            if (Previous != null)
            {
                Previous.OnRowsChanging(change);
            }
            else
            {
                base.OnRowsChanging(change);
            }
        }

        protected internal override void OnColumnsChanged(GridCellFactoryNotifyChange change)
        {
            if (Previous != null)
            {
                Previous.OnRowsChanged(change);
            }
            else
            {
                base.OnRowsChanged(change);
            }
        }

        /// <inheritdoc/>
        protected internal override bool CanSetColumnWidth(GridRowColType columnType, int column) => false;

        /// <inheritdoc/>
        protected internal override bool CanSetRowHeight(GridRowColType rowType, int row) => false;

        /// <inheritdoc/>
        protected internal override bool CanDragRow(GridRowColType rowType, int row, GridRowColType columnType,
            int column) => base.CanDragColumn(columnType, column, rowType, row);

        /// <inheritdoc/>
        protected internal override bool CanDragColumn(GridRowColType rowType, int row, GridRowColType columnType,
            int column) =>
            base.CanDragRow(columnType, column, rowType, row);

        /// <inheritdoc/>
        protected internal override bool CanDropRow(GridRowColType rowType, int from, int to) =>
            base.CanDropColumn(rowType, from, to);

        /// <inheritdoc/>
        protected internal override bool CanDropColumn(GridRowColType columnType, int from, int to) =>
            base.CanDropRow(columnType,from,to);

        /// <inheritdoc/>
        protected internal override System.Threading.Tasks.Task DropRowAsync(GridRowColType rowType, int from, int to) =>
            base.DropColumnAsync(rowType, from, to);

        /// <inheritdoc/>
        protected internal override System.Threading.Tasks.Task DropColumnAsync(GridRowColType columnType, int from, int to) =>
            base.DropRowAsync(columnType, from, to);

        /// <summary>
        /// Reports column-major order to UI automation, since each row of the underlying data
        /// appears here as a column.
        /// </summary>
        internal override RowOrColumnMajor GetAutomationRowOrColumnMajor() => RowOrColumnMajor.ColumnMajor;
    }
}
