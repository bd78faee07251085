/*
 * Imports 情報B rows from a user-chosen CSV file into the database in two passes. CheckInfoBCSV asks
 * for a file, rejects it if it is locked, and reads every data row into ImportInfoB. It gathers
 * each row's problems (length, boolean, date, decimal, integer, unknown group No, unknown category
 * name) into one report, and any problem opens that report in Notepad and stops. ImportInfoBCSV
 * runs the check again, asks for confirmation, makes sure the file has not been rewritten since
 * the check, probes the database, then rereads the file and stages one InfoB with a linked Hist
 * per row before a single SaveChanges. The static 未登録 lists are filled while rows are checked and
 * turned into a copy-ready list of unregistered category names.
 */
using CsvHelper;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Data.Entity;
using Microsoft.Win32;
using CsvHelper.Configuration;

namespace Prisarix.Import
{
    /// <summary>
    /// Holds the state shared by the check and import passes: the chosen path, its last-write time
    /// at check time, and one entity context reused for group lookups, the connection probe and the
    /// final save.
    /// </summary>
    class ImportInfoBData
    {
        /// <summary>
        /// These five static lists collect the category names that have no match, one per category
        /// column. They start as null, so InitializeCategoryList must run before
        /// CheckGroupCategorys. Otherwise Add on a null list throws NullReferenceException.
        /// </summary>
        public static List<string> 分類300未登録 { get; set; }
        public static List<string> 分類310未登録 { get; set; }
        public static List<string> 分類320未登録 { get; set; }
        public static List<string> 分類330未登録 { get; set; }
        public static List<string> 分類340未登録 { get; set; }

        /// <summary>
        /// Recorded when the file is checked. ImportInfoBCSV compares it with the file's current
        /// write time so that it does not import a file edited after it passed validation.
        /// </summary>
        private DateTime FileLastWriteTime;
        private bool IsFileCheckedPass;
        private string FilePath { get; set; }
        private PrisarixEntities context = PrisarixEntities.Create();

