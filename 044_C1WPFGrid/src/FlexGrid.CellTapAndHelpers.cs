/*
 * Turns a tap on the grid into behavior that depends on which part of the grid was hit: corner,
 * column header, column footer, row header or data cell. FlexGridCellProcess maps the tapped view
 * range to model coordinates and raises the cell-tapped event, which handlers may cancel. Then it
 * selects, sorts, opens option drop-downs or toggles group rows, using the enum helper extensions
 * defined below. GroupHeaderConverter builds group row captions from the grid's GroupHeaderFormat
 * by replacing named placeholders with positional string.Format indices.
 */
using C1.DataCollection;
using C1.WPF.Core;
using C1.WPF.Grid.ColumnPicker;
using C1.WPF.Grid.DropDown;
using C1.WPF.GridControl.DragDrop;
using SA3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Xml.Linq;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Displays data in a grid with customized features not available for DataGrid.
    /// </summary>
    public partial class FlexGrid : C1GridControl, IAutomationProperties, IGridPrintFactory
    {
        /// <summary>
        /// Declared async void, so callers cannot await it, and the awaited row-edit and sort steps
        /// may still be running after the tap handler returns.
        /// </summary>
        private async void FlexGridCellProcess(GridControlTapEventArgs e)
        {
            // The adapter turns the view's range into model coordinates; Item1 supplies the cell
            // type and Item2 the range used for every branch below.
            var convertedCellRange = _adapter.ConvertToModelRange(e.CellRange);
            var args = new GridInputEventArgs(true, convertedCellRange.Item1.Value, convertedCellRange.Item2, e.Event);
            OnCellTapped(args);

            // A handler of the cell-tapped event can set Cancel to suppress all built-in tap
            // behavior.
            if (args.Cancel)
            {
                return;
            }

            if (args.CellType == GridCellType.TopLeft)
            {
                // Pending row edits must be committed first; if FinishRowEditing reports failure,
                // the select-all is skipped and the grid state stays as it was.
                if (await FinishRowEditing(false, true))
                {
                    SelectAll();
                    if (Selection != null)
                    {
                        // Moves the cursor to the anchor of the new all-cells selection, so
                        // keyboard navigation starts from there.
                        SetCursor(Selection.Row, Selection.Column);
                    }
                }
            }
            else if (args.CellType == GridCellType.ColumnHeader)
            {
                var column = this.Columns[args.CellRange.Column2];

                // A right tap opens the column's options drop-down instead of sorting, unless that
                // menu is collapsed; then the tap falls through to the sort branch.
                if (e.Event.IsRightTapped && ColumnOptionsMenuVisibility != GridColumnOptionsMenuVisibility.Collapsed)
                {
                    // Scrolls the column into view before looking up its cell view, because
                    // GetCellView may find no view for an off-screen header.
                    ScrollIntoView(-1, column.Index, 8, true);
                    var headerCell = this.GetCellView(e.CellRange)?.Content as GridColumnHeaderCell;
                    if (headerCell != null)
                    {
                        headerCell.IsOptionsDropDownOpen = true;
                    }
                }
                else if (column.ActualAllowSorting && await FinishRowEditing(false, true))
                {
                    string sortPath = column.ActualSortMemberPath;

                    if (this.DataCollection.CanSort(sortPath))
                    {
                        var sds = this.DataCollection.GetSortDescriptions().ToList();
                        var sd = sds.FirstOrDefault(sd => { return sd.SortPath == sortPath; });

                        // Each tap moves the column one step through a cycle: unsorted becomes
                        // Ascending, Ascending becomes Descending, and Descending becomes null,
                        // which removes the column's sort. Example: a column sorted ascending
                        // gives sd non-null with Ascending, so dir is Descending.
                        SortDirection? dir = (sd != null ? (sd.Direction == SortDirection.Ascending ? SortDirection.Descending : (SortDirection?)null) : SortDirection.Ascending);

                        // The condition holds only for a mouse tap with no Ctrl, Shift or Command
                        // key. That case clears all sort descriptions, so only this column stays
                        // sorted. Touch or a modifier keeps the other columns' sorts for a
                        // multi-column sort.
                        if (!(args.Event.PointerDeviceType != C1PointerDeviceType.Mouse || args.Event.IsCtrlPressed || args.Event.IsShiftPressed || args.Event.IsCommandPressed))
                        {
                            sds.Clear();
                        }
                        else if (sd != null)
                        {
                            // Removing the old entry and re-adding it below moves this column to
                            // the end of the sort order. Example: [Name asc, Age asc] with Ctrl on
                            // Name gives [Age asc, Name desc].
                            sds.Remove(sd);

                        }

                        if (dir != null)
                        {
                            sds.Add(new SortDescription(sortPath, dir.Value));
                        }

                        // Exceptions from SortAsync are caught and ignored; in that case the
                        // selection menu is not hidden.
                        try
                        {
                            await this.DataCollection.SortAsync(sds.ToArray());
                            ShowGridSelectionMenu(false, null);
                        }
                        catch
                        { }
                    }
                }
            }
            else if (args.CellType == GridCellType.ColumnFooter)
            {
                if (e.Event.IsRightTapped)
                {
                    if (ColumnOptionsMenuVisibility != GridColumnOptionsMenuVisibility.Collapsed)
                    {
                        ((C1GridControl)this).ScrollIntoView(e.CellRange, 8, true);
                        var footerCell = this.GetCellView(e.CellRange)?.Content as GridSummaryCell;
                        if (footerCell != null)
                        {
                            footerCell.IsOptionsDropDownOpen = true;
                        }
                    }
                }
            }
            else if (args.CellType == GridCellType.RowHeader)
            {
                // Row-header taps act only in cell or row selection modes; in column selection
                // modes they do nothing.
                if (GridSelectionModeEx.IsCellSelection(SelectionMode) || GridSelectionModeEx.IsRowSelection(SelectionMode))
                {
                    // Needs at least one visible column, because the selected row range spans the
                    // visible columns. Any cell edit must also finish first.
                    if (Cells.VisibleColumnsCount > 0 && FinishEditing(false, true))
                    {
                        // Keeps the cursor's current column when moving to the tapped row, or uses
                        // column 0 when there is no cursor.
                        int col = CursorRange != null ? CursorRange.Column : 0;
                        if (!SetCursor(args.CellRange.Row, col))
                        {
                            return;
                        }
                        // Column -1 limits scrolling to the vertical direction, so the horizontal
                        // position stays where it was.
                        GridCellRange range = new GridCellRange(CursorRange.Row, -1, CursorRange.Row2, -1);
                        ScrollIntoView(range, 8, false);
                        List<GridCellRange> newSelection = new List<GridCellRange>();
                        // keep existing selection
                        if (SelectedRanges != null)
                        {
                            // Ctrl or Command adds the row to the existing ranges, but only in
                            // multi-range modes; otherwise the new row replaces the selection.
                            if (args.Event.IsCtrlPressed || args.Event.IsCommandPressed)  // add
                            {
                                if (GridSelectionModeEx.IsMultiRange(SelectionMode))
                                    newSelection.AddRange(SelectedRanges);
                            }
                        }
                        // selection mode is row => Select (CurrentCell.Row..Row2, 0..VisibleColumnsCount) range.
                        GridCellRange item = null;
                        // Example: with eight columns in the display range, a tap on row 5 selects
                        // rows 5..5 and columns 0..7.
                        item = new GridCellRange(CursorRange.Row, 0, CursorRange.Row2, Cells.DisplayRange.ColumnsCount - 1);
                        if (GridSelectionModeEx.IsMultiple(SelectionMode))
                        {
                            // In multiple-selection modes the row range grows to cover any merged
                            // cells it crosses, so no merged cell is partly selected.
                            item = ExpandToMergedRanges(GridCellType.Cell, item).Item2;
                        }

                        newSelection.Add(item);
                        Select(newSelection, false, false);
                        if ((args.Event.IsRightTapped))
                        {
                            GridControlCellView cv = null;
                            // The cell view under the pointer anchors the selection menu shown for
                            // a right tap.
                            cv = e.Event.HitTest<GridControlCellView>();
                            ShowGridSelectionMenu(true, cv);
                        }
                    }
                }
            }
            else if (args.CellType == GridCellType.Cell)
            {
                var prevCursor = CursorRange;

                // Shift extends from the previous cursor only in multiple-selection modes and only
                // when a cursor exists; otherwise the tap moves the cursor.
                if (args.Event.IsShiftPressed && prevCursor != null && GridSelectionModeEx.IsMultiple(SelectionMode))
                {
                    if (FinishEditing(false, true))
                    {
                        // keep existing selection (only for multi range selection)
                        var newSelection = new List<GridCellRange>();
                        if (SelectedRanges != null)
                        {
                            // Existing ranges that overlap the old cursor are dropped, since the
                            // extended range below replaces them.
                            newSelection.AddRange(SelectedRanges.Where((r) => !r.Intersects(prevCursor)));
                        }

                        // The new range is the bounding box of the old cursor and the tapped
                        // range. Example: cursor at row 2, column 1 and a tap at row 5, column 3
                        // give rows 2..5 and columns 1..3; a tap at row 0, column 4 gives rows
                        // 0..2 and columns 1..4.
                        var extendedSelection = new GridCellRange(
                                Math.Min(prevCursor.Row, args.CellRange.Row),
                                Math.Min(prevCursor.Column, args.CellRange.Column),
                                Math.Max(prevCursor.Row2, args.CellRange.Row2),
                                Math.Max(prevCursor.Column2, args.CellRange.Column2)
                            );

                        newSelection.Add(extendedSelection);

                        Select(newSelection, false, false);
                        ScrollIntoView(args.CellRange, 8, false);
                    }
                }
                else if (SetCursor(args.CellRange.Row, args.CellRange.Column) && CursorRange != null)
                {
                    // On touch, a tap on an expandable group row toggles it open or closed and
                    // leaves the selection unchanged; mouse taps on group rows select as usual.
                    if (Rows[CursorRange.Row] is GridGroupRow row && row.IsExpandable && args.Event.PointerDeviceType == C1PointerDeviceType.Touch)
                    {
                        row.IsCollapsed = !row.IsCollapsed;
                    }
                    else
                    {
                        // The selection is kept only for a right tap on a cursor cell inside a
                        // multi-cell selection, so a context menu can act on that whole selection.
                        // Every other tap rebuilds the selection around the cursor.
                        if (Selection == null || Selection.IsSingleCell || !Selection.Contains(CursorRange) || !args.Event.IsRightTapped)
                        {
                            // keep existing selection (only for multi range selection)
                            var newSelection = new List<GridCellRange>();
                            if (SelectedRanges != null)
                            {
                                if ((args.Event.IsCtrlPressed || args.Event.IsCommandPressed))
                                {
                                    if (GridSelectionModeEx.IsMultiRange(SelectionMode))
                                        newSelection.AddRange(SelectedRanges);
                                }
                            }
                            // add new selection
                            newSelection.Add(CursorRange);
                            Select(newSelection, true, false);
                        }
                        // IsTapToShowMenu decides from the tap and the cursor before it whether
                        // the selection menu opens or closes.
                        ShowGridSelectionMenu(IsTapToShowMenu(args, prevCursor), null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Splits a cell type into the kinds of its row and column, and puts the two back together into
    /// a cell type.
    /// </summary>
    internal static class GridCellTypeEx
    {
        /// <summary>
        /// The column kind is Header only for cells in the row-header column (TopLeft, RowHeader,
        /// BottomLeft); all other cell types count as Cell.
        /// </summary>
        public static GridRowColType GetColumnType(this GridCellType cellType)
        {
            switch (cellType)
            {
                case GridCellType.TopLeft:
                case GridCellType.RowHeader:
                case GridCellType.BottomLeft:
                    return GridRowColType.Header;
                default:
                    return GridRowColType.Cell;
            }
        }

        /// <summary>
        /// Header rows hold TopLeft and ColumnHeader and footer rows hold BottomLeft and
        /// ColumnFooter; RowHeader and Cell fall through to Cell.
        /// </summary>
        public static GridRowColType GetRowType(this GridCellType cellType)
        {
            switch (cellType)
            {
                case GridCellType.TopLeft:
                case GridCellType.ColumnHeader:
                    return GridRowColType.Header;
                case GridCellType.BottomLeft:
                case GridCellType.ColumnFooter:
                    return GridRowColType.Footer;
                default:
                    return GridRowColType.Cell;
            }
        }

        /// <summary>
        /// Reverses the two methods above. A Footer column kind is treated like Cell, and any
        /// unmatched combination returns Cell. Example: GetRowType(ColumnFooter) is Footer and
        /// GetColumnType(ColumnFooter) is Cell, and Create(Footer, Cell) gives ColumnFooter again.
        /// </summary>
        internal static GridCellType Create(this GridRowColType rowType, GridRowColType columnType)
        {
            switch (rowType)
            {
                case GridRowColType.Header:
                    switch (columnType)
                    {
                        case GridRowColType.Header: return GridCellType.TopLeft;
                        case GridRowColType.Cell: return GridCellType.ColumnHeader;
                        case GridRowColType.Footer: return GridCellType.ColumnHeader;
                    }
                    break;
                case GridRowColType.Cell:
                    switch (columnType)
                    {
                        case GridRowColType.Header: return GridCellType.RowHeader;
                        case GridRowColType.Cell: return GridCellType.Cell;
                        case GridRowColType.Footer: return GridCellType.Cell;
                    }
                    break;
                case GridRowColType.Footer:
                    switch (columnType)
                    {
                        case GridRowColType.Header: return GridCellType.BottomLeft;
                        case GridRowColType.Cell: return GridCellType.ColumnFooter;
                        case GridRowColType.Footer: return GridCellType.ColumnFooter;
                    }
                    break;
            }
            return GridCellType.Cell;
        }
    }

    internal static class GridHeadersVisibilityEx
    {
        /// <summary>
        /// True when every flag in the second value is also set in the first. A zero second value
        /// always gives true.
        /// </summary>
        public static bool Has(this GridHeadersVisibility headersVisibility1, GridHeadersVisibility headersVisibility2)
        {
            return (headersVisibility1 & headersVisibility2) == headersVisibility2;
        }
    }

    internal static class GridAllowResizingEx
    {
        public static bool Has(this GridAllowResizing allowResizing1, GridAllowResizing allowResizing2)
        {
            return (allowResizing1 & allowResizing2) == allowResizing2;
        }
    }

    internal static class GridAllowMergingEx
    {
        /// <summary>
        /// These checks compare whole enum values for equality rather than testing flags. All
        /// enables cells and both header kinds, and AllHeaders enables only the header kinds.
        /// </summary>
        public static bool MergeCells(this GridAllowMerging allowMerging)
        {
            return allowMerging == GridAllowMerging.Cells || allowMerging == GridAllowMerging.All;
        }

        public static bool MergeColumnHeaders(this GridAllowMerging allowMerging)
        {
            return allowMerging == GridAllowMerging.ColumnHeaders || allowMerging == GridAllowMerging.AllHeaders || allowMerging == GridAllowMerging.All;
        }

        public static bool MergeRowHeaders(this GridAllowMerging allowMerging)
        {
            return allowMerging == GridAllowMerging.RowHeaders || allowMerging == GridAllowMerging.AllHeaders || allowMerging == GridAllowMerging.All;
        }

        /// <summary>
        /// The corner cells merge only when both column and row header merging are on.
        /// </summary>
        public static bool MergeTopLeftCells(this GridAllowMerging allowMerging)
        {
            return MergeColumnHeaders(allowMerging) && MergeRowHeaders(allowMerging);
        }

        public static bool MergeBottomLeftCells(this GridAllowMerging allowMerging)
        {
            return MergeColumnHeaders(allowMerging) && MergeRowHeaders(allowMerging);
        }

        /// <summary>
        /// True only when the value is exactly ColumnFooters.
        /// </summary>
        public static bool MergeColumnFooters(this GridAllowMerging allowMerging)
        {
            return allowMerging == GridAllowMerging.ColumnFooters;
        }

        public static bool CanMergeCellType(this GridAllowMerging allowMerging, GridCellType cellType)
        {
            switch (cellType)
            {
                case GridCellType.Cell:
                    return MergeCells(allowMerging);
                case GridCellType.ColumnHeader:
                    return MergeColumnHeaders(allowMerging);
                case GridCellType.RowHeader:
                    return MergeRowHeaders(allowMerging);
                case GridCellType.TopLeft:
                    return MergeTopLeftCells(allowMerging);
                case GridCellType.BottomLeft:
                    return MergeBottomLeftCells(allowMerging);
                case GridCellType.ColumnFooter:
                    return MergeColumnFooters(allowMerging);
            }
            // Cell types not listed above follow the data-cell rule.
            return MergeCells(allowMerging);
        }
    }

    /// <summary>
    /// Groups selection modes into families. ListBox counts as a row mode and as a multi-range
    /// mode, and MultiColumns as a column mode and as a multi-range mode.
    /// </summary>
    internal static class GridSelectionModeEx
    {
        public static bool IsCellSelection(this GridSelectionMode selectionMode)
        {
            return selectionMode == GridSelectionMode.Cell || selectionMode == GridSelectionMode.CellRange || selectionMode == GridSelectionMode.MultiRange;
        }

        public static bool IsRowSelection(this GridSelectionMode selectionMode)
        {
            return selectionMode == GridSelectionMode.Row || selectionMode == GridSelectionMode.RowRange || selectionMode == GridSelectionMode.ListBox;
        }

        public static bool IsColumnSelection(this GridSelectionMode selectionMode)
        {
            return selectionMode == GridSelectionMode.Column || selectionMode == GridSelectionMode.ColumnRange || selectionMode == GridSelectionMode.MultiColumns;
        }

        /// <summary>
        /// True for every mode that can select more than one cell, row or column. Single Cell, Row
        /// and Column modes are excluded.
        /// </summary>
        public static bool IsMultiple(this GridSelectionMode selectionMode)
        {
            return selectionMode == GridSelectionMode.CellRange
                || selectionMode == GridSelectionMode.RowRange
                || selectionMode == GridSelectionMode.ColumnRange
                || selectionMode == GridSelectionMode.MultiRange
                || selectionMode == GridSelectionMode.ListBox
                || selectionMode == GridSelectionMode.MultiColumns;
        }

        /// <summary>
        /// Multi-range modes can hold several separate ranges, which is why Ctrl or Command taps
        /// above keep the earlier ranges only in these modes.
        /// </summary>
        public static bool IsMultiRange(this GridSelectionMode selectionMode)
        {
            return selectionMode == GridSelectionMode.MultiRange || selectionMode == GridSelectionMode.ListBox || selectionMode == GridSelectionMode.MultiColumns;
        }
    }

    internal static class GridSaveOptionsEx
    {
        public static bool Has(this GridSaveOptions gridSaveOptions1, GridSaveOptions gridSaveOptions2)
        {
            return (gridSaveOptions1 & gridSaveOptions2) == gridSaveOptions2;
        }
    }

    #region GroupHeaderConverter

    class GroupHeaderConverter : System.Windows.Data.IValueConverter
    {
        #region private methods and fields

        /// <summary>
        /// The list position of each placeholder name is its string.Format index, matching the
        /// order of the arguments passed in Convert: 0 name, 1 value, 2 level, 3 count.
        /// </summary>
        private static List<string> values = "name|value|level|count".Split('|').ToList();

        #endregion

        #region object model

        public GroupHeaderConverter(FlexGrid grid)
        {
            this.Grid = grid;
        }

        public FlexGrid Grid { get; set; }

        #endregion

        #region IValueConverter Members

        /// <summary>
        /// The group row comes from the converter parameter, not the bound value; when the
        /// parameter is not a GridGroupRow, the value passes through unchanged.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            GridGroupRow gr = parameter as GridGroupRow;
            string gh;
            object res;
            if (gr != null)
            {
                // Each capture of the group named tag has its braces trimmed and its name swapped
                // for its index, keeping any format after the colon. Example: "{name}: {count:N0}"
                // becomes "{0}: {3:N0}".
                gh = C1.WPF.Core.RegexEx.ReplaceGroup(FlexGrid.GROUP_HEADER_REGEX, this.Grid.GroupHeaderFormat, "tag", (capture) =>
                {
                    string sn = capture.TrimStart('{').TrimEnd('}');
                    var splittedValue = sn.Split(':');
                    // A name not in the list gets index -1, which makes string.Format throw; the
                    // catch below then yields an empty caption.
                    string index = values.IndexOf(splittedValue[0]).ToString();
                    string additionStr = "";
                    if (splittedValue.Length > 1)
                    {
                        additionStr = ":" + splittedValue[1];
                    }
                    return "{" + index + additionStr + "}";
                });

                try
                {
                    // Arguments follow the placeholder order: GroupName, GroupText, Level,
                    // ItemsCount.
                    res = string.Format(gh, gr.GroupName, gr.GroupText, gr.Level, gr.ItemsCount);
                }
                catch
                {
                    res = "";
                }
            }
            else
            {
                return value;
            }
            return res;
        }

        /// <summary>
        /// No reverse conversion is done; the value comes back as given.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }

    #endregion

    #region GridTreeExpandModeEx

    internal static class GridTreeExpandModeEx
    {
        public static bool IsOnDemand(this GridTreeExpandMode treeExpandMode)
        {
            return treeExpandMode == GridTreeExpandMode.OnDemand;
        }

        public static bool IsExpanded(this GridTreeExpandMode treeExpandMode)
        {
            return treeExpandMode == GridTreeExpandMode.Expanded;
        }
    }

    #endregion

    #region GridClipboardCopyModeEx

    internal static class GridClipboardCopyModeEx
    {
        public static bool Has(this GridClipboardCopyMode clipboardCopyMode1, GridClipboardCopyMode clipboardCopyMode2)
        {
            return (clipboardCopyMode1 & clipboardCopyMode2) == clipboardCopyMode2;
        }
    }

    #endregion

}
