using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using C1.WPF.Core;
using C1.WPF.DataCollection;
using C1.WPF.GridControl;
using C1.WPF.Input;
using C1.WPF.Menu;
using SA3;
using GrpAreaKey = System.Tuple<int, int>;

namespace C1.WPF.Grid
{
    /// <summary>
    /// The <see cref="FlexGrid"/> control provides an Excel-style user interface for
    /// viewing and editing sets of related data in high performance applications.
    /// </summary>
    public partial class FlexGrid : C1GridControl, IAutomationProperties, IGridPrintFactory
    {
        /// <summary>
        /// Gets or set the value of the item at the specified row and column index.
        /// </summary>
        /// <param name="row">Index of the row.</param>
        /// <param name="col">Index of the column.</param>
        /// <returns>The value of the item with the specified row and column.</returns>
        public object this[int row, int col]
        {
            get => GetCellValue(new GridCellRange(row, col));
            set => SetCellValue(new GridCellRange(row, col), value);
        }

        /// <summary>
        /// Gets or set the value of a cell at the specified row and column instance.
        /// </summary>
        /// <param name="row">Index of the row.</param>
        /// <param name="col">Index of the column.</param>
        /// <returns></returns>
        public object this[GridRow row, GridColumn col]
        {
            get => GetCellValue(GridCellType.Cell, row, col);
            set => SetCellValue(GridCellType.Cell, row, col, value);
        }

        internal GridRow GetRow(GridCellType cellType, int row)
        {
            return GetRow(cellType.GetRowType(), row);
        }

        internal GridRow GetRow(GridRowColType rowType, int row)
        {
            return GetRowCollection(rowType)[row];
        }
        
        internal GridRowCollection GetRowCollection(GridRowColType rowType)
        {
            // Header and footer cell types keep their own row collections; every other row type
            // resolves to the data Rows.
            switch (rowType)
            {
                case GridRowColType.Footer:
                    return ColumnFooterRows;
                case GridRowColType.Header:
                    return ColumnHeaderRows;
            }

            return Rows;
        }

        internal GridColumn GetColumn(GridCellType cellType, int column)
        {
            return GetColumn(cellType.GetColumnType(), column);
        }

        internal GridColumn GetColumn(GridRowColType columnType, int column)
        {
            return GetColumnCollection(columnType)[column];
        }

        internal GridColumnCollection GetColumnCollection(GridRowColType columnType)
        {
            // Only the row-header column type has its own collection; all other types share the
            // data Columns.
            if (columnType != GridRowColType.RowHeader)
            {
                return Columns;
            }

            return RowHeaderColumns;
        }

        /// <summary>
        /// Gets the value of a cell within the specified range.
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public object GetCellValue(GridCellRange range)
        {
            return GetCellValue(GridCellType.Cell, range);
        }

        /// <summary>
        /// Gets the value of a cell within the specified range and cell type.
        /// </summary>
        /// <param name="cellType"></param>
        /// <param name="range"></param>
        /// <returns></returns>
        public object GetCellValue(GridCellType cellType, GridCellRange range)
        {
            var rw = GetRow(cellType, range.Row);
            var col = GetColumn(cellType, range.Column);
            return GetCellValue(cellType, rw, col);
        }

        /// <summary>
        /// Gets the value of a cell at the specified row, column and cell type.
        /// </summary>
        /// <param name="cellType"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public object GetCellValue(GridCellType cellType, GridRow row, GridColumn column)
        {
            return row.GetCellValue(cellType, column);
        }
        
        /// <summary>
        /// Gets the display value of a cell at the specified row, column and cell type.
        /// </summary>
        /// <param name="cellType"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public T GetCellDisplayValue<T>(GridCellType cellType, GridRow row, GridColumn column)
        {
            return row.GetCellDisplayValue<T>(cellType, column);
        }

        /// <summary>
        /// Gets the text representation of the value for a cell within the specified range.
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public string GetCellText(GridCellRange range)
        {
            return GetCellText(GridCellType.Cell, range);
        }

        /// <summary>
        /// Gets the text representation of the value for a cell within the specified range and cell type.
        /// </summary>
        /// <param name="cellType"></param>
        /// <param name="range"></param>
        /// <returns></returns>
        public string GetCellText(GridCellType cellType, GridCellRange range)
        {
            var rw = GetRow(cellType, range.Row);
            var col = GetColumn(cellType, range.Column);
            return GetCellText(cellType, rw, col);
        }

