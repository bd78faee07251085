// Part of the GrapeCity.Documents.Excel stand-in: the sheets as a ClosedXML workbook, for saving
// as .xlsx/.xlsm: each sheet's name, cell values with their number formats, hidden rows and
// columns, and the row heights and column widths given in pixels.
using System;
using System.Collections.Generic;
using System.Globalization;
using ClosedXML.Excel;

namespace GrapeCity.Documents.Excel
{
    internal static class WorkbookWriter
    {
        /// <summary>
        /// Excel's standard built-in number formats by id: a file holds only the id of such a
        /// format (Excel shows 14 and 22 in the reader's own date order).
        /// </summary>
        public static readonly Dictionary<int, string> BuiltInFormats = new Dictionary<int, string>
        {
            { 1, "0" }, { 2, "0.00" }, { 3, "#,##0" }, { 4, "#,##0.00" },
            { 9, "0%" }, { 10, "0.00%" }, { 11, "0.00E+00" }, { 12, "# ?/?" }, { 13, "# ??/??" },
            { 14, "mm-dd-yy" }, { 15, "d-mmm-yy" }, { 16, "d-mmm" }, { 17, "mmm-yy" },
            { 18, "h:mm AM/PM" }, { 19, "h:mm:ss AM/PM" }, { 20, "h:mm" }, { 21, "h:mm:ss" }, { 22, "m/d/yy h:mm" },
            { 37, "#,##0 ;(#,##0)" }, { 38, "#,##0 ;[Red](#,##0)" }, { 39, "#,##0.00;(#,##0.00)" }, { 40, "#,##0.00;[Red](#,##0.00)" },
            { 45, "mm:ss" }, { 46, "[h]:mm:ss" }, { 47, "mmss.0" }, { 48, "##0.0E+0" }, { 49, "@" }
        };

        public static XLWorkbook ToXLWorkbook(IEnumerable<Worksheet> sheets)
        {
            var book = new XLWorkbook();
            foreach (var sheet in sheets)
            {
                var xlSheet = book.Worksheets.Add(sheet.Name);
                foreach (var pair in sheet.Values)
                {
                    var cell = xlSheet.Cell(pair.Key.Row + 1, pair.Key.Column + 1);
                    cell.Value = XLCellValue.FromObject(pair.Value, CultureInfo.CurrentCulture);
                    // A format read as a built-in id is written as that id, so Excel shows it as
                    // before (a date of id 14 in the reader's own order); any other as its code.
                    if (sheet.NumberFormatIds.TryGetValue(pair.Key, out var builtIn))
                        cell.Style.NumberFormat.NumberFormatId = builtIn;
                    else if (sheet.NumberFormats.TryGetValue(pair.Key, out var format) && !string.IsNullOrEmpty(format))
                        cell.Style.NumberFormat.Format = format;
                }
                // Points are three quarters of a pixel; a column's width counts characters of about
                // 7 pixels, after 5 pixels of padding.
                foreach (var pair in sheet.RowHeights)
                    xlSheet.Row(pair.Key + 1).Height = pair.Value * 0.75;
                foreach (var pair in sheet.ColumnWidths)
                    xlSheet.Column(pair.Key + 1).Width = Math.Max(0, (pair.Value - 5) / 7);
                foreach (var row in sheet.HiddenRows)
                    xlSheet.Row(row + 1).Hide();
                foreach (var column in sheet.HiddenColumns)
                    xlSheet.Column(column + 1).Hide();
            }
            return book;
        }
    }
}
