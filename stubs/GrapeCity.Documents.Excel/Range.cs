// Stand-in for GrapeCity.Documents.Excel's ranges (the package is not served), with the members
// that the grid's Excel export calls: a cell's value and number format (a hyperlink keeps its text
// as the value), the sizes and hiding of rows and columns, and A1-style addresses. Fonts, fills,
// borders, alignment, merging and outline groups are kept per range object and change no output.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GrapeCity.Documents.Excel
{
    public enum HorizontalAlignment
    {
        General,
        Left,
        Center,
        Right
    }

    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    public enum Pattern
    {
        None,
        Solid,
        LinearGradient
    }

    public enum BorderLineStyle
    {
        None,
        Thin,
        Double,
        DashDotDot,
        SlantDashDot,
        MediumDashDotDot
    }

    public enum BordersIndex
    {
        EdgeLeft,
        EdgeTop,
        EdgeBottom,
        EdgeRight
    }

    public interface IRange
    {
        IRange this[int index] { get; }

        IRange this[int row, int column] { get; }

        IRange this[int row, int column, int rowCount, int columnCount] { get; }

        IRange this[string address] { get; }

        object Value { get; set; }

        string NumberFormat { get; set; }

        bool WrapText { get; set; }

        bool Hidden { get; set; }

        double RowHeightInPixel { get; set; }

        double ColumnWidthInPixel { get; set; }

        string Address { get; }

        bool ShowDetail { get; set; }

        HorizontalAlignment HorizontalAlignment { get; set; }

        VerticalAlignment VerticalAlignment { get; set; }

        IFont Font { get; }

        IInterior Interior { get; }

        IBorders Borders { get; }

        IHyperlinks Hyperlinks { get; }

        void Merge(bool acrossRows);

        void Group();

        void ClearOutline();
    }

    public interface IFont
    {
        Color Color { get; set; }

        double Size { get; set; }

        string Name { get; set; }

        bool Bold { get; set; }

        bool Italic { get; set; }
    }

    public interface IInterior
    {
        Color Color { get; set; }

        Pattern Pattern { get; set; }

        IGradient Gradient { get; }
    }

    public interface IGradient
    {
    }

    public interface ILinearGradient : IGradient
    {
        IGradientStops ColorStops { get; }

        double Degree { get; set; }
    }

    public interface IGradientStops
    {
        IGradientStop Add(double position);
    }

    public interface IGradientStop
    {
        Color Color { get; set; }
    }

    public interface IBorders
    {
        IBorder this[BordersIndex index] { get; }
    }

    public interface IBorder
    {
        BorderLineStyle LineStyle { get; set; }

        Color Color { get; set; }
    }

    public interface IHyperlinks
    {
        void Add(IRange anchor, string address, string subAddress, string screenTip, string textToDisplay);
    }

    internal enum RangeKind
    {
        Cells,
        Rows,
        Columns
    }

    internal class Range : IRange, IInterior, ILinearGradient, IGradientStops, IBorders, IHyperlinks
    {
        private readonly Worksheet _sheet;
        private readonly RangeKind _kind;
        private readonly int _row, _column, _rowCount, _columnCount;
        private readonly Font _font = new Font();
        private readonly Dictionary<BordersIndex, Border> _borders = new Dictionary<BordersIndex, Border>();

        public Range(Worksheet sheet, RangeKind kind, int row, int column, int rowCount, int columnCount)
        {
            _sheet = sheet;
            _kind = kind;
            _row = row;
            _column = column;
            _rowCount = rowCount;
            _columnCount = columnCount;
        }

        /// <summary>
        /// The row (of Rows), the column (of Columns) or the cell in row order (of a range).
        /// </summary>
        public IRange this[int index] =>
            _kind == RangeKind.Rows ? new Range(_sheet, RangeKind.Rows, index, 0, 1, int.MaxValue)
            : _kind == RangeKind.Columns ? new Range(_sheet, RangeKind.Columns, 0, index, int.MaxValue, 1)
            : new Range(_sheet, RangeKind.Cells, _row + index / Math.Max(1, _columnCount), _column + index % Math.Max(1, _columnCount), 1, 1);

        /// <summary>
        /// Row and column are read as sheet coordinates, and this range's own start is ignored; in
        /// GcExcel they count from the range's top-left cell, so range["B2:D4"][0, 0] is B2 there
        /// but A1 here.
        /// </summary>
        public IRange this[int row, int column] => new Range(_sheet, RangeKind.Cells, row, column, 1, 1);

        public IRange this[int row, int column, int rowCount, int columnCount] => new Range(_sheet, RangeKind.Cells, row, column, rowCount, columnCount);

        /// <summary>
        /// The range of an A1-style address ("B3", "B3:D7", "C:E", "4:9").
        /// </summary>
        public IRange this[string address]
        {
            get
            {
                var parts = address.Replace("$", "").Split(':');
                var (r1, c1) = ParseCell(parts[0]);
                var (r2, c2) = ParseCell(parts.Length > 1 ? parts[1] : parts[0]);
                if (r1 < 0)
                    return new Range(_sheet, RangeKind.Columns, 0, c1, int.MaxValue, c2 - c1 + 1);
                if (c1 < 0)
                    return new Range(_sheet, RangeKind.Rows, r1, 0, r2 - r1 + 1, int.MaxValue);
                return new Range(_sheet, RangeKind.Cells, r1, c1, r2 - r1 + 1, c2 - c1 + 1);
            }
        }

        /// <summary>
        /// Only the top-left cell is read or written, whereas GcExcel sets every cell of a
        /// multi-cell range to the value and returns a two-dimensional array when reading one.
        /// </summary>
        public object Value
        {
            get { return _sheet.Values.TryGetValue((_row, _column), out var value) ? value : null; }
            set
            {
                if (value == null)
                    _sheet.Values.Remove((_row, _column));
                else
                    _sheet.Values[(_row, _column)] = value;
            }
        }

        /// <summary>
        /// Setting changes only the top-left cell, whereas GcExcel applies the format to every cell
        /// of the range.
        /// </summary>
        public string NumberFormat
        {
            get { return _sheet.NumberFormats.TryGetValue((_row, _column), out var format) ? format : null; }
            set
            {
                _sheet.NumberFormats[(_row, _column)] = value;
                _sheet.NumberFormatIds.Remove((_row, _column));
            }
        }

        /// <summary>
        /// The value is kept only on this range object, so a second IRange for the same cell reads
        /// false; GcExcel stores wrapping with the cell.
        /// </summary>
        public bool WrapText { get; set; }

        public bool Hidden
        {
            get { return _kind == RangeKind.Columns ? _sheet.HiddenColumns.Contains(_column) : _kind == RangeKind.Rows && _sheet.HiddenRows.Contains(_row); }
            // Only the first row or column of the range is toggled, whereas GcExcel hides or shows
            // every row or column that the range spans.
            set
            {
                if (_kind == RangeKind.Columns)
                    Toggle(_sheet.HiddenColumns, _column, value);
                else if (_kind == RangeKind.Rows)
                    Toggle(_sheet.HiddenRows, _row, value);
            }
        }

        public double RowHeightInPixel
        {
            get { return _sheet.RowHeights.TryGetValue(_row, out var height) ? height : _sheet.StandardHeightInPixel; }
            // Only the first row of the range is sized, whereas GcExcel sizes all of its rows.
            set { _sheet.RowHeights[_row] = value; }
        }

        public double ColumnWidthInPixel
        {
            get { return _sheet.ColumnWidths.TryGetValue(_column, out var width) ? width : _sheet.StandardWidthInPixel; }
            // Only the first column is sized, whereas GcExcel sizes all columns of the range.
            set { _sheet.ColumnWidths[_column] = value; }
        }

        public string Address =>
            _kind == RangeKind.Columns ? $"${ColumnName(_column)}:${ColumnName(_column + _columnCount - 1)}"
            : _kind == RangeKind.Rows ? $"${_row + 1}:${_row + _rowCount}"
            : _rowCount == 1 && _columnCount == 1 ? $"${ColumnName(_column)}${_row + 1}"
            : $"${ColumnName(_column)}${_row + 1}:${ColumnName(_column + _columnCount - 1)}${_row + _rowCount}";

        public bool ShowDetail { get; set; } = true;

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public IFont Font => _font;

        public IInterior Interior => this;

        public IBorders Borders => this;

        public IHyperlinks Hyperlinks => this;

        Color IInterior.Color { get; set; }

        public Pattern Pattern { get; set; }

        public IGradient Gradient => this;

        public IGradientStops ColorStops => this;

        public double Degree { get; set; }

        public IGradientStop Add(double position) => new GradientStop();

        public IBorder this[BordersIndex index]
        {
            get
            {
                if (!_borders.TryGetValue(index, out var border))
                    _borders[index] = border = new Border();
                return border;
            }
        }

        /// <summary>
        /// The text shown for the link becomes the anchor cell's value.
        /// </summary>
        public void Add(IRange anchor, string address, string subAddress, string screenTip, string textToDisplay)
        {
            // No hyperlink is stored, and the address, sub-address and screen tip are dropped;
            // GcExcel adds a hyperlink to the sheet as well as showing its text.
            anchor.Value = textToDisplay ?? address;
        }

        public void Merge(bool acrossRows)
        {
        }

        public void Group()
        {
        }

        public void ClearOutline()
        {
        }

        private static void Toggle(HashSet<int> set, int index, bool on)
        {
            if (on)
                set.Add(index);
            else
                set.Remove(index);
        }

        private static string ColumnName(int column)
        {
            var name = "";
            for (int n = column + 1; n > 0; n = (n - 1) / 26)
                name = (char)('A' + (n - 1) % 26) + name;
            return name;
        }

        /// <summary>
        /// The zero-based row and column of "B3"; -1 for a part that is missing ("B" or "3").
        /// </summary>
        private static (int Row, int Column) ParseCell(string cell)
        {
            int column = 0, i = 0;
            for (; i < cell.Length && char.IsLetter(cell[i]); i++)
                column = column * 26 + char.ToUpperInvariant(cell[i]) - 'A' + 1;
            int row = i < cell.Length ? int.Parse(cell.Substring(i)) : 0;
            return (row - 1, column - 1);
        }

        private class GradientStop : IGradientStop
        {
            public Color Color { get; set; }
        }

        private class Border : IBorder
        {
            public BorderLineStyle LineStyle { get; set; }

            public Color Color { get; set; }
        }
    }

    internal class Font : IFont
    {
        public Color Color { get; set; }

        public double Size { get; set; } = 11d;

        public string Name { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }
    }
}
