/*
 * Fills Excel templates, supplied as in-memory streams, with person, info and group records and
 * writes the results out, using ClosedXML for the P, A and B exports, Excel interop for an open
 * worksheet, and C1 for a group book. Each ClosedXML export looks up its data sheet and the G
 * sheet by exact name, fills whichever exist, and saves the workbook to the given path. The G
 * sheet gets the distinct groups referenced by the exported records. The group writers share two
 * counters passed by ref, a running serial number and the next row, so the rows of successive
 * groups follow one another. A separate helper builds a comma-separated header line in two
 * variants.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Data;
using System.IO;
using System.Text;
using EXCEL = Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

namespace Prisarix.ReportExport
{
    public partial class ExportFile
    {
        /// <summary>
        /// Loads the template from fileObjSr, fills sheet "P" with PersonData and sheet "G" with
        /// the groups those people belong to, then saves to path. A missing sheet only skips its
        /// step, and the workbook is still saved. Any exception, including a failed load or save,
        /// is shown in an error dialog instead of being thrown, so the caller gets no signal of
        /// failure.
        /// </summary>
        public void ExportPersonToExcel(string path, MemoryStream fileObjSr)
        {
            try
            {
                // ファイルSrWb作成
                var wb = new XLWorkbook(fileObjSr, XLEventTracking.Disabled);

                // Sheet lookup is by exact name; FirstOrDefault yields null when the template has
                // no such sheet.
                var wsP = wb.Worksheets.Where(x => x.Name == "P").FirstOrDefault();
                if (wsP != null)
                {
                    InsertDataIntoWorksheetP(wsP, PersonData);
                }

                var wsG = wb.Worksheets.Where(x => x.Name == "G").FirstOrDefault();
                if (wsG != null)
                {
                    // Distinct uses the default equality of the Grp type, so a group referenced by
                    // several people is passed on once under that equality.
                    var grps = PersonData.Select(x => x.Grp).Distinct().ToList();

                    InsertDataIntoWorksheetG(wsG, grps);
                }

                // SaveAs writes a new file at path rather than into fileObjSr.
                wb.SaveAs(path);
            }
            catch (Exception e)
            {
                MessageEx.ShowDialog("Excelファイルを出力できませんでした。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        /// <summary>
        /// Same flow as ExportPersonToExcel, with sheet "A" filled from InfoAData and the G sheet
        /// filled from the distinct groups of those records.
        /// </summary>
        public void ExportInfoAToExcel(string path, MemoryStream fileObjSr)
        {
            try
            {
                // ファイルSrWb作成
                var wb = new XLWorkbook(fileObjSr, XLEventTracking.Disabled);

                var wsA = wb.Worksheets.Where(x => x.Name == "A").FirstOrDefault();
                if (wsA != null)
                {
                    InsertDataIntoWorksheetA(wsA, InfoAData);
                }

                var wsG = wb.Worksheets.Where(x => x.Name == "G").FirstOrDefault();
                if (wsG != null)
                {
                    var grps = InfoAData.Select(x => x.Grp).Distinct().ToList();

                    InsertDataIntoWorksheetG(wsG, grps);
                }

                wb.SaveAs(path);
            }
            catch (Exception e)
            {
                MessageEx.ShowDialog("Excelファイルを出力できませんでした。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Same flow for sheet "B" and InfoBData, including the dialog on any exception.
        /// </summary>
        public void ExportInfoBToExcel(string path, MemoryStream fileObjSr)
        {
            try
            {
                var wb = new XLWorkbook(fileObjSr, XLEventTracking.Disabled);

                var wsB = wb.Worksheets.Where(x => x.Name == "B").FirstOrDefault();
                if (wsB != null)
                {
                    InsertDataIntoWorksheetB(wsB, InfoBData);
                }

                var wsG = wb.Worksheets.Where(x => x.Name == "G").FirstOrDefault();
                if (wsG != null)
                {
                    var grps = InfoBData.Select(x => x.Grp).Distinct().ToList();

                    InsertDataIntoWorksheetG(wsG, grps);
                }

                wb.SaveAs(path);
            }
            catch (Exception e)
            {
                MessageEx.ShowDialog("Excelファイルを出力できませんでした。", e.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Writes GroupData into an already open interop worksheet; nothing here saves or closes
        /// the workbook, and a null sheet does nothing.
        /// </summary>
        public void ExportGroupToCOMExcel(Excel.Worksheet wsG)
        {
            if (wsG != null)
            {
                InsertDataIntoCOMWorksheetG(wsG, GroupData);
            }
        }

        /// <summary>
        /// Loads the template into a C1 book, reuses its "G" sheet or adds one when absent, fills
        /// it with GroupData and saves to path, and the using block disposes the book afterwards.
        /// Unlike the ClosedXML exports, nothing here catches exceptions, so a failed load or save
        /// propagates to the caller.
        /// </summary>
        public void ExportGroupToC1Excel(string path, MemoryStream ffileObjSr)
        {
            using (var book = new C1.WPF.Excel.C1XLBook())
            {
                book.Load(ffileObjSr);

                var wsG = book.Sheets.Contains("G") ? book.Sheets["G"] : book.Sheets.Add("G");

                if (wsG != null)
                {
                    InsertDataIntoC1WorksheetG(wsG, GroupData);
                }

                book.Save(path);
            }
        }

        /// <summary>
        /// Builds one comma-separated header line. When is団体個人インポート用 is true, the line starts with
        /// 団体有り and stops after 個人修正者 with a trailing comma. When it is false, the line starts with
        /// 連番 and ends with eleven extra columns, from 郵便番号_左 to 団体_全ての期間_計算値1明細, the last one
        /// without a comma.
        /// </summary>
        private string GetGroupListHeaderExcel(bool is団体個人インポート用)
        {
            StringBuilder groupHeader = new StringBuilder();

            // The two checks are complementary, so exactly one of 団体有り or 連番 leads the line.
            if (is団体個人インポート用)
            {
                groupHeader.Append("団体有り,");
            }

            if (!is団体個人インポート用)
            {
                groupHeader.Append("連番,");
            }

            // Unlike the worksheet header arrays below, this list has no GroupID, PersonID,
            // PersonGrpID or 作成 columns and orders the person fields differently, so its positions
            // do not line up with the fixed column indices used by the row writers.
            groupHeader.Append("No,");

            groupHeader.Append("団体種別,");
            groupHeader.Append("代表姓名,");
            groupHeader.Append("代表姓名フリガナ,");
            groupHeader.Append("団体名,");
            groupHeader.Append("団体名フリガナ,");
            groupHeader.Append("部署,");
            groupHeader.Append("役職,");
            groupHeader.Append("敬称,");
            groupHeader.Append("印刷住所,");
            groupHeader.Append("印刷宛名,");
            groupHeader.Append("印刷連名,");
            groupHeader.Append("分類000,");
            groupHeader.Append("分類010,");
            groupHeader.Append("分類020,");
            groupHeader.Append("分類030,");
            groupHeader.Append("分類040,");
            groupHeader.Append("分類050,");
            groupHeader.Append("郵便番号,");
            groupHeader.Append("都道府県,");
            groupHeader.Append("市区町村,");
            groupHeader.Append("住所1,");
            groupHeader.Append("住所2,");
            groupHeader.Append("連名1,");
            groupHeader.Append("連名2,");
            groupHeader.Append("連名3,");
            groupHeader.Append("連名敬称1,");
            groupHeader.Append("連名敬称2,");
            groupHeader.Append("連名敬称3,");
            groupHeader.Append("TEL1,");
            groupHeader.Append("TEL2,");
            groupHeader.Append("携帯電話,");
            groupHeader.Append("FAX,");
            groupHeader.Append("URL,");
            groupHeader.Append("Email,");
            groupHeader.Append("SNS,");
            groupHeader.Append("TEL1memo,");
            groupHeader.Append("TEL2memo,");
            groupHeader.Append("携帯電話memo,");
            groupHeader.Append("FAXmemo,");
            groupHeader.Append("団体チェック1,");
            groupHeader.Append("団体チェック2,");
            groupHeader.Append("団体チェック3,");
            groupHeader.Append("団体チェック4,");
            groupHeader.Append("団体チェック5,");
            groupHeader.Append("団体日付1,");
            groupHeader.Append("団体日付2,");
            groupHeader.Append("団体日付3,");
            groupHeader.Append("団体数値1,");
            groupHeader.Append("団体数値2,");
            groupHeader.Append("団体数値3,");
            groupHeader.Append("団体テキスト1,");
            groupHeader.Append("団体テキスト2,");
            groupHeader.Append("団体テキスト3,");
            groupHeader.Append("団体テキスト4,");
            groupHeader.Append("団体テキスト5,");
            groupHeader.Append("団体テキスト6,");
            groupHeader.Append("団体テキスト7,");
            groupHeader.Append("団体修正日時,");
            groupHeader.Append("団体修正者,");
            groupHeader.Append("個人順番,");
            groupHeader.Append("分類100,");
            groupHeader.Append("分類110,");
            groupHeader.Append("分類120,");
            groupHeader.Append("分類130,");
            groupHeader.Append("分類140,");

            groupHeader.Append("姓,");
            groupHeader.Append("名,");

            groupHeader.Append("姓フリガナ,");
            groupHeader.Append("名フリガナ,");
            groupHeader.Append("性別,");
            groupHeader.Append("個人チェック1,");
            groupHeader.Append("個人チェック2,");
            groupHeader.Append("個人チェック3,");
            groupHeader.Append("個人チェック4,");
            groupHeader.Append("個人日付1,");
            groupHeader.Append("個人日付2,");
            groupHeader.Append("個人日付3,");
            groupHeader.Append("個人日付4,");
            groupHeader.Append("個人数値1,");
            groupHeader.Append("個人数値2,");
            groupHeader.Append("個人数値3,");
            groupHeader.Append("個人数値4,");
            groupHeader.Append("個人TEL1,");
            groupHeader.Append("個人携帯電話,");
            groupHeader.Append("個人Email,");
            groupHeader.Append("個人URL,");
            groupHeader.Append("個人誕生日,"); //生年月日
            groupHeader.Append("個人誕生月,");
            groupHeader.Append("個人年齢,");
            groupHeader.Append("個人テキスト1,");
            groupHeader.Append("個人テキスト2,");
            groupHeader.Append("個人テキスト3,");
            groupHeader.Append("個人テキスト4,");
            groupHeader.Append("個人修正日時,");
            groupHeader.Append("個人修正者,");

            if (!is団体個人インポート用)
            {
                groupHeader.Append("郵便番号_左,");
                groupHeader.Append("郵便番号_右,");
                groupHeader.Append("振込名前,");
                groupHeader.Append("団体_選択期間,");
                groupHeader.Append("団体_選択期間_計算値1合計,");
                groupHeader.Append("団体_全ての期間_計算値1合計,");
                groupHeader.Append("団体_選択期間_下限,");
                groupHeader.Append("団体_選択期間_上限,");
                groupHeader.Append("amount,");
                groupHeader.Append("団体_選択期間_計算値1明細,");
                groupHeader.Append("団体_全ての期間_計算値1明細");
            }

            var header = groupHeader.ToString();

            return header;
        }

        #region Excel COM出力

        /// <summary>
        /// Writes one group's rows to the interop sheet, starting at row r, with people ordered by
        /// 順番. A group with no people still gets one row of group data. Otherwise each person gets
        /// a row that repeats the group data and adds that person's 順番, ID and GroupID. Both
        /// counters are ref, so the caller continues where this call stopped: starting at r=2 and
        /// 連番=1, a group of three people fills rows 2–4 and leaves r=5 and 連番=4.
        /// </summary>
        public void WriteGroupCOMExcel(Grp d, ref int 連番, Excel.Worksheet data, ref int r)
        {
            List<Person> y = d.People.OrderBy(x => x.順番).ToList();
            bool skip = false;
            if (y.Count() == 0)
            {
                // Column 1 holds the running serial number; interop Cells indexes are 1-based.
                data.Cells[r, 1].Value = 連番;
                連番 = 連番 + 1;

                SetGroupCOMData(d, data, r);
                r = r + 1;
            }
            else
            {
                foreach (var p in y)
                {
                    data.Cells[r, 1].Value = 連番;
                    連番 = 連番 + 1;
                    if (!skip)
                    {
                        SetGroupCOMData(d, data, r);
                    }
                    // Columns 66, 67 and 68 match the 66th–68th header entries 個人順番, PersonID and
                    // PersonGrpID; filling the group columns before them is left to
                    // SetGroupCOMData.
                    data.Cells[r, 66].Value = p.順番;
                    data.Cells[r, 67].Value = p.ID;
                    data.Cells[r, 68].Value = p.GroupID;
                    r = r + 1;
                }
            }
        }

        #endregion

        #region Excel C1出力

        /// <summary>
        /// C1 counterpart of WriteGroupCOMExcel, with the same row layout and counter behaviour.
        /// XLSheet indexers are 0-based, so every column index is one lower: the serial number goes
        /// in column 0 and the person fields in columns 65–67.
        /// </summary>
        public void WriteGroupC1Excel(Grp d, ref int 連番, C1.WPF.Excel.XLSheet data, ref int r)
        {
            List<Person> y = d.People.OrderBy(x => x.順番).ToList();
            bool skip = false;
            if (y.Count() == 0)
            {
                data[r, 0].Value = 連番;
                連番 = 連番 + 1;

                SetGroupC1Data(d, data, r);
                r = r + 1;
            }
            else
            {
                foreach (var p in y)
                {
                    data[r, 0].Value = 連番;
                    連番 = 連番 + 1;
                    if (!skip)
                    {
                        SetGroupC1Data(d, data, r);
                    }
                    // Indexes 65, 66 and 67 are the same 個人順番, PersonID and PersonGrpID columns as
                    // interop columns 66–68.
                    data[r, 65].Value = p.順番;
                    data[r, 66].Value = p.ID;
                    data[r, 67].Value = p.GroupID;
                    r = r + 1;
                }
            }
        }

        #endregion

        /// <summary>
        /// Writes all groups to the interop sheet from row 2, with the serial number restarting at
        /// 1 on each call. The headers array records the column order that the fixed indices in
        /// WriteGroupCOMExcel follow.
        /// </summary>
        private void InsertDataIntoCOMWorksheetG(EXCEL.Worksheet wsG, List<Grp> grps)
        {
            // 見出し作成
            var headers = new List<string[]>
            {
                new[]
                {
                    "連番","団体有り","No","GroupID","団体種別","代表姓名","代表姓名フリガナ","団体名","団体名フリガナ","部署","役職","敬称","印刷住所","印刷宛名","印刷連名","分類000","分類010","分類020","分類030","分類040","分類050"
                    ,"郵便番号","都道府県","市区町村","住所1","住所2","連名1","連名2","連名3","連名敬称1","連名敬称2","連名敬称3"
                    ,"TEL1","TEL2","携帯電話","FAX","URL","Email","SNS"
                     ,"TEL1memo","TEL2memo","携帯電話memo","FAXmemo"
                     ,"団体チェック1","団体チェック2","団体チェック3","団体チェック4","団体チェック5"
                     ,"団体日付1","団体日付2","団体日付3"
                     ,"団体数値1","団体数値2","団体数値3"
                     ,"団体テキスト1","団体テキスト2","団体テキスト3","団体テキスト4","団体テキスト5","団体テキスト6","団体テキスト7"
                     ,"団体修正日時","団体修正者"
                     ,"団体作成日時","団体作成者"
                    ,"個人順番","PersonID","PersonGrpID"
                    ,"分類100","分類110","分類120","分類130","分類140"
                    ,"姓","名"
                    ,"姓フリガナ","名フリガナ","性別",
                       "個人TEL1","個人携帯電話","個人Email","個人URL","個人誕生日","個人誕生月","個人年齢"
                    ,"個人チェック1","個人チェック2","個人チェック3","個人チェック4"
                    ,"個人日付1","個人日付2","個人日付3","個人日付4"
                    ,"個人数値1","個人数値2","個人数値3","個人数値4"
                    ,"個人テキスト1","個人テキスト2","個人テキスト3","個人テキスト4"
                    ,"個人修正日時","個人修正者","個人作成日時","個人作成者"
                }
            };

            // Interop rows are 1-based, so starting at 2 leaves the sheet's first row unwritten.
            int r = 2;

            try
            {
                int 連番 = 1;

                foreach (var grp in grps)
                {
                    WriteGroupCOMExcel(grp, ref 連番, wsG, ref r);
                }
            }
            catch (SystemException e)
            {
                // A SystemException, which COM errors also derive from, stops the loop and is only
                // written to the console. Rows written before it stay in the sheet, and the caller
                // is not told.
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Same loop for the C1 sheet, with the same header order and the same handling of
        /// SystemException.
        /// </summary>
        private void InsertDataIntoC1WorksheetG(C1.WPF.Excel.XLSheet wsG, List<Grp> grps)
        {
            // 見出し作成
            var headers = new List<string[]>
            {
                new[]
                {
                    "連番","団体有り","No","GroupID","団体種別","代表姓名","代表姓名フリガナ","団体名","団体名フリガナ","部署","役職","敬称","印刷住所","印刷宛名","印刷連名","分類000","分類010","分類020","分類030","分類040","分類050"
                    ,"郵便番号","都道府県","市区町村","住所1","住所2","連名1","連名2","連名3","連名敬称1","連名敬称2","連名敬称3"
                    ,"TEL1","TEL2","携帯電話","FAX","URL","Email","SNS"
                     ,"TEL1memo","TEL2memo","携帯電話memo","FAXmemo"
                     ,"団体チェック1","団体チェック2","団体チェック3","団体チェック4","団体チェック5"
                     ,"団体日付1","団体日付2","団体日付3"
                     ,"団体数値1","団体数値2","団体数値3"
                     ,"団体テキスト1","団体テキスト2","団体テキスト3","団体テキスト4","団体テキスト5","団体テキスト6","団体テキスト7"
                     ,"団体修正日時","団体修正者"
                     ,"団体作成日時","団体作成者"
                    ,"個人順番","PersonID","PersonGrpID"
                    ,"分類100","分類110","分類120","分類130","分類140"
                    ,"姓","名"
                    ,"姓フリガナ","名フリガナ","性別",
                       "個人TEL1","個人携帯電話","個人Email","個人URL","個人誕生日","個人誕生月","個人年齢"
                    ,"個人チェック1","個人チェック2","個人チェック3","個人チェック4"
                    ,"個人日付1","個人日付2","個人日付3","個人日付4"
                    ,"個人数値1","個人数値2","個人数値3","個人数値4"
                    ,"個人テキスト1","個人テキスト2","個人テキスト3","個人テキスト4"
                    ,"個人修正日時","個人修正者","個人作成日時","個人作成者"
                }
            };

            // C1 rows are 0-based, so starting at 1 again begins on the sheet's second row and
            // leaves the first row unwritten.
            int r = 1;

            try
            {
                int 連番 = 1;

                foreach (var grp in grps)
                {
                    WriteGroupC1Excel(grp, ref 連番, wsG, ref r);
                }
            }
            catch (SystemException e)
            {
                System.Console.WriteLine(e.Message);
            }
        }
    }
}
