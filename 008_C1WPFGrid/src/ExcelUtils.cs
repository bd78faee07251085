/*
 * Creates a new GrapeCity Excel workbook, passing a license key string to its constructor.
 */
using GrapeCity.Documents.Excel;

namespace C1.WPF.Grid
{
    internal static class ExcelUtils
    {
        public static IWorkbook CreateBook()
        {
            var book = new GrapeCity.Documents.Excel.Workbook("YOUR-LICENSE-KEY");

            return book;
        }
    }
}