        /// <summary>
        /// Returns true only when the user picked a file, the file is not locked, every row maps
        /// onto ImportInfoB, and no row produced an error. Each early exit shows its own message
        /// box and returns false.
        /// </summary>
        public bool CheckInfoBCSV()
        {
            var ofd = new OpenFileDialog();
            if (ofd.InitialDirectory == null)
            {
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            ofd.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            // FilterIndex is 1-based, so 2 preselects the second filter pair, the CSV one.
            ofd.FilterIndex = 2;
            // ダイアログを表示する
            var dlgResult = ofd.ShowDialog();
            if (dlgResult != true)
                return false;
            FilePath = ofd.FileName;
            ofd.InitialDirectory = Directory.GetCurrentDirectory();
            // Captured right after selection, before any reading, so the time stored here is the
            // one later compared at import.
            FileLastWriteTime = File.GetLastWriteTime(FilePath);

            IsFileCheckedPass = false;

            //他のアプリケーションで使用されている可能性があった場合は、エラーメッセージを表示
            if (Utils.IsFileLocked(FilePath))
            {
                var msg = new MessageBoxEx
                {
                    Message = "ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Button = MessageBoxButton.OK,
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                msg.ShowDialog();
                return false;
            }


            // Resets the unregistered-name lists so that names from an earlier check do not appear
            // in this file's report.
            InitializeCategoryList();


            //CSVファイルのチェック
            var csvConfig = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true
            };
            // The stream's encoding comes from Utils.GetEncodingFromFile on the same path, and the
            // import pass opens the file the same way, so both passes decode the text identically.
            using (var sr = new StreamReader(FilePath, Utils.GetEncodingFromFile(FilePath)))
            using (var csv = new CsvReader(sr, csvConfig))
            {
                var lineNo = 2;
                var resultMessage = new StringBuilder();
                // The first Read loads the header row and ReadHeader registers its column names.
                // GetRecord then maps fields by those names onto the ImportInfoB properties.
                csv.Read();
                csv.ReadHeader();
                while (csv.Read())
                {
                    ImportInfoB record;
                    try
                    {
                        // A header column missing for any property raises MissingFieldException
                        // here. That case gets its own message saying columns cannot be left out,
                        // and any other mapping error falls to the general handler below. Either
                        // one ends the whole check on the first bad row, with no report written.
                        record = csv.GetRecord<ImportInfoB>();
                    }
                    catch (CsvHelper.MissingFieldException ex)
                    {
                        var msg = new MessageBoxEx
                        {
                            Message = "必要な列がありません。列は省略できません。\r\n\r\nエラー内容:\r\n" + ex.Message,
                            Button = MessageBoxButton.OK,
                            Image = MessageBoxImage.Exclamation,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };
                        msg.ShowDialog();
                        return false;
                    }
                    catch (Exception ex)
                    {
                        var msg = new MessageBoxEx
                        {
                            Message = "エラーが発生しました。\r\n\r\nエラー内容:\r\n" + ex.Message,
                            Button = MessageBoxButton.OK,
                            Image = MessageBoxImage.Exclamation,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };
                        msg.ShowDialog();
                        return false;

                    }

                    //No
                    CheckUtils.CheckLength(lineNo, resultMessage, record.No, "No", 50);
                    //Noは家団体にあるかどうかもチェック
                    if (context.Grps.Where(x => x.No == record.No).Count() == 0)
                    {
                        resultMessage.Append(string.Format("{0}行：Noの、「{1}」は、家団体のNoに一致しませんでした。\r\n", lineNo, record.No));
                    }

                    //その他
                    CheckGroupCategorys(lineNo, resultMessage, record);
                    // From here on every validator appends to the same StringBuilder instead of
                    // stopping. A row with several faults therefore produces several report lines,
                    // and checking goes on to later rows.
                    CheckUtils.CheckBool(lineNo, resultMessage, record.情報Bチェック1, "情報Bチェック1");
                    CheckUtils.CheckBool(lineNo, resultMessage, record.情報Bチェック2, "情報Bチェック2");
                    CheckUtils.CheckBool(lineNo, resultMessage, record.情報Bチェック3, "情報Bチェック3");
                    CheckUtils.CheckBool(lineNo, resultMessage, record.情報Bチェック4, "情報Bチェック4");
                                        
                    CheckUtils.CheckBool(lineNo, resultMessage, record.日付未設定, "日付未設定");
                    CheckUtils.CheckDateTime(lineNo, resultMessage, record.情報B日付1, "情報B日付1");
                    CheckUtils.CheckDateTime(lineNo, resultMessage, record.情報B日付2, "情報B日付2");
                    CheckUtils.CheckDateTime(lineNo, resultMessage, record.情報B日付3, "情報B日付3");
                    CheckUtils.CheckDateTime(lineNo, resultMessage, record.情報B日付4, "情報B日付4");

                    CheckUtils.CheckDecimal(lineNo, resultMessage, record.情報B数値1, "情報B数値1");
                    CheckUtils.CheckDecimal(lineNo, resultMessage, record.情報B数値2, "情報B数値2");
                    CheckUtils.CheckDecimal(lineNo, resultMessage, record.情報B数値3, "情報B数値3");
                    CheckUtils.CheckDecimal(lineNo, resultMessage, record.情報B数値4, "情報B数値4");

                    CheckUtils.CheckLength(lineNo, resultMessage, record.情報B名前, "情報B名前", 100);
                    
                    CheckUtils.CheckDateTime(lineNo, resultMessage, record.情報B作成日時, "情報B作成日時");
                    // Created time is required as well as well-formed, because the import parses
                    // it for CreatedAt with no empty-string guard.
                    if (record.情報B作成日時 == "")
                    {
                        resultMessage.Append(string.Format("{0}行：情報B作成日時は、空欄にできません。\r\n", lineNo));
                    }
                    CheckUtils.CheckDateTime(lineNo, resultMessage, record.情報B修正日時, "情報B修正日時");
                    CheckUtils.CheckLength(lineNo, resultMessage, record.情報B修正者, "情報B修正者", 50);
                    CheckUtils.CheckInt(lineNo, resultMessage, record.該当年, "該当年");

                    // Only successful rows reach here. A mapping failure returns before this, so
                    // lineNo stays in step with the file lines.
                    lineNo++;
                }

                // Any appended text means at least one row failed, and the import is blocked until
                // the file is corrected and checked again.
                if (resultMessage.ToString() != "")
                {
                    //エラーがあった場合、ファイルのテキスト化して表示
                    {
                        var msg = new MessageBoxEx
                        {
                            Message = "適合しないデータがあります。修正が必要です。",
                            Button = MessageBoxButton.OK,
                            Image = MessageBoxImage.Exclamation,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };
                        msg.ShowDialog();

                        // Must come after the row loop, since CheckGroupCategorys fills the lists
                        // while rows are read.
                        var list = GetCategoryList();

                        // The report goes into a new temporary file: a fixed heading, then the
                        // unregistered-name block from GetCategoryList, then the per-row messages.
                        // Notepad opens it so the user can copy the names and see each error.
                        var temp = Path.GetTempFileName();
                        var message = string.Format("インポートを行うためには、データに修正が必要です。\r\n\r\n", FilePath) + list + resultMessage.ToString();
                        File.WriteAllText(temp, message);
                        System.Diagnostics.Process.Start("notepad.exe", temp);
                        return false;
                    }
                }
                else
                {
                    //CSVファイルのチェック成功
                    var msg = new MessageBoxEx
                    {
                        Message = "データの整合性が確認できました。",
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };
                    msg.ShowDialog();
                    // The flag and the true result are set only on this branch, after every row
                    // passed every check.
                    IsFileCheckedPass = true;
                    return true;
                }
            }
        }

        /// <summary>
        /// Validation and import share one entry point. CheckInfoBCSV shows the file dialog and
        /// validates, and only a passing file goes on to the confirmation prompt and the write
        /// steps.
        /// </summary>
        public void ImportInfoBCSV()
        {
            if (CheckInfoBCSV() == false)
                return;


            var msg = new MessageBoxEx
            {
                Message = "情報Bのデータをインポートしますか？",
                Button = MessageBoxButton.OKCancel,
                Image = MessageBoxImage.Question,
                WindowStartupLocation = WindowStartupLocation.CenterOwner

            };
            msg.ShowDialog();

            //チェック結果が問題なし
            if (msg.Result == MessageBoxResult.Cancel)
            {
                return;
            }

            //ファイルがなかったらおしまい
            if (File.Exists(FilePath) == false)
                return;

            //ファイルが過去に確認したものと変わっていないか？
            if (FileLastWriteTime != File.GetLastWriteTime(FilePath))
            {
                var msg1 = new MessageBoxEx
                {
                    Message = "ファイルが変更されています。再度、チェックして下さい。",
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                msg1.ShowDialog();
                return;
            }

            //他のアプリケーションで使用されている可能性があった場合は、エラーメッセージを表示
            if (Utils.IsFileLocked(FilePath))
            {
                var msg1 = new MessageBoxEx
                {
                    Message = "ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                msg1.ShowDialog();
                return;
            }

            //サーバーに繋がっているかどうか
            try
            {
                // Loading Accounts serves as a connection test before any rows are staged. A
                // failure here stops the import before the file is read a second time.
                context.Accounts.Load();
            }
            catch (Exception ex)
            {
                var msg2 = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error, null);
                msg2.ShowDialog();
                return;
            }


            var csvConfig = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                HasHeaderRecord = true
            };
            using (var sr = new StreamReader(FilePath, Utils.GetEncodingFromFile(FilePath)))
            using (var csv = new CsvReader(sr, csvConfig))
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The row loop below assumes the rows already passed CheckInfoBCSV. Its parse
                // calls and category lookups have no error handling of their own and depend on
                // those checks having succeeded.
                var now = Utils.GetDateTimeNowShort();
                var lineNo = 2;
                var resultMessage = new StringBuilder();
                csv.Read();
                csv.ReadHeader();
                while (csv.Read())
                {

                    var record = csv.GetRecord<ImportInfoB>();

                    // Each call adds a new InfoB and Hist to the context without saving. All rows
                    // go to the database together in the single SaveChanges below.
                    AddInfoBItem(now, record);
                    lineNo++;
                }

                try
                {
                    context.SaveChanges();
                }
                catch (Exception ex)
                {
                    // When the save fails, every entity still marked Added is detached. Because
                    // this context instance is reused, a later SaveChanges would otherwise try to
                    // insert the rows of the failed batch again.
                    foreach (var entry in context.ChangeTracker.Entries().Where(x => x.State == EntityState.Added).ToList())
                    {
                        entry.State = EntityState.Detached;
                    }
                    var msg3 = new MessageBoxEx
                    {
                        Message = "データベースに読み込んだデータを保存しようとした時に、エラーが発生しました。\r\n\r\n" + ex.Message,
                        Image = MessageBoxImage.Exclamation
                    };
                    msg3.ShowDialog();
                    return;
                }
                finally
                {
                    // Runs on success and on failure of SaveChanges, so the wait cursor set before
                    // the row loop is cleared either way.
                    Mouse.OverrideCursor = null;
                }
            }

            var msg4 = new MessageBoxEx
            {
                Message = "インポートが終了しました。",
                WindowStartupLocation = WindowStartupLocation.CenterOwner

            };
            msg4.ShowDialog();

        }

