// Part of the GrapeCity.Documents.Excel stand-in: writes the values of sheets as text, a CSV file
// (values separated by commas, quoted where needed, UTF-8) or an HTML page with a table per sheet.
// Hidden rows and columns are left out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace GrapeCity.Documents.Excel
{
    /// <summary>
    /// Turns a sheet's stored values into rows of text for Workbook.Save. Rows runs from cell (0,0)
    /// to the largest row and column keys, skipping hidden ones and giving empty text for absent
    /// cells. Text applies a cell's number format to a formattable value, and falls back to plain
    /// conversion in the current culture when there is no format or the format throws.
    /// </summary>
    internal static class TextWriters
    {
        public static void WriteCsv(Stream stream, Worksheet sheet)
        {
            var writer = new StreamWriter(stream, new UTF8Encoding(true));
            foreach (var row in Rows(sheet))
                writer.WriteLine(string.Join(",", row.Select(Quote)));
            writer.Flush();
        }

        public static void WriteHtml(Stream stream, IEnumerable<Worksheet> sheets)
        {
            var writer = new StreamWriter(stream, new UTF8Encoding(false));
            writer.WriteLine("<!DOCTYPE html>");
            writer.WriteLine("<html><head><meta charset=\"utf-8\"></head><body>");
            foreach (var sheet in sheets)
            {
                writer.WriteLine($"<table border=\"1\"><caption>{WebUtility.HtmlEncode(sheet.Name)}</caption>");
                foreach (var row in Rows(sheet))
                    writer.WriteLine("<tr>" + string.Concat(row.Select(v => $"<td>{WebUtility.HtmlEncode(v)}</td>")) + "</tr>");
                writer.WriteLine("</table>");
            }
            writer.WriteLine("</body></html>");
            writer.Flush();
        }

        /// <summary>
        /// The text of each shown cell, row by row, up to the last row and column with a value.
        /// </summary>
        private static IEnumerable<IEnumerable<string>> Rows(Worksheet sheet)
        {
            if (sheet == null || sheet.Values.Count == 0)
                yield break;
            int lastRow = sheet.Values.Keys.Max(k => k.Row);
            int lastColumn = sheet.Values.Keys.Max(k => k.Column);
            for (int row = 0; row <= lastRow; row++)
            {
                if (sheet.HiddenRows.Contains(row))
                    continue;
                yield return Enumerable.Range(0, lastColumn + 1)
                    .Where(column => !sheet.HiddenColumns.Contains(column))
                    .Select(column => Text(sheet, row, column))
                    .ToList();
            }
        }

        private static string Text(Worksheet sheet, int row, int column)
        {
            if (!sheet.Values.TryGetValue((row, column), out var value))
                return string.Empty;
            sheet.NumberFormats.TryGetValue((row, column), out var format);
            if (value is IFormattable formattable && !string.IsNullOrEmpty(format))
            {
                try
                {
                    return formattable.ToString(format, CultureInfo.CurrentCulture);
                }
                catch (FormatException)
                {
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private static string Quote(string text)
        {
            if (text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }
    }
}
