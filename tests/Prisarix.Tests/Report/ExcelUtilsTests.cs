/*
 * Writes a UTF-8 CSV with semicolon separators into a fresh temp folder. ReadCsv parses it and
 * ConvertWithClosedXml turns it into a sheet. The workbook is then reopened with ClosedXML to
 * check that numbers and flags were typed and text was kept. The finally block removes the folder
 * whatever the outcome.
 */
using System;
using System.IO;
using System.Text;
using ClosedXML.Excel;
using Prisarix.Report;
using Xunit;

namespace Prisarix.Tests.Report;

public class ExcelUtilsTests
{
    [Fact]
    public void A_csv_becomes_an_excel_sheet_with_numbers_and_flags_typed_and_text_kept()
    {
        var folder = Path.Combine(Path.GetTempPath(), "prisarix_report_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        try
        {
            var csvPath = Path.Combine(folder, "A.csv");
            // One header row and one data row. The values 42 and true are expected to become a
            // number and a boolean.
            File.WriteAllText(csvPath, "名前;回数;会員\n山田;42;true\n", Encoding.UTF8);
            var excelPath = Path.Combine(folder, "A.xlsx");

            Assert.True(ExcelUtils.ConvertWithClosedXml(excelPath, "A", ExcelUtils.ReadCsv(csvPath)));

            // The workbook is disposed at the end of the try block, which releases the file before
            // the folder is deleted.
            using var workbook = new XLWorkbook(excelPath);
            var sheet = workbook.Worksheet("A");
            Assert.Equal("名前", sheet.Cell(1, 1).GetText());
            Assert.Equal("山田", sheet.Cell(2, 1).GetText());
            Assert.Equal(42d, sheet.Cell(2, 2).GetDouble());
            Assert.True(sheet.Cell(2, 3).GetBoolean());
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
