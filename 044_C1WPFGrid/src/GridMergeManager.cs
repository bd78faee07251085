/*
 * Works out which block of neighbouring cells should render as one merged cell. The virtual
 * GetMergedRange first asks the row for its merged range and takes only a single-cell result
 * further. For data cells inside the editor it returns the editor range; otherwise, when
 * AllowMerging enables the cell type, it calls the static GetMergedRange. That routine grows the
 * range along one axis by comparing cell text with neighbours and, in expand mode, along the other
 * axis while each neighbour's own run matches. Scans stay inside the display range coerced to the
 * anchor's frozen or scrolling section, skip hidden rows or columns and stop at differing text or
 * the editor.
 */
using System;
using System.Linq;
using System.Windows;

namespace C1.WPF.Grid
{
    /// <summary>
    /// The GridMergeManager class processes the cell merging of the <see cref="FlexGrid"/> client.
    /// You can override this member to provide your own merge manager that will completely replace
    /// built-in merging behavior; to augment merging behavior, you can instead override <see cref="GridCellFactory.GetMergedRange(GridCellType, GridCellRange)"/>
    /// member of the grid cell factory that subsequently passes control to the merge manager.
    /// Use the <see cref="FlexGrid.MergeManager"/> property to provide your own custom merge manager for a particular grid.
    /// </summary>
    public class GridMergeManager
    {
        /// <summary>
        /// Gets the grid control to which this merge manager instance belongs.
        /// </summary>
        public FlexGrid Grid
        {
            // Assigned from inside the assembly; every member below reads Grid, so it must be set
            // before merging is queried.
            get;
            internal set;
        }

        /// <summary>
        /// Gets the setting <see cref="FlexGrid.AllowMerging"/> property of <see cref="Grid"/>.
        /// </summary>
        public GridAllowMerging AllowMerging
        {
            // Reflects the grid's effective merging setting, ActualAllowMerging, not the raw
            // AllowMerging property.
            get { return Grid.ActualAllowMerging; }
        }

        /// <summary>
        /// Provides the range of cells that should be merged when the merge manager is enabled.
        /// </summary>
        /// <param name="cellType">The panel type of the anchor cell.</param>
        /// <param name="range">The range of the anchor cell.</param>
        /// <returns>The cell range including the anchor cell that will take part in merging or a 'null' reference if no merging is desired.</returns>
        public virtual GridCellRange GetMergedRange(GridCellType cellType, GridCellRange range)
        {
            // Row and column for the anchor are looked up in the panel of cellType. The row gets
            // the first say, and any multi-cell range it returns is passed back untouched.
            GridRow row = Grid.GetRow(cellType, range.Row);
            GridColumn column = Grid.GetColumn(cellType, range.Column); 

            range = row.GetMergedRange(cellType, range, column);

            // Only a range the row left as one cell is considered for merging by content.
            if (range.IsSingleCell)
            {
                switch (cellType)
                {
                    case GridCellType.Cell:
                        // A data cell inside the editor range is reported as the whole editor
                        // range, so the edited cell keeps the editor's extent.
                        if (Grid.EditorRange != null && Grid.EditorRange.Contains(range))
                            return Grid.EditorRange;
                        // Data cells, row headers and both corner panels merge vertically first;
                        // column headers and footers merge horizontally first. Every call passes
                        // expand true, so the other axis is tried too, and mergeNullOrWhitespace
                        // stays false.
                        if (AllowMerging.MergeCells())
                            return GetMergedRange(Grid.Cells, Grid.Cells.DisplayRange, range, true, true);
                        break;
                    case GridCellType.ColumnHeader:
                        if (AllowMerging.MergeColumnHeaders())
                            return GetMergedRange(Grid.ColumnHeaders, Grid.ColumnHeaders.DisplayRange, range, false, true);
                        break;
                    case GridCellType.ColumnFooter:
                        if (AllowMerging.MergeColumnFooters())
                            return GetMergedRange(Grid.ColumnFooters, Grid.ColumnFooters.DisplayRange, range, false, true);
                        break;
                    case GridCellType.RowHeader:
                        if (AllowMerging.MergeRowHeaders())
                            return GetMergedRange(Grid.RowHeaders, Grid.RowHeaders.DisplayRange, range, true, true);
                        break;
                    case GridCellType.TopLeft:
                        if (AllowMerging.MergeTopLeftCells())
                            return GetMergedRange(Grid.TopLeftCells, Grid.TopLeftCells.DisplayRange, range, true, true);
                        break;
                    case GridCellType.BottomLeft:
                        if (AllowMerging.MergeBottomLeftCells())
                            return GetMergedRange(Grid.BottomLeftCells, Grid.BottomLeftCells.DisplayRange, range, true, true);
                        break;
                }
            }

            // Either the row's own multi-cell range, or the single cell when merging is off for
            // this cell type.
            return range;
        }

