// Stand-in for the Excel interop assembly's interfaces and the enums their callers pass: the
// members that 027 ExcelUtils calls, nothing more. Excel itself runs as a COM server that can't be
// had here; the program obtains it from its class id at run time.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlCalculation
    {
        xlCalculationAutomatic = -4105,
        xlCalculationManual = -4135,
        xlCalculationSemiautomatic = 2,
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3,
    }

    public enum XlCellType
    {
        xlCellTypeLastCell = 11,
    }

    public interface Application
    {
        bool Visible { get; set; }
        bool DisplayAlerts { get; set; }
        Workbooks Workbooks { get; }
        XlCalculation Calculation { get; set; }
    }

    public interface Workbooks
    {
        Workbook Add(object Template = null);
        Workbook Open(string Filename);
    }

    public interface Workbook
    {
        Sheets Worksheets { get; }
        void Close(object SaveChanges = null);
        void SaveAs(object Filename = null, XlSaveAsAccessMode AccessMode = XlSaveAsAccessMode.xlNoChange);
        void Save();
        void RefreshAll();
    }

    public interface Sheets : IEnumerable
    {
        int Count { get; }
        Worksheet this[object Index] { get; }
        Worksheet Add(object Before = null, object After = null, object Count = null, object Type = null);
    }

    public interface Worksheet
    {
        string Name { get; set; }
        Range UsedRange { get; }
        Range Cells { get; }
        /// <summary>Range[cell1, cell2]: the range's indexer spans the two cells.</summary>
        Range Range { get; }
    }

    public interface Range
    {
        Range this[object RowIndex, object ColumnIndex] { get; }
        int Row { get; }
        int Column { get; }
        object Value { get; set; }
        Range SpecialCells(XlCellType Type);
    }
}
