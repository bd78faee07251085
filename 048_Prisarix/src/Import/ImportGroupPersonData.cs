/*
 * Checks a user-chosen CSV of group and person rows and then imports it through one Entity
 * Framework context. CheckGroupPersonCSV picks the file and records its path and last write time.
 * It then validates every data row and either reports all problems in a Notepad file or confirms
 * the data. ImportGroupPersonCSV always runs that check first, asks for confirmation, and
 * re-verifies that the file is unchanged and unlocked. It then reads the file again, adds group
 * and person entities row by row, and saves them all in one SaveChanges call.
 */
using System;
using System.Data.Entity;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using CsvHelper;
using CsvHelper.Configuration;
using Microsoft.Win32;

namespace Prisarix.Import
{
    class ImportGroupPersonData
    {
        /// <summary>
        /// Created once per instance and kept for its lifetime, so entities added by one import
        /// stay tracked until saved or detached; the catch block in ImportGroupPersonCSV relies on
        /// this.
        /// </summary>
        PrisarixEntities context = PrisarixEntities.Create();

        private string FilePath { get; set; }
        /// <summary>
        /// Stamp taken when the file is chosen for checking; ImportGroupPersonCSV compares it to
        /// the current stamp to refuse a file edited after validation.
        /// </summary>
        private DateTime FileLastWriteTime;
        private bool IsFileCheckedPass;

        /// <summary>
        /// Returns true only when a file was chosen, is not locked, every row could be mapped, and
        /// no row produced an error message; every failure path shows a message box before
        /// returning false.
        /// </summary>
        public bool CheckGroupPersonCSV()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.InitialDirectory == null)
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            openFileDialog.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            openFileDialog.FilterIndex = 2;
            if (openFileDialog.ShowDialog() != true) { return false; }
            FilePath = openFileDialog.FileName;
            openFileDialog.InitialDirectory = Directory.GetCurrentDirectory();
            // Taken right after selection and before any reading, so an edit made while the checks
            // or the later confirmation dialog are open will show up as a different stamp.
            FileLastWriteTime = File.GetLastWriteTime(FilePath);
            // Reset before any check so that a failed or cancelled run never leaves a pass flag
            // from an earlier file; it becomes true only on the success branch.
            IsFileCheckedPass = false;

