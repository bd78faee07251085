/*
 * Writes a FlexGrid's contents into a GcExcel workbook and saves it to a file or a stream. Both
 * SaveGridExcel overloads create a book and pass it to SaveBookSheetWithName. That method picks or
 * creates the target sheet, copies gridline and printer settings and turns off the grid's new-row
 * position. It then calls SaveSheet, which writes the column headers, then every grid row, then
 * the outline groups and frozen panes, keeping a running sheet-row cursor. Colors come from
 * fallback chains of row, column, style and grid brushes, applied as solid fills or through
 * PaintGradient. Pictures loaded for image cells are cached per instance, keyed by their cell
 * string.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using GrapeCity.Documents.Excel;
using System.IO;
using System.Windows.Media;
using C1.WPF.Core;
using System.Windows.Documents.Serialization;
using System.Windows.Media.Imaging;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Provides methods for exporting grid
    /// </summary>
    internal class Exporter
    {
        private readonly FlexGrid _grid;
        private readonly GridRowCollection _rows;
        private readonly GridColumnCollection _cols;
        /// <summary>
        /// Bitmaps keyed by the exact cell string given to AddImageToSheet, so a path or URI
        /// repeated across rows is loaded or downloaded once per Exporter. Entries are added and
        /// not removed here, so the cache lasts as long as the instance.
        /// </summary>
        private Dictionary<string, System.Windows.Media.Imaging.BitmapImage> imagesDownloaded = new Dictionary<string, System.Windows.Media.Imaging.BitmapImage>();

        /// <summary>
        /// Keeps the grid and references to its Rows and Columns collections taken at construction.
        /// SaveSheet reads row and column counts and items through these references, while header,
        /// style and selection data come from _grid directly.
        /// </summary>
        internal Exporter(FlexGrid grid)
        {
            _grid = grid;
            _rows = _grid.Rows;
            _cols = _grid.Columns;

        }

        /// <summary>
        /// Exports into a workbook file. When the target already exists and can be reopened, the
        /// grid sheet is added to that workbook and the file's other sheets are kept. Page setup is
        /// copied from ps when given, and the task completes only after any image loads awaited
        /// inside SaveSheet finish.
        /// </summary>
        internal async Task SaveGridExcel(string fileName, string sheetName, SaveFileFormat saveFileFormat, GridRowColRanges rows, GridRowColRanges columns, GridHeadersVisibility headers, bool merged, bool formatted, bool renderImages, System.Drawing.Printing.PrinterSettings ps)
        {
            // A null or empty file name is rejected before any workbook is created, so nothing is
            // written.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("File name cannot be null");
            }
            // CreateBook supplies an empty book, which is either filled directly or loaded with
            // the file's contents through Open below.
            IWorkbook book = ExcelUtils.CreateBook();

            bool bookLoaded = false;
            // Reopening needs all four conditions: a non-null sheet name, an existing file, a
            // format other than Xlsb or Csv, and a non-empty file. A null sheetName therefore
            // always starts a fresh book (it becomes Sheet1 later), and the save overwrites
            // whatever the file held; a zero-length file is also treated as new.
            if (sheetName != null && File.Exists(fileName) && saveFileFormat != SaveFileFormat.Xlsb && saveFileFormat != SaveFileFormat.Csv)
            {
                FileInfo info = new FileInfo(fileName);
                if (info.Length > 0)
                {
                    // Loads the existing workbook into book so that its other sheets are written
                    // back on save.
                    book.Open(fileName);
                    bookLoaded = true;
                }
            }

            // Gradient fills are written only for formats other than Xlsb and Csv; for those two,
            // PaintGradient falls back to the first gradient stop as a solid color.
            var renderGradients = saveFileFormat != SaveFileFormat.Xlsb && saveFileFormat != SaveFileFormat.Csv;
            await SaveBookSheetWithName(book, sheetName, bookLoaded, rows, columns, headers, merged, formatted, renderImages, renderGradients, ps);
            // Saved only after the sheet is filled; if SaveBookSheetWithName throws, Save is never
            // reached and the file keeps its previous contents.
            book.Save(fileName, saveFileFormat);
        }

        /// <summary>
        /// Stream variant: it always starts from a new book with bookLoaded false, so the book's
        /// first sheet is filled and renamed. The stream is written once, after the sheet is
        /// complete, and is not closed here.
        /// </summary>
        internal async Task SaveGridExcel(Stream stream, string sheetName, SaveFileFormat saveFileFormat, GridRowColRanges rows, GridRowColRanges columns, GridHeadersVisibility headers, bool merged, bool formatted, bool renderImages, System.Drawing.Printing.PrinterSettings ps)
        {
            var book = ExcelUtils.CreateBook();
            var renderGradients = saveFileFormat != SaveFileFormat.Xlsb && saveFileFormat != SaveFileFormat.Csv;
            await SaveBookSheetWithName(book, sheetName, false, rows, columns, headers, merged, formatted, renderImages, renderGradients, ps);
            book.Save(stream, saveFileFormat);
        }

        /// <summary>
        /// Chooses the target sheet, copies gridline and printer settings, and runs SaveSheet while
        /// the grid's NewRowPosition is None. A null or empty name becomes Sheet1.
        /// </summary>
        private async Task SaveBookSheetWithName(IWorkbook book, string sheetName, bool bookLoaded, GridRowColRanges rows, GridRowColRanges columns, GridHeadersVisibility headers, bool merged, bool formatted, bool renderImages, bool renderGradients, System.Drawing.Printing.PrinterSettings ps)
        {
            if (string.IsNullOrEmpty(sheetName))
            {
                sheetName = "Sheet1";
            }
            var sheets = book.Worksheets;
            // With no worksheet collection the method returns before touching the grid, so
            // NewRowPosition is never changed and the caller saves a book with no grid data.
            if(sheets == null)
            {
                return;
            }
            IWorksheet? sheet = null;
            // For a reopened book a new sheet is added first, and any sheet already named
            // sheetName is then deleted. The rename comes after that deletion, so the new sheet
            // can take the old name without a clash, and the book still holds a sheet when the old
            // one is removed.
            if (bookLoaded)
            {
                sheet = sheets.Add();
                var oldSheet = sheets.FirstOrDefault(s => s.Name == sheetName);
                oldSheet?.Delete();
            }
            else
            {
                // A freshly created book is expected to hold a sheet at index 0, which is reused
                // and renamed.
                sheet = sheets[0];
            }
            sheet.Name = sheetName;
            // Maps GridLinesVisibility onto three sheet flags: None turns gridlines off, All
            // enables both directions, and Horizontal or Vertical enables only that direction
            // while DisplayGridlines stays on.
            sheet.SheetView.DisplayGridlines = !_grid.GridLinesVisibility.Equals(GridLinesVisibility.None);
            sheet.SheetView.DisplayHorizontalGridlines = _grid.GridLinesVisibility.Equals(GridLinesVisibility.All) || _grid.GridLinesVisibility.Equals(GridLinesVisibility.Horizontal);
            sheet.SheetView.DisplayVerticalGridlines = _grid.GridLinesVisibility.Equals(GridLinesVisibility.All) || _grid.GridLinesVisibility.Equals(GridLinesVisibility.Vertical);
            // The gridline brush goes through its hex string without alpha; when GridLinesBrush is
            // null, FromHtml receives null.
            sheet.SheetView.GridlineColor = System.Drawing.ColorTranslator.FromHtml(_grid.GridLinesBrush?.ToHexString(false) ?? null);
            // The caller's NewRowPosition is saved here, set to None while the sheet is written,
            // and restored in the finally block even if page setup or SaveSheet throws.
            var allowNewRowPosition = _grid.NewRowPosition;
            try
            {                
                _grid.NewRowPosition = GridNewRowPosition.None;
                if (ps != null)
                {
                    System.Drawing.Printing.PageSettings pgSettings = ps.DefaultPageSettings;
                    IPageSetup pageSetup = sheet.PageSetup;
                    // Paper size and orientation come from the printer's default page settings;
                    // the PaperKind is mapped to an Excel paper size by PaperSizeUtils.
                    pageSetup.PaperSize = PaperSizeUtils.PaperKindDotNetToXL(pgSettings.PaperSize.Kind);
                    pageSetup.Orientation = pgSettings.Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                    System.Drawing.Printing.Margins exportMargins = pgSettings.Margins;
                    // System.Drawing margins are in hundredths of an inch, so dividing by 100
                    // gives inches: a Left margin of 75 becomes 0.75.
                    pageSetup.LeftMargin = exportMargins.Left / 100.0;
                    pageSetup.RightMargin = exportMargins.Right / 100.0;
                    pageSetup.TopMargin = exportMargins.Top / 100.0;
                    pageSetup.BottomMargin = exportMargins.Bottom / 100.0;
                }
                await SaveSheet(sheet, rows, columns, headers, merged, formatted, renderImages, renderGradients);
            }
            finally
            {                
                _grid.NewRowPosition = allowNewRowPosition;
            }
        }

        /// <summary>
        /// Writes the grid into one sheet in this order: column headers, then every grid row (group
        /// rows, row headers and cells), then outline groups, then frozen panes. rowIndexSheet is
        /// the shared cursor. Each header row, each emitted group row and each exported data row
        /// advances it by one, and a skipped row does not, so the sheet rows stay contiguous.
        /// </summary>
        private async Task SaveSheet(IWorksheet sheet, GridRowColRanges rows, GridRowColRanges columns, GridHeadersVisibility headers, bool merged, bool formatted, bool renderImages, bool renderGradients)
        {
            // A null range argument becomes an empty set with no options, which means no range,
            // visibility or selection filtering on that axis.
            if (rows == null)
            {
                rows = new GridRowColRanges(null, GridRowColRangesOptions.None);
            }

            if (columns == null)
            {
                columns = new GridRowColRanges(null, GridRowColRangesOptions.None);
            }

            // Each option flag is read once. RenderGroups and ExcludeEmpty are read only from the
            // rows argument; the other flags are read per axis.
            bool visibleRows = rows.Options.HasFlag(GridRowColRangesOptions.VisibleOnly);
            bool visibleColumns = columns.Options.HasFlag(GridRowColRangesOptions.VisibleOnly);
            bool selectedRows = rows.Options.HasFlag(GridRowColRangesOptions.SelectedOnly);
            bool selectedColumns = columns.Options.HasFlag(GridRowColRangesOptions.SelectedOnly);
            bool excludeRowsRange = rows.Options.HasFlag(GridRowColRangesOptions.ExludeRange);
            bool excludeColumnsRange = columns.Options.HasFlag(GridRowColRangesOptions.ExludeRange);
            bool renderFrozenRows = rows.Options.HasFlag(GridRowColRangesOptions.RenderFrozen);
            bool renderFrozenColumns = columns.Options.HasFlag(GridRowColRangesOptions.RenderFrozen);
            bool excludeEmptyRows = rows.Options.HasFlag(GridRowColRangesOptions.ExcludeEmpty);
            bool renderGroups = rows.Options.HasFlag(GridRowColRangesOptions.RenderGroups);
            // The All value counts as both row and column headers, in addition to the separate Row
            // and Column flags.
            bool saveRowHeaders = headers.HasFlag(GridHeadersVisibility.Row) || headers.HasFlag(GridHeadersVisibility.All);
            bool saveColumnHeaders = headers.HasFlag(GridHeadersVisibility.Column) || headers.HasFlag(GridHeadersVisibility.All);
            GridCellRange selection = _grid.Selection;
            var isSelectionNull = selection == null;
            // Without a selection all four bounds are -1. ShouldSkip then skips every row or
            // column on an axis that has SelectedOnly set, and GetFreezeRange returns 0 for it.
            var selectionRow1 = isSelectionNull ? -1 : selection.Row;
            var selectionRow2 = isSelectionNull ? -1 : selection.Row2;
            var selectionCol1 = isSelectionNull ? -1 : selection.Column;
            var selectionCol2 = isSelectionNull ? -1 : selection.Column2;
            var rowCount = _rows.Count;
            var colCount = _cols.Count;
            var rowRange = rows.RangedSet;
            var colRange = columns.RangedSet;

            if (rowRange.Count > 0)
            {
                var rowMin = rowRange.Min();
                var rowMax = rowRange.Max();
                if (rowMin <= 0 && rowMax > rowCount)
                {
                    throw new Exception("The row range(s) are indexed beyond the number of current rows.");
                }
            }

            if (colRange.Count > 0)
            {
                var colMin = colRange.Min();
                var colMax = colRange.Max();
                if (colMin <= 0 && colMax > colCount)
                {
                    throw new Exception("The column range(s) are indexed beyond the number of current columns");
                }
            }

            // rowsLength and columnsLength are last indexes. A grid with no rows or no columns
            // returns here, leaving the sheet empty but named and configured, and the caller still
            // saves the book.
            var rowsLength = rowCount - 1;
            var columnsLength = colCount - 1;
            if (rowsLength < 0 || columnsLength < 0)
            {
                return;
            }
            // Any existing row outlining is cleared before rows are written, so only the groups
            // added after the data loop remain.
            sheet.Rows.ClearOutline();
            // Copying the grid font into the workbook's Normal style makes it the default for
            // every cell; header rows and row-header cells then override it through SetRangeFont.
            var excelFont = sheet.Workbook.Styles["Normal"].Font;
            FontUtils.ApplyFontPropertiesDotNetToXL(_grid.FontFamily, _grid.FontStyle, _grid.FontWeight, _grid.FontSize, ref excelFont);
            // Default row height and column width are copied in pixels, so any row or column not
            // sized below matches the grid defaults.
            sheet.StandardHeightInPixel = _grid.DefaultRowHeight.Value;
            sheet.StandardWidthInPixel = _grid.DefaultColumnWidth.Value;
            // Starts at 0. After the header block it equals the number of column-header rows,
            // which the even/odd striping below relies on.
            int rowIndexSheet = 0;

            if (saveColumnHeaders)
            {
                var columnHeaderStyle = _grid.ActualColumnHeaderStyle;
                C1Font? columnHeaderFont = columnHeaderStyle?.GetFont();
                foreach (GridRow row in _grid.ColumnHeaders.Rows)
                {
                    var sheetRow = sheet.Rows[rowIndexSheet];
                    sheetRow.RowHeightInPixel = row.ActualHeight;
                    // Data columns start after the row-header columns when those are exported:
                    // with two row-header columns, the first grid column goes to sheet column
                    // index 2 (C).
                    int currentColOrder = saveRowHeaders ? _grid.RowHeaders.Columns.Count : 0;
                    foreach (GridColumn col in _grid.ColumnHeaders.Columns)
                    {
                        // The same column filter used for data cells runs here, so each header
                        // lands above its data column; skipped columns do not advance
                        // currentColOrder.
                        if (ShouldSkipCol(col, visibleColumns, excludeColumnsRange, colRange, selectedColumns, selectionCol1, selectionCol2))
                        {
                            continue;
                        }
                        var sheetCol = sheet.Columns[currentColOrder];
                        // When VisibleOnly is off, hidden columns are still written, and the sheet
                        // column is hidden to match.
                        sheetCol.Hidden = !col.IsVisible;
                        sheetCol.ColumnWidthInPixel = col.ActualWidth;
                        var val = _grid.ColumnHeaders[row.Index, col.Index];
                        // A null header cell falls back to the column's ColumnName.
                        string columnHeader = val != null ? val.ToString() : _cols[col.Index].ColumnName;
                        // Write the value to the file and save it
                        var cell = sheet.Cells[rowIndexSheet, currentColOrder];
                        cell.WrapText = col.WordWrap;
                        cell.Value = columnHeader;
                        SetHorizontalAlignment(cell, _cols[col.Index].HeaderHorizontalAlignment);
                        SetVerticalAlignment(cell, _grid.VerticalAlignment);
                        if (merged)
                        {
                            var currentRow =  row.Index;
                            var currentCol = col.Index;
                            // Header merges are looked up in the column-header cell space with no
                            // header-row offset, and are shifted right by the row-header columns
                            // when those are exported.
                            var mergedRange = SaveMergedRange(currentRow, currentCol, sheet, GridCellType.ColumnHeader, false, saveRowHeaders);
                            if(mergedRange != null)
                            {
                                SetHorizontalAlignment(mergedRange, _cols[col.Index].HeaderHorizontalAlignment);
                                SetVerticalAlignment(mergedRange, _grid.VerticalAlignment);
                            }
                        }
                        // The background helper also paints the grid border edges on the cell
                        // before filling it.
                        ApplyColumnHeaderBackground(cell, col, renderGradients);
                        ApplyColumnHeaderForeground(cell, col);
                        currentColOrder++;
                    }

                    // The header font is applied to the whole sheet row after its cells are
                    // filled; a null font is passed to SetRangeFont as is.
                    FontUtils.SetRangeFont(sheetRow, columnHeaderFont);
                    rowIndexSheet++;
                }

                // Apply top left header cell background
                if (saveRowHeaders)
                {
                    // Covers the corner block at the sheet origin: as many rows as column-header
                    // rows and as many columns as row-header columns.
                    var range =  sheet.Range[0, 0, _grid.ColumnHeaders.Rows.Count, _grid.RowHeaders.Columns.Count];
                    ApplyTopLeftHeaderBackground(range, renderGradients);
                }
            }

            // rowStyle holds the alternating-row style and evenStyle the regular row style, each
            // falling back to the cell style. Colors fall back from the style to the grid's
            // alternating brushes (alternating rows only) and finally to the grid Background or
            // Foreground.
            System.Windows.Style rowStyle = _grid.ActualAlternatingRowStyle ?? _grid.ActualCellStyle;
            System.Windows.Style evenStyle = _grid.ActualRowStyle ?? _grid.ActualCellStyle;

            var alternatingRowColor = (rowStyle != null ? rowStyle.GetBackground() : null) ?? _grid.AlternatingRowBackground ?? _grid.Background;
            var alternatingRowTextColor = (rowStyle != null ? rowStyle.GetForeground() : null ) ?? _grid.AlternatingRowForeground ?? _grid.Foreground;
            var backColor = (evenStyle != null ? evenStyle.GetBackground() : null ) ?? _grid.Background;
            var foreColor = (evenStyle != null ? evenStyle.GetForeground() : null ) ?? _grid.Foreground;

            // groupFlags collects grid indexes of rows dropped for being hidden under VisibleOnly;
            // GetFreezeRange later removes them from the frozen-row count. excelGroupings collects
            // outline groups that are applied only after every row exists.
            var groupFlags = new C1OrderedSet();
            var excelGroupings = new List<ExcelGroup>();
            // Save data
            for (var rowsCount = 0; rowsCount < rowsLength + 1; rowsCount++)
            {
                // rowsCount is the grid row index, used for cell and merge lookups, while
                // rowIndexSheet is the position in the sheet.
                var row = _rows[rowsCount];

                // Group rows are either dropped entirely (RenderGroups off) or written as a single
                // labelled row. They never go through the visibility, range, selection or
                // empty-row filters below.
                if (row is GridGroupRow groupRow)
                {
                    if (!renderGroups)
                    {
                        continue;
                    }

                    // GroupedIndexes records the 0-based sheet rows that follow the group row, one
                    // per item: a group row at sheet row 4 with 3 items yields 5, 6 and 7. These
                    // indexes count one sheet row per item, written directly after the group row.
                    var groupItemsLength = groupRow.ItemsCount;
                    var excelGroup = new ExcelGroup { GroupedIndexes = new List<int>() };
                    // The label is the group text followed by the item count in parentheses.
                    excelGroup.GroupName = $"{groupRow.GroupText} ({groupRow.ItemsCount} items)";
                    excelGroup.IsCollapsed = groupRow.IsCollapsed;
                    for (int i = 0; i < groupItemsLength; i++)
                    {
                        excelGroup.GroupedIndexes.Add(rowIndexSheet + 1 + i);
                    }

                    excelGroupings.Add(excelGroup);
                    // The label goes into the first data column, to the right of any row-header
                    // columns.
                    int currentColumn = saveRowHeaders ? _grid.RowHeaders.Columns.Count : 0;
                    var sheetCellRow = sheet.Cells[rowIndexSheet, currentColumn];
                    sheetCellRow.Value = excelGroup.GroupName;

                    // Computed before rowIndexSheet is advanced. The result is the zero-based
                    // index of the last sheet column of the exported block, or -1 when no columns
                    // are exported.
                    var renderedColCount = GetRenderedColCount(rowIndexSheet, saveColumnHeaders, saveRowHeaders, excludeColumnsRange, selectedColumns, isSelectionNull, colCount, selectionCol1, selectionCol2, colRange);
                    // After this increment rowIndexSheet equals the 1-based Excel row number of
                    // the group row just written, which the A1 addresses below use.
                    rowIndexSheet++;

                    if (renderedColCount > 0)
                    {
                        // The style range spans the group row from the first data column to column
                        // index renderedColCount. With 5 exported columns and one row-header
                        // column, start is 1 and end is 5, so a group row at 1-based row 3 gets
                        // B3:F3.
                        var start = currentColumn;
                        var end = renderedColCount;
                        var startColAdd = GetSheetRangeAddress(sheet.Columns[start].Address);
                        var endColAdd = GetSheetRangeAddress(sheet.Columns[end].Address);
                        var rangeAddress = $"{startColAdd}{rowIndexSheet}:{endColAdd}{rowIndexSheet}";
                        var rangeStyle = sheet.Range[rangeAddress];
                        ApplyGroupRowBackground(rangeStyle, renderGradients);
                        ApplyGroupRowForeground(rangeStyle);

                        // The row-header part of the group row, from column A to the last
                        // row-header column, gets row-header colors with no row-specific brush,
                        // since null is passed as the row.
                        if (saveRowHeaders)
                        {
                            var rangeAddress1 = GetSheetRangeAddress(sheet.Columns[saveRowHeaders? _grid.RowHeaders.Columns.Count- 1 : 0].Address);
                            var rangeAddressLast = $"A{rowIndexSheet}:{rangeAddress1}{rowIndexSheet}";
                            var lastRangeStyle = sheet.Range[rangeAddressLast];
                            ApplyRowHeaderBackground(lastRangeStyle, null, renderGradients);
                            ApplyRowHeaderForeground(lastRangeStyle, null);
                        }
                    }
                    // Group rows never reach the row-header or cell code below.
                    continue;
                }

                // Rows that fail the filter do not advance rowIndexSheet. Only rows dropped for
                // being hidden under VisibleOnly are recorded in groupFlags, for the frozen-row
                // count.
                if (ShouldSkipRow(row, visibleRows, excludeRowsRange, rowRange, selectedRows, selectionRow1, selectionRow2))
                {
                    if (visibleRows && !row.IsVisible)
                    {
                        groupFlags.Add(row.Index);
                    }
                    continue;
                }

                // ExcludeEmpty drops rows whose cells are all null or empty strings in the columns
                // that pass the range and selection filters; IsRowEmpty does not look at column
                // visibility.
                if (excludeEmptyRows && IsRowEmpty(row.Index, 0, colCount, excludeColumnsRange, colRange, selectedColumns, selectionCol1, selectionCol2))
                {
                    continue;
                }

                // Set the sheet Row Height
                var columnSheetRow = sheet.Rows[rowIndexSheet];
                // Visible rows always get their ActualHeight. A hidden row gets it only when it is
                // above -1, otherwise the sheet's standard height remains, and the row is then
                // hidden in the sheet to match the grid.
                var rowHeight = row.ActualHeight;
                if (row.IsVisible)
                {
                    columnSheetRow.RowHeightInPixel = rowHeight;
                }
                else
                {
                    if (rowHeight > -1)
                    {
                        columnSheetRow.RowHeightInPixel = rowHeight;
                    }
                }

                columnSheetRow.Hidden = !row.IsVisible;
                // Sheet column cursor for the current row: it counts the row-header columns first,
                // then each exported data column.
                int cellsRowIndex = 0;
                if (saveRowHeaders)
                {
                    var rowHeaderStyle = _grid.ActualRowHeaderStyle;
                    C1Font? rowHeaderFont = rowHeaderStyle?.GetFont();
                    foreach (GridColumn column in _grid.RowHeaders.Columns)
                    {
                        var sheetCol = sheet.Columns[cellsRowIndex];
                        sheetCol.Hidden = !column.IsVisible;
                        sheetCol.ColumnWidthInPixel = column.ActualWidth;
                        // Row-header text falls back to the header column's ColumnName when the
                        // header cell is null.
                        var headerRowText = _grid.RowHeaders[row.Index, column.Index] != null? _grid.RowHeaders[row.Index, column.Index].ToString() : _grid.RowHeaders.Columns[column.Index].ColumnName;
                        var cell = sheet.Cells[rowIndexSheet, cellsRowIndex];
                        cell.WrapText = column.WordWrap;
                        cell.Value = headerRowText;
                        SetHorizontalAlignment(cell, column.HorizontalAlignment);
                        SetVerticalAlignment(cell, _grid.VerticalAlignment);
                        if (merged)
                        {
                            var currentCol = column.Index;
                            // Row-header merges use the grid row index and are shifted down by the
                            // column-header rows when those are exported; they are not shifted
                            // right, because row headers start at column A.
                            var mergedRange = SaveMergedRange(rowsCount, currentCol, sheet, GridCellType.RowHeader, saveColumnHeaders, false);
                            if (mergedRange != null)
                            {
                                SetHorizontalAlignment(mergedRange, column.HorizontalAlignment);
                                SetVerticalAlignment(mergedRange, _grid.VerticalAlignment);
                            }
                        }
                        ApplyRowHeaderBackground(cell, row, renderGradients);
                        ApplyRowHeaderForeground(cell, row);
                        // The row-header font is set per cell, while column headers set it once
                        // per sheet row.
                        FontUtils.SetRangeFont(cell, rowHeaderFont);
                        cellsRowIndex++;
                    }
                }

                // Visits every grid column by index and applies the same filter as the header
                // pass, so data stays aligned under its header.
                for (var colIndex = 0; colIndex < columnsLength + 1; colIndex++)
                {
                    var col = _cols[colIndex];
                    if (ShouldSkipCol(col, visibleColumns, excludeColumnsRange, colRange, selectedColumns, selectionCol1, selectionCol2))
                    {
                        continue;
                    }

                    var sheetCol = sheet.Columns[cellsRowIndex];
                    sheetCol.Hidden = !col.IsVisible;
                    // Width and hidden state are written again for every row, each time from the
                    // same grid column, so they stay consistent.
                    sheetCol.ColumnWidthInPixel = col.ActualWidth;
                    var cell = sheet.Cells[rowIndexSheet, cellsRowIndex];
                    cell.WrapText = col.WordWrap;
                    // strCell is the text produced by the column and cellg the raw grid value. A
                    // formatted export, or any column with a DataMap, writes the text; otherwise
                    // the raw value is used.
                    var strCell = col.GetCellText(GridCellType.Cell, row);
                    var cellg = _grid.Cells[rowsCount, colIndex];
                    var cellValue = formatted || col.DataMap != null ? strCell : cellg;
                    // A null value leaves the cell empty and unaligned, but the background and
                    // foreground below are still applied.
                    if (cellValue != null)
                    {
                        // For hyperlink columns the cell value becomes the link address. With
                        // ContentBinding set, the property of that name on the row's DataItem is
                        // read by reflection and its string form is displayed; otherwise the
                        // address is displayed as well.
                        if (col is GridHyperlinkColumn hyperlink)
                        {
                            // The value to be shown has to be in the hyperlink content  not in
                            // the CellText, but we continue checking if ok
                            if (!string.IsNullOrEmpty(hyperlink.ContentBinding))
                            {
                                var item = row.DataItem;
                                // The binding string is looked up as a single property name on the
                                // item's runtime type.
                                var data = item.GetType().GetProperty(hyperlink.ContentBinding).GetValue(item, null);
                                cell.Hyperlinks.Add(sheet.Cells[rowIndexSheet, cellsRowIndex], cellValue.ToString(), null, null, data != null ? data.ToString() : null);
                            }                            
                            else
                            {
                                cell.Hyperlinks.Add(sheet.Cells[rowIndexSheet, cellsRowIndex], cellValue.ToString(), null, null, cellValue.ToString());
                            }
                        }
                        else if (col is GridImageColumn)
                        {
                            // With renderImages the value is treated as a file path or URI and a
                            // picture is placed over the cell, which gets no value of its own.
                            // Without it the value is written as plain content.
                            if (renderImages)
                            {
                                // Awaited inside the row loop after this row's height and column's
                                // width are set, because AddImageToSheet positions and sizes the
                                // picture from those sheet values.
                                await AddImageToSheet(cellValue.ToString(), sheet, rowIndexSheet, cellsRowIndex);
                            }
                            else
                            {
                                if(cellValue is string)
                                {
                                    // Carriage returns are removed and tabs become spaces, so CR
                                    // LF line ends become LF.
                                    cellValue = cellValue.ToString().Replace("\r", string.Empty).Replace('\t', ' ');
                                }
                                cell.Value = cellValue;
                            }
                        }
                        else
                        {
                            if (cellValue is string)
                            {
                                cellValue = cellValue.ToString().Replace("\r", string.Empty).Replace('\t', ' ');
                            }

                            // Date columns always store the raw grid value, whatever formatted
                            // says, and express any formatting through the number format.
                            if (col is GridDateTimeColumn dateCol)
                            {
                                cell.Value = cellg;
                                var dateFormat = CultureInfo.CurrentCulture.DateTimeFormat;
                                var shortDatePattern = dateFormat.ShortDatePattern;
                                var shortTimePattern = dateFormat.ShortTimePattern;
                                // Converts .NET AM/PM designators to Excel ones. A pattern with
                                // exactly one t, like h:mm t, becomes h:mm A/P; otherwise each tt
                                // becomes AM/PM, so h:mm tt becomes h:mm AM/PM and HH:mm stays as
                                // is.
                                if (shortTimePattern.Count(@char => @char == 't') == 1)
                                {
                                    shortTimePattern = shortTimePattern.Replace("t", "A/P");
                                }
                                else
                                {
                                    shortTimePattern = shortTimePattern.Replace("tt", "AM/PM");
                                }

                                GridDateTimeColumn dtCol = col as GridDateTimeColumn;
                                string dtColFormat = dtCol.Format;
                                GridDateTimeColumnMode dtColMode = dtCol.Mode;
                                // The column's Format is used only when formatted is set and the
                                // format is non-empty, after the same designator conversion.
                                // Otherwise DateOnly mode uses the culture's short date pattern,
                                // and every other mode uses its short time pattern.
                                if (!String.IsNullOrEmpty(dtColFormat) && formatted)
                                {
                                    if (dtColFormat.Count(@char => @char == 't') == 1)
                                    {
                                        dtColFormat = dtColFormat.Replace("t", "A/P");
                                    }
                                    else
                                    {
                                        dtColFormat = dtColFormat.Replace("tt", "AM/PM");
                                    }

                                    cell.NumberFormat = dtColFormat;
                                }
                                else
                                {
                                    cell.NumberFormat = dtColMode == GridDateTimeColumnMode.DateOnly ? shortDatePattern : shortTimePattern;
                                }
                            }
                            else
                            {
                                // Primitive, numeric or DateTime values stay typed only in an
                                // unformatted export; formatted exports and other types write the
                                // string form. The number format from ExcelCellFormatter is
                                // applied only when formatted is set and a format is returned.
                                var type = cellValue.GetType();
                                var isNumericColumn = type.IsPrimitive || type.IsNumeric() || type.IsDateTime();
                                cell.Value = formatted || !isNumericColumn ? cellValue.ToString() : cellValue;
                                var excelFormat = ExcelCellFormatter.FormatCell(cellValue, col.Format);
                                if (excelFormat != null && formatted)
                                {
                                    cell.NumberFormat = excelFormat;
                                }
                            }
                        }

                        // Alignment is set on the cell and, when a merge starts here, on the
                        // merged range as well, so the merged block uses the column alignment.
                        SetHorizontalAlignment(cell, col.HorizontalAlignment);
                        SetVerticalAlignment(cell, _grid.VerticalAlignment);
                        if (merged)
                        {
                            // Data merges are offset by both header blocks when those are
                            // exported.
                            var mergedRange = SaveMergedRange(rowsCount, colIndex, sheet, GridCellType.Cell, saveColumnHeaders, saveRowHeaders);
                            if (mergedRange != null)
                            {
                                SetHorizontalAlignment(mergedRange, col.HorizontalAlignment);
                                SetVerticalAlignment(mergedRange, _grid.VerticalAlignment);
                            }
                        }
                    }

                    // Striping counts from the first row under the column headers. With one header
                    // row, sheet row 1 is even and takes the regular style colors, and row 2 takes
                    // the alternating ones. Only written rows advance rowIndexSheet, so the
                    // striping follows exported rows, and emitted group rows shift it.
                    var even = saveColumnHeaders ? ((rowIndexSheet - _grid.ColumnHeaders.Rows.Count) % 2 == 0) : rowIndexSheet % 2 == 0;
                    var backgroundBrush = even ? backColor : alternatingRowColor;
                    var foregroundBrush = even ? foreColor : alternatingRowTextColor;
                    // Row brushes win over column brushes, which win over the striped brush.
                    ApplyCellBackground(cell, row, col, backgroundBrush, renderGradients);
                    ApplyCellForeground(cell, row, col, foregroundBrush);
                    cellsRowIndex++;
                }

                // Move to the following row
                rowIndexSheet++;
            }

            // Add groupings for the row groups
            if (renderGroups)
            {
                foreach (ExcelGroup group in excelGroupings)
                {
                    // Group multiple rows into one and give that row a name.  This will also collapse the group when the file is opened
                    var lastRowInGroup = group.GroupedIndexes[group.GroupedIndexes.Count - 1];
                    // rowAddRow is the 1-based number of the last grouped row. The outline range
                    // runs from the first grouped row to it, and rowNameAddress is the row just
                    // after it. Example: indexes 5, 6 and 7 give the range 6:8 and rowNameAddress
                    // 9:9.
                    var rowAddRow = lastRowInGroup + 1;
                    var rangeAddress = $"{group.GroupedIndexes[0] + 1}:{rowAddRow}";
                    sheet.Range[rangeAddress].Group();
                    var rowNameAddress = $"{rowAddRow + 1}:{rowAddRow + 1}";

                    // ShowDetail is cleared, on the row after the grouped block, only for groups
                    // collapsed in the grid.
                    if (group.IsCollapsed)
                    {
                        sheet.Range[rowNameAddress].ShowDetail = false;
                    }
                }
            }

            // Frozen counts start as the grid's settings. When the matching RenderFrozen flag is
            // set, each count is reduced to how many of the leading frozen rows or columns
            // actually appear in the sheet.
            int configFrozenCols = _grid.FrozenColumns;
            int configFrozenRows = _grid.FrozenRows;
            var invHiddenSkipRange = new C1OrderedSet();
            // Indexes of hidden columns, which are subtracted from the frozen-column count even
            // when VisibleOnly is off.
            _grid.Columns.Where(col => !col.IsVisible).Select(col => col.Index).ToList().ForEach(invHiddenSkipRange.Add);
            if (renderFrozenColumns && configFrozenCols > 0)
            {
                configFrozenCols = GetFreezeRange(configFrozenCols, excludeColumnsRange, colRange, selectedColumns, selectionCol1, selectionCol2, invHiddenSkipRange);
            }

            if (renderFrozenRows && configFrozenRows > 0)
            {
                // Rows use groupFlags, which holds only rows skipped for being hidden under
                // VisibleOnly.
                configFrozenRows = GetFreezeRange(configFrozenRows, excludeRowsRange, rowRange, selectedRows, selectionRow1, selectionRow2, groupFlags);
            }

            // Three freeze cases follow, and each split position adds the exported header blocks.
            // With 2 frozen columns, 1 column-header row and 1 row-header column, the split falls
            // after row 1 and column 3.
            if (renderFrozenColumns && !renderFrozenRows && configFrozenCols > 0)
            {
                sheet.FreezePanes(saveColumnHeaders ? _grid.ColumnHeaders.Rows.Count : 0, saveRowHeaders ? configFrozenCols + _grid.RowHeaders.Columns.Count : configFrozenCols);
                // Only the columns-only case sets the frozen line color from FrozenLinesBrush.
                sheet.FrozenLineColor = System.Drawing.ColorTranslator.FromHtml(_grid.FrozenLinesBrush.ToHexString(false));
            }

            if (!renderFrozenColumns && renderFrozenRows)
            {
                // The rows-only case has no positive-count check, so a count of 0 still freezes
                // the exported header rows and row-header columns.
                sheet.FreezePanes(saveColumnHeaders ? configFrozenRows + _grid.ColumnHeaders.Rows.Count : configFrozenRows, saveRowHeaders ? _grid.RowHeaders.Columns.Count : 0);
            }

            // With both flags set, panes are frozen only when the column count is positive; a zero
            // column count leaves nothing frozen, whatever the row count.
            if (renderFrozenColumns && renderFrozenRows && configFrozenCols > 0)
            {
                sheet.FreezePanes(saveColumnHeaders ? configFrozenRows + _grid.ColumnHeaders.Rows.Count : configFrozenRows, saveRowHeaders ? configFrozenCols + _grid.RowHeaders.Columns.Count : configFrozenCols);
            }
        }

        /// <summary>
        /// Applies the grid border to each edge of the range. Each side's thickness maps through
        /// GetBorderStyle; sides that map to None are left untouched, not cleared, and the color is
        /// set only when BorderBrush is non-null.
        /// </summary>
        private void PaintBorder( IRange range)
        {            
            var borderThickness = _grid.BorderThickness;
            var left = GetBorderStyle(borderThickness.Left);
            var right = GetBorderStyle(borderThickness.Right);
            var top = GetBorderStyle(borderThickness.Top);
            var bottom = GetBorderStyle(borderThickness.Bottom);
            var brush = _grid.BorderBrush;

            if (!left.Equals(BorderLineStyle.None))
            {
                range.Borders[BordersIndex.EdgeLeft].LineStyle = left;
                if (brush != null)
                {
                    range.Borders[BordersIndex.EdgeLeft].Color = System.Drawing.ColorTranslator.FromHtml(brush.ToHexString(false));
                }
            }

            if (!right.Equals(BorderLineStyle.None))
            {
                range.Borders[BordersIndex.EdgeRight].LineStyle = right;
                if (brush != null)
                {
                    range.Borders[BordersIndex.EdgeRight].Color = System.Drawing.ColorTranslator.FromHtml(brush.ToHexString(false));
                }
            }

            if (!top.Equals(BorderLineStyle.None))
            {
                range.Borders[BordersIndex.EdgeTop].LineStyle = top;
                if (brush != null)
                {
                    range.Borders[BordersIndex.EdgeTop].Color = System.Drawing.ColorTranslator.FromHtml(brush.ToHexString(false));
                }
            }

            if (!bottom.Equals(BorderLineStyle.None))
            {
                range.Borders[BordersIndex.EdgeBottom].LineStyle = bottom;
                if (brush != null)
                {
                    range.Borders[BordersIndex.EdgeBottom].Color = System.Drawing.ColorTranslator.FromHtml(brush.ToHexString(false));
                }
            }
        }
        /// <summary>
        /// LineStyle may need conversion before passing it into DXL
        /// </summary>
        private BorderLineStyle GetBorderStyle(Double thickness)
        {
            // Maps thickness to a line style by exact value: 0 or 1 gives None, 2 to 4 Double, 5
            // to 7 DashDotDot, and 8 to 12 SlantDashDot. Any other value, including fractions such
            // as 1.5 and negatives, falls to the default MediumDashDotDot.
            BorderLineStyle result = BorderLineStyle.None;
            switch (thickness)
            {
                case 0:
                case 1:
                    result = BorderLineStyle.None;
                    break;
                case 2:
                case 3:
                case 4:
                    result = BorderLineStyle.Double;
                    break;
                case 5:
                case 6:
                case 7:
                    result = BorderLineStyle.DashDotDot;
                    break;
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                    result = BorderLineStyle.SlantDashDot;
                    break;
                default:
                    result = BorderLineStyle.MediumDashDotDot;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Fills a data cell after painting its border. The first non-null of row Background,
        /// column Background, the striped brush and grid Background is chosen. A solid choice is
        /// set only when the grid Background is also solid, after BlendWithAlpha against that
        /// color, and a gradient goes through PaintGradient. Any other combination leaves the fill
        /// unset, and the later candidates are not tried.
        /// </summary>
        private void ApplyCellBackground(IRange range, GridRow row, GridColumn column, Brush gridRowBackground, bool renderGradients)
        {
            PaintBorder(range);
            var rowBackBrush = row.Background;
            var columnBackBrush = column.Background;
            var altBackground = _grid.Background;

            if (rowBackBrush != null)
            {
                if (rowBackBrush is SolidColorBrush solidRowBackBrush &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidRowBackBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
                else if (rowBackBrush is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
            else if (columnBackBrush != null)
            {
                if (columnBackBrush is SolidColorBrush solidColumnBackBrush &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidColumnBackBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
                else if (columnBackBrush is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
            else if (gridRowBackground != null)
            {
                if (gridRowBackground is SolidColorBrush solidGridRowBackBrush &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidGridRowBackBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
                else if (gridRowBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
            else if (altBackground != null)
            {
                if (altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidAltBackground.Color, out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
                else if (altBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
        }

        /// <summary>
        /// Sets the font color with the same order: row, column, striped brush, then grid
        /// Foreground. Gradient foregrounds are ignored, and a solid choice is applied only when
        /// the grid Foreground is solid too.
        /// </summary>
        private void ApplyCellForeground(IRange range, GridRow row, GridColumn column, Brush gridRowForeground)
        {
            var rowForeBrush = row.Foreground;
            var columnForeBrush = column.Foreground;
            var altBackground = _grid.Foreground;

            if (rowForeBrush != null)
            {
                if (rowForeBrush is SolidColorBrush solidRowForeBrush &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidRowForeBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Font.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
            }
            else if (columnForeBrush != null)
            {
                if (columnForeBrush is SolidColorBrush solidColumnForeBrush &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidColumnForeBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Font.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
            }
            else if (gridRowForeground != null)
            {
                if (gridRowForeground is SolidColorBrush solidGridRowForeBrush &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidGridRowForeBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Font.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
            }
            else if (altBackground != null)
            {
                if (altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidAltBackground.Color, out byte a, out byte r, out byte g, out byte b);
                    range.Font.Color = System.Drawing.Color.FromArgb( a, r, g, b);
                }
            }
        }

        /// <summary>
        /// Header background order: the column's HeaderBackground, then the header style background
        /// or ColumnHeaderBackground, then the grid Background.
        /// </summary>
        private void ApplyColumnHeaderBackground(IRange range, GridColumn column, bool renderGradients)
        {
            PaintBorder(range);
            var columnStyle = _grid.ActualColumnHeaderStyle;
            var headerColumnBackBrush = (columnStyle != null ? columnStyle.GetBackground() : null) ?? _grid.ColumnHeaderBackground;
            var columnBackBrush = column.HeaderBackground;
            var altBackground = _grid.Background;

            if (columnBackBrush != null)
            {
                if (columnBackBrush is SolidColorBrush solidColumnBackBrush &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidColumnBackBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
                else if (columnBackBrush is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
            else if (headerColumnBackBrush != null)
            {
                if (headerColumnBackBrush is SolidColorBrush solidHeaderColumnBackBrush &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidHeaderColumnBackBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb( a, r, g, b);
                }
                else if (headerColumnBackBrush is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
            else if (altBackground != null)
            {
                if (altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidAltBackground.Color, out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
                else if (altBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
        }

        /// <summary>
        /// Header text color checks the header style or ColumnHeaderForeground before the column's
        /// own HeaderForeground, the reverse of the background order. Each step returns only after
        /// setting a color, so a brush that can't be applied falls through to the next candidate.
        /// </summary>
        private void ApplyColumnHeaderForeground(IRange range, GridColumn column)
        {
            {
                var columnStyle = _grid.ActualColumnHeaderStyle;
                var headerColumnForeBrush = (columnStyle != null ? columnStyle.GetForeground() : null) ?? _grid.ColumnHeaderForeground;
                var columnForeBrush = column.HeaderForeground;
                var altBackground = _grid.Foreground;

                if (headerColumnForeBrush != null)
                {
                    if (headerColumnForeBrush is SolidColorBrush solidHeaderColumnForeBrush &&
                    altBackground is SolidColorBrush solidAltBackground)
                    {
                        ColorEx.GetArgb(solidHeaderColumnForeBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                        range.Font.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                        return;
                    }
                }

                if (columnForeBrush != null)
                {
                    if (columnForeBrush is SolidColorBrush solidColumnForeBrush &&
                    altBackground is SolidColorBrush solidAltBackground)
                    {
                        ColorEx.GetArgb(solidColumnForeBrush.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                        range.Font.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                        return;
                    }
                }

                if (altBackground != null)
                {
                    if (altBackground is SolidColorBrush solidAltBackground)
                    {
                        ColorEx.GetArgb(solidAltBackground.Color, out byte a, out byte r, out byte g, out byte b);
                        range.Font.Color = System.Drawing.Color.FromArgb( a, r, g, b);
                    }
                }
            }
        }

        /// <summary>
        /// Row-header background order: the row's HeaderBackground, then the header style or
        /// RowHeaderBackground, then the grid Background. A null row, as passed for group rows,
        /// skips the first step. A non-null row brush ends the method even when it could not be
        /// applied.
        /// </summary>
        private void ApplyRowHeaderBackground(IRange range, GridRow? row, bool renderGradients)
        {
            PaintBorder(range);
            var cellRowStyle = _grid.ActualRowHeaderStyle;
            var headerRowBackground = (cellRowStyle != null ? cellRowStyle.GetBackground() : null) ?? _grid.RowHeaderBackground;
            var rowBackground = row?.HeaderBackground;
            var altBackground = _grid.Background;

            if (rowBackground != null)
            {
                if (rowBackground is SolidColorBrush solidRowBackground &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidRowBackground.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
                else if (rowBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
                return;
            }

            if (headerRowBackground != null)
            {
                if (headerRowBackground is SolidColorBrush solidHeaderRowBackground &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidHeaderRowBackground.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                    return;
                }
                if (headerRowBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                    return;
                }
            }

            if (altBackground != null)
            {
                if (altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidAltBackground.Color, out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
                else if (altBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
        }

        /// <summary>
        /// The header style or RowHeaderForeground comes before the row's HeaderForeground. Each
        /// step returns only after setting a color, so an unusable brush falls through to the next
        /// one.
        /// </summary>
        private void ApplyRowHeaderForeground(IRange range, GridRow? row)
        {
            {
                var cellRowStyle = _grid.ActualRowHeaderStyle;
                var headerRowForeground = (cellRowStyle != null ? cellRowStyle.GetForeground() : null) ?? _grid.RowHeaderForeground;
                var rowForeground = row?.HeaderForeground;
                var altBackground = _grid.Foreground;

                if (headerRowForeground != null)
                {
                    if (headerRowForeground is SolidColorBrush solidHeaderRowForeground &&
                    altBackground is SolidColorBrush solidAltBackground)
                    {
                        ColorEx.GetArgb(solidHeaderRowForeground.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                        range.Font.Color = System.Drawing.Color.FromArgb( a, r, g, b);
                        return;
                    }
                }

                if (rowForeground != null)
                {
                    if (rowForeground is SolidColorBrush solidRowForeground &&
                    altBackground is SolidColorBrush solidAltBackground)
                    {
                        ColorEx.GetArgb(solidRowForeground.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                        range.Font.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                        return;
                    }
                }

                if (altBackground != null)
                {
                    if (altBackground is SolidColorBrush solidAltBackground)
                    {
                        ColorEx.GetArgb(solidAltBackground.Color, out byte a, out byte r, out byte g, out byte b);
                        range.Font.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                    }
                }
            }
        }

        /// <summary>
        /// The corner block uses the row-header background chain with no row-specific brush.
        /// </summary>
        private void ApplyTopLeftHeaderBackground(IRange range, bool renderGradients)
        {
            PaintBorder(range);
            var cellRowStyle = _grid.ActualRowHeaderStyle;
            var headerRowBackground = (cellRowStyle != null ? cellRowStyle.GetBackground() : null) ?? _grid.RowHeaderBackground;
            var altBackground = _grid.Background;

            if (headerRowBackground != null)
            {
                if (headerRowBackground is SolidColorBrush solidHeaderRowBackground &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidHeaderRowBackground.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                    return;
                }
                if (headerRowBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                    return;
                }
            }

            if (altBackground != null)
            {
                if (altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidAltBackground.Color, out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb( a, r, g, b);
                }
                else if (altBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
        }

        /// <summary>
        /// Group rows use the group style background or GroupRowBackground, and otherwise the grid
        /// Background.
        /// </summary>
        private void ApplyGroupRowBackground(IRange range, bool renderGradients)
        {
            PaintBorder(range);
            var groupRowBackground = _grid.ActualGroupRowStyle.GetBackground() ?? _grid.GroupRowBackground;
            var altBackground = _grid.Background;

            if (groupRowBackground != null)
            {
                if (groupRowBackground is SolidColorBrush solidGroupRowBackground &&
                altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidGroupRowBackground.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                }
                else if (groupRowBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
            else if (altBackground != null)
            {
                if (altBackground is SolidColorBrush solidAltBackground)
                {
                    ColorEx.GetArgb(solidAltBackground.Color, out byte a, out byte r, out byte g, out byte b);
                    range.Interior.Color = System.Drawing.Color.FromArgb( a, r, g, b);
                }
                else if (altBackground is GradientBrush gradient)
                {
                    PaintGradient(gradient, range, renderGradients);
                }
            }
        }

        /// <summary>
        /// Only solid group or grid foregrounds set the font color; gradients are ignored.
        /// </summary>
        private void ApplyGroupRowForeground(IRange range)
        {
            {
                var groupRowForeground = _grid.ActualGroupRowStyle.GetForeground() ?? _grid.GroupRowForeground;
                var altBackground = _grid.Foreground;

                if (groupRowForeground != null)
                {
                    if (groupRowForeground is SolidColorBrush solidGroupRowForeground &&
                    altBackground is SolidColorBrush solidAltBackground)
                    {
                        ColorEx.GetArgb(solidGroupRowForeground.Color.BlendWithAlpha(solidAltBackground?.Color), out byte a, out byte r, out byte g, out byte b);
                        range.Font.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                    }
                }
                else if (altBackground != null)
                {
                    if (altBackground is SolidColorBrush solidAltBackground)
                    {
                        ColorEx.GetArgb(solidAltBackground.Color, out byte a, out byte r, out byte g, out byte b);
                        range.Font.Color = System.Drawing.Color.FromArgb(a, r, g, b);
                    }
                }
            }
        }

        private bool ShouldSkipRow(GridRow row, bool visibleOnly, bool excludeRowsRange, C1OrderedSet rowRange, bool selectedRowsOnly, int selectionRow1, int selectionRow2)
        {
            return ShouldSkip(row.Index, row.IsVisible, visibleOnly, excludeRowsRange, rowRange, selectedRowsOnly, selectionRow1, selectionRow2);
        }

        private bool ShouldSkipCol(GridColumn col, bool visibleOnly, bool excludeColumnsRange, C1OrderedSet colRange, bool selectedColumnsOnly, int selectionCol1, int selectionCol2)
        {
            return ShouldSkip(col.Index, col.IsVisible, visibleOnly, excludeColumnsRange, colRange, selectedColumnsOnly, selectionCol1, selectionCol2);
        }

        /// <summary>
        /// Checks run in order. A hidden index is skipped under VisibleOnly. SelectedOnly skips
        /// every index when there is no selection, and otherwise skips indexes outside the
        /// inclusive bounds. The range set then drops listed indexes with ExcludeRange, or keeps
        /// only listed ones without it, and an empty set filters nothing. Example: the set {1, 3}
        /// without ExcludeRange skips index 2 and keeps 3.
        /// </summary>
        private bool ShouldSkip(int index, bool isVisible, bool visibleOnly, bool excludeRange, C1OrderedSet range,  bool selectedOnly, int selection1, int selection2)
        {
            if (visibleOnly && !isVisible) {
                return true;
            }
            if (selectedOnly)
            {
                if (selection1 == -1 || selection2 == -1)
                {
                    return true;
                }
                else if (index < selection1 || index > selection2)
                {
                    return true;
                }
            }

            if (excludeRange && range.Count > 0 && range.Contains(index))
            {
                return true;
            }
            else if (!excludeRange && range.Count > 0 && !range.Contains(index))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false at the first cell whose string form is non-empty. Unlike ShouldSkip, a
        /// missing selection applies no selection filter here, and hidden columns are checked too.
        /// A row with no columns left to check counts as empty.
        /// </summary>
        private bool IsRowEmpty(int row, int colStart, int colCount, bool excludeColumnsRange, C1OrderedSet colRange, bool selectedColumnsOnly, int selectionCol1, int selectionCol2)
        {
            for(var i = colStart; i < colCount; i++)
            {
                var shouldSkipRender = colRange.Count > 0 && ((excludeColumnsRange && colRange.Contains(i)) || (!excludeColumnsRange && !colRange.Contains(i)));
                if (shouldSkipRender)
                {
                    continue;
                }
                if (selectedColumnsOnly && selectionCol1 != -1 && selectionCol2 != -1 && (i < selectionCol1 || i > selectionCol2))
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(_grid.Cells[row, i]?.ToString()))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Places a picture over one cell. The cell's pixel position is the sum of the widths of
        /// the sheet columns before sheetCol and the heights of the rows before sheetRow, so
        /// earlier rows and columns must already be sized.
        /// </summary>
        private async Task AddImageToSheet(string imageValue, IWorksheet sheet, int sheetRow, int sheetCol)
        {
            var xlColsRanges = sheet.Columns;
            var leftOffset = 0d;
            for (var i = 0; i < sheetCol; i++)
            {
                leftOffset += xlColsRanges[i].ColumnWidthInPixel;
            }
            var xlRowsRanges = sheet.Rows;
            var topOffset = 0d;
            for (var i = 0; i < sheetRow; i++)
            {
                topOffset += xlRowsRanges[i].RowHeightInPixel;
            }

            var colWidth = xlColsRanges[sheetCol].ColumnWidthInPixel;
            var rowHeight = xlRowsRanges[sheetRow].RowHeightInPixel;
            // A non-finite offset or size, or a cell that rounds to zero width or height, skips
            // the picture without error.
            if(double.IsNaN(leftOffset) || double.IsInfinity(leftOffset) || double.IsNaN(topOffset) || double.IsInfinity(topOffset) || double.IsNaN(colWidth) || double.IsInfinity(colWidth) || double.IsNaN(rowHeight) || double.IsInfinity(rowHeight))
            {
                return;
            }
            if (Convert.ToInt32(colWidth) == 0)
            {
                return;
            }

            if (Convert.ToInt32(rowHeight) == 0)
            {
                return;
            }
            Rect cellRect = new Rect(leftOffset, topOffset, colWidth, rowHeight);
            BitmapImage bitMap;
            // The bitmap comes from the per-instance cache, or from a local file when the string
            // names an existing one, or otherwise from the string as a URI. A string that is
            // neither a file nor an absolute URI makes the Uri constructor throw, and a failed
            // download faults the awaited task.
            if (this.imagesDownloaded.ContainsKey(imageValue))
            {
                bitMap = this.imagesDownloaded[imageValue];
            }
            else
            {
                if (File.Exists(imageValue))
                {
                    bitMap = new BitmapImage(new Uri(imageValue));
                }
                else
                {
                    bitMap = (await GetNewImageAsync(new Uri(imageValue))) as BitmapImage;
                }
                // Reached only for keys not yet cached, so Add never meets a duplicate key.
                this.imagesDownloaded.Add(imageValue, bitMap);
            }
            using (var stream = new MemoryStream())
            {
                // The WPF bitmap is turned into a GDI+ bitmap and re-encoded as JPEG at quality 75
                // into the stream that becomes the picture data.
                var image = BitmapImage2Bitmap(bitMap);
                // The shape's image type is chosen from the format written to the stream, and any
                // unmatched format defaults to PNG.
                var formatOriginal = ImageFormat.Jpeg;
                // GetEncoderInfo returns null when no installed encoder has the JPEG MIME type.
                var jgpEncoder = GetEncoderInfo("image/jpeg");
                var myEncoder = Encoder.Quality;
                var myEncoderParameter = new EncoderParameter(myEncoder, 75L);
                var myEncoderParameters = new EncoderParameters(1);
                myEncoderParameters.Param[0] = myEncoderParameter;
                image.Save(stream, jgpEncoder, myEncoderParameters);
                GrapeCity.Documents.Excel.Drawing.ImageType type = GrapeCity.Documents.Excel.Drawing.ImageType.PNG;
                // formatOriginal is Jpeg, so this chain always selects JPG, matching the JPEG
                // bytes written to the stream.
                if (Equals(formatOriginal, ImageFormat.Bmp) ||
                    Equals(formatOriginal, ImageFormat.MemoryBmp) ||
                    Equals(formatOriginal, ImageFormat.Tiff))
                {
                    type = GrapeCity.Documents.Excel.Drawing.ImageType.BMP;
                }
                else if (Equals(formatOriginal, ImageFormat.Jpeg) || Equals(formatOriginal, ImageFormat.Exif))
                {
                    type = GrapeCity.Documents.Excel.Drawing.ImageType.JPG;
                }
                else if (Equals(formatOriginal, ImageFormat.Gif))
                {
                    type = GrapeCity.Documents.Excel.Drawing.ImageType.GIF;
                }
                else if (Equals(formatOriginal, ImageFormat.Png) || Equals(formatOriginal, ImageFormat.Icon))
                {
                    type = GrapeCity.Documents.Excel.Drawing.ImageType.PNG;
                }
                else if (Equals(formatOriginal, ImageFormat.Wmf))
                {
                    type = GrapeCity.Documents.Excel.Drawing.ImageType.WMF;
                }
                // The picture is fitted to the cell height and centered horizontally before it is
                // added at that pixel position.
                var size = GetImageSize(cellRect, image);
                sheet.Shapes.AddPictureInPixel(stream, type, size.X, size.Y, size.Width, size.Height);
            }
        }

        /// <summary>
        /// Scales the image to the reference height, keeping its aspect ratio, and centers it
        /// horizontally. Example: a 100x20 cell at (50, 0) and a 40x40 image give a ratio of 2, a
        /// 20x20 picture, and X = 50 + 50 - 10 = 90. An image wider than the cell gets a position
        /// left of the cell rather than being clipped.
        /// </summary>
        public Rect GetImageSize(Rect refRectangle, System.Drawing.Image image)
        {
            var ratioImage = image.Height / refRectangle.Height;
            var rimageWidth = (image.Width) / ratioImage;
            var rimageHeight = image.Height / ratioImage;
            // Move and centralize the picture
            return new Rect(refRectangle.X + (refRectangle.Width / 2 - rimageWidth / 2), refRectangle.Y, rimageWidth, rimageHeight);
        }

        /// <summary>
        /// Wraps BitmapImage's download events in a task. It completes on DownloadCompleted, faults
        /// with the error on DownloadFailed, and completes at once when IsDownloading is false
        /// right after construction.
        /// </summary>
        public static Task<ImageSource> GetNewImageAsync(Uri uri)
        {
            TaskCompletionSource<ImageSource> tcs = new TaskCompletionSource<ImageSource>();
            BitmapImage bitmap = new BitmapImage(uri);
            if (bitmap.IsDownloading)
            {
                bitmap.DownloadCompleted += (s, e) => { tcs.SetResult(bitmap); };
                bitmap.DownloadFailed += (s, e) => { tcs.SetException(e.ErrorException); };
            }
            else tcs.SetResult(bitmap);

            return tcs.Task;
        }

        /// <summary>
        /// Encodes the WPF image as BMP into memory and builds a GDI+ Bitmap from it. The second
        /// Bitmap copies the pixels, because a Bitmap created from a stream needs that stream open,
        /// and this one is disposed when the using block ends.
        /// </summary>
        private System.Drawing.Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
        {
            using (MemoryStream outStream = new MemoryStream())
            {
                BitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(bitmapImage));
                enc.Save(outStream);
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(outStream);

                return new System.Drawing.Bitmap(bitmap);
            }
        }

        /// <summary>
        /// Linear search over the installed encoders by exact MIME type; returns null when none
        /// matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Counts how many of the first freezeCount rows or columns survive the export filters. It
        /// seeds indexes 0 to freezeCount - 1 and drops those in visibilitySkipRange. It then keeps
        /// the indexes the range set allows (listed ones, or unlisted ones with excludeRange) and,
        /// with SelectedOnly, those inside the selection. Example: freezeCount 3, hidden index 1
        /// and the range {0, 1, 2, 5} leave {0, 2}, so 2 is returned.
        /// </summary>
        private int GetFreezeRange(int freezeCount, bool excludeRange, C1OrderedSet range, bool selectedOnly, int selection1, int selection2, C1OrderedSet visibilitySkipRange)
        {

            var intRange = new C1OrderedSet();
            intRange.AddRange(0, freezeCount - 1);

            var visSkipRangeIntersect = intRange.Intersect(visibilitySkipRange).ToList();
            if (visSkipRangeIntersect.Count > 0)
            {
                // After a removal, i stays in place so that the element shifted into slot i is
                // examined next.
                for (var i = 0; i < intRange.Count; )
                {
                    var val = intRange[i];
                    if (visSkipRangeIntersect.Contains(val))
                    {
                        intRange.Remove(val);
                        continue;
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            if (range.Count > 0)
            {
                var rangeIntersect = range.Intersect(intRange);
                if (excludeRange) 
                {
                    rangeIntersect = intRange.Where(index => !range.Contains(index)); 
                }

                for (int i = 0; i < intRange.Count; )
                {
                    var val = intRange[i];
                    var contains = rangeIntersect.Contains(val);
                    if (!contains)
                    {
                        intRange.Remove(val);
                        continue;
                    }
                    else
                    {
                        i++;
                    }
                }
            }

            if (selectedOnly && selection1 != -1 && selection2 != -1)
            {
                var selectedRange = new C1OrderedSet();
                selectedRange.AddRange(selection1,selection2);
                var intersect = intRange.Intersect(selectedRange);
                for (int i = 0; i < intRange.Count; )
                {
                    var val = intRange[i];
                    var contains = intersect.Contains(val);
                    if (!contains)
                    {
                        intRange.Remove(val);
                        continue;
                    }
                    else
                    {
                        i++;
                    }
                }
            }
            else if (selectedOnly)
            {
                return 0;
            }
            return intRange.Count;
        }

        /// <summary>
        /// Returns the zero-based sheet column where the exported block ends, used as the right
        /// edge of a group row's styling range; -1 means no range. Base case: 5 columns and one
        /// row-header column give 5. An include range replaces this with the set size minus one
        /// plus the row headers, and an exclude range subtracts the set size.
        /// </summary>
        private int GetRenderedColCount(int sheetRowIndex, bool saveColumnHeaders, bool saveRowHeaders, bool excludeColumnsRange, bool selectedColumnsOnly, bool isSelectionNull, int columnCount, int selectionCol1, int selectionCol2, C1OrderedSet colRange) 
        {            
            int colCount = columnCount + (saveRowHeaders ? _grid.RowHeaders.Columns.Count : 0) - 1;
            if (colRange.Count > 0)
            {
                if (excludeColumnsRange)
                {
                    colCount -= colRange.Count;
                }
                else
                {
                    colCount = colRange.Count - 1;
                    colCount += saveRowHeaders ? _grid.RowHeaders.Columns.Count : 0;
                }
            }
            // With both a selection and a range set, the count is the overlap (or, with exclusion,
            // the selected columns not in the set) minus one, plus the row headers. An empty
            // overlap, or one larger than the current count, gives -1. A selection of columns 2 to
            // 4 with no range gives 2, plus the row headers.
            if (selectedColumnsOnly && !isSelectionNull && colRange.Count > 0)
            {
                var selectionCols = new C1OrderedSet();
                selectionCols.AddRange(selectionCol1, selectionCol2);
                var difference = colRange.Intersect(selectionCols).Count() - 1;
                if (excludeColumnsRange)
                {
                    difference = selectionCols.Where(index => !colRange.Contains(index)).Count() - 1;
                }

                if (difference >= 0 && difference <= colCount)
                {
                    colCount = difference;
                    colCount += saveRowHeaders ? _grid.RowHeaders.Columns.Count : 0;
                }
                else
                {
                    colCount = -1;
                }
            }
            else if (selectedColumnsOnly && !isSelectionNull && colRange.Count == 0)
            {
                colCount = selectionCol2 - selectionCol1;
                colCount += saveRowHeaders ? _grid.RowHeaders.Columns.Count : 0;
            }
            else if (selectedColumnsOnly & isSelectionNull && selectedColumnsOnly)
            {
                colCount = -1;
            }
            return colCount;
        }

        public string GetSheetRangeAddress(string address)
        {
            // Strips dollar signs and keeps the text before the first colon, so a whole-column
            // address $C:$C becomes C.
            string replaced = address.Replace("$", "");
            int startSplitIndex = replaced.IndexOf(':');
            return replaced.Substring(0, startSplitIndex);
        }

        /// <summary>
        /// Asks the grid's MergeManager for the merged range that holds the cell. When the cell
        /// lies on that range's top row or left column and the range spans more than one cell, the
        /// matching sheet block is merged. Rows add the column-header rows plus one for 1-based
        /// numbering, and columns add the row-header columns. Example: rows 2 to 3, columns 1 to 2,
        /// one header row and one row-header column give C4:D5. Returns null when nothing is
        /// merged.
        /// </summary>
        private IRange? SaveMergedRange(int rowIndex, int columnIndex, IWorksheet sheet, GridCellType cellType, bool saveColumnHeaders, bool saveRowHeaders)
        {
            var mergedRange = _grid.MergeManager.GetMergedRange(cellType, new GridCellRange(rowIndex, columnIndex));
            if(mergedRange.Row == rowIndex || mergedRange.Column == columnIndex)
            {
                int columnSpan = mergedRange.Column2 - mergedRange.Column;
                int rowSpan = mergedRange.Row2 - mergedRange.Row;
                if (columnSpan > 0 || rowSpan > 0)
                {
                    var from = GetSheetRangeAddress(sheet.Columns[mergedRange.Column + (saveRowHeaders ? _grid.RowHeaders.Columns.Count : 0)].Address);
                    var to = GetSheetRangeAddress(sheet.Columns[mergedRange.Column2 + (saveRowHeaders ? _grid.RowHeaders.Columns.Count : 0)].Address);
                    string rangeAddress = $"{@from}{mergedRange.Row + ((saveColumnHeaders ? _grid.ColumnHeaders.Rows.Count + 1 : 1) )}:{to}{mergedRange.Row2 + (saveColumnHeaders ? _grid.ColumnHeaders.Rows.Count + 1 : 1)}";
                    var range = sheet.Range[@rangeAddress];                    
                    // false merges the whole block into a single cell rather than row by row; the
                    // block is then centered vertically, and callers may override that with the
                    // grid's alignment.
                    range.Merge(false);
                    range.VerticalAlignment = GrapeCity.Documents.Excel.VerticalAlignment.Center;
                    return range;
                }
            }            
            return null;
        }


        /// <summary>
        /// With renderGradients it sets a linear-gradient pattern and adds each stop at its offset,
        /// and for a LinearGradientBrush it also sets the angle. Without it, the first stop's
        /// color, with alpha dropped, becomes a solid fill, and an empty stop list leaves the fill
        /// unchanged.
        /// </summary>
        private void PaintGradient(GradientBrush gradient, IRange range, bool renderGradients)
        {
            if (renderGradients)
            {
                range.Interior.Pattern = GrapeCity.Documents.Excel.Pattern.LinearGradient;
                foreach (GradientStop color in gradient.GradientStops)
                {
                    (range.Interior.Gradient as GrapeCity.Documents.Excel.ILinearGradient).ColorStops.Add(color.Offset).Color = System.Drawing.Color.FromArgb(ColorEx.ToArgb(color.Color));
                }

                // The angle is read from start and end points, so it is set only for a
                // LinearGradientBrush.
                if (!(gradient is LinearGradientBrush linearBrush))
                {
                    return;
                }

                var start = linearBrush.StartPoint;
                var end = linearBrush.EndPoint;
                var angle = Math.Atan2(end.Y - start.Y, end.X - start.X);
                // The angle of the start-to-end vector in degrees is shifted by 90, wrapped at 360
                // and halved. A horizontal brush from (0,0.5) to (1,0.5) gives 45, and a vertical
                // one from (0.5,0) to (0.5,1) gives 90. A negative sum stays negative after %, so
                // a vector pointing up and left gives -22.5.
                var degrees = (180.0 / Math.PI * angle + 90.0) % 360.0 / 2.0;
                (range.Interior.Gradient as GrapeCity.Documents.Excel.ILinearGradient).Degree = degrees;
            }
            else
            {
                var rangeColor = gradient.GradientStops.FirstOrDefault()?.Color;

                if (rangeColor != null)
                {
                    string gradientColor = rangeColor.Value.ToHexString(false);
                    range.Interior.Color = System.Drawing.ColorTranslator.FromHtml(gradientColor);
                }
            }
        }

        /// <summary>
        /// Only Left, Right and Center are mapped; Stretch or any other value leaves the range's
        /// alignment unchanged.
        /// </summary>
        private void SetHorizontalAlignment(IRange range, System.Windows.HorizontalAlignment horizontalAlignment)
        {
            if (horizontalAlignment == HorizontalAlignmentEx.Left)
            {
                range.HorizontalAlignment = GrapeCity.Documents.Excel.HorizontalAlignment.Left;
            }
            else if (horizontalAlignment == HorizontalAlignmentEx.Right)
            {
                range.HorizontalAlignment = GrapeCity.Documents.Excel.HorizontalAlignment.Right;
            }
            else if (horizontalAlignment == HorizontalAlignmentEx.Center)
            {
                range.HorizontalAlignment = GrapeCity.Documents.Excel.HorizontalAlignment.Center;
            }
        }
        /// <summary>
        /// Stretch is written as Center; any other unmatched value leaves the range's alignment
        /// unchanged.
        /// </summary>
        private void SetVerticalAlignment(IRange range, System.Windows.VerticalAlignment verticalAlignment)
        {
            if (verticalAlignment == VerticalAlignmentEx.Top)
            {
                range.VerticalAlignment = GrapeCity.Documents.Excel.VerticalAlignment.Top;
            }
            else if (verticalAlignment == VerticalAlignmentEx.Bottom)
            {
                range.VerticalAlignment = GrapeCity.Documents.Excel.VerticalAlignment.Bottom;
            }
            else if (verticalAlignment == VerticalAlignmentEx.Center || verticalAlignment == VerticalAlignmentEx.Stretch)
            {
                range.VerticalAlignment = GrapeCity.Documents.Excel.VerticalAlignment.Center;
            }
        }
    }
}
