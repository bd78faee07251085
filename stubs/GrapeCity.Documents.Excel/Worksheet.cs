// Stand-in for GrapeCity.Documents.Excel's worksheet (the package is not served), with the
// members that the grid's Excel export calls: the cells (values, number formats, hyperlink texts),
// the sizes of rows and columns, and the view, page, frozen-pane and picture settings, which are
// kept but draw nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GrapeCity.Documents.Excel.Drawing;

namespace GrapeCity.Documents.Excel
{
    public enum PageOrientation
    {
        Portrait,
        Landscape
    }

    /// <summary>
    /// The paper sizes; the printer's paper kinds are cast to it by number.
    /// </summary>
    public enum PaperSize
    {
        Custom = 0
    }

    public interface IWorksheet
    {
        string Name { get; set; }

        IWorkbook Workbook { get; }

        ISheetView SheetView { get; }

        IPageSetup PageSetup { get; }

        IRange Rows { get; }

        IRange Columns { get; }

        IRange Cells { get; }

        IRange Range { get; }

        IShapes Shapes { get; }

        double StandardHeightInPixel { get; set; }

        double StandardWidthInPixel { get; set; }

        Color FrozenLineColor { get; set; }

        void FreezePanes(int row, int column);

        void Delete();
    }

    public interface ISheetView
    {
        bool DisplayGridlines { get; set; }

        bool DisplayHorizontalGridlines { get; set; }

        bool DisplayVerticalGridlines { get; set; }

        Color GridlineColor { get; set; }
    }

    public interface IPageSetup
    {
        PaperSize PaperSize { get; set; }

        PageOrientation Orientation { get; set; }

        double LeftMargin { get; set; }

        double RightMargin { get; set; }

        double TopMargin { get; set; }

        double BottomMargin { get; set; }
    }

    public interface IShapes
    {
        void AddPictureInPixel(Stream stream, ImageType type, double left, double top, double width, double height);
    }

    internal class Worksheet : IWorksheet, ISheetView, IPageSetup, IShapes
    {
        private readonly Action<Worksheet> _delete;

        public Worksheet(IWorkbook book, string name, Action<Worksheet> delete)
        {
            Workbook = book;
            Name = name;
            _delete = delete;
            Rows = new Range(this, RangeKind.Rows, 0, 0, int.MaxValue, int.MaxValue);
            Columns = new Range(this, RangeKind.Columns, 0, 0, int.MaxValue, int.MaxValue);
            Cells = new Range(this, RangeKind.Cells, 0, 0, int.MaxValue, int.MaxValue);
        }

        /// <summary>
        /// The value of each cell that was given one, by row and column.
        /// </summary>
        internal Dictionary<(int Row, int Column), object> Values { get; } = new Dictionary<(int, int), object>();

        internal Dictionary<(int Row, int Column), string> NumberFormats { get; } = new Dictionary<(int, int), string>();

        /// <summary>
        /// The built-in formats that a workbook read gave by their id only; a cell given a format
        /// since has none here.
        /// </summary>
        internal Dictionary<(int Row, int Column), int> NumberFormatIds { get; } = new Dictionary<(int, int), int>();

        internal Dictionary<int, double> RowHeights { get; } = new Dictionary<int, double>();

        internal HashSet<int> HiddenRows { get; } = new HashSet<int>();

        internal HashSet<int> HiddenColumns { get; } = new HashSet<int>();

        internal Dictionary<int, double> ColumnWidths { get; } = new Dictionary<int, double>();

        public string Name { get; set; }

        public IWorkbook Workbook { get; }

        public ISheetView SheetView => this;

        public IPageSetup PageSetup => this;

        public IRange Rows { get; }

        public IRange Columns { get; }

        public IRange Cells { get; }

        public IRange Range => Cells;

        public IShapes Shapes => this;

        public double StandardHeightInPixel { get; set; } = 20d;

        public double StandardWidthInPixel { get; set; } = 64d;

        public Color FrozenLineColor { get; set; }

        public bool DisplayGridlines { get; set; } = true;

        public bool DisplayHorizontalGridlines { get; set; } = true;

        public bool DisplayVerticalGridlines { get; set; } = true;

        public Color GridlineColor { get; set; }

        public PaperSize PaperSize { get; set; }

        public PageOrientation Orientation { get; set; }

        public double LeftMargin { get; set; }

        public double RightMargin { get; set; }

        public double TopMargin { get; set; }

        public double BottomMargin { get; set; }

        public void FreezePanes(int row, int column)
        {
        }

        public void AddPictureInPixel(Stream stream, ImageType type, double left, double top, double width, double height)
        {
        }

        public void Delete()
        {
            _delete(this);
        }
    }
}

namespace GrapeCity.Documents.Excel.Drawing
{
    public enum ImageType
    {
        PNG,
        JPG,
        GIF,
        BMP,
        WMF
    }
}