        /// <summary>
        /// Gets the text representation of the value for a cell at the specified row, column and cell type.
        /// </summary>
        /// <param name="cellType"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public string GetCellText(GridCellType cellType, GridRow row, GridColumn column)
        {
            return row.GetCellText(cellType, column);
        }

        /// <summary>
        /// Sets the value of a cell within the specified range.
        /// </summary>
        /// <param name="range"></param>
        /// <param name="value"></param>
        public void SetCellValue(GridCellRange range, object value)
        {
            SetCellValue(GridCellType.Cell, range, value);
        }

        /// <summary>
        /// Sets the value of a cell within the specified range and cell type.
        /// </summary>
        /// <param name="cellType"></param>
        /// <param name="range"></param>
        /// <param name="value"></param>
        public void SetCellValue(GridCellType cellType, GridCellRange range, object value)
        {
            // Every cell in the range gets the same value; each cell is resolved through its own
            // row and column collections.
            foreach (var cell in range.Cells)
            {
                var rw = GetRow(cellType, cell.Row);
                var col = GetColumn(cellType, cell.Column);
                SetCellValue(cellType, rw, col, value);
            }
        }

        /// <summary>
        /// Sets the value of a cell at the specified row, column and cell type.
        /// </summary>
        /// <param name="cellType"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        public void SetCellValue(GridCellType cellType, int row, int column, object value)
        {
            var rw = GetRow(cellType, row);
            var col = GetColumn(cellType, column);
            SetCellValue(cellType, rw, col, value);
        }
        
        /// <summary>
        /// Sets the value of a cell at the specified row, column and cell type.
        /// </summary>
        /// <param name="cellType"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        public void SetCellValue(GridCellType cellType, GridRow row, GridColumn column, object value)
        {
            row.SetCellValue(cellType, column, value);
            // A value written into a merged cell must redraw the whole merged block, not only the
            // cell that was set.
            var mergedRange = ExpandToMergedRanges(cellType, new GridCellRange(row.Index, column.Index));
            if (mergedRange.cellType is not null)
            {
                Refresh(mergedRange.cellType.Value, mergedRange.range);
            } 
        }
        
        /// <summary>
        /// Widens a model range to the merged block that contains it, so writes and refreshes cover
        /// the whole merged area. When merging is off for the cell type, the range comes back as
        /// given.
        /// </summary>
        internal (GridCellType? cellType, GridCellRange range) ExpandToMergedRanges(GridCellType cellType, GridCellRange range)
        {
            if (!ActualAllowMerging.CanMergeCellType(cellType))
            {
                return (cellType, range);
            }
            var viewRange = _adapter.ConvertToViewRange(cellType, range);
            viewRange = Adapter.GetMergedRange(viewRange);
            return _adapter.ConvertToModelRange(viewRange);
        }

        /// <summary>
        /// Refreshes the grid view.
        /// </summary>
        public void Refresh()
        {
            Refresh(null, null);
        }
        
        /// <summary>
        /// Refreshes cells within the range and cell type.
        /// </summary>
        /// <param name="cellType"></param>
        /// <param name="range"></param>
        public void Refresh(GridCellType? cellType = null, GridCellRange range = null)
        {
            // Refresh can be called before the adapter exists (for example while properties are
            // set during construction); it does nothing then.
            if (_adapter is null) return;
            var newRange = _adapter.ConvertToViewRange(cellType, range);
            base.Refresh(newRange, true);
        }

        private void OnHeadersVisibilityChanging()
        {
            _adapter.OnRowsAndColumnsResetting();
        }

        private void OnHeadersVisibilityChanged()
        {
            ActualHeadersVisibility = HeadersVisibility;
            _adapter.OnRowsAndColumnsReset();
        }

        /// <summary>
        /// Scrolls in the <see cref="C1.WPF.GridControl.C1GridControl"/> so that the specified cell is display on the control.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="padding"></param>
        /// <param name="disableAnimation"></param>
        public void ScrollIntoView(int row, int col, double padding = 8, bool disableAnimation = false)
        {
            ScrollIntoView(new GridCellRange(row, col), padding, disableAnimation);
        }

