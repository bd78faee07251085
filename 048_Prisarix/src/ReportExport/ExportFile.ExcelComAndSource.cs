/*
 * Writes group records out as CSV lines and as Excel workbooks, and merges one workbook's sheets
 * into another through Excel automation. WriteGroupCsv turns a group and its people into either
 * one summary line or one line per person, depending on the import flag. The ExportXToExcelSource
 * methods build ClosedXML workbooks with sheets named G, P, A, B or M. ExportExcelCom opens such a
 * source next to a target workbook and copies each same-named sheet's values across through
 * CopyRange, which locates sheets with GetSheetIndex. COM objects held in locals are released
 * through FinalReleaseComObject in finally blocks.
 */
using Microsoft.Office.Interop.Excel;
using ClosedXML.Excel;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace Prisarix.ReportExport
{
    public partial class ExportFile
    {
        /// <summary>
        /// Writes one group to sw as CSV. The row starts with 61 group columns and 36 person
        /// columns. In import mode the group yields one line per person ordered by 順番, or a single
        /// line of blank person columns when it has none. Otherwise it yields exactly one line: the
        /// serial number, the group's lowest-numbered person, then postal code parts, the delivery
        /// name and eight calculation columns.
        /// </summary>
        private void WriteGroupCsv(Grp d, int 連番, System.IO.StreamWriter sw, bool is団体個人インポート用)
        {
            // Get印刷住所宛名 must assign these three through its out parameters, so the empty initial
            // values never reach the CSV.
            var 印刷住所 = "";
            var 印刷場所1 = "";
            var 印刷場所2 = "";
            Utils.Get印刷住所宛名(d, out 印刷住所, out 印刷場所1, out 印刷場所2);

            var sb = new StringBuilder();
            // The first column tells the two layouts apart: the plain export writes the running
            // serial number, while the import layout writes the literal "*".
            if (!is団体個人インポート用)
            {
                sb.Append(連番.ToCsvValue(true));
                連番++;
            }
            else
            {
                sb.Append("*".ToCsvValue(true));
            }
            // Columns 2 to 61 follow in a fixed order. Adding, removing or moving one here also
            // changes the count that the 61-comma padding for continuation rows below must match.
            sb.Append(Utils.ToCsvValue(d.No, true));
            sb.Append(d.団体種別.ToCsvValue(true));
            sb.Append(Utils.ToCsvValue(d.代表姓名, true));
            sb.Append(Utils.ToCsvValue(d.代表姓名フリガナ, true));
            sb.Append(Utils.ToCsvValue(d.団体名, true));
            sb.Append(Utils.ToCsvValue(d.団体名フリガナ, true));
            sb.Append(Utils.ToCsvValue(d.部署, true));
            sb.Append(Utils.ToCsvValue(d.役職, true));
            sb.Append(Utils.ToCsvValue(d.敬称, true));
            sb.Append(印刷住所.ToCsvValue(true));
            sb.Append(印刷場所1.ToCsvValue(true));
            sb.Append(印刷場所2.ToCsvValue(true));
            sb.Append(Utils.ToCsvValue(d.Category000.名前, true));
            sb.Append(Utils.ToCsvValue(d.Category010.名前, true));
            sb.Append(Utils.ToCsvValue(d.Category020.名前, true));
            sb.Append(Utils.ToCsvValue(d.Category030.名前, true));
            sb.Append(Utils.ToCsvValue(d.Category040.名前, true));
            sb.Append(Utils.ToCsvValue(d.Category050.名前, true));
            sb.Append(Utils.ToCsvValue(d.郵便番号, true));
            sb.Append(Utils.ToCsvValue(d.都道府県, true));
            sb.Append(Utils.ToCsvValue(d.市区町村, true));
            sb.Append(Utils.ToCsvValue(d.住所1, true));
            sb.Append(Utils.ToCsvValue(d.住所2, true));
            sb.Append(Utils.ToCsvValue(d.連名1, true));
            sb.Append(Utils.ToCsvValue(d.連名2, true));
            sb.Append(Utils.ToCsvValue(d.連名3, true));
            sb.Append(Utils.ToCsvValue(d.連名敬称1, true));
            sb.Append(Utils.ToCsvValue(d.連名敬称2, true));
            sb.Append(Utils.ToCsvValue(d.連名敬称3, true));
            sb.Append(Utils.ToCsvValue(d.TEL1, true));
            sb.Append(Utils.ToCsvValue(d.TEL2, true));
            sb.Append(Utils.ToCsvValue(d.携帯電話, true));
            sb.Append(Utils.ToCsvValue(d.FAX, true));
            sb.Append(Utils.ToCsvValue(d.URL, true));
            sb.Append(Utils.ToCsvValue(d.Email, true));
            sb.Append(Utils.ToCsvValue(d.SNS, true));
            sb.Append(Utils.ToCsvValue(d.TEL1memo, true));
            sb.Append(Utils.ToCsvValue(d.TEL2memo, true));
            sb.Append(Utils.ToCsvValue(d.携帯電話memo, true));
            sb.Append(Utils.ToCsvValue(d.FAXmemo, true));
            sb.Append(Utils.ToCsvValue(d.団体チェック1, true));
            sb.Append(Utils.ToCsvValue(d.団体チェック2, true));
            sb.Append(Utils.ToCsvValue(d.団体チェック3, true));
            sb.Append(Utils.ToCsvValue(d.団体チェック4, true));
            sb.Append(Utils.ToCsvValue(d.団体チェック5, true));
            sb.Append(Utils.ToCsvValue(d.団体日付1, true));
            sb.Append(Utils.ToCsvValue(d.団体日付2, true));
            sb.Append(Utils.ToCsvValue(d.団体日付3, true));
            sb.Append(Utils.ToCsvValue(d.団体数値1, true));
            sb.Append(Utils.ToCsvValue(d.団体数値2, true));
            sb.Append(Utils.ToCsvValue(d.団体数値3, true));
            sb.Append(Utils.ToCsvValue(d.団体テキスト1, true));
            sb.Append(Utils.ToCsvValue(d.団体テキスト2, true));
            sb.Append(Utils.ToCsvValue(d.団体テキスト3, true));
            sb.Append(Utils.ToCsvValue(d.団体テキスト4, true));
            sb.Append(Utils.ToCsvValue(d.団体テキスト5, true));
            sb.Append(Utils.ToCsvValue(d.団体テキスト6, true));
            sb.Append(Utils.ToCsvValue(d.団体テキスト7, true));
            sb.Append(Utils.ToCsvValue(d.UpdatedAt, true));
            sb.Append(Utils.ToCsvValue(d.UpdatedBy, true));

            // Sorting by 順番 matters for both layouts: import lines come out in that order, and the
            // plain export keeps only the first, lowest-numbered person.
            var pReal = d.People.OrderBy(x => x.順番).ToList();
            if (pReal.Count == 0)
            {
                // 36 bare commas stand in for the 36 person columns the loop below would append,
                // from 順番 to UpdatedBy. This keeps every later column aligned for a group without
                // people.
                sb.Append(new string(',', 36));
                if (is団体個人インポート用)
                {
                    // The padding leaves the line ending in a comma, and dropping that last
                    // character keeps it from carrying an extra empty column. Only the import
                    // layout writes here; the plain layout goes on to append its trailing columns
                    // to the same builder.
                    var data = sb.ToString();
                    data = data.Left(data.Length - 1);
                    sw.WriteLine(data);
                }
            }
            else
            {
                // This stays false only while the first person is handled, so that person's
                // columns continue the group row already built. Each later person starts a new
                // builder whose 61 commas leave the 61 group columns above empty. For three people
                // the output is one full row and two rows with blank group columns.
                var isFirstLine = false;
                foreach (var p in pReal)
                {
                    if (isFirstLine)
                    {
                        sb = new StringBuilder();
                        sb.Append(new string(',', 61));
                    }
                    isFirstLine = true;
                    // The 36 person columns, whose count must match the 36-comma padding used when
                    // a group has no people.
                    sb.Append(Utils.ToCsvValue(p.順番, true));
                    sb.Append(Utils.ToCsvValue(p.Category100.名前, true));
                    sb.Append(Utils.ToCsvValue(p.Category110.名前, true));
                    sb.Append(Utils.ToCsvValue(p.Category120.名前, true));
                    sb.Append(Utils.ToCsvValue(p.Category130.名前, true));
                    sb.Append(Utils.ToCsvValue(p.Category140.名前, true));
                    sb.Append(Utils.ToCsvValue(p.姓, true));
                    sb.Append(Utils.ToCsvValue(p.名, true));
                    sb.Append(Utils.ToCsvValue(p.姓フリガナ, true));
                    sb.Append(Utils.ToCsvValue(p.名フリガナ, true));
                    sb.Append(Utils.ToCsvValue(p.性別, true));
                    sb.Append(Utils.ToCsvValue(p.個人チェック1, true));
                    sb.Append(Utils.ToCsvValue(p.個人チェック2, true));
                    sb.Append(Utils.ToCsvValue(p.個人チェック3, true));
                    sb.Append(Utils.ToCsvValue(p.個人チェック4, true));
                    sb.Append(Utils.ToCsvValue(p.個人日付1, true));
                    sb.Append(Utils.ToCsvValue(p.個人日付2, true));
                    sb.Append(Utils.ToCsvValue(p.個人日付3, true));
                    sb.Append(Utils.ToCsvValue(p.個人日付4, true));
                    sb.Append(Utils.ToCsvValue(p.個人数値1, true));
                    sb.Append(Utils.ToCsvValue(p.個人数値2, true));
                    sb.Append(Utils.ToCsvValue(p.個人数値3, true));
                    sb.Append(Utils.ToCsvValue(p.個人数値4, true));
                    sb.Append(Utils.ToCsvValue(p.個人TEL1, true));
                    sb.Append(Utils.ToCsvValue(p.個人携帯電話, true));
                    sb.Append(Utils.ToCsvValue(p.個人Email, true));
                    sb.Append(Utils.ToCsvValue(p.個人URL, true));
                    sb.Append(Utils.ToCsvValue(p.個人誕生日, true));
                    sb.Append(Utils.ToCsvValue(p.個人誕生月, true));
                    sb.Append(Utils.ToCsvValue(p.個人年齢, true));
                    sb.Append(Utils.ToCsvValue(p.個人テキスト1, true));
                    sb.Append(Utils.ToCsvValue(p.個人テキスト2, true));
                    sb.Append(Utils.ToCsvValue(p.個人テキスト3, true));
                    sb.Append(Utils.ToCsvValue(p.個人テキスト4, true));
                    sb.Append(Utils.ToCsvValue(p.UpdatedAt, true));
                    sb.Append(Utils.ToCsvValue(p.UpdatedBy, true));
                    // The import layout writes one line per person. The plain layout breaks after
                    // the first person without writing, so the trailing columns below are appended
                    // to that same row.
                    if (is団体個人インポート用)
                    {
                        var data = sb.ToString();
                        data = data.Left(data.Length - 1);
                        sw.WriteLine(data);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            if (!is団体個人インポート用)
            {
                // The postal code is split on '-': "123-4567" gives "123" and "4567", while a code
                // without a hyphen, such as "1234567", goes whole into the first column and leaves
                // the second empty.
                var 郵便番号Parts = d.郵便番号.Split('-');
                var 郵便番号下4桁 = 郵便番号Parts.Length > 1 ? 郵便番号Parts[1] : "";
                sb.Append(Utils.ToCsvValue(郵便番号Parts[0], true));
                sb.Append(Utils.ToCsvValue(郵便番号下4桁, true));
                // The delivery name is the group name only when 団体種別 equals "団体" exactly; any
                // other value falls back to the representative's name.
                var 団体発送先名前 = d.団体種別 == "団体" ? d.団体名 : d.代表姓名;
                sb.Append(Utils.ToCsvValue(団体発送先名前, true));
                // These eight columns are filled only when the setting selects the 分類210
                // calculation. Otherwise eight commas keep the column count the same, so both
                // cases line up under one header.
                if (SettingInfo.GetInstance.団体計算数値1表示範囲選択 == 団体計算数値1Enum.情報Aの分類210と数値1を利用)
                {
                    var 年度FromTo = SettingInfo.GetInstance.団体計算数値MinYear;
                    var 年度FromTo2 = SettingInfo.GetInstance.団体計算数値MaxYear;
                    var tmp1 = "";
                    var tmp2 = "";
                    var info分類210合計 = "";
                    var tmp3 = "";
                    var info分類210Str = "";
                    // Get団体計算数値1 returns one string and fills four more through its ref
                    // parameters, all for the year range from MinYear to MaxYear read just above.
                    info分類210Str =
                        Utils.Get団体計算数値1(d, 年度FromTo, 年度FromTo2, ref tmp1, ref tmp2, ref tmp3, ref info分類210合計);
                    sb.Append(Utils.ToCsvValue(SettingInfo.GetInstance.団体計算数値集計範囲, true));
                    // The ref results are not written in declaration order: tmp1 and tmp3 come
                    // first, and tmp2 comes only after the year range and the returned string.
                    sb.Append(Utils.ToCsvValue(tmp1, true));
                    sb.Append(Utils.ToCsvValue(tmp3, true));
                    sb.Append(Utils.ToCsvValue(年度FromTo, true));
                    sb.Append(Utils.ToCsvValue(年度FromTo2, true));
                    sb.Append(Utils.ToCsvValue(info分類210Str, true));
                    sb.Append(Utils.ToCsvValue(tmp2, true));
                    sb.Append(Utils.ToCsvValue(info分類210合計, true));
                }
                else
                {
                    sb.Append(new string(',', 8));
                }

                // As in the import branch, the last character is dropped before the single
                // plain-layout row is written.
                var dataTmp = sb.ToString();
                dataTmp = dataTmp.Left(dataTmp.Length - 1);
                sw.WriteLine(dataTmp);
            }
        }

        /// <summary>
        /// COM版のExecute Export (つまりMSの Excelを使用)
        /// </summary>
        public void ExportExcelCom(string pathTgt, string pathSrc)
        {
            // Copies values from the workbook at pathSrc into the workbook at pathTgt, then saves
            // the target in place. All variables start as null so the finally block can release
            // whatever was assigned before a failure; FinalReleaseComObject skips nulls.
            Microsoft.Office.Interop.Excel.Application excel = null;
            Microsoft.Office.Interop.Excel.Workbooks workbooks = null;
            Microsoft.Office.Interop.Excel.Workbook workbookTarget = null;
            Microsoft.Office.Interop.Excel.Workbook workbookSorce = null;
            Microsoft.Office.Interop.Excel.Sheets sheetsSorce = null;
            Microsoft.Office.Interop.Excel.Worksheet gSorce = null;
            Microsoft.Office.Interop.Excel.Range range = null;
            Microsoft.Office.Interop.Excel.Range rangeSorce = null;
            try
            {

                //Excelアプリケーションを起動し、ブックを開く。

                //excelを起動する。
                excel = new Microsoft.Office.Interop.Excel.Application();
                excel.Visible = true;               //Excelを表示
                excel.DisplayAlerts = false;        //確認ダイヤログを表示させない
                // Workbooks is held in its own variable, not chained off excel, so that its
                // wrapper can be released in the finally block.
                workbooks = excel.Workbooks;
                workbookTarget = workbooks.Open(pathTgt);
                workbookSorce = workbooks.Open(pathSrc);

                //excelファイルの更新時の計算モードを手動にする。
                excel.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationManual;

                //シートのデータをコピーする。
                CopyRange(workbookTarget, "G", workbookSorce, "G");
                // The names copied, G, M, P, A and B, are the sheets ExportGroupToExcelSource
                // creates. A name missing from either workbook is skipped inside CopyRange, so a
                // person-only source copies just P and G. An exception inside CopyRange is
                // rethrown and ends up in the catch below.
                CopyRange(workbookTarget, "M", workbookSorce, "M");
                CopyRange(workbookTarget, "P", workbookSorce, "P");
                CopyRange(workbookTarget, "A", workbookSorce, "A");
                CopyRange(workbookTarget, "B", workbookSorce, "B");

                //excelファイルを保存せずに閉じる
                workbookSorce.Close(false);

                //excelファイルの更新時の計算モードを自動モードに戻す。
                excel.Calculation = Microsoft.Office.Interop.Excel.XlCalculation.xlCalculationAutomatic;
                // Once calculation is automatic again, RefreshAll refreshes the target's external
                // data ranges and PivotTables. Save then writes the file back to pathTgt.
                workbookTarget.RefreshAll();
                workbookTarget.Save();
            }
            catch (Exception ex)
            {
                //メッセージを表示し、メニューに戻る。
                Prisarix.MessageEx.ShowDialog(
                    $"Excelファイルを出力あるいはコピーできませんでした。",
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
            }
            //最後にCOMオブジェクトを確実に開放し、メモリーリークを防ぐ。
            finally
            {
                //ReleaseComObjectで_を除いたものすべてを開放する。

                FinalReleaseComObject(rangeSorce);
                // Releases run from ranges and sheets up to the Application itself, since every
                // other wrapper was obtained from it.
                FinalReleaseComObject(range);
                FinalReleaseComObject(gSorce);
                FinalReleaseComObject(sheetsSorce);
                FinalReleaseComObject(workbookSorce);
                FinalReleaseComObject(workbookTarget);
                FinalReleaseComObject(workbooks);
                FinalReleaseComObject(excel);
            }
        }

        /// <summary>
        /// COM版: 未使用
        /// </summary>
        public void Execute_DELETE()
        {
            // Opens the workbook at a fixed path and writes group data into its G sheet through
            // ExportGroupToCOMExcel. On success it saves, quits Excel and reports completion; on
            // any failure it closes without saving, quits, and reports failure.
            string port = "C:\\Users\\sampleuser\\Documents\\2019\\201910\\家団体集計.xlsx";

            Microsoft.Office.Interop.Excel.Application excel = null;
            Microsoft.Office.Interop.Excel.Workbooks workbooks = null;
            Microsoft.Office.Interop.Excel.Workbook workbook = null;
            Microsoft.Office.Interop.Excel.Sheets sheets = null;
            Microsoft.Office.Interop.Excel.Worksheet gSorce = null;
            Microsoft.Office.Interop.Excel.Range range = null;
            Microsoft.Office.Interop.Excel.Range rangeSorce = null;
            try
            {
                //excelを開く
                excel = new Microsoft.Office.Interop.Excel.Application();
                excel.ScreenUpdating = false;       //画面更新を停止する。
                excel.DisplayAlerts = false;        //ワークブックを上書きする際の確認コードを非表示にする。
                workbooks = excel.Workbooks;
                workbook = workbooks.Open(port);

                //excelファイルを更新時の計算モードを手動にする。
                excel.Calculation = XlCalculation.xlCalculationManual;

                //データの貼り付け
                sheets = workbook.Worksheets;
                // GetSheetIndex returns a 1-based position or 0. Zero means there is no G sheet,
                // so the export step is skipped, yet the workbook is still closed with saving
                // below.
                var tgtIdx = GetSheetIndex("G", sheets);
                gSorce = tgtIdx > 0 ? (Worksheet)sheets[tgtIdx] : null;
                if (gSorce != null)
                {
                    ExportGroupToCOMExcel(gSorce);

                }

                // Close(true) saves before closing; Quit then ends the Excel instance started
                // above.
                workbook.Close(true);
                excel.Quit();

                System.Windows.MessageBox.Show("処理が完了しました。");
            }
            catch (Exception ex)
            {
                // The null checks cover failures that happen before the workbook or the
                // application was created.
                if (workbook != null)
                {
                    workbook.Close(false);
                }

                if (excel != null)
                {
                    excel.Quit();
                }

                System.Windows.MessageBox.Show("処理が失敗しました。");
            }
            finally
            {
                FinalReleaseComObject(rangeSorce);
                FinalReleaseComObject(range);
                FinalReleaseComObject(gSorce);
                FinalReleaseComObject(sheets);
                FinalReleaseComObject(workbook);
                FinalReleaseComObject(workbooks);
                FinalReleaseComObject(excel);
            }
        }

        /// <summary>
        /// オブジェクトの開放メソッド
        /// </summary>
        /// <param name="o"></param>
        private void FinalReleaseComObject(object o)
        {
            // Marshal.FinalReleaseComObject drops the wrapper's reference count to zero at once,
            // so the object passed in must not be used afterwards. Null is skipped, which lets
            // callers pass variables that were never assigned.
            if (o != null)
            {
                //COMオブジェクトを開放する。
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(o);
            }
        }

        /// <summary>
        /// 指定したシート間でRangeを指定してセルを丸ごとコピー コピー
        /// </summary>
        /// <param name="tgtWB"></param>
        /// <param name="tgtName"></param>
        /// <param name="srcWB"></param>
        /// <param name="srcName"></param>
        private void CopyRange(Microsoft.Office.Interop.Excel.Workbook tgtWB, string tgtName,
                        Microsoft.Office.Interop.Excel.Workbook srcWB, string srcName)
        {
            Microsoft.Office.Interop.Excel.Sheets shsTgt = null;  //Excelのシート列挙用変数宣言
            Microsoft.Office.Interop.Excel.Sheets shsSorce = null;  //Excelのシート列挙用変数宣言
            Microsoft.Office.Interop.Excel.Worksheet gTgt = null;
            Microsoft.Office.Interop.Excel.Worksheet gSorce = null;
            Microsoft.Office.Interop.Excel.Range rg = null;
            Microsoft.Office.Interop.Excel.Range rangeSorce = null;

            try
            {
                // The Worksheets collections are kept in locals so the finally block can release
                // them.
                shsTgt = tgtWB.Worksheets;
                shsSorce = srcWB.Worksheets;
                var tgtIdx = GetSheetIndex(tgtName, shsTgt);
                gTgt = tgtIdx > 0 ? (Worksheet)shsTgt[tgtIdx] : null;
                var srcIdx = GetSheetIndex(srcName, shsSorce);
                gSorce = srcIdx > 0 ? (Worksheet)shsSorce[srcIdx] : null;
                // A sheet missing from either workbook leaves its variable null, and the early
                // return leaves the target untouched. The finally block still releases what was
                // obtained.
                if (gTgt == null || gSorce == null)
                {
                    return;
                }

                Microsoft.Office.Interop.Excel.Range range = gSorce.UsedRange;
                // The source's last used cell sets the size of the block. If it is E120, both
                // ranges span A1:E120, and that same block of the target is overwritten starting
                // from A1.
                var lastCol = range.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeLastCell).Column;
                var lastRow = range.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeLastCell).Row;
                // Target cells outside this block keep their previous contents.
                var gTgtRange = gTgt.Range[gTgt.Cells[1, 1], gTgt.Cells[lastRow, lastCol]];

                // Assigning Value moves the whole block as one 2-D array in a single call. Only
                // values travel: formats are not copied, and formula cells arrive as the values
                // they showed.
                rangeSorce = (gSorce.Range[gSorce.Cells[1, 1], gSorce.Cells[lastRow, lastCol]]);
                //textではnullエラーになる。

                gTgtRange.Value = rangeSorce.Value;

            }
            catch (Exception ex)
            {
                // 例外処理
                throw;
            }
            finally
            {

                // These releases also run after the early return, and after a rethrown exception,
                // which then reaches the catch in ExportExcelCom.
                FinalReleaseComObject(gTgt);
                FinalReleaseComObject(gSorce);

                FinalReleaseComObject(rangeSorce);
                FinalReleaseComObject(rg);
                FinalReleaseComObject(shsTgt);
                FinalReleaseComObject(shsSorce);

            }
        }

        /// <summary>
        /// シートのインデックスを取得する。
        /// </summary>
        /// <param name="sheetName"></param>
        /// <param name="shs"></param>
        /// <returns></returns>
        private int GetSheetIndex(string sheetName, Sheets shs)
        {
            //1から始まる場合に注意
            var sheetIndex = 0;
            // The enumeration counts from 0 while the Sheets indexer starts at 1, hence the +1.
            // For sheets G, P, A, searching "A" returns 3. Names are compared with ordinal,
            // case-sensitive string equality.
            foreach (Microsoft.Office.Interop.Excel.Worksheet sheet in shs)
            {
                if (sheetName == sheet.Name)
                {
                    return sheetIndex + 1;
                }
                sheetIndex++;
            }
            //見つからない場合は0を返す。
            return 0;
        }

        /// <summary>
        /// Excelファイルを作成する。
        /// </summary>
        /// <param name="path">出力先</param>
        public void ExportGroupToExcelSource(string path)
        {
            // Builds sheets G, P, A, B and M from GroupData and saves them to path. Any failure is
            // shown with its message rather than thrown, so callers get no exception either way.
            try
            {
                //https://github.com/closedxml/closedxml/wiki/Change-Calculation-Options
                using (var wb = new XLWorkbook(XLEventTracking.Disabled))
                {
                    // This stores manual calculation mode in the workbook that is saved.
                    wb.CalculateMode = XLCalculateMode.Manual;

                    var wsG = wb.Worksheets.Add("G");
                    InsertDataIntoWorksheetG(wsG, GroupData);

                    var wsP = wb.Worksheets.Add("P");
                    var PersonData = new List<Person>();
                    foreach (var g in GroupData)
                    {
                        // People are gathered group by group, each group sorted by 順番, so the P
                        // rows follow GroupData order.
                        PersonData.AddRange(g.People.OrderBy(x => x.順番).ToList());
                    }
                    InsertDataIntoWorksheetP(wsP, PersonData);

                    var wsA = wb.Worksheets.Add("A");
                    // SelectMany flattens each group's InfoAs in group order. The B and M sheets
                    // below are flattened from InfoBs and GroupMemoes the same way.
                    var InfoAData = GroupData.SelectMany(x => x.InfoAs).ToList();
                    InsertDataIntoWorksheetA(wsA, InfoAData);

                    var wsB = wb.Worksheets.Add("B");
                    var InfoBData = GroupData.SelectMany(x => x.InfoBs).ToList();
                    InsertDataIntoWorksheetB(wsB, InfoBData);

                    var wsM = wb.Worksheets.Add("M");
                    var GroupMemoData = GroupData.SelectMany(x => x.GroupMemoes).ToList();
                    InsertDataIntoWorksheetM(wsM, GroupMemoData);

                    // SaveAs runs inside the using block, before the workbook is disposed.
                    wb.SaveAs(path);
                }
            }
            catch (System.Exception ex)
            {
                //メッセージを表示し、メニューに戻る。
                MessageEx.ShowDialog(
                    $"Excelファイルを出力できませんでした。",
                    ex.Message,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Excelファイルを作成する。
        /// </summary>
        /// <param name="path">出力先</param>

        public void ExportPersonToExcelSource(string path)
        {
            // Writes P from the PersonData member and G from the groups of those persons. Distinct
            // with the default comparer always merges persons that point at the same Grp instance
            // into one G row.
            try
            {
                //https://github.com/closedxml/closedxml/wiki/Change-Calculation-Options

                var wb = new XLWorkbook(XLEventTracking.Disabled);
                wb.CalculateMode = XLCalculateMode.Manual;
                var wsP = wb.Worksheets.Add("P");
                InsertDataIntoWorksheetP(wsP, PersonData);

                var wsG = wb.Worksheets.Add("G");
                var gs = PersonData.Select(x => x.Grp).Distinct().ToList();
                InsertDataIntoWorksheetG(wsG, gs);

                wb.SaveAs(path);
            }
            catch (System.Exception ex)
            {
                //メッセージを表示し、メニューに戻る。
                MessageEx.ShowDialog(
                    $"Excelファイルを出力できませんでした。",
                    ex.Message,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Follows the same pattern as the person export: A comes from InfoAData, then G holds each
        /// distinct group those entries refer to.
        /// </summary>
        public void ExportInfoAToExcelSource(string path)
        {
            try
            {
                //https://github.com/closedxml/closedxml/wiki/Change-Calculation-Options

                var wb = new XLWorkbook(XLEventTracking.Disabled);
                wb.CalculateMode = XLCalculateMode.Manual;
                var wsA = wb.Worksheets.Add("A");
                InsertDataIntoWorksheetA(wsA, InfoAData);

                var wsG = wb.Worksheets.Add("G");
                var gs = InfoAData.Select(x => x.Grp).Distinct().ToList();
                InsertDataIntoWorksheetG(wsG, gs);

                wb.SaveAs(path);
            }
            catch (System.Exception ex)
            {
                //メッセージを表示し、メニューに戻る。
                MessageEx.ShowDialog(
                    $"Excelファイルを出力できませんでした。",
                    ex.Message,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Writes B from InfoBData, then G from the distinct groups those entries refer to. Unlike
        /// the other exports here, it does not set manual calculation mode.
        /// </summary>
        public void ExportInfoBToExcelSource(string path)
        {
            try
            {
                //https://github.com/closedxml/closedxml/wiki/Change-Calculation-Options

                var wb = new XLWorkbook(XLEventTracking.Disabled);
                var wsA = wb.Worksheets.Add("B");
                InsertDataIntoWorksheetB(wsA, InfoBData);

                var wsG = wb.Worksheets.Add("G");
                var gs = InfoBData.Select(x => x.Grp).Distinct().ToList();
                InsertDataIntoWorksheetG(wsG, gs);

                wb.SaveAs(path);
            }
            catch (System.Exception ex)
            {
                //メッセージを表示し、メニューに戻る。
                MessageEx.ShowDialog(
                    $"Excelファイルを出力できませんでした。",
                    ex.Message,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
            }
        }

    }
}
