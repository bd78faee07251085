using C1.WPF.Core;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a row in a <see cref="C1.WPF.Grid.FlexGrid"/> that contains a detail provider content.
    /// </summary>
    public class GridDetailRow<TItem> : GridRow where TItem : class
    {
        private FlexGridDetailProvider<TItem> _provider;
        private TItem _dataSource;

        /// <summary>
        /// Detail rows are read-only; the parent row is the row whose data item the detail shows.
        /// </summary>
        public GridDetailRow(FlexGridDetailProvider<TItem> provider, GridRow parentRow)
        {
            _provider = provider;
            ParentRow = parentRow;
            IsReadOnly = true;
        }

        /// <summary>
        /// Gets the parent row associated with this detail row.
        /// </summary>
        public GridRow ParentRow { get; }

        /// <inheritdoc />
        public override object DataItem
        {
            get
            {
                // A detail row has no data item of its own, so it shows its parent's item and uses
                // the base value only when there is no parent.
                return ParentRow?.DataItem ?? base.DataItem;
            }
        }

        public TItem DataSource
        {
            get
            {
                // An assigned source takes precedence; otherwise the data item is used if it is a
                // TItem, and null otherwise.
                return _dataSource ?? DataItem as TItem;
            }
            set
            {
                _dataSource = value;
            }
        }

        /// <summary>
        /// Indicates whether the data in the detail is loaded.
        /// </summary>
        public bool IsLoaded { get; internal set; }

        protected internal override object GetCellContentType(GridCellType cellType, GridColumn col)
        {
            // detail only uses cell content 
            if (cellType == GridCellType.Cell)
            {
                return null;
            }

            return base.GetCellContentType(cellType, col);
        }

        protected internal override FrameworkElement CreateCellContent(GridCellType cellType, GridColumn col, object cellContentType)
        {
            if (cellType == GridCellType.Cell)
            {
                // Only the cell in column 0, where the merged range starts, gets the detail view,
                // and every other data cell gets no content.
                if (col.Index != 0)
                    return null;

                return _provider.CreateDetails(this);
            }

            return base.CreateCellContent(cellType, col, cellContentType);
        }

        protected internal override void BindCellContent(FrameworkElement cellContent, GridCellType cellType, GridColumn col)
        {
            // Data cells are not bound, because the provider built the detail view for this row
            // when the cell was created.
            if (cellType != GridCellType.Cell)
                base.BindCellContent(cellContent, cellType, col);
        }

        protected internal override GridCellRange GetMergedRange(GridCellType cellType, GridCellRange range, GridColumn column)
        {
            if (cellType == GridCellType.Cell)
            {
                // Data cells merge across every column of the row, so with 5 columns the range is
                // columns 0 to 4 and the detail spans the full width.
                return new GridCellRange(range.Row, 0, range.Row, Grid.Columns.Count - 1);
            }

            return range;
        }

        internal override bool IsDataRow()
        {
            // Because this is not a data row, code that checks IsDataRow, such as the highlight
            // factory, skips it.
            return false;
        }

        protected internal override object GetCellValue(GridCellType cellType, GridColumn column)
        {
            // detail row doesn't have actual cell values
            return null;
        }
    }

    /// <summary>Provides data for the <see cref="FlexGrid.DetailProvider.CellCreating"/> event.</summary>
    public class GridDetailCellCreatingEventArgs : EventArgs
    {
        internal GridDetailCellCreatingEventArgs(GridRow row, FrameworkElement view)
        {
            Row = row;
            Content = view;
        }

        /// <summary>Gets the reference to the <see cref="GridRow"/> that owns the detail row.</summary>
        public GridRow Row { get; private set; }
        /// <summary>Gets or sets the cell content.</summary>
        public FrameworkElement Content { get; set; }
    }

    /// <summary>Provides data for the <see cref="FlexGrid.DetailProvider.DetailLoading"/> and <see cref="FlexGrid.DetailProvider.DetailLoadingAsync"/> events.</summary>
    public class GridDetailLoadingEventArgs<TItem> : AsyncEventArgs where TItem : class
    {
        internal GridDetailLoadingEventArgs(GridRow parentRow, GridDetailRow<TItem> detailRow, CancellationToken cancellationToken)
            : base(cancellationToken)
        {
            ParentRow = parentRow;
            DetailRow = detailRow;
        }

        /// <summary>Gets the reference to the parent row of the detail row.</summary>
        public GridRow ParentRow { get; }
        /// <summary>Gets the reference to the detail row.</summary>
        public GridDetailRow<TItem> DetailRow { get; }
    }
}
