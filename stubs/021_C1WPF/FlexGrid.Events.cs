// Stand-in for the members of C1.WPF.Grid's FlexGrid that raise its events, which no file of the
// grid parts holds: the cursor, tap, selection, row-edit, resize, filter and menu events, each
// raised by its On method as FlexGrid's other files and its cell factory call them. The selection
// of the grid control is reported in the cell coordinates of the data (header ranges left out),
// and the selected item, index and items follow each change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Grid
{
    public partial class FlexGrid
    {
        /// <summary>
        /// Occurs after the selection has changed.
        /// </summary>
        public event EventHandler<GridSelectionEventArgs> SelectionChanged;

        /// <summary>
        /// Occurs after the filter of the data has changed.
        /// </summary>
        public event EventHandler FilterChanged;

        /// <summary>
        /// Occurs before a row goes into edit mode.
        /// </summary>
        public event EventHandler<GridCellEditEventArgs> BeginningRowEdit;

        /// <summary>
        /// Occurs before the changes of a row are committed or cancelled.
        /// </summary>
        public event EventHandler<GridCellEditEventArgs> RowEditEnding;

        /// <summary>
        /// Occurs after the changes of a row were committed or cancelled.
        /// </summary>
        public event EventHandler<GridCellEditEventArgs> RowEditEnded;

        public event EventHandler<GridCellRangeEventArgs> ResizingColumn;

        public event EventHandler<GridCellRangeEventArgs> ResizedColumn;

        public event EventHandler<GridCellRangeEventArgs> ResizingRow;

        public event EventHandler<GridCellRangeEventArgs> ResizedRow;

        /// <summary>
        /// Occurs when the options menu of a column is about to open.
        /// </summary>
        public event EventHandler<GridColumnOptionsLoadingEventArgs> ColumnOptionsLoading;

        /// <summary>
        /// Occurs when the filter of a column is about to open.
        /// </summary>
        public event EventHandler<GridColumnFilterLoadingEventArgs> ColumnFilterLoading;

        /// <summary>
        /// Occurs when the selection menu has been made, before it shows.
        /// </summary>
        public event EventHandler<GridSelectionMenuEventArgs> CreatingSelectionMenu;

        protected virtual void OnCursorChanging(GridCellRangeEventArgs e) => CursorChanging?.Invoke(this, e);

        protected virtual void OnCursorChanged(GridCellRangeEventArgs e) => CursorChanged?.Invoke(this, e);

        protected virtual void OnCellTapped(GridInputEventArgs e) => CellTapped?.Invoke(this, e);

        protected virtual void OnCellDoubleTapped(GridInputEventArgs e) => CellDoubleTapped?.Invoke(this, e);

        protected virtual void OnCellLongPressed(GridInputEventArgs e) => CellLongPressed?.Invoke(this, e);

        protected virtual void OnBeginningRowEdit(GridCellEditEventArgs e) => BeginningRowEdit?.Invoke(this, e);

        protected virtual void OnRowEditEnding(GridCellEditEventArgs e) => RowEditEnding?.Invoke(this, e);

        protected virtual void OnRowEditEnded(GridCellEditEventArgs e) => RowEditEnded?.Invoke(this, e);

        protected internal virtual void OnResizingColumn(GridCellRangeEventArgs e) => ResizingColumn?.Invoke(this, e);

        protected internal virtual void OnResizedColumn(GridCellRangeEventArgs e) => ResizedColumn?.Invoke(this, e);

        protected internal virtual void OnResizingRow(GridCellRangeEventArgs e) => ResizingRow?.Invoke(this, e);

        protected internal virtual void OnResizedRow(GridCellRangeEventArgs e) => ResizedRow?.Invoke(this, e);

        protected internal virtual void OnColumnOptionsLoading(GridColumnOptionsLoadingEventArgs e) => ColumnOptionsLoading?.Invoke(this, e);

        protected internal virtual void OnColumnFilterLoading(GridColumnFilterLoadingEventArgs e) => ColumnFilterLoading?.Invoke(this, e);

        protected virtual void OnCreatingSelectionMenu(GridSelectionMenuEventArgs e) => CreatingSelectionMenu?.Invoke(this, e);

        protected virtual void OnFilterChanged(EventArgs e) => FilterChanged?.Invoke(this, e);

        protected internal override void OnSelectionChanging(GridControlSelectionEventArgs e)
        {
            base.OnSelectionChanging(e);
            var args = new GridSelectionEventArgs(e.Cancellable, ToCellRanges(e.SelectedRanges));
            SelectionChanging?.Invoke(this, args);
            if (e.Cancellable)
                e.Cancel = args.Cancel;
        }

        protected internal override void OnSelectionChanged(GridControlSelectionEventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateSelectedItems();
            SelectionChanged?.Invoke(this, new GridSelectionEventArgs(false, ToCellRanges(e.SelectedRanges)));
        }

        /// <summary>
        /// The ranges of data cells among the grid control's <paramref name="ranges"/>.
        /// </summary>
        private IReadOnlyList<GridCellRange> ToCellRanges(IReadOnlyList<GridControlRange> ranges)
        {
            if (ranges == null || _adapter == null)
                return Array.Empty<GridCellRange>();
            return ranges.Select(r => _adapter.ConvertToModelRange(r))
                .Where(r => r.Item1 == GridCellType.Cell && r.Item2 != null)
                .Select(r => r.Item2)
                .ToList();
        }

        /// <summary>
        /// The indent of each tree level.
        /// </summary>
        internal double ActualTreeIndent => TreeIndent;

        /// <summary>
        /// Restyles and redraws all cells.
        /// </summary>
        internal void InvalidateAllCells()
        {
            if (_adapter is null)
                return;
            InvalidateCellStyle();
            base.Refresh(null, false);
        }

        private void OnIsReadOnlyChanged()
        {
            _rows?.UpdateNewRowVisibility();
            Refresh();
        }

        /// <summary>
        /// Gives a dialog opened from the grid the grid's window, direction, language and font.
        /// </summary>
        internal void PropagatePropertiesToDialog(Window window)
        {
            window.Owner = Window.GetWindow(this);
            window.FlowDirection = FlowDirection;
            window.Language = Language;
            window.FontFamily = FontFamily;
            window.FontSize = FontSize;
        }
    }
}
