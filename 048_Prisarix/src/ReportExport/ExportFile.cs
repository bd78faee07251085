/*
 * Exports list data two ways: as an xlsx workbook copied from a C1DataGrid, and as a CSV file
 * built from the GroupData list. PreExportExcel makes a timestamped folder under the user's
 * documents and picks a file name from 開いた時の書類出力元. ExportExcel then copies the grid's headers and
 * cell values into the first sheet, and PreExportExcel shows the file in Explorer and opens it.
 * ExportListCSV writes up to two header lines, fixed column names from GetGroupListHeader and
 * configured terms from GetGroupListHeaderTermTitle, then passes each group to WriteGroupCsv with
 * a running number. Both header builders emit the same column order, and is団体個人インポート用 switches the
 * same leading and trailing columns in each.
 */
using C1.WPF.DataGrid;
using C1.WPF.Excel;
using C1.WPF.FlexReport;
using Prisarix.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Input;

namespace Prisarix.ReportExport
{
    /// <summary>
    /// 書類出力クラス
    /// </summary>
    public partial class ExportFile
    {
        /// <summary>
        /// 開いた時の書類出力元を取得、設定します。
        /// </summary>
        public 書類出力元 開いた時の書類出力元 { get; set; }

        /// <summary>
        /// 団体データを取得、設定します。
        /// </summary>
        public List<Grp> GroupData { get; set; }


