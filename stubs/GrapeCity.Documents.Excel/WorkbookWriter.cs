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
                    if (sheet.NumberFormats.TryGetValue(pair.Key, out var format) && !string.IsNullOrEmpty(format))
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
