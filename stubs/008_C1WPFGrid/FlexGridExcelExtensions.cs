// Stand-in for C1.WPF.Grid.Excel's FlexGrid.SaveAsync extension, which no file of the part holds:
// it saves the grid into a workbook file through the part's Exporter, with the exporter's
// arguments (columns first, then rows, as the application's export passes them; headers, merged
// cells, cell formats, images, printer page settings).
using System.Drawing.Printing;
using System.Threading.Tasks;
using GrapeCity.Documents.Excel;

namespace C1.WPF.Grid
{
    public static class FlexGridExcelExtensions
    {
        public static Task SaveAsync(this FlexGrid grid, string fileName, string sheetName, SaveFileFormat saveFileFormat,
            GridRowColRanges columns = null, GridRowColRanges rows = null, GridHeadersVisibility headers = GridHeadersVisibility.All,
            bool merged = true, bool formatted = true, bool renderImages = false, PrinterSettings ps = null)
        {
            return new Exporter(grid).SaveGridExcel(fileName, sheetName, saveFileFormat, rows, columns, headers, merged, formatted, renderImages, ps);
        }
    }
}