        private InfoB AddInfoBItem(DateTime dt, ImportInfoB r)
        {
            // Takes the first group whose No equals the row's No. The check pass reported any row
            // without such a group.
            var GroupID = context.Grps.Where(x => x.No == r.No).FirstOrDefault();

            return AddInfoBItemWithGrp(r, context, GroupID);
        }

        // 情報Bのインポート処理
        public static InfoB AddInfoBItemWithGrp(ImportInfoB r, PrisarixEntities context, Grp gp)
        {
            // Category IDs are found by name in CategoryLists, and the parse calls assume text
            // that the check pass validated. Empty date and number fields become null. Is日付未設定 is
            // set from whether 情報B日付1 is empty, not from the 日付未設定 column.
            int GroupID = gp.ID;
            var infoB = new InfoB
            {
                GroupID = GroupID,
                Category300ID = CategoryLists.Category300List.Where(x => x.名前 == r.分類300).FirstOrDefault().ID,
                Category310ID = CategoryLists.Category310List.Where(x => x.名前 == r.分類310).FirstOrDefault().ID,
                Category320ID = CategoryLists.Category320List.Where(x => x.名前 == r.分類320).FirstOrDefault().ID,
                Category330ID = CategoryLists.Category330List.Where(x => x.名前 == r.分類330).FirstOrDefault().ID,
                Category340ID = CategoryLists.Category340List.Where(x => x.名前 == r.分類340).FirstOrDefault().ID,
                該当年 = int.Parse(r.該当年),
                情報Bチェック1 = CheckUtils.GetBool(r.情報Bチェック1),
                情報Bチェック2 = CheckUtils.GetBool(r.情報Bチェック2),
                情報Bチェック3 = CheckUtils.GetBool(r.情報Bチェック3),
                情報Bチェック4 = CheckUtils.GetBool(r.情報Bチェック4),
                情報Bテキスト1 = r.情報Bテキスト1,
                情報Bテキスト2 = r.情報Bテキスト2,
                情報Bテキスト3 = r.情報Bテキスト3,
                情報Bテキスト4 = r.情報Bテキスト4,
                情報Bテキスト5 = r.情報Bテキスト5,
                情報Bテキスト6 = r.情報Bテキスト6,
                情報B日付1 = r.情報B日付1 != "" ? DateTime.Parse(r.情報B日付1) as DateTime? : null,
                情報B日付2 = r.情報B日付2 != "" ? DateTime.Parse(r.情報B日付2) as DateTime? : null,
                情報B日付3 = r.情報B日付3 != "" ? DateTime.Parse(r.情報B日付3) as DateTime? : null,
                情報B日付4 = r.情報B日付4 != "" ? DateTime.Parse(r.情報B日付4) as DateTime? : null,
                情報B数値1 = r.情報B数値1 != "" ? decimal.Parse(r.情報B数値1) as decimal? : null,
                情報B数値2 = r.情報B数値2 != "" ? decimal.Parse(r.情報B数値2) as decimal? : null,
                情報B数値3 = r.情報B数値3 != "" ? decimal.Parse(r.情報B数値3) as decimal? : null,
                情報B数値4 = r.情報B数値4 != "" ? decimal.Parse(r.情報B数値4) as decimal? : null,
                Is日付未設定 = r.情報B日付1 == "",
                情報B名前 = r.情報B名前,
                CreatedAt = DateTime.Parse(r.情報B作成日時),
                CreatedBy = r.情報B作成者,
                UpdatedAt = DateTime.Parse(r.情報B修正日時),
                UpdatedBy = r.情報B修正者,
            };

            // HIストを作成します
            var hist = new Hist()
            {
                GroupID = GroupID,
                IsInfoB = true,
                修正者 = infoB.UpdatedBy,
                Date = infoB.情報B日付1 == null ? infoB.CreatedAt : infoB.情報B日付1,
                Is履歴表示除外 = false,
                Is日付未設定 = (infoB.情報B日付1 == null),
                UpdatedBy = infoB.UpdatedBy,
                UpdatedAt = infoB.UpdatedAt,
                CreatedBy = infoB.CreatedBy,
                CreatedAt = infoB.CreatedAt,
                修正日時 = infoB.UpdatedAt,
            };

            // Overwrites the false set in the initializer. The history entry is hidden when any of
            // the five chosen categories carries the exclusion flag. For example, flags false,
            // false, true, false, false combine with | to give true. The | operator evaluates all
            // five lookups.
            hist.Is履歴表示除外  = CategoryLists.Category300List.Where(x => x.ID == infoB.Category300ID).FirstOrDefault().Is履歴表示除外 |
                                   CategoryLists.Category310List.Where(x => x.ID == infoB.Category310ID).FirstOrDefault().Is履歴表示除外 |
                                   CategoryLists.Category320List.Where(x => x.ID == infoB.Category320ID).FirstOrDefault().Is履歴表示除外 |
                                   CategoryLists.Category330List.Where(x => x.ID == infoB.Category330ID).FirstOrDefault().Is履歴表示除外 |
                                   CategoryLists.Category340List.Where(x => x.ID == infoB.Category340ID).FirstOrDefault().Is履歴表示除外;

            // Setting the navigation property is enough to link the history entry: adding the
            // InfoB to the context also stages the Hist it references.
            infoB.Hist = hist;
            context.InfoBs.Add(infoB);
            return infoB;
        }