        internal void ScrollIntoView(GridCellRange range, double padding = 8, bool disableAnimation = false)
        {
            var newRange = _adapter.ConvertToViewRange(GridCellType.Cell, range);
            base.ScrollIntoView(newRange, padding, disableAnimation);
        }

        /// <inheritdoc/>
        protected override double GetSnapVerticalOffset(double verticalOffset, bool floor)
        {
            // Snapping must not stop on a detail row. A floored position on a detail row steps
            // back to its owning row above; a ceiled one steps forward past it. The bounds checks
            // keep the step inside the row collection.
            var row = Adapter.GetRowAtPosition(ContentPanel.DisplayRange, verticalOffset, floor);
            if (floor)
            {
                (var rowType, var rowIndex) = _adapter.ConvertFromViewRowIndex(row);
                var rowCollection = GetRowCollection(rowType);
                // Index 0 has no row before it, so no step back is taken there.
                if (rowIndex > 0 && rowCollection[rowIndex] is GridDetailRow<object>)
                {
                    row--;
                }
                return Adapter.GetRowOffset(ContentPanel.DisplayRange.Row, row);
            }
            else
            {
                (var rowType, var rowIndex) = _adapter.ConvertFromViewRowIndex(row);
                var rowCollection = GetRowCollection(rowType);
                // The last row has no row after it, so no step forward is taken there.
                if (rowIndex < rowCollection.Count - 1 && rowCollection[rowIndex] is GridDetailRow<object>)
                {
                    row++;
                }
                return Adapter.GetRowOffset(ContentPanel.DisplayRange.Row, row);
            }
        }
        
        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the content cells.
        /// </summary>
        public Style ActualRowStyle
        {
            get => _actualRowStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the even-numbered content cells.
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public Style ActualAlternatingRowStyle
        {
            get => _actualAlternatingRowStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to new row.
        /// </summary>
        public Style ActualNewRowStyle
        {
            get => _actualNewRowStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the group rows.
        /// </summary>
        public Style ActualGroupRowStyle
        {
            get => _actualGroupRowStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the column header cells.
        /// </summary>
        public Style ActualColumnHeaderStyle
        {
            get => _actualColumnHeaderStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the column footer cells.
        /// </summary>
        public Style ActualColumnFooterStyle
        {
            get => _actualColumnFooterStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the row header cells.
        /// </summary>
        public Style ActualRowHeaderStyle
        {
            get => _actualRowHeaderStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the top-left area cells.
        /// </summary>
        public Style ActualTopLeftHeaderStyle
        {
            get => _actualTopLeftHeaderStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the bottom-left area cells.
        /// </summary>
        public Style ActualBottomLeftHeaderStyle
        {
            get => _actualBottomLeftHeaderStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the selected column header cells.
        /// </summary>
        public Style ActualColumnHeaderSelectedStyle
        {
            get => _actualColumnHeaderSelectedStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the selected column footer cells.
        /// </summary>
        public Style ActualColumnFooterSelectedStyle
        {
            get => _actualColumnFooterSelectedStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the selected row header cells.
        /// </summary>
        public Style ActualRowHeaderSelectedStyle
        {
            get => _actualRowHeaderSelectedStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to draw the error cells.
        /// </summary>
        public Style ActualErrorStyle
        {
            get => _actualErrorStyle.Value;
        }

        /// <summary>
        /// Gets the actual <see cref="Style"/> used to row with error.
        /// </summary>
        public Style ActualRowErrorStyle
        {
            get => _actualRowErrorStyle.Value;
        }
        
        /// <summary>
        /// Gets the actual <see cref="Style"/> used to row header with error.
        /// </summary>
        public Style ActualRowHeaderErrorStyle
        {
            get => _actualRowHeaderErrorStyle.Value;
        }

        /// <inheritdoc/>
        protected override Style GetCellStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(CellStyle);

            result.SetTreeIndent(ActualTreeIndent);
            result.SetTreeLinesBrush(TreeLinesBrush);
            result.SetTreeLinesDashArray(TreeLinesDashArray);
            result.SetTreeLinesThickness(TreeLinesThickness);

            result.SetTreeLinesRadiusX(TreeLinesRadiusX);
            result.SetTreeLinesRadiusY(TreeLinesRadiusY);
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the content cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetRowStyle()
        {
            // Styles are layered: the base cell style first, then the specific style, then the
            // Background and Foreground shortcuts, so the shortcut properties win over both.
            var result = new Style(typeof(GridCellView));
            result.Merge(ActualCellStyle);
            result.Merge(RowStyle);

            if (RowBackground != null)
                result.SetBackground(RowBackground);

            if (RowForeground != null)
                result.SetForeground(RowForeground);

            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the even-numbered content cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        // ReSharper disable once InconsistentNaming
        protected virtual Style GetAlternatingRowStyle()
        {
            var result = new Style(typeof(GridCellView));
            // Built on ActualRowStyle rather than the base cell style, so alternating rows inherit
            // all row settings and only override them.
            result.Merge(ActualRowStyle);
            result.Merge(AlternatingRowStyle);

            if (AlternatingRowBackground != null)
                result.SetBackground(AlternatingRowBackground);

            if (AlternatingRowForeground != null)
                result.SetForeground(AlternatingRowForeground);
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> for the new row
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetNewRowStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ActualCellStyle);
            result.Merge(NewRowStyle);

            if (NewRowBackground is not null)
                result.SetBackground(NewRowBackground);
                
            if (NewRowForeground is not null)
                result.SetForeground(NewRowForeground);
            
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the group rows.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetGroupRowStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ActualCellStyle);
            result.Merge(GroupRowStyle);

            if (GroupRowBackground != null)
                result.SetBackground(GroupRowBackground);

            if (GroupRowForeground != null)
                result.SetForeground(GroupRowForeground);

            result.SetFont(GetGroupRowFont());
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the column header cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetColumnHeaderStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ActualCellStyle);
            result.Merge(ColumnHeaderStyle);

            if (ColumnHeaderBackground != null)
                result.SetBackground(ColumnHeaderBackground);

            if (ColumnHeaderForeground != null)
                result.SetForeground(ColumnHeaderForeground);

            result.SetFont(GetColumnHeaderFont());
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the column footer cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetColumnFooterStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ActualCellStyle);
            result.Merge(ColumnFooterStyle);

            if (ColumnFooterBackground != null)
                result.SetBackground(ColumnFooterBackground);

            if (ColumnFooterForeground != null)
                result.SetForeground(ColumnFooterForeground);

            result.SetFont(GetColumnFooterFont());
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the row header cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetRowHeaderStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ActualCellStyle);
            result.Merge(RowHeaderStyle);

            if (RowHeaderBackground != null)
                result.SetBackground(RowHeaderBackground);

            if (RowHeaderForeground != null)
                result.SetForeground(RowHeaderForeground);

            result.SetFont(GetRowHeaderFont());
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the top-left area cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetTopLeftHeaderStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ActualCellStyle);
            result.Merge(TopLeftHeaderStyle);

            if (TopLeftHeaderBackground != null)
                result.SetBackground(TopLeftHeaderBackground);

            if (TopLeftHeaderForeground != null)
                result.SetForeground(TopLeftHeaderForeground);
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the bottom-left area cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetBottomLeftHeaderStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ActualCellStyle);
            result.Merge(BottomLeftHeaderStyle);

            if (BottomLeftHeaderBackground != null)
                result.SetBackground(BottomLeftHeaderBackground);

            if (BottomLeftHeaderForeground != null)
                result.SetForeground(BottomLeftHeaderForeground);
            return result;
        }

        /// <inheritdoc/>
        protected override Style GetSelectionStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(SelectionStyle);

            if (SelectionBackground != null)
                result.SetSelectedBackground(SelectionBackground);

            if (SelectionForeground != null)
                result.SetForeground(SelectionForeground);

            return result;
        }

        /// <inheritdoc/>
        protected override Style GetCursorStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ActualSelectionStyle);
            result.Merge(CursorStyle);

            if (CursorBackground != null)
            {
                result.SetSelectedBackground(CursorBackground);
            }
            else
            {
                // With no explicit cursor background, the cursor reuses the selection background
                // with alpha 0xCF (207 of 255, about 81% opaque), so the cursor cell stands apart
                // from the rest of the selection.
                var background = ActualSelectionStyle.GetSelectedBackground();
                if (background != null)
                    result.SetSelectedBackground(background.WithAlpha(0xCF));
            }

            // The foreground falls back from the cursor to the selection foreground. If neither is
            // set, the one merged in from the selection style stays.
            if (CursorForeground != null)
                result.SetForeground(CursorForeground);
            else if (SelectionForeground != null)
                result.SetForeground(SelectionForeground);

            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the selected column header cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetColumnHeaderSelectedStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ColumnHeaderSelectedStyle);

            if (ColumnHeaderSelectedBackground != null)
                result.SetSelectedBackground(ColumnHeaderSelectedBackground);

            if (ColumnHeaderSelectedForeground != null)
                result.SetForeground(ColumnHeaderSelectedForeground);
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the selected column footer cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetColumnFooterSelectedStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(ColumnFooterSelectedStyle);

            if (ColumnFooterSelectedBackground != null)
                result.SetSelectedBackground(ColumnFooterSelectedBackground);

            if (ColumnFooterSelectedForeground != null)
                result.SetForeground(ColumnFooterSelectedForeground);
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the selected row header cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetRowHeaderSelectedStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(RowHeaderSelectedStyle);

            if (RowHeaderSelectedBackground != null)
                result.SetSelectedBackground(RowHeaderSelectedBackground);

            if (RowHeaderSelectedForeground != null)
                result.SetForeground(RowHeaderSelectedForeground);
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to draw the error cells.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetErrorStyle()
        {
            var result = new Style(typeof(GridCellView));
            // Cell errors layer on the row error style, so ErrorStyle overrides only what it sets.
            result.Merge(ActualRowErrorStyle);
            result.Merge(ErrorStyle);
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to row with error.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetRowErrorStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(RowErrorStyle);
            return result;
        }

        /// <summary>
        /// Returns a <see cref="Style"/> used to row header with error.
        /// </summary>
        /// <returns></returns>
        // ReSharper disable once MemberCanBeProtected.Global
        protected virtual Style GetRowHeaderErrorStyle()
        {
            var result = new Style(typeof(GridCellView));
            result.Merge(RowHeaderErrorStyle);
            return result;
        }

        /// <summary>
        /// Invalidate <see cref="ActualRowStyle"/>.
        /// </summary>
        protected void InvalidateRowStyle() => _actualRowStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualAlternatingRowStyle"/>.
        /// </summary>
        protected void InvalidateAlternatingRowStyle() => _actualAlternatingRowStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualNewRowStyle"/>.
        /// </summary>
        protected void InvalidateNewRowStyle() => _actualNewRowStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualGroupRowStyle"/>.
        /// </summary>
        protected void InvalidateGroupRowStyle() => _actualGroupRowStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualColumnHeaderStyle"/>.
        /// </summary>
        protected void InvalidateColumnHeaderStyle() => _actualColumnHeaderStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualColumnFooterStyle"/>.
        /// </summary>
        protected void InvalidateColumnFooterStyle() => _actualColumnFooterStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualRowHeaderStyle"/>.
        /// </summary>
        protected void InvalidateRowHeaderStyle() => _actualRowHeaderStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualTopLeftHeaderStyle"/>.
        /// </summary>
        protected void InvalidateTopLeftHeaderStyle() => _actualTopLeftHeaderStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualBottomLeftHeaderStyle"/>.
        /// </summary>
        protected void InvalidateBottomLeftHeaderStyle() => _actualBottomLeftHeaderStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualColumnHeaderSelectedStyle"/>.
        /// </summary>
        protected void InvalidateColumnHeaderSelectedStyle() => _actualColumnHeaderSelectedStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualColumnFooterSelectedStyle"/>.
        /// </summary>
        protected void InvalidateColumnFooterSelectedStyle() => _actualColumnFooterSelectedStyle.Invalidate();

        /// <summary>
        /// Invalidate <see cref="ActualRowHeaderSelectedStyle"/>.
        /// </summary>
        protected void InvalidateRowHeaderSelectedStyle() => _actualRowHeaderSelectedStyle.Invalidate();

        internal static bool OnValidateTreeLinesRadius(double value)
        {
            // Tree line radii must be non-negative; zero is allowed.
            return value >= 0;
        }

        /// <summary>
        /// Collapses groups at the specified grouping level.
        /// </summary>
        /// <param name="level"></param>
        public void CollapseGroups(int level = 0)
        {
            // Animations stay off while many group rows change, and come back on when the using
            // scope ends.
            using var _ = Rows.DisableAnimations();
            foreach (var groupRow in Rows.OfType<GridGroupRow>())
            {
                // Groups at the given level are collapsed; every other level is expanded, not left
                // as it was.
                groupRow.IsCollapsed = groupRow.Level == level;
            }
        }

        /// <summary>
        /// A user-set converter takes precedence over the default one.
        /// </summary>
        internal IValueConverter ActualGroupHeaderConverter =>
            GroupHeaderConverter ?? DefaultGroupHeaderConverter;

        private IValueConverter DefaultGroupHeaderConverter { get; set; }

        internal static bool OnValidateGroupHeaderFormat(string value)
        {
            // A group header format is accepted only if it matches GROUP_HEADER_REGEX.
            return GROUP_HEADER_REGEX.IsMatch(value);
        }

        internal void InvalidateColumnDimensions(GridRowColType type, int index)
        {
            TopCellFactory.OnColumnsChanged(GridCellFactoryNotifyChange.CreateDimensionChange(type, index));
        }

        /// <summary>
        /// Auto sizes a specified column.
        /// </summary>
        /// <param name="col"></param>
        /// <param name="columnType"></param>
        public void AutoSizeColumn(int col, GridRowColType columnType = GridRowColType.Cell)
        {
            AutoSizeColumns(col, col, columnType);
        }
        
        /// <summary>
        /// Auto sizes a range of columns.
        /// </summary>
        /// <param name="startCol"></param>
        /// <param name="endCol"></param>
        /// <param name="columnType"></param>
        public void AutoSizeColumns(int startCol, int endCol, GridRowColType columnType = GridRowColType.Cell)
        {
            var columns = GetColumnCollection(columnType);
            // Both bounds are clamped into [0, Count-1]. For 5 columns, AutoSizeColumns(-2, 9)
            // sizes 0 through 4. With an empty collection the bounds come out as 0 and -1, so the
            // loop does not run.
            startCol = MathEx.Between(0, columns.Count - 1, startCol, true);
            endCol = MathEx.Between(0, columns.Count - 1, endCol, true);
            
            for (var col = startCol; col <= endCol; col++)
            {
                // Each resized column notifies the cell factory, so cached sizes are measured
                // again before the single Refresh at the end.
                columns[col].Width = GridLength.Auto;
                InvalidateColumnDimensions(columnType, col);
            }

            Refresh();
        }

        /// <summary>
        /// Auto sizes a specified row.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="rowType"></param>
        public void AutoSizeRow(int row, GridRowColType rowType = GridRowColType.Cell)
        {
            AutoSizeRows(row, row, rowType);
        }
        
        /// <summary>
        /// Auto sizes a range of rows.
        /// </summary>
        /// <param name="startRow"></param>
        /// <param name="endRow"></param>
        /// <param name="rowType"></param>
        public void AutoSizeRows(int startRow, int endRow, GridRowColType rowType = GridRowColType.Cell)
        {
            var rows = GetRowCollection(rowType);
            // Clamped as for columns: for 10 rows, AutoSizeRows(8, 20) sizes rows 8 and 9.
            startRow = MathEx.Between(0, rows.Count - 1, startRow, true);
            endRow = MathEx.Between(0, rows.Count - 1, endRow, true);
            
            for (var row = startRow; row <= endRow; row++)
            {
                rows[row].Height = GridLength.Auto;
                TopCellFactory.OnRowsChanged(GridCellFactoryNotifyChange.CreateDimensionChange(rowType, row));
            }

            Refresh();
        }

        /// <summary>
        /// The frozen counts are capped at the current collection size, so a setting larger than
        /// the data does not run past the last row or column.
        /// </summary>
        internal int ActualFrozenColumns => Math.Min(FrozenColumns, Columns.Count);

        internal int ActualFrozenRows => Math.Min(FrozenRows, Rows.Count);

        /// <summary>
        /// Frozen bottom rows are limited to the rows not frozen at the top. For 10 rows with 3
        /// frozen at the top, at most 7 can be frozen at the bottom.
        /// </summary>
        internal int ActualFrozenBottomRows => MathEx.Between(0, Rows.Count - ActualFrozenRows, FrozenBottomRows, true);

        void OnRowsPropertyChanged(object sender, PropertyChangedEventArgs e) { }
        
        internal double GetRowRenderHeight(GridRowColType type, int index)
        {
            return _adapter.GetRowRenderHeight(type, index);
        }

        internal double GetColumnRenderWidth(GridRowColType type, int index)
        {
            return _adapter.GetColumnRenderWidth(type, index);
        }

        internal double GetColumnOffset(GridRowColType type, int index)
        {
            return _adapter.GetColumnOffset(type, index);
        }
        
        internal Rect GetRangeScreenRect(GridCellType cellType, GridCellRange range, bool applyClipping = true)
        {
            return base.GetRangeScreenRect(_adapter.ConvertToViewRange(cellType, range), applyClipping);
        }

        internal GridCellView GetCellView(GridCellType cellType, GridCellRange range)
        {
            return base.GetCellView(_adapter.ConvertToViewRange(cellType, range)) as GridCellView;
        }

        internal bool TryHitCell(C1InputEventArgs e, out GridCellType cellType, out GridCellRange range)
        {
            // The view range is mapped back to a model range; the cell type from a successful hit
            // is taken to be set. On a miss the out values fall back to Cell and null.
            if (base.TryHitCell(e, out var viewRange, out _))
            {
                (var targetCellType, range) = _adapter.ConvertToModelRange(viewRange);
                cellType = targetCellType.Value;
                return true;
            }
            cellType = GridCellType.Cell;
            range = null;
            return false;
        }

        internal (GridCellType? cellType, GridCellRange range) ConvertToModelRange(GridControlRange range)
        {
            return _adapter.ConvertToModelRange(range);
        }
        
        /// <summary>
        /// Gets the cell range being edited.
        /// </summary>
        public GridCellRange EditorRange => _adapter.ConvertToModelRange(base.EditorRange).range;
        
        /// <inheritdoc/>
        public override bool StartEditing(GridControlRange range, bool fullEdit = true, bool focus = true, bool disableAnimation = false)
        {
            // The synchronous overloads give a result only when the async start finished at once.
            // If it is still awaiting (for example a pending row commit), they return false and
            // the start goes on in the background.
            var cellRange = _adapter.ConvertToModelRange(range).range;
            var task = StartEditingAsync(cellRange.Row, cellRange.Column, fullEdit, focus, disableAnimation);
            if (task.Status != TaskStatus.RanToCompletion)
                return false;

            return task.Result;
        }

        /// <summary>
        /// Starts editing.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="fullEdit"></param>
        /// <param name="focus"></param>
        /// <param name="disableAnimation"></param>
        /// <returns></returns>
        public bool StartEditing(int row, int col, bool fullEdit = true, bool focus = true, bool disableAnimation = false)
        {
            var task = StartEditingAsync(row, col, fullEdit, focus, disableAnimation);
            if (task.Status != TaskStatus.RanToCompletion)
                return false;

            return task.Result;
        }

        /// <summary>
        /// Starts editing in the specified edit mode and focus.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="fullEdit"></param>
        /// <param name="focus"></param>
        /// <param name="disableAnimation"></param>
        /// <returns></returns>
        public Task<bool> StartEditingAsync(int row, int col, bool fullEdit = true, bool focus = true, bool disableAnimation = false)
        {
            return StartEditingAsync(Rows[row], Columns[col], fullEdit, focus, disableAnimation);
        }
        
        /// <summary>
        /// Starts editing.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="fullEdit"></param>
        /// <param name="focus"></param>
        /// <param name="disableAnimation"></param>
        /// <returns></returns>
        public async Task<bool> StartEditingAsync(GridRow row, GridColumn col, bool fullEdit = true, bool focus = true, bool disableAnimation = false)
        {
            // Captured before the row edit starts, so a row edit opened only for this call can be
            // rolled back when no cell editor opens.
            var wasRowEditing = _editingRow >= 0;
            var (success, colIndex) = await StartRowEditing(row, col);
            if (!success) return false;
            // StartRowEditing can succeed for a row whose index has become negative, so the index
            // is checked again before a view range is built from it.
            if (row.Index < 0) return false;

            var isCellEditing = base.StartEditing(
                _adapter.ConvertToViewRange(GridCellType.Cell, new GridCellRange(row.Index, colIndex)),
                fullEdit, focus, disableAnimation);

            // A row edit opened here with no cell editor to follow is finished again, so the row
            // does not stay in editing state. An edit that was already under way is left alone.
            if (!wasRowEditing && !isCellEditing)
            {
                await FinishRowEditing(true, false);
            }

            return isCellEditing;
        }

        internal async Task AfterCursorChanged(GridCellRange range)
        {
            // Moving the cursor to another row commits the row being edited. A null range, or
            // staying on the same row, keeps the edit open.
            if (_editingRow >= 0 && range != null && range.Row != _editingRow)
            {
                await FinishRowEditing(false, true);
            }
        }

        internal GridRowEditingState GetRowEditingState(int row)
        {
            // Rows being removed report the shared editing state too, so their headers show the
            // Removing state.
            return row == _editingRow || _removingRows.Contains(row)
                ? _editingRowState : GridRowEditingState.Normal;
        }

        private bool IsBusy => _editingRowState == GridRowEditingState.Finishing ||
            _editingRowState == GridRowEditingState.Beginning ||
            _editingRowState == GridRowEditingState.Removing;

        internal Task<Tuple<bool, int>> StartRowEditing(int row, int col)
        {
            return StartRowEditing(Rows[row], Columns[col]);
        }
        
        /// <summary>
        /// Enters row-level editing before any cell editor opens. Returns (success, column index);
        /// the column index can change when the new row is started. Fails at once while read-only
        /// or while another row is beginning, finishing or being removed.
        /// </summary>
        internal async Task<Tuple<bool, int>> StartRowEditing(GridRow row, GridColumn column)
        {
            var colIndex = column.Index;
            if (IsReadOnly || IsBusy) return Tuple.Create(false, colIndex);

            if (_editingRow == row.Index)
                return Tuple.Create(true, colIndex);

            // Any other row under edit must be committed first; if that commit fails, or the row
            // has no valid index, the new row is not entered.
            if (!await FinishRowEditing(false, true) || row.Index < 0)
                return Tuple.Create(false, colIndex);

            try
            {
                // The semaphore serializes row-edit starts, so the editing row is checked again
                // after the wait: another caller may have entered this row meanwhile.
                await _editingRowSemaphore.WaitAsync();

                if (_editingRow == row.Index)
                    return Tuple.Create(true, colIndex);

                if (row.IsReadOnly)
                    return Tuple.Create(false, colIndex);

                // The new row is always editable; other rows need the data collection to allow
                // replacing the item (a null collection counts as allowed) and the cell factory to
                // allow editing the cell.
                if (row == NewRow || (row.DataCollection?.CanReplace(row.DataIndex, row.DataItem) != false && 
                    TopCellFactory.AllowEditing(new GridCellRange(row.Index, colIndex))))
                {
                    // Column -1 marks the event as concerning the whole row rather than one cell.
                    var e = new GridCellEditEventArgs(true, GridCellType.Cell, new GridCellRange(row.Index, -1));
                    OnBeginningRowEdit(e);
                    if (!e.Cancel)
                    {
                        // The row index and the Beginning state are set before BeginEdit runs, so
                        // IsBusy turns away nested start requests and the row header can be
                        // redrawn in its editing state.
                        _editingRow = row.Index;
                        _editingRowState = GridRowEditingState.Beginning;
                        Refresh(GridCellType.RowHeader, new GridCellRange(_editingRow, -1));
                        
                        try
                        {
                            // StartNewRow may move colIndex, which is why it is passed by ref and
                            // returned to the caller.
                            if (row == NewRow)
                                StartNewRow(ref colIndex);
                            else if (row.DataItem is IEditableObject obj)
                                obj.BeginEdit();

                            _editingRowState = GridRowEditingState.Editing;
                        }
                        catch
                        {
                            // If BeginEdit or the new-row setup throws, the grid goes back to no
                            // editing row, so a failed start never leaves a row stuck in the
                            // Beginning state.
                            _editingRow = -1;
                            _editingRowState = GridRowEditingState.Normal;
                            return Tuple.Create(false, colIndex);
                        }

                        Refresh(GridCellType.RowHeader, new GridCellRange(_editingRow, -1));
                    }
                    return Tuple.Create(!e.Cancel, colIndex);
                }
            }
            finally
            {
                // Released on every path, including the early returns inside the try.
                _editingRowSemaphore.Release();
            }

            // Reached only when the row is neither the new row nor editable; it still reports
            // success, so cell editing is attempted and left to decide on its own.
            return Tuple.Create(true, colIndex);
        }
    }
}
