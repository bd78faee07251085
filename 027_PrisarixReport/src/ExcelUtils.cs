/*
 * Copies sheets from source workbooks into one target Excel workbook through COM automation, and
 * separately writes delimited text rows into a new .xlsx file with ClosedXML. ExportExcelCom opens
 * each source file and hands it to CopyRange, which finds same-named sheets with GetSheetIndex and
 * copies the used range as values from A1. COM references are released through
 * FinalReleaseComObject once they are no longer needed. ReadCsv produces rows of the shape
 * ConvertWithClosedXml consumes.
 */
using Prisarix.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using ClosedXML.Excel;
using System.Text;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace Prisarix.Report
{
    public class ExcelUtils
    {

        /// <summary>
        /// Each pair in csvFileSet gives a source path and one sheet name, which is used both for
        /// the sheet read and the sheet filled. When isNewWorkbook is true, the target is created
        /// and saved to pathTgt; otherwise the existing file at pathTgt is filled and saved in
        /// place.
        /// </summary>
        public void ExportExcelCom(
            string pathTgt,
            List<(string, string)> csvFileSet,
            bool isNewWorkbook)
        {
            var excel = (Application)null;
            var wbs = (Workbooks)null;
            var wbTgt = (Workbook)null;
            var wbSrc = (Workbook)null;
            var shs = (Sheets)null;
            var worksheet = (Worksheet)null;
            var rangeTgt = (Range)null;
            var rangeSrc = (Range)null;

            try
            {
                var excelType = Marshal.GetTypeFromCLSID(new Guid("00024500-0000-0000-C000-000000000046"));
                var oExcel = (Application)Activator.CreateInstance(excelType!)!;
                oExcel.Visible = true;
                oExcel.DisplayAlerts = false;
                excel = oExcel;
                wbs = excel.Workbooks;

                if (isNewWorkbook) wbTgt = wbs.Add();
                else wbTgt = wbs.Open(pathTgt);

                // Recalculation stays manual while values are pasted. An existing workbook is
                // switched back to automatic and refreshed before it is saved.
                excel.Calculation = XlCalculation.xlCalculationManual;

                foreach (var (pathSrc, sheetName) in csvFileSet)
                {
                    wbSrc = wbs.Open(pathSrc);
                    CopyRange(wbTgt, sheetName, wbSrc, sheetName, isNewWorkbook);
                    wbSrc.Close(false);
                    // This is released inside the loop because the next pass overwrites wbSrc.
                    FinalReleaseComObject(wbSrc);
                }

                if (isNewWorkbook) wbTgt.SaveAs(pathTgt, AccessMode: XlSaveAsAccessMode.xlNoChange);
                else
                {
                    excel.Calculation = XlCalculation.xlCalculationAutomatic;
                    wbTgt.RefreshAll();
                    wbTgt.Save();
                }

            }
            catch (Exception e)
            {
                // Any failure, including failure to create the COM instance, ends in this dialog
                // and is not rethrown, so the caller gets no signal either way.
                MessageEx.ShowErrorDialog("Excelファイルを出力あるいはコピーできませんでした。", e.ToString());
            }
            finally
            {
                FinalReleaseComObject(rangeSrc);
                FinalReleaseComObject(rangeTgt);
                FinalReleaseComObject(worksheet);
                FinalReleaseComObject(shs);
                FinalReleaseComObject(wbSrc);
                FinalReleaseComObject(wbTgt);
                FinalReleaseComObject(wbs);
                FinalReleaseComObject(excel);
            }

            return;
        }

        private static void FinalReleaseComObject(object? o)
        {
            if (o != null) Marshal.FinalReleaseComObject(o);
        }

        /// <summary>
        /// Returns without copying if either sheet is not found. For a new workbook, a sheet named
        /// tgtName is appended after the last sheet. The target spans A1 to the source's last used
        /// cell: a last cell at row 40, column 5 gives A1:E40.
        /// </summary>
        private static void CopyRange(Workbook tgtWB, string tgtName, Workbook srcWB, string srcName, bool isNewWorkbook)
        {
            var OutSheets = (Sheets?)null;
            var InputSheets = (Sheets?)null;
            var OutWS = (Worksheet?)null;
            var InWS = (Worksheet?)null;
            var OutR = (Range?)null;
            var InR = (Range?)null;

            try
            {
                OutSheets = tgtWB.Worksheets;
                InputSheets = srcWB.Worksheets;

                if (isNewWorkbook)
                {
                    OutWS = OutSheets.Add(After: OutSheets[OutSheets.Count]);
                    OutWS.Name = tgtName;
                }
                else
                {
                    // GetSheetIndex returns a 1-based position, or 0 when no sheet matches, so 0
                    // leaves the sheet null.
                    var outSheetIndex = GetSheetIndex(tgtName, OutSheets);
                    OutWS = outSheetIndex > 0 ? OutSheets[outSheetIndex] : null;
                }
                var inSheetIndex = GetSheetIndex(srcName, InputSheets);
                InWS = inSheetIndex > 0 ? InputSheets[inSheetIndex] : null;

                if (OutWS == null || InWS == null) return;

                var srcLastCell = InWS.UsedRange;
                int lastCol = srcLastCell.SpecialCells(XlCellType.xlCellTypeLastCell).Column;
                int lastRow = srcLastCell.SpecialCells(XlCellType.xlCellTypeLastCell).Row;

                OutR = OutWS.Range[OutWS.Cells[1, 1], OutWS.Cells[lastRow, lastCol]];

                InR = srcLastCell;

                // One bulk assignment copies values only, so source formatting and formulas are
                // not carried over.
                OutR.Value = InR.Value;
                
            }
            catch (Exception)
            {
                // Rethrows so ExportExcelCom's handler reports the error, while the finally block
                // still releases this method's references.
                throw;
            }
            finally
            {
                FinalReleaseComObject(OutR);
                FinalReleaseComObject(OutSheets);
                FinalReleaseComObject(OutWS);
                FinalReleaseComObject(InR!);
                FinalReleaseComObject(InputSheets);
                FinalReleaseComObject(InWS);
            }
        }

        /// <summary>
        /// Walks the sheets in collection order and returns the 1-based position of the first
        /// exact, case-sensitive name match. For example, a match on the third sheet returns 3.
        /// </summary>
        private static int GetSheetIndex(string sheetName, Sheets shs)
        {
            var cnt = 0;
            foreach (Worksheet sh in shs)
            {
                if (sheetName == sh.Name) return ++cnt;
                cnt++;
            }
            return 0;
        }

        public static bool ConvertWithClosedXml(
            string excelFileName,
            string worksheetName,
            IEnumerable<string[]> csvLines)
        {
            // With no rows, it returns false and writes no file. csvLines is enumerated here and
            // again below, so a lazy sequence is evaluated twice.
            if (csvLines == null || csvLines.Count() == 0) return false;
            using var wb = new XLWorkbook();
            var sheet = wb.Worksheets.Add(worksheetName);

            var idxRow = 1;

            foreach (var cols in csvLines)
            {
                var idxCol = 1;
                foreach (var cellValue in cols)
                {
                    // Each string goes through TypeConverter.TryConvert before being wrapped as a
                    // cell value. Input row n fills sheet row n, and columns start at 1.
                    sheet.Cell(idxRow, idxCol).Value = XLCellValue.FromObject(TypeConverter.TryConvert(cellValue));
                    idxCol++;
                }
                idxRow++;
            }

            wb.SaveAs(excelFileName);
            return true;
        }

        /// <summary>
        /// Reads the whole file as UTF-8 and splits each line on the delimiter, a semicolon by
        /// default. Quotes get no special handling.
        /// </summary>
        public static IEnumerable<string[]> ReadCsv(string fileName, char delimiter = ';')
        {
            return File.ReadAllLines(fileName, Encoding.UTF8).Select(line => line.Split(delimiter));
        }
    }
}