        /// <summary>
        /// Replaces the lists with new empty instances rather than clearing them. Callers must
        /// invoke it before CheckGroupCategorys.
        /// </summary>
        public static void InitializeCategoryList()
        {
            分類300未登録 = new List<string>();
            分類310未登録 = new List<string>();
            分類320未登録 = new List<string>();
            分類330未登録 = new List<string>();
            分類340未登録 = new List<string>();

        }

        /// <summary>
        /// Builds one block per category that has unregistered names, each a heading followed by
        /// the distinct names, one per line. When at least one block exists, a single instruction
        /// line is put in front. For example, 分類310 names "A", "B", "A" yield a 分類310 heading
        /// followed by "A" and "B". With no names anywhere the result is an empty string, and the
        /// Notepad report then starts straight with the row errors.
        /// </summary>
        public static string GetCategoryList()
        {
            var r = "";
            r += 分類300未登録.Count() == 0 ? "" : "■分類300に登録されていない用語\r\n" + string.Join("\r\n", 分類300未登録.Distinct()) + "\r\n\r\n";
            r += 分類310未登録.Count() == 0 ? "" : "■分類310に登録されていない用語\r\n" + string.Join("\r\n", 分類310未登録.Distinct()) + "\r\n\r\n";
            r += 分類320未登録.Count() == 0 ? "" : "■分類320に登録されていない用語\r\n" + string.Join("\r\n", 分類320未登録.Distinct()) + "\r\n\r\n";
            r += 分類330未登録.Count() == 0 ? "" : "■分類330に登録されていない用語\r\n" + string.Join("\r\n", 分類330未登録.Distinct()) + "\r\n\r\n";
            r += 分類340未登録.Count() == 0 ? "" : "■分類340に登録されていない用語\r\n" + string.Join("\r\n", 分類340未登録.Distinct()) + "\r\n\r\n";
            r = r == "" ? "" : "■登録されていない用語は、分類設定で、まとめて登録できます。コピーして貼付します。\r\n" + r + "\r\n\r\n";

            return r;
        }

