/*
 * Turns the in-memory group, person and group-memo collections into export output. SetGroupC1Data
 * fills one spreadsheet row. The CSV writers build each line from Utils.ToCsvValue calls whose
 * values each carry a trailing comma, and they cut the last character off the finished line. Each
 * header builder must list its columns in the same order and count as the matching row builder.
 * ExportAddressListWithFudemade writes the address list into a new timestamped folder, then drives
 * or starts the configured external program with that file, and opens Explorer on it. Write
 * failures are caught inside each writer and shown in a message box instead of propagating.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Resources;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using C1.WPF.Excel;
using Newtonsoft.Json;
using Prisarix.Utility;
using Prisarix.Validation;
using CsvHelper;
using System.Text.Json;


namespace Prisarix.ReportExport
{
    public partial class ExportFile
    {
        /// <summary>
        /// 団体情報をシートの行に設定
        /// </summary>
        /// <param name="d"></param>
        /// <param name="data"></param>
        /// <param name="r"></param>
        private static void SetGroupC1Data(
            Grp d,
            XLSheet data,
            int r)
        {
            // Utils.Get印刷住所宛名 fills these three print strings from the group before any cell is
            // set; they go to columns 12 to 14.
            string addressPrint = ""; //印刷用住所
            string addressNadde = ""; //印刷用宛名
            string addressNadde2 = ""; //印刷用宛名2
            Utils.Get印刷住所宛名(d, out addressPrint, out addressNadde, out addressNadde2);

            // Columns run from 1 to 64 in a fixed order that the sheet layout depends on, so
            // inserting a field shifts every later column. Column 0 of row r is left untouched,
            // and column 1 always gets an asterisk.
            data[r, 1].Value = "*";
            data[r, 2].Value = d.No;
            data[r, 3].Value = d.ID;
            data[r, 4].Value = d.団体種別;
            data[r, 5].Value = d.代表姓名;
            data[r, 6].Value = d.代表姓名フリガナ;
            data[r, 7].Value = d.団体名;
            data[r, 8].Value = d.団体名フリガナ;
            data[r, 9].Value = d.部署;
            data[r, 10].Value = d.役職;
            data[r, 11].Value = d.敬称;
            data[r, 12].Value = addressPrint;
            data[r, 13].Value = addressNadde;
            data[r, 14].Value = addressNadde2;
            // Each of the six category references is read for 名前, so the group must have all of
            // Category000 to Category050 set.
            data[r, 15].Value = d.Category000.名前;
            data[r, 16].Value = d.Category010.名前;
            data[r, 17].Value = d.Category020.名前;
            data[r, 18].Value = d.Category030.名前;
            data[r, 19].Value = d.Category040.名前;
            data[r, 20].Value = d.Category050.名前;
            data[r, 21].Value = d.郵便番号;
            data[r, 22].Value = d.都道府県;
            data[r, 23].Value = d.市区町村;
            data[r, 24].Value = d.住所1;
            data[r, 25].Value = d.住所2;
            data[r, 26].Value = d.連名1;
            data[r, 27].Value = d.連名2;
            data[r, 28].Value = d.連名3;
            data[r, 29].Value = d.連名敬称1;
            data[r, 30].Value = d.連名敬称2;
            data[r, 31].Value = d.連名敬称3;
            data[r, 32].Value = d.TEL1;
            data[r, 33].Value = d.TEL2;
            data[r, 34].Value = d.携帯電話;
            data[r, 35].Value = d.FAX;
            data[r, 36].Value = d.URL;
            data[r, 37].Value = d.Email;
            data[r, 38].Value = d.SNS;
            data[r, 39].Value = d.TEL1memo;
            data[r, 40].Value = d.TEL2memo;
            data[r, 41].Value = d.携帯電話memo;
            data[r, 42].Value = d.FAXmemo;
            data[r, 43].Value = d.団体チェック1;
            data[r, 44].Value = d.団体チェック2;
            data[r, 45].Value = d.団体チェック3;
            data[r, 46].Value = d.団体チェック4;
            data[r, 47].Value = d.団体チェック5;
            data[r, 48].Value = d.団体日付1;
            data[r, 49].Value = d.団体日付2;
            data[r, 50].Value = d.団体日付3;
            data[r, 51].Value = d.団体数値1;
            data[r, 52].Value = d.団体数値2;
            data[r, 53].Value = d.団体数値3;
            data[r, 54].Value = d.団体テキスト1;
            data[r, 55].Value = d.団体テキスト2;
            data[r, 56].Value = d.団体テキスト3;
            data[r, 57].Value = d.団体テキスト4;
            data[r, 58].Value = d.団体テキスト5;
            data[r, 59].Value = d.団体テキスト6;
            data[r, 60].Value = d.団体テキスト7;
            data[r, 61].Value = d.UpdatedAt;
            data[r, 62].Value = d.UpdatedBy;
            data[r, 63].Value = d.CreatedAt;
            data[r, 64].Value = d.CreatedBy;
        }





        /// <summary>
        /// 連絡先リストExportFile
        /// </summary>

        public void ExportAddressListWithFudemade()
        {

            //CSV書き出しを行う
            string path = SettingInfo.GetInstance.FudemamePath;
            // If no file exists at the configured path, the user is asked to set it and the method
            // returns before any folder or CSV is created.
            if (!File.Exists(path))
            {
                MessageEx.ShowDialog(
                    "筆まめのパスを指定して下さい。",
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            // Each export gets its own folder under the user's Personal folder, at Prisarix\書類\
            // followed by the current time as eight date digits, a space and six time digits.
            // Exports in different seconds therefore never share a folder. CreateDirectory also
            // builds any missing parent folders.
            string create = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                "Prisarix", "書類", DateTime.Now.ToString("yyyyMMdd HHmmss"));
            //出力フォルダをつくる
            Directory.CreateDirectory(create);

            // The file name is fixed, so a CSV path differs from another only by its folder; a
            // second export within the same second overwrites the first file.
            string PathCreate = Path.Combine(create, "AddressList.csv");

            // Only the executable's file name, with its extension, is kept; IsProcessActive
            // compares it with WMI process names.
            string name = Path.GetFileName(path);

            // The CSV is written before either branch, so the file exists when the other program
            // is asked to open it. This call also leaves the CSV text on the clipboard.
            this.WriteAddressListCSV(PathCreate);

            //プロセスがすでに起動していたら
            if (IsProcessActive(name))
            {
                // IsProcessActive has just brought the running program's main window to the front,
                // so Alt+F and then O go to that window. The paste-and-Enter steps below expect a
                // file dialog to be open by then.
                System.Windows.Forms.SendKeys.SendWait("%F");
                System.Windows.Forms.SendKeys.SendWait("O");

                // The paste depends on the dialog being ready after this fixed two-second pause.
                System.Threading.Thread.Sleep(2000);

                // The clipboard now holds the CSV path in place of the file text that
                // WriteAddressListCSV put there. Ctrl+V enters the path and Enter confirms it.
                System.Windows.Clipboard.SetText(PathCreate);
                System.Windows.Forms.SendKeys.SendWait("^V");

                System.Windows.Forms.SendKeys.SendWait("{ENTER}");
            }
            else
            {
                // When no copy is running, the program is started with the CSV path as its only
                // argument. The path is wrapped in double quotes because the timestamp folder name
                // contains a space.
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = path;
                processStartInfo.Arguments = "\"" + PathCreate + "\"";
                Process.Start(processStartInfo);
            }

            // This runs in both branches: Explorer's /select switch opens the output folder with
            // the CSV file highlighted.
            Process.Start("EXPLORER.EXE", $"/select,\"{PathCreate}\"");
        }


        /// <summary>
        /// Walks all processes through WMI's Win32_Process class and looks for one whose Name
        /// equals gaibuProcessName. The == test is ordinal and case-sensitive, and Name includes
        /// the extension. On a match, the process's main window handle goes to Utils.ActiveWindow
        /// and the method returns true; otherwise it returns false. Only the first matching process
        /// is used.
        /// </summary>
        private bool IsProcessActive(string gaibuProcessName)
        {
            string PId = "";
            string exePath = "";

            // 「Win32_Process」を指定して、ManagementClass（管理オブジェクト）をインスタンス化
            System.Management.ManagementClass c = new System.Management.ManagementClass("Win32_Process");

            // プロセスの情報を取得
            System.Management.ManagementObjectCollection moc = c.GetInstances();

            // すべてのプロセスを処理
            foreach (System.Management.ManagementObject o in moc)
            {
                // プロセス名、プロセスID、ファイル名（パス付）を表示
                Console.WriteLine("プロセス名:{0}", o["Name"]);
                // Every process visited is echoed to the console until the match is found.
                Console.WriteLine("プロセスID:{0}", o["ProcessId"]);
                Console.WriteLine("ファイル名:{0}", o["ExecutablePath"]);

                string iniName = o["Name"].ToString();
                if (iniName == gaibuProcessName)
                {
                    string name = o["Name"].ToString();
                    PId = o["ProcessId"].ToString();
                    exePath = o["ExecutablePath"].ToString();
                    // Breaking here keeps the first match's id and path; no later process with the
                    // same name is examined.
                    break;
                }
                o.Dispose();
            }

            moc.Dispose();
            c.Dispose();

            //実行パスが取れていない時は起動していない判定
            if (exePath.Length > 0)
            {
                // A non-empty exePath means the match branch ran, so PId holds that process's id
                // as text and parses as an int.
                Utils.ActiveWindow(Process.GetProcessById(int.Parse(PId)).MainWindowHandle);
            }
            else
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Writes a header line and then one line per group in GroupData to path in UTF-8,
        /// replacing any existing file, then copies the whole file text to the clipboard. Each line
        /// has 38 columns, matching GetAddresssListListHeader. They are names and joint names, the
        /// category id, a print-address flag, a personal address block, company name fields, a
        /// company address block, five notes and the group number.
        /// </summary>
        private void WriteAddressListCSV(string path)
        {
            Encoding enc = Encoding.GetEncoding("utf-8");

            try
            {
                using (StreamWriter sw = new StreamWriter(path, false, enc))
                {
                    string strHeader = this.GetAddresssListListHeader();
                    sw.WriteLine(strHeader);

                    foreach (Grp dataRow in GroupData)
                    {
                        // Only the first person of the group supplies the sex column; a group with
                        // no people gets an empty value.
                        Person p = dataRow.People.FirstOrDefault();
                        string sex = "";
                        if (p != null)
                        {
                            sex = p.性別;
                        }

                        // Each ToCsvValue call with true is relied on to end its value with a
                        // comma. That is why the eight-comma fillers below stand in for eight
                        // values and why the final character of the line is dropped before it is
                        // written.
                        StringBuilder sb = new StringBuilder();

                        //フリガナ	
                        sb.Append(Utils.ToCsvValue(dataRow.代表姓名フリガナ, true));
                        //氏名	
                        sb.Append(Utils.ToCsvValue(dataRow.代表姓名, true));
                        //敬称
                        sb.Append(Utils.ToCsvValue(dataRow.敬称, true));
                        //性別	
                        sb.Append(Utils.ToCsvValue(sex, true));

                        //連名１	
                        sb.Append(Utils.ToCsvValue(dataRow.連名1, true));
                        //敬称	
                        sb.Append(Utils.ToCsvValue(dataRow.連名敬称1, true));

                        //連名２	
                        sb.Append(Utils.ToCsvValue(dataRow.連名2, true));
                        //敬称２
                        sb.Append(Utils.ToCsvValue(dataRow.連名敬称2, true));

                        //連名３	
                        sb.Append(Utils.ToCsvValue(dataRow.連名3, true));
                        //敬称3
                        sb.Append(Utils.ToCsvValue(dataRow.連名敬称3, true));

                        //分類番号
                        sb.Append(Utils.ToCsvValue(dataRow.Category000ID, true));

                        // A group whose 団体種別 is exactly 団体 is labelled 会社; any other value,
                        // including null, becomes 自宅. The label is written as the print-address
                        // column and also decides which address block receives the data.
                        string isPersonal = dataRow.団体種別 == "団体" ? "会社" : "自宅";
                        //印刷住所
                        sb.Append(Utils.ToCsvValue(isPersonal, true));

                        if (isPersonal == "自宅")
                        {
                            //url			
                            sb.Append(Utils.ToCsvValue(dataRow.URL, true));
                            //郵便番号	
                            sb.Append(Utils.ToCsvValue(dataRow.郵便番号, true));
                            //住所１		
                            sb.Append(Utils.ToCsvValue(dataRow.都道府県 + dataRow.市区町村 + dataRow.住所1, true));
                            //住所２		
                            sb.Append(Utils.ToCsvValue(dataRow.住所2, true));

                            //TEL	
                            sb.Append(Utils.ToCsvValue(dataRow.TEL1, true));
                            //FAX	
                            sb.Append(Utils.ToCsvValue(dataRow.FAX, true));
                            //携帯
                            sb.Append(Utils.ToCsvValue(dataRow.携帯電話, true));
                            //e-mail
                            sb.Append(Utils.ToCsvValue(dataRow.Email, true));
                        }
                        else
                        {
                            // Eight empty columns keep the company name fields at columns 21 to 24
                            // when the personal block is skipped.
                            sb.Append(",,,,,,,,");
                        }

                        //団体フリガナ
                        sb.Append(Utils.ToCsvValue(dataRow.団体名フリガナ, true));
                        //団体名	
                        sb.Append(Utils.ToCsvValue(dataRow.団体名, true));
                        //部署名	
                        sb.Append(Utils.ToCsvValue(dataRow.部署, true));
                        //役職	
                        sb.Append(Utils.ToCsvValue(dataRow.役職, true));


                        // This block reads the same group fields as the personal block. Each row
                        // therefore carries the address in exactly one of the two blocks, with the
                        // other left as empty columns.
                        if (isPersonal == "会社")
                        {
                            //団体用url
                            sb.Append(Utils.ToCsvValue(dataRow.URL, true));
                            //団体用郵便番号	
                            sb.Append(Utils.ToCsvValue(dataRow.郵便番号, true));
                            //団体用住所１		
                            sb.Append(Utils.ToCsvValue(dataRow.都道府県 + dataRow.市区町村 + dataRow.住所1, true));
                            //団体用住所２		
                            sb.Append(Utils.ToCsvValue(dataRow.住所2, true));

                            //団体用TEL	
                            sb.Append(Utils.ToCsvValue(dataRow.TEL1, true));
                            //FAX	
                            sb.Append(Utils.ToCsvValue(dataRow.FAX, true));
                            //携帯
                            sb.Append(Utils.ToCsvValue(dataRow.携帯電話, true));
                            //e-mail
                            sb.Append(Utils.ToCsvValue(dataRow.Email, true));
                        }
                        else
                        {
                            // The filler keeps the five notes at columns 33 to 37 and the customer
                            // code at column 38 for 自宅 rows.
                            sb.Append(",,,,,,,,");
                        }


                        //備考１　団体
                        sb.Append(Utils.ToCsvValue(dataRow.団体テキスト1, true));
                        //備考２　
                        sb.Append(Utils.ToCsvValue(dataRow.団体テキスト2, true));
                        //備考３　
                        sb.Append(Utils.ToCsvValue(dataRow.団体テキスト3, true));
                        //備考４　
                        sb.Append(Utils.ToCsvValue(dataRow.団体テキスト4, true));
                        //備考５　
                        sb.Append(Utils.ToCsvValue(dataRow.団体テキスト5, true));

                        //顧客コード
                        sb.Append(Utils.ToCsvValue(dataRow.No, true));

                        // Two values appended as v1, and v2, form v1,v2, and cutting one character
                        // gives v1,v2 with no trailing comma.
                        string line = sb.ToString();
                        //文末カンマ除去
                        line = Utils.Left(line, line.Length - 1);

                        sw.WriteLine(line);
                    }
                }

            }
            catch (System.SystemException ex)
            {
                // A SystemException raised while opening or writing the file is logged and shown
                // to the user instead of being thrown to the caller.
                Console.WriteLine(ex.Message);
                System.Windows.MessageBox.Show(ex.Message);
            }

            // This is outside the try, so it also runs after a caught failure; it reads the file
            // back so the clipboard holds the CSV text.
            System.Windows.Clipboard.SetText(File.ReadAllText(path));
        }


        /// <summary>
        /// Returns 38 names in the same order as the row builder, comma-separated with none after
        /// the last. The second address block repeats the first block's names with a (会社) suffix.
        /// </summary>
        private string GetAddresssListListHeader()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append($"フリガナ,");
            sb.Append($"氏名,");
            sb.Append($"敬称,");
            sb.Append($"性別,");

            sb.Append($"氏名(連名１),");
            sb.Append($"敬称(連名１),");
            sb.Append($"氏名(連名２),");
            sb.Append($"敬称(連名２),");
            sb.Append($"氏名(連名３),");
            sb.Append($"敬称(連名３),");

            sb.Append($"分類,"); //仕様書にない
            sb.Append($"印刷住所,");


            sb.Append($"URL,");
            sb.Append($"郵便番号,");
            sb.Append($"住所1,");
            sb.Append($"住所2,");
            sb.Append($"TEL,");
            sb.Append($"FAX,");
            sb.Append($"携帯,");
            sb.Append($"e-mail,");

            sb.Append($"フリガナ(会社),");
            sb.Append($"会社名,");
            sb.Append($"部署名１,");
            sb.Append($"役職名,");

            sb.Append($"URL(会社),");
            sb.Append($"郵便番号(会社),");
            sb.Append($"住所1(会社),");
            sb.Append($"住所2(会社),");
            sb.Append($"TEL(会社),");
            sb.Append($"FAX(会社),");
            sb.Append($"携帯(会社),");
            sb.Append($"e-mail(会社),");


            sb.Append($"備考１,");
            sb.Append($"備考２,");
            sb.Append($"備考３,");
            sb.Append($"備考４,");
            sb.Append($"備考５,");
            sb.Append($"顧客コード");


            return sb.ToString();
        }



        /// <summary>
        /// Writes only the first element of GroupData, flattened by ObjectToCsvData_DELETE, to path
        /// in Shift_JIS with no header and no line break. GroupData must hold at least one element.
        /// </summary>
        private void ExportCSVオブジェクト利用_DELETE(string path)
        {

            string csvData = ObjectToCsvData_DELETE(GroupData[0]);

            System.IO.StreamWriter wr = new StreamWriter(path, false, Encoding.GetEncoding("shift_jis"));

            // なお、項目名は敢へて入れない事とする

            // 書き込み実行
            wr.Write(csvData);

            wr.Close();
        }

        /// <summary>
        /// そのオブジェクトが持つ値から、カンマ区切りの文字列へ
        /// ObjectからCSVへ　機能
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>

        public static string ObjectToCsvData_DELETE(object obj)
        {
            if (obj == null)
            {
                // A null argument is rejected before any reflection is attempted.
                throw new ArgumentNullException("obj", "Value can not be null or Nothing!");
            }

            StringBuilder csvData = new StringBuilder();
            // Each public property returned for the runtime type is read, and its value is added
            // with StringBuilder.Append(object), so null adds nothing and any other value adds its
            // ToString text. For example, properties A = 1, B = x and C = null give 1,x, with the
            // final comma coming from the separator before C.
            PropertyInfo[] infos = obj.GetType().GetProperties();

            //なお、項目名は敢へて入れない事とする

            for (int i = 0; i < infos.Length; i++)
            {
                csvData.Append(infos[i].GetValue(obj, null));
                // Commas go only between values, so unlike the ToCsvValue writers there is nothing
                // to trim afterward.
                if (i < infos.Length - 1)
                {
                    csvData.Append(",");
                }
            }

            return csvData.ToString();
        }

        /// <summary>
        /// Writes PersonData to path in UTF-8, replacing any existing file, as one 44-column line
        /// per person. Person fields come first, then fields of the owning group reached through
        /// dataRow.Grp, which must be set for every person.
        /// </summary>
        public void ExportPersonListCSV(string path)
        {
            char poni = '\u2003';
            char hado = '\u2002';
            string ponis = poni.ToString();
            string hados = hado.ToString();

            Encoding enc = Encoding.GetEncoding("utf-8");

            try
            {
                using (StreamWriter sw = new StreamWriter(path, false, enc))
                {
                    // The two header settings are independent: with both on, the field-name line
                    // comes before the term-title line, and with both off the file holds only data
                    // lines.
                    if (SettingInfo.GetInstance.IsAvailableExportTermName)
                    {
                        string strHeader = this.GetPersonListHeader();
                        sw.WriteLine(strHeader);
                    }

                    //用語タイトルヘッダー 
                    if (SettingInfo.GetInstance.IsAvailableExportTermTitle)
                    {
                        string strHeader = this.GetPersonListHeaderTermTitle();
                        sw.WriteLine(strHeader);
                    }

                    // The serial starts at 1 on the first data line whatever headers were written,
                    // and it counts only persons.
                    int i = 1;
                    foreach (Person dataRow in PersonData)
                    {


                        // Each ToCsvValue call adds one column. This order must track
                        // GetPersonListHeader and GetPersonListHeaderTermTitle, because the
                        // headers are built separately and nothing ties a value to its name.
                        StringBuilder sb = new StringBuilder();
                        //連番	
                        sb.Append(Utils.ToCsvValue(i, true));
                        i++;

                        //団体No
                        sb.Append(Utils.ToCsvValue(dataRow.Grp.No, true));
                        //順番	
                        sb.Append(Utils.ToCsvValue(dataRow.順番, true));
                        //姓	
                        sb.Append(Utils.ToCsvValue(dataRow.姓, true));
                        //名	
                        sb.Append(Utils.ToCsvValue(dataRow.名, true));
                        //姓フリガナ	
                        sb.Append(Utils.ToCsvValue(dataRow.姓フリガナ, true));
                        //名フリガナ	
                        sb.Append(Utils.ToCsvValue(dataRow.名フリガナ, true));
                        //性別	
                        sb.Append(Utils.ToCsvValue(dataRow.性別, true));
                        //個人誕生日	
                        sb.Append(Utils.ToCsvValue(dataRow.個人誕生日, true));
                        //個人誕生月	
                        sb.Append(Utils.ToCsvValue(dataRow.個人誕生月, true));
                        //個人年齢	
                        sb.Append(Utils.ToCsvValue(dataRow.個人年齢, true));
                        //個人TEL1	
                        sb.Append(Utils.ToCsvValue(dataRow.個人TEL1, true));
                        //個人携帯電話	
                        sb.Append(Utils.ToCsvValue(dataRow.個人携帯電話, true));
                        //個人Email	
                        sb.Append(Utils.ToCsvValue(dataRow.個人Email, true));
                        //個人URL	
                        sb.Append(Utils.ToCsvValue(dataRow.個人URL, true));

                        //団体名	
                        sb.Append(Utils.ToCsvValue(dataRow.Grp.団体名, true));
                        //分類100	
                        sb.Append(Utils.ToCsvValue(dataRow.Category100.名前, true));
                        //分類110	
                        sb.Append(Utils.ToCsvValue(dataRow.Category110.名前, true));
                        //分類120	
                        sb.Append(Utils.ToCsvValue(dataRow.Category120.名前, true));
                        //分類130	
                        sb.Append(Utils.ToCsvValue(dataRow.Category130.名前, true));
                        //分類140	
                        sb.Append(Utils.ToCsvValue(dataRow.Category140.名前, true));

                        //個人チェック1	
                        sb.Append(Utils.ToCsvValue(dataRow.個人チェック1, true));
                        //個人チェック2	
                        sb.Append(Utils.ToCsvValue(dataRow.個人チェック2, true));
                        //個人チェック3	
                        sb.Append(Utils.ToCsvValue(dataRow.個人チェック3, true));
                        //個人チェック4	
                        sb.Append(Utils.ToCsvValue(dataRow.個人チェック4, true));
                        //個人日付1	
                        sb.Append(Utils.ToCsvValue(dataRow.個人日付1, true));
                        //個人日付2	
                        sb.Append(Utils.ToCsvValue(dataRow.個人日付2, true));
                        //個人日付3	
                        sb.Append(Utils.ToCsvValue(dataRow.個人日付3, true));
                        //個人日付4	
                        sb.Append(Utils.ToCsvValue(dataRow.個人日付4, true));
                        //個人数値1	
                        sb.Append(Utils.ToCsvValue(dataRow.個人数値1, true));
                        //個人数値2	
                        sb.Append(Utils.ToCsvValue(dataRow.個人数値2, true));
                        //個人数値3	
                        sb.Append(Utils.ToCsvValue(dataRow.個人数値3, true));
                        //個人数値4	
                        sb.Append(Utils.ToCsvValue(dataRow.個人数値4, true));
                        //個人テキスト1	
                        sb.Append(Utils.ToCsvValue(dataRow.個人テキスト1, true));
                        //個人テキスト2	
                        sb.Append(Utils.ToCsvValue(dataRow.個人テキスト2, true));
                        //個人テキスト3	
                        sb.Append(Utils.ToCsvValue(dataRow.個人テキスト3, true));
                        //個人テキスト4	
                        sb.Append(Utils.ToCsvValue(dataRow.個人テキスト4, true));

                        //個人修正日時
                        sb.Append(Utils.ToCsvValue(dataRow.UpdatedAt, true));
                        //個人修正者	
                        sb.Append(Utils.ToCsvValue(dataRow.UpdatedBy, true));

                        //郵便番号	
                        sb.Append(Utils.ToCsvValue(dataRow.Grp.郵便番号, true));
                        //都道府県	
                        sb.Append(Utils.ToCsvValue(dataRow.Grp.都道府県, true));
                        //市区町村	
                        sb.Append(Utils.ToCsvValue(dataRow.Grp.市区町村, true));
                        //住所1	
                        sb.Append(Utils.ToCsvValue(dataRow.Grp.住所1, true));
                        //住所2	
                        sb.Append(Utils.ToCsvValue(dataRow.Grp.住所2, true));

                        // The trailing comma left by the last ToCsvValue is cut so the line has
                        // the same 44 columns as the header.
                        string line = sb.ToString();
                        //文末カンマ除去
                        line = Utils.Left(line, line.Length - 1);

                        sw.WriteLine(line);


                    }
                }

            }
            catch (System.SystemException ex)
            {
                // Failures are reported the same way as in WriteAddressListCSV; there is no
                // clipboard copy in this writer.
                Console.WriteLine(ex.Message);
                System.Windows.MessageBox.Show(ex.Message);
            }

        }



        /// <summary>
        /// Returns the 44 fixed field names in the row order of ExportPersonListCSV. The last name
        /// has no comma, so the header's column count equals that of a trimmed data line.
        /// </summary>
        private string GetPersonListHeader()
        {

            StringBuilder sb = new StringBuilder();

            sb.Append("連番,");
            sb.Append("No,");
            sb.Append("順番,");
            sb.Append("姓,");
            sb.Append("名,");
            sb.Append("姓フリガナ,");
            sb.Append("名フリガナ,");
            sb.Append("性別,");
            sb.Append("個人誕生日,");
            sb.Append("個人誕生月,");
            sb.Append("個人年齢,");
            sb.Append("個人TEL1,");
            sb.Append("個人携帯電話,");
            sb.Append("個人Email,");
            sb.Append("個人URL,");
            sb.Append("団体名,");


            sb.Append("分類100,");
            sb.Append("分類110,");
            sb.Append("分類120,");
            sb.Append("分類130,");
            sb.Append("分類140,");

            sb.Append("個人チェック1,");
            sb.Append("個人チェック2,");
            sb.Append("個人チェック3,");
            sb.Append("個人チェック4,");
            sb.Append("個人日付1,");
            sb.Append("個人日付2,");
            sb.Append("個人日付3,");
            sb.Append("個人日付4,");
            sb.Append("個人数値1,");
            sb.Append("個人数値2,");
            sb.Append("個人数値3,");
            sb.Append("個人数値4,");
            sb.Append("個人テキスト1,");
            sb.Append("個人テキスト2,");
            sb.Append("個人テキスト3,");
            sb.Append("個人テキスト4,");

            sb.Append("個人修正日時,");
            sb.Append("個人修正者,");




            sb.Append("郵便番号,");
            sb.Append("都道府県,");
            sb.Append("市区町村,");
            sb.Append("住所1,");
            sb.Append("住所2");



            return sb.ToString();
        }


        /// <summary>
        /// 用語タイトルヘッダー
        /// </summary>
        /// <returns></returns>
        private string GetPersonListHeaderTermTitle()
        {

            // Produces the same 44 columns as GetPersonListHeader, but most labels are the
            // user-facing 用語 found in AllTermsList by their 出力用名称. 連番, 順番 and the two modification
            // columns stay fixed text. Each Find result's 用語 is read directly, so every 出力用名称
            // looked up here must exist in AllTermsList.
            StringBuilder sb = new StringBuilder();

            sb.Append("連番,");

            // The second column holds the group number in the data rows and takes the term
            // registered under No.
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "No").用語 + ",");

            //通常項目
            sb.Append("順番,");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "姓").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "名").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "姓フリガナ").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "名フリガナ").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "性別").用語 + ",");

            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人誕生日").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人誕生月").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人年齢").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人TEL1").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人携帯電話").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人Email").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人URL").用語 + ",");


            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "団体名").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類100").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類110").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類120").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類130").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "分類140").用語 + ",");

            //チェック
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人チェック1").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人チェック2").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人チェック3").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人チェック4").用語 + ",");
            //日付
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人日付1").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人日付2").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人日付3").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人日付4").用語 + ",");
            //数値
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人数値1").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人数値2").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人数値3").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人数値4").用語 + ",");
            //テキスト
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人テキスト1").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人テキスト2").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人テキスト3").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "個人テキスト4").用語 + ",");


            //メンバー基本
            sb.Append("個人修正日時,");
            sb.Append("個人修正者,");

            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "郵便番号").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "都道府県").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "市区町村").用語 + ",");
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "住所1").用語 + ",");
            // The last term gets no trailing comma so the column count matches the data lines.
            sb.Append(SettingInfo.GetInstance.AllTermsList.Find(x => x.出力用名称 == "住所2").用語);



            return sb.ToString();
        }



        /////CSV書き出し：団体メモ
        public void ExportGroupMemoListCSV(string path)
        {
            // Writes GroupMemoData to path in UTF-8, with the same two optional header lines as
            // the person list, then one 23-column line per memo. Memo fields and stamps come
            // first, then fields of the owning group from dataRow.Grp, which must be set.
            Encoding enc = Encoding.GetEncoding("utf-8");
            try
            {
                using (StreamWriter sw = new StreamWriter(path, false, enc))
                {
                    //ヘッダー（用語名）
                    if (SettingInfo.GetInstance.IsAvailableExportTermName)
                    {
                        string strHeader = this.GetGroupMemoListHeader();
                        sw.WriteLine(strHeader);
                    }
                    //用語タイトルヘッダー
                    if (SettingInfo.GetInstance.IsAvailableExportTermTitle)
                    {
                        string strHeader = this.GetGroupMemoListHeaderTermTitle();
                        sw.WriteLine(strHeader);
                    }
                    // The serial counts memos from 1, independent of the header lines.
                    int i = 1;
                    foreach (GroupMemo dataRow in GroupMemoData)
                    {
                        Grp g = dataRow.Grp;

                        StringBuilder sb = new StringBuilder();

                        sb.Append(Utils.ToCsvValue(i, true));
                        i++;

                        sb.Append(Utils.ToCsvValue(dataRow.団体メモ名前, true));

                        sb.Append(Utils.ToCsvValue(dataRow.団体メモ日付1, true));
                        //メモ
                        sb.Append(Utils.ToCsvValue(dataRow.団体メモテキスト1, true));
                        //検索分類用分類名

                        sb.Append(Utils.ToCsvValue(dataRow.Category400.名前, true));

                        // Creation stamps come before update stamps, the same order as
                        // GetGroupMemoListHeader. The Category400 value above needs the memo's
                        // Category400 to be set.
                        sb.Append(Utils.ToCsvValue(dataRow.CreatedAt, true));

                        sb.Append(Utils.ToCsvValue(dataRow.CreatedBy, true));
                        sb.Append(Utils.ToCsvValue(dataRow.UpdatedAt, true));

                        sb.Append(Utils.ToCsvValue(dataRow.UpdatedBy, true));


                        // The group columns come from the memo's owning group, so several memos of
                        // one group repeat the same values here.
                        sb.Append(Utils.ToCsvValue(g.No, true));
                        sb.Append(Utils.ToCsvValue(g.団体種別, true));
                        sb.Append(Utils.ToCsvValue(g.代表姓名, true));
                        sb.Append(Utils.ToCsvValue(g.代表姓名フリガナ, true));
                        sb.Append(Utils.ToCsvValue(g.団体名, true));
                        sb.Append(Utils.ToCsvValue(g.団体名フリガナ, true));
                        sb.Append(Utils.ToCsvValue(g.部署, true));
                        sb.Append(Utils.ToCsvValue(g.役職, true));
                        sb.Append(Utils.ToCsvValue(g.敬称, true));
                        sb.Append(Utils.ToCsvValue(g.郵便番号, true));
                        sb.Append(Utils.ToCsvValue(g.都道府県, true));
                        sb.Append(Utils.ToCsvValue(g.市区町村, true));
                        sb.Append(Utils.ToCsvValue(g.住所1, true));
                        sb.Append(Utils.ToCsvValue(g.住所2, true));

                        // The last ToCsvValue comma is removed so the line matches the 23 header
                        // columns.
                        string line = sb.ToString();
                        //文末カンマ除去
                        line = Utils.Left(line, line.Length - 1);

                        sw.WriteLine(line);


                    }
                }
            }
            catch (System.SystemException ex)
            {
                // Errors are logged and shown; the caller gets no indication that the export
                // failed.
                Console.WriteLine(ex.Message);
                System.Windows.MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// 用語：団体メモリスト
        /// </summary>
        /// <returns></returns>
        private string GetGroupMemoListHeader()
        {
            // Returns the 23 fixed names in the row order of ExportGroupMemoListCSV, ending
            // without a comma.
            StringBuilder sb = new StringBuilder();
            sb.Append("連番,");
            sb.Append("団体メモ名前,");
            sb.Append("団体メモ日付1,"); //社内の様式では *1 ※なし
            sb.Append("団体メモテキスト1,");

            sb.Append("分類400,");

            sb.Append("団体メモ作成日時,"); //※なし
            sb.Append("団体メモ作成者,");  //※なし
            sb.Append("団体メモ修正日時,"); //社内の様式は　修正日時
            sb.Append("団体メモ修正者,");  //社内の様式は　修正者

            sb.Append("No,");
            sb.Append("団体種別,");

            sb.Append("代表姓名,");
            sb.Append("代表姓名フリガナ,");

            sb.Append("団体名,");
            sb.Append("団体名フリガナ,");

            sb.Append("部署,");
            sb.Append("役職,");
            sb.Append("敬称,");

            sb.Append("郵便番号,");
            sb.Append("都道府県,");
            sb.Append("市区町村,");
            sb.Append("住所1,");
            sb.Append("住所2");

            return sb.ToString();
        }
    }
}