        /// <summary>
        /// Provides the range of cells that should be merged when the merge manager is enabled.
        /// </summary>
        /// <param name="panel">The panel of the grid.</param>
        /// <param name="extentRange">The extent range within which merging can occur.</param>
        /// <param name="range">The range of the anchor cell.</param>
        /// <param name="vertical">Indicates whether to merge cells vertically.</param>
        /// <param name="expand">Indicates whether to expand merging to other columns or rows.</param>
        /// <param name="mergeNullOrWhitespace">Indicates whether to merge null or white space values.</param>
        /// <returns>The cell range including the anchor cell that will take part in merging or a 'null' reference if no merging is desired.</returns>
        protected static GridCellRange GetMergedRange(GridPanel panel, GridCellRange extentRange, GridCellRange range, bool vertical = true, bool expand = false, bool mergeNullOrWhitespace = false)
        {
            // Without expand only one axis is scanned, and the result is that scan's range.
            if (!expand)
            {
                // cell merging
                if (vertical)
                    return GetVerticallyMergedRange(panel, extentRange, range, mergeNullOrWhitespace);
                else
                    return GetHorizontallyMergedRange(panel, extentRange, range, mergeNullOrWhitespace);
            }

            // Vertical-first expansion finds the anchor's vertical run, then lets columns to the
            // left and right join. A column joins if it allows merging, is not editing, holds the
            // same text in the run's top row and has exactly the same vertical run. Example:
            // anchor (5,2) runs rows 4–6 with text "A"; column 1 joins if (4,1) reads "A" and its
            // run is rows 4–6, while a run of rows 4–7 stops the scan.
            if (vertical)
            {
                GridCellRange result = GetVerticallyMergedRange(panel, extentRange, range, mergeNullOrWhitespace);
                // coerced names the same object as extentRange, so the column coercion writes its
                // bounds into that range, which the per-column vertical runs below then receive.
                GridCellRange coerced = extentRange;
                CoerceRangeFromColumn(panel, result.Column, coerced);
                string resultCellText = panel.GetCellText(result);

                // Blank or whitespace text does not spread sideways unless mergeNullOrWhitespace
                // is set.
                if (mergeNullOrWhitespace || !string.IsNullOrWhiteSpace(resultCellText))
                {
                    for (int i = result.Column - 1; i >= coerced.Column; i--)
                    {
                        GridColumn col = panel.Columns[i];

                        // Hidden columns are skipped without ending the scan, so a merge can reach
                        // across them.
                        if (!col.IsVisible)
                            continue;
                        if (!(col.AllowMerging && !IntersectsEditing(panel, result.Row, i)))
                            break;
                        string newCellText = panel.GetCellText(new GridCellRange(result.Row, i));
                        if (!object.Equals(resultCellText, newCellText))
                            break;
                        GridCellRange newMerged = GetVerticallyMergedRange(panel, extentRange, new GridCellRange(result.Row, i), mergeNullOrWhitespace);
                        // Requiring the identical row span keeps the merged result rectangular.
                        if (newMerged.Row != result.Row || newMerged.Row2 != result.Row2)
                            break;
                        result.Column = i;
                    }
                    for (int i = result.Column + 1; i <= coerced.Column2; i++)
                    {
                        GridColumn col = panel.Columns[i];

                        if (!col.IsVisible)
                            continue;
                        if (!(col.AllowMerging && !IntersectsEditing(panel, result.Row, i)))
                            break;
                        string newCellText = panel.GetCellText(new GridCellRange(result.Row, i));
                        if (!object.Equals(resultCellText, newCellText))
                            break;
                        GridCellRange newMerged = GetVerticallyMergedRange(panel, extentRange, new GridCellRange(result.Row, i), mergeNullOrWhitespace);
                        if (newMerged.Row != result.Row || newMerged.Row2 != result.Row2)
                            break;
                        result.Column2 = i;
                    }
                }

                return result;
            }
            else
            {
                // Mirror of the vertical case: the horizontal run comes first, then rows above and
                // below join when they allow merging, are not group rows, are not editing, and
                // match both text and column span.
                GridCellRange result = GetHorizontallyMergedRange(panel, extentRange, range, mergeNullOrWhitespace);
                GridCellRange coerced = extentRange;
                CoerceRangeFromRow(panel, result.Row, coerced);
                string resultCellText = panel.GetCellText(result);

                if (mergeNullOrWhitespace || !string.IsNullOrWhiteSpace(resultCellText))
                {
                    for (int i = result.Row - 1; i >= coerced.Row; i--)
                    {
                        GridRow row = panel.Rows[i];

                        if (!row.IsVisible)
                            continue;
                        if (!(row.AllowMerging && !(row is GridGroupRow) && !IntersectsEditing(panel, i, result.Column)))
                            break;
                        string newCellText = panel.GetCellText(new GridCellRange(i, result.Column));
                        if (!object.Equals(resultCellText, newCellText))
                            break;
                        GridCellRange newMerged = GetHorizontallyMergedRange(panel, extentRange, new GridCellRange(i, result.Column), mergeNullOrWhitespace);
                        if (newMerged.Column != result.Column || newMerged.Column2 != result.Column2)
                            break;
                        result.Row = i;
                    }
                    for (int i = result.Row + 1; i <= coerced.Row2; i++)
                    {
                        GridRow row = panel.Rows[i];

                        if (!row.IsVisible)
                            continue;
                        if (!(row.AllowMerging && !(row is GridGroupRow) && !IntersectsEditing(panel, i, result.Column)))
                            break;
                        string newCellText = panel.GetCellText(new GridCellRange(i, result.Column));
                        if (!object.Equals(resultCellText, newCellText))
                            break;
                        GridCellRange newMerged = GetHorizontallyMergedRange(panel, extentRange, new GridCellRange(i, result.Column), mergeNullOrWhitespace);
                        if (newMerged.Column != result.Column || newMerged.Column2 != result.Column2)
                            break;
                        result.Row2 = i;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Starts from a new range built from range and widens it left and right over cells in the
        /// anchor row whose text equals the anchor's. It widens only a single-cell range in a row
        /// that allows merging; otherwise the range comes back unchanged.
        /// </summary>
        private static GridCellRange GetHorizontallyMergedRange(GridPanel panel, GridCellRange extentRange, GridCellRange range, bool mergeNullOrWhitespace)
        {
            // coerce to extent range accounting for frozen rows/columns:
            GridCellRange result = new GridCellRange(range);
            GridCellRange coerced = extentRange;
            // Limits the scan to the frozen columns when the anchor is frozen, otherwise to the
            // scrolling columns inside the extent.
            CoerceRangeFromColumn(panel, result.Column, coerced);

            if (result.IsSingleCell && panel.Rows[result.Row].AllowMerging)
            {
                string cellText = panel.GetCellText(result);
                if (mergeNullOrWhitespace || !string.IsNullOrWhiteSpace(cellText))
                {
                    // Example: row texts "x","B","B","B","y" in columns 0–4 with anchor column 2
                    // give a left edge of 1 and a right edge of 3, so columns 1–3. The right scan
                    // starts just past the updated left edge, re-reading matching cells before
                    // moving beyond the anchor.
                    for (int i = result.Column - 1; i >= coerced.Column; i--)
                    {
                        if (!panel.Columns[i].IsVisible)
                            continue;
                        // A cell overlapping the editor ends the scan, keeping the edited cell out
                        // of the merge.
                        if (IntersectsEditing(panel, result.Row, i))
                            break;
                        string newCellText = panel.GetCellText(new GridCellRange(result.Row, i));
                        if (!object.Equals(cellText, newCellText))
                            break;
                        result.Column = i;
                    }
                    for (int i = result.Column + 1; i <= coerced.Column2; i++)
                    {
                        if (!panel.Columns[i].IsVisible)
                            continue;
                        if (IntersectsEditing(panel, result.Row, i))
                            break;
                        string newCellText = panel.GetCellText(new GridCellRange(result.Row, i));
                        if (!object.Equals(cellText, newCellText))
                            break;
                        result.Column2 = i;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Grows the range up and down over rows whose cell in the anchor column has the same text,
        /// but only when that column allows merging. Unlike the horizontal scan, it needs no
        /// single-cell start and does not test the row's AllowMerging.
        /// </summary>
        private static GridCellRange GetVerticallyMergedRange(GridPanel panel, GridCellRange extentRange, GridCellRange range, bool mergeNullOrWhitespace)
        {
            GridCellRange result = new GridCellRange(range);
            GridCellRange coerced = extentRange;
            CoerceRangeFromRow(panel, result.Row, coerced);

            if (panel.Columns[result.Column].AllowMerging)
            {
                string cellText = panel.GetCellText(result);
                if (mergeNullOrWhitespace || !string.IsNullOrWhiteSpace(cellText))
                {
                    for (int i = result.Row - 1; i >= coerced.Row; i--)
                    {
                        GridRow row = panel.Rows[i];

                        if (!row.IsVisible)
                            continue;
                        // Group rows end a vertical run, so merges do not cross group boundaries.
                        if (row is GridGroupRow || IntersectsEditing(panel, i, result.Column))
                            break;
                        string newCellText = panel.GetCellText(new GridCellRange(i, result.Column));
                        if (!object.Equals(cellText, newCellText))
                            break;
                        result.Row = i;
                    }
                    // The downward scan starts just below the current top edge, which the upward
                    // scan may already have moved.
                    for (int i = result.Row + 1; i <= coerced.Row2; i++)
                    {
                        GridRow row = panel.Rows[i];

                        if (!row.IsVisible)
                            continue;
                        if (row is GridGroupRow || IntersectsEditing(panel, i, result.Column))
                            break;
                        string newCellText = panel.GetCellText(new GridCellRange(i, result.Column));
                        if (!object.Equals(cellText, newCellText))
                            break;
                        result.Row2 = i;
                    }
                }
            }

            return result;
        }

        // coerces the range to the extent range accounting for frozen rows
        private static void CoerceRangeFromRow(GridPanel panel, int row, GridCellRange vr)
        {
            // Picks the section holding row: the top frozen rows, the bottom frozen rows, or the
            // extent clipped to the scrolling rows between them; the frozen cases ignore the
            // incoming extent. Example: 20 rows, 2 frozen at top, 3 at bottom, extent 0–19, row 10
            // gives rows 2–16.
            if (row < panel.FrozenRows)
            {
                vr.Row = 0;
                vr.Row2 = panel.FrozenRows - 1;
            }
            else if (row >= panel.Rows.Count - panel.FrozenBottomRows)
            {
                vr.Row = panel.Rows.Count - panel.FrozenBottomRows;
                vr.Row2 = panel.Rows.Count - 1;
            }
            else
            {
                vr.Row = Math.Max(panel.FrozenRows, vr.Row);
                vr.Row2 = Math.Min(panel.Rows.Count - panel.FrozenBottomRows - 1, vr.Row2);
            }
        }

        // coerces the range to the extent range accounting for frozen columns
        private static void CoerceRangeFromColumn(GridPanel panel, int column, GridCellRange vr)
        {
            // Only frozen left columns form a separate section. Example: 10 columns, 2 frozen,
            // extent 0–9, column 5 gives columns 2–9.
            if (column < panel.FrozenColumns)
            {
                vr.Column = 0;
                vr.Column2 = panel.FrozenColumns - 1;
            }
            else
            {
                vr.Column = Math.Max(panel.FrozenColumns, vr.Column);
                vr.Column2 = Math.Min(panel.Columns.Count - 1, vr.Column2);
            }
        }

        /// <summary>
        /// Only data-cell panels are checked against the grid's editor range; header, footer and
        /// corner panels always report false.
        /// </summary>
        private static bool IntersectsEditing(GridPanel panel, int row, int col)
        {
            if (panel.CellType == GridCellType.Cell)
            {
                GridCellRange editRange = panel.Grid.EditorRange;
                if (editRange != null)
                {
                    GridCellRange range = new GridCellRange(row, col);
                    if (range.Intersects(editRange))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