        /// <summary>
        /// For each of the five category columns whose name is not found, appends a row message and
        /// records the name for GetCategoryList. A name that fails on several rows is recorded each
        /// time and deduplicated only when the list is printed.
        /// </summary>
        public static void CheckGroupCategorys(int rowNo, StringBuilder resultMessage, ImportInfoB record)
        {
            if (IsCategory300Containes(record) == false)
            {
                resultMessage.Append(string.Format("{0}行：分類300の「{1}」は、データベースにありません。\r\n", rowNo, record.分類300));
                分類300未登録.Add(record.分類300);
            }
            if (IsCategory310Containes(record) == false)
            {
                resultMessage.Append(string.Format("{0}行：分類310の「{1}」は、データベースにありません。\r\n", rowNo, record.分類310));
                分類310未登録.Add(record.分類310);
            }
            if (IsCategory320Containes(record) == false)
            {
                resultMessage.Append(string.Format("{0}行：分類320の「{1}」は、データベースにありません。\r\n", rowNo, record.分類320));
                分類320未登録.Add(record.分類320);
            }
            if (IsCategory330Containes(record) == false)
            {
                resultMessage.Append(string.Format("{0}行：分類330の「{1}」は、データベースにありません。\r\n", rowNo, record.分類330));
                分類330未登録.Add(record.分類330);
            }
            if (IsCategory340Containes(record) == false)
            {
                resultMessage.Append(string.Format("{0}行：分類340の「{1}」は、データベースにありません。\r\n", rowNo, record.分類340));
                分類340未登録.Add(record.分類340);
            }
        }

