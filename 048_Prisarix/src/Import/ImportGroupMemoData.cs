/*
 * Imports group memos from a CSV file in two stages through WPF dialogs. CheckGroupMemoCSV has the
 * user pick a file, reads every row and gathers all validation errors into one text that it opens
 * in Notepad. ImportGroupMemoCSV reruns that check, asks for confirmation and refuses a file whose
 * last-write time differs from the one recorded during the check. It then reads the rows again,
 * adds each one as a GroupMemo through AddContextOnImportGroupMemo and stores them all with a
 * single SaveChanges. Both stages share the instance's one context.
 */
using CsvHelper.Configuration;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.IO;
using CsvHelper;
using System.Windows.Controls;
using System.Data.Entity;
using Microsoft.Win32;

namespace Prisarix.Import
{
    class ImportGroupMemoData
    {
        /// <summary>
        /// Created with the instance and reused by both stages; after a failed save, added entries
        /// are detached so a later save on this instance does not carry them.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();

        /// <summary>
        /// Recorded during the check and compared in ImportGroupMemoCSV to detect edits made
        /// between check and import.
        /// </summary>
        private DateTime FileLastWriteTime;
        private bool IsFileCheckedPass;
        private string FilePath { get; set; }

        public bool CheckGroupMemoCSV()
        {
            var ofd = new OpenFileDialog();
            if (ofd.InitialDirectory == null) ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ofd.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            // FilterIndex is 1-based, so 2 selects the CSV filter.
            ofd.FilterIndex = 2;
            var res = ofd.ShowDialog();
            // ShowDialog returns null or false when the user cancels or closes the dialog.
            if (res != true) return false;
            FilePath = ofd.FileName;
            ofd.InitialDirectory = Directory.GetCurrentDirectory();
            FileLastWriteTime = File.GetLastWriteTime(FilePath);
            IsFileCheckedPass = false;
            // Checked before opening the file so that a file held by another program produces a
            // message rather than an IO exception.
            if (Utils.IsFileLocked(FilePath))
            {
                var meb = new MessageBoxEx
                {
                    Message = "ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Button = MessageBoxButton.OK,
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                meb.ShowDialog();
                return false;
            }
            // Clears names left over from an earlier check so the report lists only this file's
            // unknown categories.
            AddContextOnImportGroupMemo.InitializeCategoryList();

            var config = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true
            };
            // The encoding is detected from the file rather than fixed, so files in different
            // encodings can be read.
            using (var sr = new StreamReader(FilePath, Utils.GetEncodingFromFile(FilePath)))
            {
                using (var csvr = new CsvReader(sr, config, false))
                {
                    int i = 2;
                    var resultMessage = new StringBuilder();

                    // The first Read moves to the header row, and ReadHeader registers its names
                    // so that GetRecord maps columns by header.
                    csvr.Read();
                    csvr.ReadHeader();
                    while (csvr.Read())
                    {
                        ImportGroupMemo record;
                        try
                        {
                            // A missing column raises MissingFieldException; any other read error
                            // aborts the whole check with its message.
                            record = csvr.GetRecord<ImportGroupMemo>();
                        }
                        catch (CsvHelper.MissingFieldException ex)
                        {
                            var meb = new MessageBoxEx
                            {
                                Message = $"必要な列がありません。列は省略できません。\r\n\r\nエラー内容:\r\n{ex.Message}",
                                Button = MessageBoxButton.OK,
                                Image = MessageBoxImage.Exclamation,
                                WindowStartupLocation = WindowStartupLocation.CenterOwner
                            };
                            meb.ShowDialog();
                            return false;
                        }
                        catch (Exception ex)
                        {
                            var meb = new MessageBoxEx
                            {
                                Message = $"エラーが発生しました。\r\n\r\nエラー内容:\r\n{ex.Message}",
                                Button = MessageBoxButton.OK,
                                Image = MessageBoxImage.Exclamation,
                                WindowStartupLocation = WindowStartupLocation.CenterOwner
                            };
                            meb.ShowDialog();
                            return false;
                        }

                        // The checks only append messages and never stop, so a single pass reports
                        // every problem in every row.
                        CheckUtils.CheckLength(i, resultMessage, record.No, "No", 50);

                        // Queries the database once per row; no matching group means
                        // AddGroupMemoItem would find no group later.
                        if (context.Grps.Where(x => x.No == record.No).Count() == 0)
                        {
                            resultMessage.Append($"{i}行：Noの、「{record.No }」は、家団体のNoに一致しませんでした。\r\n");
                        }

                        AddContextOnImportGroupMemo.CheckGroupCategorys(i, resultMessage, record);

                        CheckUtils.CheckDateTime(i, resultMessage, record.団体メモ日付1, "団体メモ日付1");
                        CheckUtils.CheckLength(i, resultMessage, record.団体メモ名前, "団体メモ名前", 100);
                        CheckUtils.CheckDateTime(i, resultMessage, record.団体メモ作成日時, "団体メモ作成日時");
                        // Required because AddGroupMemoItemWithGrp parses the creation time
                        // without handling an empty value.
                        if (record.団体メモ作成日時 == "")
                        {
                            resultMessage.Append($"{i}行：団体メモ作成日時は、空欄にできません。\r\n");
                        }
                        CheckUtils.CheckLength(i, resultMessage, record.団体メモ作成者, "団体メモ作成者", 50);
                        CheckUtils.CheckDateTime(i, resultMessage, record.団体メモ修正日時, "団体メモ修正日時");
                        CheckUtils.CheckLength(i, resultMessage, record.団体メモ修正者, "団体メモ修正者", 50);

                        i++;
                    }
                    // Any message blocks the import; the report, with the category list first and
                    // then row errors, is written to a temp file and opened in Notepad.
                    if (resultMessage.ToString() != "")
                    {
                        var meb = new MessageBoxEx
                        {
                            Message = "適合しないデータがあります。修正が必要です。",
                            Button = MessageBoxButton.OK,
                            Image = MessageBoxImage.Exclamation,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };
                        meb.ShowDialog();
                        var Category400ListString = AddContextOnImportGroupMemo.GetCategoryList();

                        var fileName = System.IO.Path.GetTempFileName();
                        var message = $"インポートを行うためには、データに修正が必要です。\r\n\r\n" +
                            Category400ListString + resultMessage.ToString();
                        File.WriteAllText(fileName, message);
                        System.Diagnostics.Process.Start("notepad.exe", fileName);
                        return false;
                    }
                    var meb2 = new MessageBoxEx
                    {
                        Message = "データの整合性が確認できました。",
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                    meb2.ShowDialog();
                    IsFileCheckedPass = true;
                    return true;
                }
            }
        }

        public void ImportGroupMemoCSV()
        {
            // Validation reruns on every import, so the rows stored are checked in the same call.
            if (!CheckGroupMemoCSV()) return;
            var meb = new MessageBoxEx
            {
                Message = "団体メモのデータをインポートしますか？",
                Button = MessageBoxButton.OKCancel,
                Image = MessageBoxImage.Question,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            meb.ShowDialog();
            if (meb.Result == MessageBoxResult.Cancel) return;
            if (!File.Exists(FilePath)) return;
            // A changed timestamp means the rows may differ from the validated ones, so the user
            // must check again.
            if (FileLastWriteTime != File.GetLastWriteTime(FilePath))
            {
                var meb2 = new MessageBoxEx
                {
                    Message = "ファイルが変更されています。再度、チェックして下さい。",
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                meb2.ShowDialog();
                return;
            }
            if (Utils.IsFileLocked(FilePath))
            {
                var meb2 = new MessageBoxEx
                {
                    Message = "ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                meb2.ShowDialog();
                return;
            }
            try
            {
                // Loading Accounts serves as a connection test before any rows are read; a failure
                // is reported as a possible server disconnection.
                context.Accounts.Load();
            }
            catch (Exception ex)
            {
                var meb2 = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。", ex.ToString(), MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                meb2.ShowDialog();
                return;
            }
            var config = new CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true
            };
            using (var sr = new StreamReader(FilePath, Utils.GetEncodingFromFile(FilePath)))
            {
                using (var csvr = new CsvReader(sr, config, false))
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    // One timestamp shared by every row of this import.
                    var dt = Utils.GetDateTimeNowShort();
                    int i = 2;
                    var resultMessage = new StringBuilder();

                    csvr.Read();
                    csvr.ReadHeader();
                    while (csvr.Read())
                    {
                        var rec = csvr.GetRecord<ImportGroupMemo>();

                        AddContextOnImportGroupMemo.AddGroupMemoItem(dt, rec, context);

                        i++;
                    }
                    try
                    {
                        // All rows are saved in a single SaveChanges, so a failure saves none of
                        // them. The unsaved memos are detached from the context after a failure.
                        context.SaveChanges();
                    }
                    catch (Exception ex)
                    {
                        // ToList takes a snapshot first, because changing entry states while
                        // enumerating the tracker would alter the collection being read.
                        foreach (var entry in context.ChangeTracker.Entries().Where(x => x.State == EntityState.Added).ToList())
                        {
                            entry.State = EntityState.Detached;
                        }
                        var mb = new MessageBoxEx
                        {
                            Message = $"データベースに読み込んだデータを保存しようとした時に、エラーが発生しました。\r\n\r\n{ex.Message}",
                            Image = MessageBoxImage.Exclamation
                        };
                        mb.ShowDialog();
                        return;
                    }
                    finally
                    {
                        // Runs after both the successful save and the early return from the catch,
                        // so the wait cursor is always cleared after the save attempt.
                        Mouse.OverrideCursor = null;
                    }
                }
            }
            // Reached only after SaveChanges succeeds.
            var meb3 = new MessageBoxEx
            {
                Message = "インポートが終了しました。",
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            meb3.ShowDialog();
        }
    }
}