            if (Utils.IsFileLocked(FilePath))
            {
                MessageBoxEx messageBox3 = new MessageBoxEx
                {
                    Message = "ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Button = MessageBoxButton.OK,
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                messageBox3.ShowDialog();
                return false;
            }

            // Called before the row loop because CheckGroupCategorys and CheckPersonCategorys run
            // per row, and GetCategoryList is read after the loop for the error report.
            AddContextOnImportGroupPerson.InitializeCategoryList();

            // InvariantCulture keeps parsing independent of the machine's regional settings;
            // values are read as raw fields here and their formats are judged by CheckUtils.
            CsvConfiguration csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture) { HasHeaderRecord = true };
            using (StreamReader sr = new StreamReader(FilePath, Utils.GetEncodingFromFile(FilePath)))
            {
                using (var csvReader = new CsvReader(sr, csvConfiguration, false))
                {
                    int iRow = 2;
                    StringBuilder messageError = new StringBuilder();

                    // CsvHelper needs one Read before ReadHeader can take the first record as the
                    // header; after that each Read in the loop moves to one data record.
                    csvReader.Read();
                    csvReader.ReadHeader();
                    while (csvReader.Read())
                    {
                        ImportGroupPerson xPerson;
                        // A mapping failure on any row stops the whole check at once, with no
                        // partial error report, unlike the field checks below, which only append
                        // messages and keep going.
                        try
                        {
                            xPerson = csvReader.GetRecord<ImportGroupPerson>();
                        }
                        catch (CsvHelper.MissingFieldException ex)
                        {
                            MessageBoxEx messageBox = new MessageBoxEx
                            {
                                Message = "必要な列がありません。列は省略できません。\r\n\r\nエラー内容:\r\n" + ex.Message,
                                Button = MessageBoxButton.OK,
                                Image = MessageBoxImage.Exclamation,
                                WindowStartupLocation = WindowStartupLocation.CenterOwner
                            };
                            messageBox.ShowDialog();
                            return false;
                        }
                        catch (Exception ex)
                        {
                            MessageBoxEx messageBox = new MessageBoxEx
                            {
                                Message = "エラーが発生しました。\r\n\r\nエラー内容:\r\n" + ex.Message,
                                Button = MessageBoxButton.OK,
                                Image = MessageBoxImage.Exclamation,
                                WindowStartupLocation = WindowStartupLocation.CenterOwner
                            };
                            messageBox.ShowDialog();
                            return false;
                        }

                        // The group columns are validated only on rows whose 団体有り is not the empty
                        // string; the person columns below are checked on every row.
                        if (xPerson.団体有り != "")
                        {
                            //団体分類
                            AddContextOnImportGroupPerson.CheckGroupCategorys(iRow, messageError, xPerson);

                            //チェックボックス
                            CheckUtils.CheckBool(iRow, messageError, xPerson.団体チェック1, "団体チェック1");
                            CheckUtils.CheckBool(iRow, messageError, xPerson.団体チェック2, "団体チェック2");
                            CheckUtils.CheckBool(iRow, messageError, xPerson.団体チェック3, "団体チェック3");
                            CheckUtils.CheckBool(iRow, messageError, xPerson.団体チェック4, "団体チェック4");
                            CheckUtils.CheckBool(iRow, messageError, xPerson.団体チェック5, "団体チェック5");

                            //日付型
                            CheckUtils.CheckDateTime(iRow, messageError, xPerson.団体日付1, "団体日付1");
                            CheckUtils.CheckDateTime(iRow, messageError, xPerson.団体日付2, "団体日付2");
                            CheckUtils.CheckDateTime(iRow, messageError, xPerson.団体日付3, "団体日付3");

                            //数値
                            CheckUtils.CheckDecimal(iRow, messageError, xPerson.団体数値1, "団体数値1");
                            CheckUtils.CheckDecimal(iRow, messageError, xPerson.団体数値2, "団体数値2");
                            CheckUtils.CheckDecimal(iRow, messageError, xPerson.団体数値3, "団体数値3");

                            //世帯or団体
                            string temp = xPerson.団体種別;
                            // Only these two exact literals pass, so an empty value or one with
                            // surrounding spaces is reported as an error on a group row.
                            if (!(temp == "世帯" || temp == "団体"))
                            {
                                messageError.Append(string.Format("{0}行：団体種別の「{1}」は、不適です。\r\n", iRow, temp));
                            }

                            //文字列
                            CheckUtils.CheckLength(iRow, messageError, xPerson.郵便番号, "郵便番号", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.都道府県, "都道府県", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.市区町村, "市区町村", 100);

                            CheckUtils.CheckLength(iRow, messageError, xPerson.連名1, "連名1", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.連名2, "連名2", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.連名3, "連名3", 50);

                            CheckUtils.CheckLength(iRow, messageError, xPerson.連名敬称1, "連名敬称1", 10);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.連名敬称2, "連名敬称2", 10);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.連名敬称3, "連名敬称3", 10);

                            CheckUtils.CheckLength(iRow, messageError, xPerson.TEL1, "TEL1", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.TEL2, "TEL2", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.携帯電話, "携帯電話", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.FAX, "FAX", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.敬称, "敬称", 10);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.団体名, "団体名", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.団体名フリガナ, "団体名フリガナ", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.代表姓名, "代表姓名", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.代表姓名フリガナ, "代表姓名フリガナ", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.部署, "部署", 50);
                            CheckUtils.CheckLength(iRow, messageError, xPerson.役職, "役職", 50);
                        }

                        //個人分類
                        AddContextOnImportGroupPerson.CheckPersonCategorys(iRow, messageError, xPerson);

                        //数値
                        CheckUtils.CheckInt(iRow, messageError, xPerson.個人順番, "個人順番");
                        CheckUtils.CheckInt(iRow, messageError, xPerson.個人誕生月, "個人誕生月");

                        //チェックボックス
                        CheckUtils.CheckBool(iRow, messageError, xPerson.個人チェック1, "個人チェック1");
                        CheckUtils.CheckBool(iRow, messageError, xPerson.個人チェック2, "個人チェック2");
                        CheckUtils.CheckBool(iRow, messageError, xPerson.個人チェック3, "個人チェック3");
                        CheckUtils.CheckBool(iRow, messageError, xPerson.個人チェック4, "個人チェック4");

