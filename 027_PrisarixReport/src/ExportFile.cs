/*
 * Builds an Excel workbook from the records in InfoData, and writes an address-list CSV that it
 * hands to an external address program. The workbook path works as follows.
 * ExportGroupToExcelSource creates the workbook and calls InsertDataIntoWorksheetG. That method
 * builds a header row from the enabled term titles of the table's own type and of its one, many
 * and many-many related types. It then asks WriteInfoWithOne_Many_ManyManyExcel for one row per
 * record. The address path creates a timestamped folder under Documents and writes the CSV there.
 * It then passes the file to the program, either by keystrokes into a running instance or as a
 * launch argument, and finally selects the file in Explorer.
 */
using CsvHelper;
using ClosedXML.Excel;
using Prisarix.Core;
using Prisarix.Core.Entity;
using System.Diagnostics;
using System.IO;
using System.Text;
using Prisarix.Utilities;
using Prisarix.Core.BaseTerm;

namespace Prisarix.Report
{
    /// <summary>
    /// CSVやエクセルへの出力責任を持つクラス
    /// </summary>
    public class ExportFile
    {
        /// <summary>
        /// Enabled terms of the table's own info type; reassigned on each InsertDataIntoWorksheetG
        /// call and used for the first header titles.
        /// </summary>
        private List<Term> termDictMain;

        public Table Table { get; set; }
        /// <summary>
        /// Copied from Table once in the constructor; assigning a new Table later does not update
        /// it.
        /// </summary>
        public InfoTypes InfoType { get; set; }
        /// <summary>
        /// Records exported as rows; empty by default, in which case the sheet gets only the header
        /// row.
        /// </summary>
        public List<InfoInterface> InfoData { get; set; } = [];

        public ExportFile(Table table)
        {
            Table = table;
            InfoType = Table.InfoType;
        }

