// Stand-in for GrapeCity.Documents.Excel's workbook (the package is not served), with the members
// that the grid's Excel export calls: a workbook of sheets that keep their cell values, sizes and
// formats in memory. Saving writes a real file: a workbook through ClosedXML (.xlsx, and .xlsm for
// a file so named) or text (CSV: the first sheet's values; HTML: each sheet as a table); the
// other binary formats and PDF can't be written here and are refused. Opening an existing workbook
// (.xlsx, .xlsm, .xltx) reads its sheets through ClosedXML, as saving writes them; any other file
// leaves the book as it is, to be written over.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ClosedXML.Excel;

namespace GrapeCity.Documents.Excel
{
    public enum SaveFileFormat
    {
        Xlsx,
        Csv,
        Pdf,
        Xlsm,
        Xltx,
        Html,
        Xlsb,
        Json
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }

        IStyles Styles { get; }

        void Open(string fileName);

        void Save(string fileName, SaveFileFormat saveFileFormat);

        void Save(Stream stream, SaveFileFormat saveFileFormat);
    }

    public interface IWorksheets : IEnumerable<IWorksheet>
    {
        IWorksheet this[int index] { get; }

        int Count { get; }

        IWorksheet Add();
    }

    public interface IStyles
    {
        IStyle this[string name] { get; }
    }

    public interface IStyle
    {
        IFont Font { get; }
    }

    public class Workbook : IWorkbook
    {
        private readonly SheetList _sheets;
        private readonly StyleList _styles = new StyleList();

        /// <param name="licenseKey">Kept by no one: nothing here is licensed.</param>
        public Workbook(string licenseKey)
        {
            _sheets = new SheetList(this);
            _sheets.Add();
        }

        public IWorksheets Worksheets => _sheets;

        public IStyles Styles => _styles;

        /// <summary>
        /// The file's sheets take the place of the workbook's own: each sheet's name, cell values
        /// with their number formats, hidden rows and columns, and the sizes of rows and columns
        /// that differ from the sheet's default, in pixels (the inverse of WorkbookWriter). Only a
        /// workbook is read: any other file (HTML, PDF, JSON ...) leaves the book as it is.
        /// </summary>
        public void Open(string fileName)
        {
            var extension = Path.GetExtension(fileName).ToLowerInvariant();
            if (extension != ".xlsx" && extension != ".xlsm" && extension != ".xltx")
                return;
            using (var book = new XLWorkbook(fileName))
            {
                _sheets.Items.Clear();
                foreach (var xlSheet in book.Worksheets)
                {
                    var sheet = (Worksheet)_sheets.Add();
                    sheet.Name = xlSheet.Name;
                    foreach (var cell in xlSheet.CellsUsed())
                    {
                        var key = (cell.Address.RowNumber - 1, cell.Address.ColumnNumber - 1);
                        var value = cell.Value;
                        sheet.Values[key] = value.IsBoolean ? value.GetBoolean() : value.IsNumber ? value.GetNumber()
                            : value.IsDateTime ? value.GetDateTime() : value.IsTimeSpan ? value.GetTimeSpan() : (object)value.ToString();
                        // A built-in format carries only its id, and is written back as that id:
                        // also one the table does not hold (a Japanese Excel's own dates and
                        // times, 27-36 and 50-58).
                        var numberFormat = cell.Style.NumberFormat;
                        if (!string.IsNullOrEmpty(numberFormat.Format))
                            sheet.NumberFormats[key] = numberFormat.Format;
                        else if (numberFormat.NumberFormatId > 0)
                        {
                            sheet.NumberFormatIds[key] = numberFormat.NumberFormatId;
                            if (WorkbookWriter.BuiltInFormats.TryGetValue(numberFormat.NumberFormatId, out var builtIn))
                                sheet.NumberFormats[key] = builtIn;
                        }
                    }
                    foreach (var row in xlSheet.Rows())
                    {
                        if (row.IsHidden)
                            sheet.HiddenRows.Add(row.RowNumber() - 1);
                        if (row.Height != xlSheet.RowHeight)
                            sheet.RowHeights[row.RowNumber() - 1] = row.Height / 0.75;
                    }
                    foreach (var column in xlSheet.Columns())
                    {
                        if (column.IsHidden)
                            sheet.HiddenColumns.Add(column.ColumnNumber() - 1);
                        if (column.Width != xlSheet.ColumnWidth)
                            sheet.ColumnWidths[column.ColumnNumber() - 1] = column.Width * 7 + 5;
                    }
                }
            }
        }

        public void Save(string fileName, SaveFileFormat saveFileFormat)
        {
            // ClosedXML takes the kind of workbook (with macros or without) from the file's name.
            if (saveFileFormat == SaveFileFormat.Xlsx || saveFileFormat == SaveFileFormat.Xlsm)
            {
                using (var book = WorkbookWriter.ToXLWorkbook(_sheets.Items))
                    book.SaveAs(fileName);
                return;
            }
            // A format that can't be written is refused before the file is touched.
            if (saveFileFormat != SaveFileFormat.Csv && saveFileFormat != SaveFileFormat.Html)
                throw CantWrite(saveFileFormat);
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                Save(stream, saveFileFormat);
        }

        public void Save(Stream stream, SaveFileFormat saveFileFormat)
        {
            switch (saveFileFormat)
            {
                case SaveFileFormat.Csv:
                    TextWriters.WriteCsv(stream, _sheets[0] as Worksheet);
                    break;
                case SaveFileFormat.Html:
                    TextWriters.WriteHtml(stream, _sheets.Items);
                    break;
                case SaveFileFormat.Xlsx:
                    using (var book = WorkbookWriter.ToXLWorkbook(_sheets.Items))
                        book.SaveAs(stream);
                    break;
                default:
                    throw CantWrite(saveFileFormat);
            }
        }

        private static NotSupportedException CantWrite(SaveFileFormat saveFileFormat) => new NotSupportedException($"A {saveFileFormat} file can't be written here.");

        private class SheetList : IWorksheets
        {
            private readonly Workbook _book;

            public SheetList(Workbook book)
            {
                _book = book;
            }

            public List<Worksheet> Items { get; } = new List<Worksheet>();

            public IWorksheet this[int index] => Items[index];

            public int Count => Items.Count;

            public IWorksheet Add()
            {
                var sheet = new Worksheet(_book, $"Sheet{Items.Count + 1}", s => Items.Remove(s));
                Items.Add(sheet);
                return sheet;
            }

            public IEnumerator<IWorksheet> GetEnumerator() => Items.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        private class StyleList : IStyles
        {
            private readonly Dictionary<string, IStyle> _styles = new Dictionary<string, IStyle>();

            public IStyle this[string name]
            {
                get
                {
                    if (!_styles.TryGetValue(name, out var style))
                        _styles[name] = style = new Style();
                    return style;
                }
            }
        }

        private class Style : IStyle
        {
            public IFont Font { get; } = new Font();
        }
    }
}