                        //日付型
                        CheckUtils.CheckDateTime(iRow, messageError, xPerson.個人日付1, "個人日付1");
                        CheckUtils.CheckDateTime(iRow, messageError, xPerson.個人日付2, "個人日付2");
                        CheckUtils.CheckDateTime(iRow, messageError, xPerson.個人日付3, "個人日付3");
                        CheckUtils.CheckDateTime(iRow, messageError, xPerson.個人日付4, "個人日付4");
                        CheckUtils.CheckDateTime(iRow, messageError, xPerson.個人誕生日, "個人誕生日");

                        //数値
                        CheckUtils.CheckDecimal(iRow, messageError, xPerson.個人数値1, "個人数値1");
                        CheckUtils.CheckDecimal(iRow, messageError, xPerson.個人数値2, "個人数値2");
                        CheckUtils.CheckDecimal(iRow, messageError, xPerson.個人数値3, "個人数値3");
                        CheckUtils.CheckDecimal(iRow, messageError, xPerson.個人数値4, "個人数値4");

                        //文字列
                        CheckUtils.CheckLength(iRow, messageError, xPerson.姓, "姓", 50);
                        CheckUtils.CheckLength(iRow, messageError, xPerson.名, "名", 50);
                        CheckUtils.CheckLength(iRow, messageError, xPerson.姓フリガナ, "姓フリガナ", 50);
                        CheckUtils.CheckLength(iRow, messageError, xPerson.名フリガナ, "名フリガナ", 50);
                        CheckUtils.CheckLength(iRow, messageError, xPerson.性別, "性別", 10);
                        CheckUtils.CheckLength(iRow, messageError, xPerson.個人TEL1, "個人TEL1", 50);
                        CheckUtils.CheckLength(iRow, messageError, xPerson.個人携帯電話, "個人携帯電話", 50);
                        CheckUtils.CheckLength(iRow, messageError, xPerson.個人Email, "個人Email", 50);
                        CheckUtils.CheckLength(iRow, messageError, xPerson.個人URL, "個人URL", 50);