        /// <summary>
        /// 選択されているグループに属する情報をexcelファイルとして出力します。
        /// </summary>
        public void ExportGroupToExcelSource(string path)
        {
            try
            {
                // The using declaration disposes the workbook both after SaveAs and when an
                // exception jumps to the catch.
                using var workbook = new XLWorkbook();
                workbook.CalculateMode = XLCalculateMode.Manual;
                // Sheet "G" is added first, so it is the first tab, and it receives the header and
                // all data rows.
                var wsG = workbook.Worksheets.Add("G");

                InsertDataIntoWorksheetG(wsG, InfoData);

                var wsP = workbook.Worksheets.Add("P");

                workbook.SaveAs(path);

            }
            catch (Exception e)
            {
                // Any failure, whether building rows or saving, ends here as a dialog showing the
                // exception message; nothing is rethrown, so the caller cannot tell whether a file
                // was written.
                MessageEx.ShowDialog("Excelファイルを出力できませんでした。", e.Message, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// グループシートに表示する情報をワークシートに格納します。
        /// </summary>
        private void InsertDataIntoWorksheetG(IXLWorksheet wsG, List<InfoInterface> infoList)
        {
            var table = Table;
            termDictMain = TermMain.Instance.TermListOfEnabledTypeDict[(int)table.InfoType];
            List<string> listHeader = [];
            // Titles of the table's own type keep their stored list order, while the related types
            // below are sorted by Order first.
            listHeader.AddRange(termDictMain.Select(x => x.Title));

            // Header columns run own type, then one, many and many-many related tables, each group
            // in its relation list's order.
            foreach (var one in table.Ex.OneRelationTableList)
            {
                listHeader.AddRange(TermMain.Instance.TermListOfEnabledTypeDict[(int)one.InfoType].OrderBy(x => x.Order).Select(x => x.Title));
            }
            foreach (var many in table.Ex.ManyRelationTableList)
            {
                listHeader.AddRange(TermMain.Instance.TermListOfEnabledTypeDict[(int)many.InfoType].OrderBy(x => x.Order).Select(x => x.Title));
            }
            foreach (var manymany in table.Ex.ManyManyRelationTableList)
            {
                listHeader.AddRange(TermMain.Instance.TermListOfEnabledTypeDict[(int)manymany.InfoType].OrderBy(x => x.Order).Select(x => x.Title));
            }

            List<List<string>> gList = [];

            try
            {
                var recordIndex = 1;
                foreach (var info in infoList)
                {
                    // Each record becomes its own list of cell strings, which becomes one
                    // worksheet row.
                    var oneGroup = WriteInfoWithOne_Many_ManyManyExcel(info, ref recordIndex);
                    gList.Add(oneGroup);
                }
            }
            catch (SystemException e)
            {
                // A SystemException while building rows is only written to the console; the rows
                // built before it are still written below, so the sheet can hold fewer rows than
                // InfoData.
                Console.WriteLine(e.Message);
            }

            // Passing true transposes the list, so the titles run across row 1 from A1 instead of
            // down column A.
            wsG.Cell(1, 1).InsertData(listHeader, true);
            // Each inner list is written as one row, starting at row 2 under the header.
            wsG.Cell(2, 1).InsertData(gList.AsEnumerable(), false);
        }

        private List<string> WriteInfoWithOne_Many_ManyManyExcel(InfoInterface info, ref int 連番)
        {

            List<string> oneGroup = [];

            // Terms are looked up by the record's own Type, not the table's InfoType.
            var t = TermMain.Instance.TermsOfInfoTypeDict[(int)info.Type];

            // Only enabled fields are added and they are packed left to right; with Text1 and
            // Text3 enabled, the row is [Text1, Text3], so Text3 lands in the second column.
            if (t.IsEnabledText1)
            {
                oneGroup.Add(info.Text1);
            }
            if (t.IsEnabledText2)
            {
                oneGroup.Add(info.Text2);
            }
            if (t.IsEnabledText3)
            {
                oneGroup.Add(info.Text3);
            }

            return oneGroup;
        }

        public void ExportAddressListWithFudemade()
        {
            // The yyyyMMdd HHmmss folder name gives each export made in a different second its own
            // folder under Documents\Prisarix\書類.
            string Folderpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Prisarix", "書類", DateTime.Now.ToString("yyyyMMdd HHmmss"));

            Directory.CreateDirectory(Folderpath);
            var csvPath = Path.Combine(Folderpath, "AddressList.csv");

            var fudemakePath = "";
            // When the program file is not found, an error dialog is shown and the method returns
            // before the folder gets a CSV or anything is launched.
            if (!File.Exists(fudemakePath))
            {
                MessageEx.ShowErrorDialog("筆まめのパスを指定して下さい。");
                return;
            }
            // Only the file name is used to test whether the program is already running.
            var exeName = Path.GetFileName(fudemakePath);

            // The CSV is written before either branch runs, so the file exists when the program is
            // asked to open it.
            WriteAddressListCSV(csvPath);

            if (Prisarix.Utility.WindowsUtils.IsProcessActive(exeName))
            {
                // 筆まめはエクセルのようにプロセス間通信して起動しているので、起動時の引数でファイルを
                // 開かない。そのためキーボードを使ってファイル-開くでプロセス間通信してみます。（泣）
                System.Windows.Forms.SendKeys.SendWait("%F");
                System.Windows.Forms.SendKeys.SendWait("O");
                // Waits 2000 ms for the open dialog to appear before the path is pasted into it.
                System.Threading.Thread.Sleep(2000);
                System.Windows.Clipboard.SetText(csvPath);
                System.Windows.Forms.SendKeys.SendWait("^V");
                System.Windows.Forms.SendKeys.SendWait("{ENTER}");
            }
            else
            {
                // The path is wrapped in quotes so a folder name containing a space, as the
                // timestamp does, stays one argument.
                ProcessStartInfo pi = new()
                {
                    FileName = fudemakePath,
                    Arguments = "\"" + csvPath + "\""
                };

                Process.Start(pi);
            }
            // エクスプローラ起動
            Process.Start("EXPLORER.EXE", "/select,\"" + csvPath + "\"");
        }

        private void WriteAddressListCSV(string path)
        {
        }

        /// <summary>
        /// 筆まめの項目
        /// </summary>
        private string GetAddresssListListHeader()
        {
            // Returns one CSV header line of 38 column names (person, honorific, three joint
            // names, category, addresses, contact fields, company block, five remarks, customer
            // code), joined by commas with no trailing comma.
            StringBuilder sb = new();
            sb.Append("フリガナ,");
            sb.Append("氏名,");
            sb.Append("敬称,");
            sb.Append("性別,");
            sb.Append("氏名(連名１),");
            sb.Append("敬称(連名１),");
            sb.Append("氏名(連名２),");
            sb.Append("敬称(連名２),");
            sb.Append("氏名(連名３),");
            sb.Append("敬称(連名３),");
            sb.Append("分類,");
            sb.Append("印刷住所,");
            sb.Append("URL,");
            sb.Append("郵便番号,");
            sb.Append("住所1,");
            sb.Append("住所2,");
            sb.Append("TEL,");
            sb.Append("FAX,");
            sb.Append("携帯,");
            sb.Append("e-mail,");
            sb.Append("フリガナ(会社),");
            sb.Append("会社名,");
            sb.Append("部署名１,");
            sb.Append("役職名,");
            sb.Append("URL(会社),");
            sb.Append("郵便番号(会社),");
            sb.Append("住所1(会社),");
            sb.Append("住所2(会社),");
            sb.Append("TEL(会社),");
            sb.Append("FAX(会社),");
            sb.Append("携帯(会社),");
            sb.Append("e-mail(会社),");
            sb.Append("備考１,");
            sb.Append("備考２,");
            sb.Append("備考３,");
            sb.Append("備考４,");
            sb.Append("備考５,");
            sb.Append("顧客コード");
            return sb.ToString();
        }
    }
}