        /// <summary>
        /// 印刷用のxlsxファイルを生成します。
        /// </summary>
        /// <param name="tgtDatagrid">印刷対象のDataGridオブジェクト</param>
        public void PreExportExcel(C1.WPF.DataGrid.C1DataGrid tgtDatagrid)
        {
            // The wait cursor stays in place through folder creation, workbook writing and both
            // process launches, and is cleared at the end of the method.
            Mouse.OverrideCursor = Cursors.Wait;

            //出力先 マイドキュメント\prisarix\書類\yyyyMMdd HHmmss
            string desktopFolderPath = Path.Combine(
                    Environment.GetFolderPath(
                        Environment.SpecialFolder.Personal),
                    "Prisarix",
                    "書類",
                    DateTime.Now.ToString(@"yyyyMMdd HHmmss"));
            //存在しないフォルダを作成する
            DirectoryUtils.SafeCreateDirectory(desktopFolderPath);

            // The folder named with the yyyyMMdd HHmmss stamp has one-second resolution, so two
            // exports started within the same second share a folder. Each branch below pairs a
            // list source with its single-item source, so exporting from a page uses the same file
            // name as exporting from its list.
            string xlsxPath = "";   //xlsxのパス格納用
            //書類出力窓表示元が団体リストまたは団体の場合（初期値：団体リスト）
            if (開いた時の書類出力元 == 書類出力元.GroupList 
                || 開いた時の書類出力元 == 書類出力元.Group)
            {
                //団体リスト（XLSXファイル）
                xlsxPath = Path.Combine(desktopFolderPath, "団体リスト.xlsx");
                // The branch only chooses the file name; ExportExcel writes whatever grid was
                // passed in, so the four branches differ only in that name.
                ExportExcel(tgtDatagrid, xlsxPath);
            }
            //書類出力窓表示元が個人リストまたは個人ページの場合
            else if (開いた時の書類出力元 == 書類出力元.PersonList
                || 開いた時の書類出力元 == 書類出力元.Person)
            {
                //個人リスト（XLSXファイル）
                xlsxPath = Path.Combine(desktopFolderPath, "個人リスト.xlsx");
                ExportExcel(tgtDatagrid, xlsxPath);
            }
            //書類出力窓表示元が情報Aリストまたは情報Aページの場合
            else if (開いた時の書類出力元 == 書類出力元.InfoAList
                || 開いた時の書類出力元 == 書類出力元.InfoA)
            {
                //情報Aリスト（XLSXファイル）
                xlsxPath = Path.Combine(desktopFolderPath, "情報Aリスト.xlsx");
                ExportExcel(tgtDatagrid, xlsxPath);
            }
            //書類出力窓表示元が情報Bリストまたは情報Bページの場合
            else if (開いた時の書類出力元 == 書類出力元.InfoBList
                || 開いた時の書類出力元 == 書類出力元.InfoB)
            {
                //情報Bリスト（XLSXファイル）
                xlsxPath = Path.Combine(desktopFolderPath, "情報Bリスト.xlsx");
                ExportExcel(tgtDatagrid, xlsxPath);
            }
            


            // xlsx保存先フォルダを可視化
            Process.Start("EXPLORER.EXE", "/select,\"" + xlsxPath + "\"");
            //xlsxファイルを開く
            Process.Start(xlsxPath);
            // By this point Explorer has been asked to show the folder with the new file selected
            // and the workbook has been launched. The cursor is reset once both calls return, not
            // when the user closes the file.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// 印刷用のxlsxファイルを生成します。
        /// </summary>
        /// <param name="tgtDatagrid">印刷対象のDataGridオブジェクト</param>
        /// <param name="filePath">印刷対象のファイルパス</param>
        private void ExportExcel(C1.WPF.DataGrid.C1DataGrid tgtDatagrid,
                                                        string filePath)
        {
            //対象のデータグリッドから取得したデータをxlsにpushする
            var book = new C1XLBook();  //Excel操作用のオブジェクト
            //Excelシート
            XLSheet sheet = book.Sheets[0];

            // C1DataGridオブジェクトを取得
            C1.WPF.DataGrid.C1DataGrid c1Datagrid = tgtDatagrid;

            //ヘッダー設定
            int rowNo = 0;
            // columnsNo counts only the columns actually written, so the sheet has no gaps where
            // button columns were skipped. For grid columns SelectBtn, チェック and one more column,
            // the sheet gets チェック in column 0 and the other header in column 1.
            int columnsNo = 0;
            // Headers go into row 0 in grid column order, which is the same order the data loop
            // walks, so each header sits above its values.
            foreach (DataGridColumn col in c1Datagrid.Columns)
            {
                // Columns with these two names are left out of both the header row and the data
                // rows. The same test is repeated in the data loop, and the two must change
                // together.
                if (col.Name == "SelectBtn" || col.Name == "GroupSelectBtn")
                    continue;

                // Header text comes from the header object's ToString, so a header that is not a
                // plain string writes whatever that method returns.
                string header = col.Header.ToString();

                // The チェック column gets a fixed header instead of its header's ToString, matching
                // the 1/0 values written for it below.
                if (col.Name == "チェック")
                {
                    header = "チェック";
                }

                sheet[rowNo, columnsNo].Value = header;
                columnsNo += 1;
            }

            //データ設定
            rowNo = 1;
            // Data starts at row 1, just under the headers. rowNo advances only for rows that are
            // written, so a row with no DataItem leaves no blank line.
            foreach (C1.WPF.DataGrid.DataGridRow row in c1Datagrid.Rows)
            {
                // Rows without a bound item are skipped before any cell is read, so the チェック
                // branch below never calls GetType on null.
                if (row.DataItem == null)
                    continue;

                // DataGrid上の行Indexを取得
                int index = row.Index;
                // The sheet column restarts at 0 for every row. It advances separately from i
                // because skipped columns move i but not columnsNo.
                columnsNo = 0;
                // Cells are read through the grid indexer using the row's Index and the grid
                // column index i, while sheet cells use rowNo and columnsNo.
                for (int i = 0; i < c1Datagrid.Columns.Count; i++)
                {
                    // The try covers one cell, so a TargetInvocationException while reading it
                    // blanks only that cell and the loop moves on to the next column. Any other
                    // exception ends the export before book.Save.
                    try
                    {
                        // This continue jumps past the columnsNo increment after the catch, which
                        // is what keeps button columns out of the data rows as well as the header.
                        if (c1Datagrid.Columns[i].Name == "SelectBtn" 
                            || c1Datagrid.Columns[i].Name == "GroupSelectBtn")
                            continue;
                        if (c1Datagrid.Columns[i].Name == "チェック")
                        {
                            // BaseType is compared, not the item's own type, so a match needs an
                            // item whose class derives directly from Grp, Person, InfoA or InfoB.
                            // Any other item, including one whose exact type is one of those four,
                            // leaves isChecked false and writes 0.
                            var t = row.DataItem.GetType().BaseType;
                            bool isChecked = false;
                            if (t == typeof(Grp))
                            {
                                isChecked = ((Grp)row.DataItem).チェック;
                            }
                            else if (t == typeof(Person))
                            {
                                isChecked = ((Person)row.DataItem).チェック;
                            }
                            else if (t == typeof(InfoA))
                            {
                                isChecked = ((InfoA)row.DataItem).チェック;
                            }
                            else if(t == typeof(InfoB))
                            {
                                isChecked = ((InfoB)row.DataItem).チェック;
                            }
                            // xlsxにbool型を埋め込むとエラー出るので1/0で出力
                            int check = isChecked ? 1 : 0;
                            sheet[rowNo, columnsNo].Value = check;
                        }
                        // Valueが存在しない場合はText
                        else if (c1Datagrid[index, i].Value == null)
                        {
                            // A null Value is handled first, so the GetType calls in the next two
                            // branches never run on null.
                            string value = c1Datagrid[index, i].Text;
                            sheet[rowNo, columnsNo].Value = value;
                        }
                        // Valueがbool値の場合は「はい、いいえ」で返す
                        else if (c1Datagrid[index,i].Value.GetType() == typeof(bool))
                        {
                            // Booleans outside the チェック column become はい or いいえ text rather than
                            // the 1/0 used for チェック, so the two kinds of flag look different in
                            // the sheet.
                            string value = (bool)c1Datagrid[index, i].Value ? "はい" : "いいえ";
                            sheet[rowNo, columnsNo].Value = value;
                        }
                        // Valueが日時(DateTime)の場合は必ず「yyyy/mm/dd」形式で返す
                        else if (c1Datagrid[index, i].Value.GetType() == typeof(DateTime))
                        {
                            // Dates are written as formatted strings, not date values, so the cell
                            // holds text with a four-digit year, two-digit month and two-digit day
                            // and no time part.
                            string value = ((DateTime)c1Datagrid[index, i].Value).ToString("yyyy/MM/dd");
                            sheet[rowNo, columnsNo].Value = value;
                        }
                        else
                        {
                            // All other values, numbers included, are written as the cell's Text,
                            // so the sheet receives strings rather than typed numbers.
                            string value = c1Datagrid[index, i].Text;
                            sheet[rowNo, columnsNo].Value = value;
                        }
                    }
                    catch (System.Reflection.TargetInvocationException)
                    {
                        // 例えばRow[index, i]のTextが存在しない場合に発生
                        sheet[rowNo, columnsNo].Value = "";
                    }
                    // This runs after both the try body and the catch, so a cell that threw still
                    // takes its column and later values stay under the right headers.
                    columnsNo += 1;
                }
                // Only rows that reach this point take a sheet row, so the sheet has one data row
                // for each grid row that had a DataItem.
                rowNo += 1;
            }

            //指定パスに保存
            book.Save(filePath);
        }

        /// <summary>
        /// リストをCSV形式で出力します
        /// </summary>
        /// <param name="path">出力先</param>
        /// <param name="is団体個人インポート用">true：団体個人インポート用として出力
        /// false：リストとして出力</param>
        public void ExportListCSV(string path, bool is団体個人インポート用 = false)
        {
            // The same UTF-8 encoding is used for both the import form and the list form; only the
            // set of columns differs.
            Encoding enc = Encoding.GetEncoding("utf-8");
            //ファイルの出力　（False：新規作成モード）
            try
            {
                // append is false, so an existing file at path is replaced rather than extended.
                // The using block disposes the writer, so lines written before an exception are
                // still flushed to the file.
                using (StreamWriter writer = new StreamWriter(path, false, enc))
                {
                    //1行目に列見出しを出力
                    if(SettingInfo.GetInstance.IsAvailableExportTermName)
                    {
                        // Each header line can be switched on or off in settings on its own. With
                        // both on, the fixed names come first and the configured terms second;
                        // with both off, the file starts directly with data.
                        string groupListHeader = GetGroupListHeader(is団体個人インポート用);
                        writer.WriteLine(groupListHeader);
                    }

                    if (SettingInfo.GetInstance.IsAvailableExportTermTitle)
                    {
                        // AllTermsList is read only on this path, so the term lookups cost nothing
                        // when this setting is off.
                        string groupListTermTitle = GetGroupListHeaderTermTitle(is団体個人インポート用);
                        writer.WriteLine(groupListTermTitle);
                    }

                    //データを出力
                    int number = 1;
                    // Groups are written in list order. A null GroupData throws
                    // NullReferenceException, which is a SystemException, so it reaches the catch
                    // below after any header lines have been written.
                    foreach (var o in GroupData)
                    {
                        // number++ passes the current value and then increments it, so the first
                        // group gets 1, the second gets 2, and so on.
                        WriteGroupCsv(o, number++, writer, is団体個人インポート用);
                    }
                }
            }
            //例外が出たらエラーの内容を表示
            catch (SystemException e)
            {
                // IOException, UnauthorizedAccessException and ArgumentException from the path all
                // derive from SystemException and end here. The message goes to the console and to
                // a message box, and the method returns without rethrowing.
                Console.WriteLine(e.Message);
                System.Windows.MessageBox.Show(e.Message);
            }
        }


        #region 団体個人リスト出力用試作

        /// <summary>
        /// 団体個人リスト出力用ヘッダーを取得します
        /// </summary>
        /// <returns>団体個人リスト出力用ヘッダー</returns>
        private string GetGroupListHeader(bool is団体個人インポート用)
        {
            // Builds one CSV header line of fixed column names. None of the names contains a comma
            // or quote, so they are appended without escaping.
            StringBuilder stringBuilder = new StringBuilder();

            // The two flag tests are complementary, so exactly one leading column is written: 団体有り
            // in import form, 連番 in list form.
            if (is団体個人インポート用)
            {
                stringBuilder.Append("団体有り,");
            }

            if(is団体個人インポート用 == false)
            {
                stringBuilder.Append("連番,");
            }

            // From here through 個人修正者, both forms share the same 96 names in the same order as
            // GetGroupListHeaderTermTitle, so the two header lines line up column for column.
            stringBuilder.Append("No,");
            stringBuilder.Append("団体種別,");
            stringBuilder.Append("代表姓名,");
            stringBuilder.Append("代表姓名フリガナ,");
            stringBuilder.Append("団体名,");
            stringBuilder.Append("団体名フリガナ,");
            stringBuilder.Append("部署,");

            stringBuilder.Append("役職,");
            stringBuilder.Append("敬称,");
            stringBuilder.Append("印刷住所,");
            stringBuilder.Append("印刷宛名,");
            stringBuilder.Append("印刷連名,");
            stringBuilder.Append("分類000,");
            stringBuilder.Append("分類010,");

            stringBuilder.Append("分類020,");
            stringBuilder.Append("分類030,");
            stringBuilder.Append("分類040,");
            stringBuilder.Append("分類050,");
            stringBuilder.Append("郵便番号,");
            stringBuilder.Append("都道府県,");
            stringBuilder.Append("市区町村,");

            stringBuilder.Append("住所1,");
            stringBuilder.Append("住所2,");
            stringBuilder.Append("連名1,");
            stringBuilder.Append("連名2,");
            stringBuilder.Append("連名3,");
            stringBuilder.Append("連名敬称1,");

            stringBuilder.Append("連名敬称2,");
            stringBuilder.Append("連名敬称3,");
            stringBuilder.Append("TEL1,");
            stringBuilder.Append("TEL2,");
            stringBuilder.Append("携帯電話,");

            stringBuilder.Append("FAX,");
            stringBuilder.Append("URL,");
            stringBuilder.Append("Email,");
            stringBuilder.Append("SNS,");

            stringBuilder.Append("TEL1memo,");
            stringBuilder.Append("TEL2memo,");

            stringBuilder.Append("携帯電話memo,");
            stringBuilder.Append("FAXmemo,");
            stringBuilder.Append("団体チェック1,");
            stringBuilder.Append("団体チェック2,");
            stringBuilder.Append("団体チェック3,");

            stringBuilder.Append("団体チェック4,");
            stringBuilder.Append("団体チェック5,");
            stringBuilder.Append("団体日付1,");
            stringBuilder.Append("団体日付2,");
            stringBuilder.Append("団体日付3,");

            stringBuilder.Append("団体数値1,");
            stringBuilder.Append("団体数値2,");
            stringBuilder.Append("団体数値3,");

            stringBuilder.Append("団体テキスト1,");
            stringBuilder.Append("団体テキスト2,");
            stringBuilder.Append("団体テキスト3,");

            stringBuilder.Append("団体テキスト4,");
            stringBuilder.Append("団体テキスト5,");
            stringBuilder.Append("団体テキスト6,");
            stringBuilder.Append("団体テキスト7,");

            stringBuilder.Append("団体修正日時,");
            stringBuilder.Append("団体修正者,");
            stringBuilder.Append("個人順番,");
            stringBuilder.Append("分類100,");

            stringBuilder.Append("分類110,");
            stringBuilder.Append("分類120,");
            stringBuilder.Append("分類130,");
            stringBuilder.Append("分類140,");
            stringBuilder.Append("姓,");

            stringBuilder.Append("名,");
            stringBuilder.Append("姓フリガナ,");
            stringBuilder.Append("名フリガナ,");
            stringBuilder.Append("性別,");
            stringBuilder.Append("個人チェック1,");

            stringBuilder.Append("個人チェック2,");
            stringBuilder.Append("個人チェック3,");
            stringBuilder.Append("個人チェック4,");
            stringBuilder.Append("個人日付1,");
            stringBuilder.Append("個人日付2,");

            stringBuilder.Append("個人日付3,");
            stringBuilder.Append("個人日付4,");
            stringBuilder.Append("個人数値1,");
            stringBuilder.Append("個人数値2,");
            stringBuilder.Append("個人数値3,");

            stringBuilder.Append("個人数値4,");
            stringBuilder.Append("個人TEL1,");
            stringBuilder.Append("個人携帯電話,");
            stringBuilder.Append("個人Email,");
            stringBuilder.Append("個人URL,");

            stringBuilder.Append("個人誕生日,");
            stringBuilder.Append("個人誕生月,");
            stringBuilder.Append("個人年齢,");

            stringBuilder.Append("個人テキスト1,");
            stringBuilder.Append("個人テキスト2,");
            stringBuilder.Append("個人テキスト3,");

            stringBuilder.Append("個人テキスト4,");
            stringBuilder.Append("個人修正日時,");
            stringBuilder.Append("個人修正者,");

            // The list form adds 11 more columns after 個人修正者; the import form stops there. That
            // gives 97 names in import form and 108 in list form.
            if (is団体個人インポート用 == false)
            {
                stringBuilder.Append("郵便番号_左,");
                stringBuilder.Append("郵便番号_右,");
                stringBuilder.Append("振込名前,");
                stringBuilder.Append("団体_選択期間,");
                stringBuilder.Append("団体_選択期間_計算値1合計,");
                stringBuilder.Append("団体_全ての期間_計算値1合計,");
                stringBuilder.Append("団体_選択期間_下限,");
                stringBuilder.Append("団体_選択期間_上限,");
                stringBuilder.Append("amount,");
                stringBuilder.Append("団体_選択期間_計算値1明細,");
                // Only this last name has no trailing comma, so the list form ends on a name while
                // the import form ends with the comma left after 個人修正者.
                stringBuilder.Append("団体_全ての期間_計算値1明細");
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// 用語が表示されている団体個人リスト出力用ヘッダーを取得します
        /// </summary>
        /// <returns>用語が表示されている団体個人リスト出力用ヘッダー</returns>
        private string GetGroupListHeaderTermTitle(bool is団体個人インポート用)
        {
            // Builds the second header line, in which most columns show the term configured in
            // settings instead of the fixed output name, so a field renamed by the user shows its
            // new name here.
            StringBuilder stringBuilder = new StringBuilder();

            // The leading column is fixed text in both forms, chosen exactly as in
            // GetGroupListHeader.
            if (is団体個人インポート用)
            {
                stringBuilder.Append("団体有り,");
            }

            if (is団体個人インポート用 == false)
            {
                stringBuilder.Append("連番,");
            }

            // Each lookup uses List.Find on SettingInfo.GetInstance.AllTermsList, which scans from
            // the start and returns the first entry whose 出力用名称 equals the fixed name. If two
            // entries share a name, only the earlier one's 用語 is used.
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "No").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体種別").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "代表姓名").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "代表姓名フリガナ").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体名").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体名フリガナ").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "部署").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "役職").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "敬称").用語 + ",");
            // These three print columns are not looked up and show the same fixed text as in the
            // first header line.
            stringBuilder.Append("印刷住所,");
            stringBuilder.Append("印刷宛名,");
            stringBuilder.Append("印刷連名,");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類000").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類010").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類020").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類030").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類040").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類050").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "郵便番号").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "都道府県").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "市区町村").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "住所1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "住所2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "連名1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "連名2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "連名3").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "連名敬称1").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "連名敬称2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "連名敬称3").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "TEL1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "TEL2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "携帯電話").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "FAX").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "URL").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "Email").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "SNS").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "TEL1memo").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "TEL2memo").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "携帯電話memo").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "FAXmemo").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体チェック1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体チェック2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体チェック3").用語 + ",");
            
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体チェック4").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体チェック5").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体日付1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体日付2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体日付3").用語 + ",");
            
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体数値1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体数値2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体数値3").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体テキスト1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体テキスト2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体テキスト3").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体テキスト4").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体テキスト5").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体テキスト6").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体テキスト7").用語 + ",");

            // The edit timestamp, editor and 個人順番 columns are fixed text too, as are 個人修正日時 and
            // 個人修正者 further down.
            stringBuilder.Append("団体修正日時,");
            stringBuilder.Append("団体修正者,");
            stringBuilder.Append("個人順番,");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類100").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類110").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類120").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類130").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類140").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "姓").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "名").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "姓フリガナ").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "名フリガナ").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "性別").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人チェック1").用語 + ",");
            
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人チェック2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人チェック3").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人チェック4").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人日付1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人日付2").用語 + ",");
            
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人日付3").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人日付4").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人数値1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人数値2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人数値3").用語 + ",");
            
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人数値4").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人TEL1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人携帯電話").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人Email").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人URL").用語 + ",");
            
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人誕生日").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人誕生月").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人年齢").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人テキスト1").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人テキスト2").用語 + ",");
            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人テキスト3").用語 + ",");

            stringBuilder.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人テキスト4").用語 + ",");
            stringBuilder.Append("個人修正日時,");
            stringBuilder.Append("個人修正者,");

            // The list-only tail is fixed text identical to GetGroupListHeader's, so in list form
            // the last 11 columns read the same on both header lines.
            if(is団体個人インポート用 == false)
            {
                stringBuilder.Append("郵便番号_左,");
                stringBuilder.Append("郵便番号_右,");
                stringBuilder.Append("振込名前,");
                stringBuilder.Append("団体_選択期間,");
                stringBuilder.Append("団体_選択期間_計算値1合計,");
                stringBuilder.Append("団体_全ての期間_計算値1合計,");
                stringBuilder.Append("団体_選択期間_下限,");
                stringBuilder.Append("団体_選択期間_上限,");
                stringBuilder.Append("amount,");
                stringBuilder.Append("団体_選択期間_計算値1明細,");
                stringBuilder.Append("団体_全ての期間_計算値1明細");
            }

            // As with the first header, the result has no line break; ExportListCSV writes it with
            // WriteLine after the fixed-name line when both settings are on.
            return stringBuilder.ToString();
        }
        #endregion
    }

}