                        // Incremented only after a row has been fully checked, so every message
                        // for one record carries the same row number.
                        iRow++;
                    }
                    // Errors from all rows decide the outcome together; any single appended
                    // message makes the whole file fail.
                    if (messageError.ToString() != "")
                    {
                        MessageBoxEx messageBox3 = new MessageBoxEx
                        {
                            Message = "適合しないデータがあります。修正が必要です。",
                            Button = MessageBoxButton.OK,
                            Image = MessageBoxImage.Exclamation,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };
                        messageBox3.ShowDialog();

                        // The category list text is placed before the row errors in the report
                        // written below.
                        string categorys = AddContextOnImportGroupPerson.GetCategoryList();
                        //エラーメッセージ表示
                        string errorMessageFilePath = Path.GetTempFileName();
                        string errorMessage = string.Format("インポートを行うためには、データに修正が必要です。\r\n\r\n", FilePath) + categorys + messageError.ToString();

                        File.WriteAllText(errorMessageFilePath, errorMessage);
                        // Notepad is started without waiting on it, so the method returns false
                        // right away while the report stays open for the user.
                        System.Diagnostics.Process.Start("notepad.exe", errorMessageFilePath);
                        return false;
                    }
                    else
                    {
                        MessageBoxEx messageBox3 = new MessageBoxEx
                        {
                            Message = "データの整合性が確認できました。",
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };
                        messageBox3.ShowDialog();
                        IsFileCheckedPass = true;
                        return true;
                    }
                }
            }
        }

        /// <summary>
        /// Validation is never skipped: each call reopens the file dialog and runs the full check,
        /// and nothing is written unless that check passes and the user confirms.
        /// </summary>
        public void ImportGroupPersonCSV()
        {
            if (!this.CheckGroupPersonCSV())
            {
                return;
            }

            MessageBoxEx messageBox1 = new MessageBoxEx
            {
                Message = "データをインポートしますか？",
                Button = MessageBoxButton.OKCancel,
                Image = MessageBoxImage.Question,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            messageBox1.ShowDialog();
            if (messageBox1.Result == MessageBoxResult.Cancel)
            {
                return;
            }

            // A file that vanished after the confirmation ends the import without any message.
            if (!File.Exists(FilePath))
            {
                return;
            }
            // Guards the gap between validation and import; any change to the last write time
            // forces the user to check again instead of importing data that was not validated.
            if (FileLastWriteTime != File.GetLastWriteTime(FilePath))
            {
                MessageBoxEx messageBox3 = new MessageBoxEx
                {
                    Message = "ファイルが変更されています。再度、チェックして下さい。",
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                messageBox3.ShowDialog();
                return;
            }
            if (Utils.IsFileLocked(FilePath))
            {
                MessageBoxEx messageBox3 = new MessageBoxEx
                {
                    Message = "ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                messageBox3.ShowDialog();
                return;
            }

            try
            {
                // Loading Accounts also serves as the first database access; any exception here is
                // reported as a possible connection problem and stops the import before the file
                // is read again.
                context.Accounts.Load();
            }
            catch (Exception ex)
            {
                MessageBoxEx messageBox = new MessageBoxEx(
                    "エラーが発生しました。サーバーに接続されていない可能性があります。", ex.ToString(),
                    MessageBoxButton.OK, MessageBoxImage.Error, null);
                messageBox.ShowDialog();
                return;
            }

            CsvConfiguration csvConfiguration = new CsvConfiguration(CultureInfo.InvariantCulture) { HasHeaderRecord = true };
            // The file is read a second time; rows are not checked again here, as the matching
            // last write time stands for the validation done above.
            using (StreamReader sr = new StreamReader(FilePath, Utils.GetEncodingFromFile(FilePath)))
            {
                using (var csvReader = new CsvReader(sr, csvConfiguration, false))
                {
                    //カーソルを変更
                    Mouse.OverrideCursor = Cursors.Wait;

                    // One timestamp is taken for the whole import and passed to every group and
                    // person added, so all imported rows share it.
                    DateTime start = Utils.GetDateTimeNowShort();
                    // Continues after the highest existing 順番, or starts at 1 on an empty table;
                    // for example, with a current maximum of 12 the first CSV row gets 13.
                    int itemOrderPerson = context.People.Count() == 0 ? 1 : context.People.Max(x => x.順番) + 1;

                    csvReader.Read();
                    csvReader.ReadHeader();
                    // Declared outside the loop so it carries over: a row with an empty 団体有り
                    // attaches its person to the group from the most recent earlier group row, or
                    // to null if no group row has come yet.
                    Grp xGroup = null;
                    while (csvReader.Read())
                    {
                        var xPerson = csvReader.GetRecord<ImportGroupPerson>();
                        //団体
                        if (xPerson.団体有り != "")
                        {
                            xGroup = AddContextOnImportGroupPerson.AddGroupItem(start, xPerson, context);
                        }

                        //個人の追加
                        if (!string.IsNullOrEmpty(xPerson.姓) || !string.IsNullOrEmpty(xPerson.名))
                        {
                            AddContextOnImportGroupPerson.AddPersonItem(start, xPerson, itemOrderPerson, xGroup, context);
                        }

                        // Advanced for every row, whether or not a person was added, so rows
                        // without names leave gaps; for example, rows that add, skip, then add get
                        // 13 and 15.
                        itemOrderPerson++;
                    }
                    try
                    {
                        // Nothing reaches the database until this single SaveChanges. A failure
                        // here saves none of the rows, and the added entities are detached from
                        // the context.
                        context.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        // Because the context is a long-lived field, any Added entries left behind
                        // would be sent again by a later SaveChanges. ToList takes a snapshot
                        // first, so states can be changed while looping over them.
                        foreach (var entry in context.ChangeTracker.Entries().Where(x => x.State == EntityState.Added).ToList())
                        {
                            entry.State = EntityState.Detached;
                        }
                        MessageBoxEx messageBox3 = new MessageBoxEx
                        {
                            Message = "データベースに読み込んだデータを保存しようとした時に、エラーが発生しました。\r\n\r\n" + ex.Message,
                            Image = MessageBoxImage.Exclamation
                        };
                        messageBox3.ShowDialog();
                        return;
                    }
                    finally
                    {
                        //カーソルを元に戻す
                        Mouse.OverrideCursor = null;
                    }
                }
            }
            // Reached only when SaveChanges succeeded; the catch block returns before this point,
            // and the finally block has already restored the cursor on both paths.
            MessageBoxEx messageBox4 = new MessageBoxEx
            {
                Message = "インポートが終了しました。",
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            messageBox4.ShowDialog();
        }
    }
}