        /// <summary>
        /// Matches exact, case-sensitive string equality of the name. An empty cell matches only a
        /// category whose 名前 is itself empty.
        /// </summary>
        private static bool IsCategory300Containes(ImportInfoB record)
        {
            return CategoryLists.Category300List.Any(x => x.名前 == record.分類300);
        }

        private static bool IsCategory310Containes(ImportInfoB record)
        {
            return CategoryLists.Category310List.Any(x => x.名前 == record.分類310);
        }
        private static bool IsCategory320Containes(ImportInfoB record)
        {
            return CategoryLists.Category320List.Any(x => x.名前 == record.分類320);
        }
        private static bool IsCategory330Containes(ImportInfoB record)
        {
            return CategoryLists.Category330List.Any(x => x.名前 == record.分類330);
        }
        private static bool IsCategory340Containes(ImportInfoB record)
        {
            return CategoryLists.Category340List.Any(x => x.名前 == record.分類340);
        }
    }


    /// <summary>
    /// One CSV data row as text. Property names are the expected header names, since CsvHelper maps
    /// by header. Each property defaults to an empty string, so the validators and the != "" tests
    /// in the import compare against text rather than null.
    /// </summary>
    public class ImportInfoB
    {
        public string 連番 { get; set; } = "";
        public string 情報B名前 { get; set; } = "";
        public string 分類300 { get; set; } = "";
        public string 分類310 { get; set; } = "";
        public string 分類320 { get; set; } = "";
        public string 分類330 { get; set; } = "";
        public string 分類340 { get; set; } = "";
        public string 日付未設定 { get; set; } = "";
        public string 該当年 { get; set; } = "";
        public string 情報Bチェック1 { get; set; } = "";
        public string 情報Bチェック2 { get; set; } = "";
        public string 情報Bチェック3 { get; set; } = "";
        public string 情報Bチェック4 { get; set; } = "";
        public string 情報B日付1 { get; set; } = "";
        public string 情報B日付2 { get; set; } = "";
        public string 情報B日付3 { get; set; } = "";
        public string 情報B日付4 { get; set; } = "";
        public string 情報B数値1 { get; set; } = "";
        public string 情報B数値2 { get; set; } = "";
        public string 情報B数値3 { get; set; } = "";
        public string 情報B数値4 { get; set; } = "";
        public string 情報Bテキスト1 { get; set; } = "";
        public string 情報Bテキスト2 { get; set; } = "";
        public string 情報Bテキスト3 { get; set; } = "";
        public string 情報Bテキスト4 { get; set; } = "";
        public string 情報Bテキスト5 { get; set; } = "";
        public string 情報Bテキスト6 { get; set; } = "";
        public string 情報B作成日時 { get; set; } = "";
        public string 情報B作成者 { get; set; } = "";
        public string 情報B修正日時 { get; set; } = "";
        public string 情報B修正者 { get; set; } = "";
        public string No { get; set; } = "";
    }
}
