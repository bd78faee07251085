/*
 * Imports 情報A rows from a CSV file in two passes. CheckInfoACSV lets the user pick a file, reads
 * every row into ImportInfoA and runs field checks, gathering all messages into one report that
 * opens in Notepad when anything fails. ImportInfoACSV always runs that check first. It then
 * confirms with the user, checks that the file is unchanged and unlocked, probes the database, and
 * reads the file again, building an InfoA with an attached Hist for each row. It saves everything
 * with a single SaveChanges call. The instance's context and the file path and timestamp recorded
 * by the check link the two passes; the static 未登録 lists link CheckGroupCategorys to
 * GetCategoryList.
 */
using C1.WPF.DataGrid;
using CsvHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Prisarix.Import
{
    /// <summary>
    /// One instance keeps a single entity context, so entities added row by row stay tracked until
    /// ImportInfoACSV saves them.
    /// </summary>
    class ImportInfoAData
    {
        /// <summary>
        /// Used for Grps lookups in both passes, for the InfoAs adds and for SaveChanges. It
        /// outlives a single import, which is why failed adds are detached afterwards.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();

        /// <summary>
        /// Recorded when the check chooses the file. The import compares it with the current value
        /// to detect edits made after validation.
        /// </summary>
        private DateTime FileLastWriteTime;
        /// <summary>
        /// Reset to false at the start of each check and set to true only when every row passes.
        /// </summary>
        private bool IsFileCheckedPass = false;

        /// <summary>
        /// Remains null until a file has been chosen in the dialog.
        /// </summary>
        private string FilePath { get; set; } = null;

        // -------------------------------------------------
        // 情報Aをインポートする

        /// <summary>
        /// CSVファイルを選択し、情報Aテーブルにインポートできるかチェックする
        /// </summary>
        public bool CheckInfoACSV()
        {
            var ofd = new Microsoft.Win32.OpenFileDialog();

            // Falls back to the user's Documents folder as the starting directory.
            if (ofd.InitialDirectory == null)
            {
                ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            ofd.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            // FilterIndex is 1-based, so 2 preselects the "CSV ファイル" filter.
            ofd.FilterIndex = 2;

            // ShowDialog returns bool?, so comparing with true treats both cancel (false) and null
            // as "no file chosen".
            if(ofd.ShowDialog() != true)
            {
                return false;
            }

            FilePath = ofd.FileName;
            ofd.InitialDirectory = Directory.GetCurrentDirectory();
            // Timestamp taken before any reading; ImportInfoACSV refuses to import if it differs
            // later.
            FileLastWriteTime = File.GetLastWriteTime(FilePath);
            IsFileCheckedPass = false;

            if (Utils.IsFileLocked(FilePath))
            {
                var mbx = new MessageBoxEx
                {
                    Message = $"ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Button = MessageBoxButton.OK,
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };

                mbx.ShowDialog();
                return false;
            }

            // Must run before the first CheckGroupCategorys call, because the lists start as null
            // and would still hold unknown names from an earlier check.
            InitializeCategoryList();

            var csvConfig = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
            {
                // ヘッダーありのファイルの場合に指定します
                HasHeaderRecord = true,
            };

            using (var stream = new StreamReader(FilePath, Utils.GetEncodingFromFile(FilePath)))
            using (var csvReader = new CsvReader(stream, csvConfig))
            {

                var rowNo = 2; // 行番号（エラー表示に）
                var resultMessage = new StringBuilder();

                // Readメソッドで、1レコードずつ読み込む
                // Readで1レコード読み込んだら、GetRecordでブッキングします
                csvReader.Read();
                // The first Read loads row 1 and ReadHeader treats it as the header, so GetRecord
                // matches columns to ImportInfoA properties by header name.
                csvReader.ReadHeader();    // ヘッダーあるかないかにかかわらず実行。HasHeaderRecordの設定が優先される

                while (csvReader.Read())
                {
                    ImportInfoA record;

                    try
                    {
                        // A row that cannot be mapped ends the whole check at once with a message
                        // box. Errors of this kind are not collected into the report.
                        record = csvReader.GetRecord<ImportInfoA>();
                    }
                    catch (CsvHelper.MissingFieldException ex)
                    {
                        var mbx = new MessageBoxEx
                        {
                            Message = $"必要な列がありません。列は省略できません。\r\n\r\nエラー内容:\r\n{ex.Message}",
                            Button = MessageBoxButton.OK,
                            Image = MessageBoxImage.Exclamation,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };

                        mbx.ShowDialog();
                        return false;
                    }
                    catch (Exception ex)
                    {
                        var mbx = new MessageBoxEx
                        {
                            Message = $"エラーが発生しました。\r\n\r\nエラー内容:\r\n{ex.Message}",
                            Button = MessageBoxButton.OK,
                            Image = MessageBoxImage.Exclamation,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        };

                        mbx.ShowDialog();
                        return false;
                    }

                    // The per-row query means each CSV line costs one database round trip. A No
                    // with no Grps row is reported here because the import dereferences the group
                    // it finds.
                    CheckUtils.CheckLength(rowNo, resultMessage, record.No, "No", 50);   // Noは家団体で使用。50文字
                    if(context.Grps.Where(x => x.No == record.No).Count() == 0)
                    {
                        resultMessage.Append($"{rowNo}行：Noの、「{record.No}」は、家団体のNoに一致しませんでした。\r\n");
                    }

                    // Also records unknown category names in the static lists for the category
                    // section of the report.
                    CheckGroupCategorys(rowNo, resultMessage, record);
                    CheckUtils.CheckBool(rowNo, resultMessage, record.情報Aチェック1, "情報Aチェック1");
                    CheckUtils.CheckBool(rowNo, resultMessage, record.情報Aチェック2, "情報Aチェック2");
                    CheckUtils.CheckBool(rowNo, resultMessage, record.情報Aチェック3, "情報Aチェック3");
                    CheckUtils.CheckBool(rowNo, resultMessage, record.情報Aチェック4, "情報Aチェック4");
                    CheckUtils.CheckBool(rowNo, resultMessage, record.日付未設定, "日付未設定");
                    CheckUtils.CheckDateTime(rowNo, resultMessage, record.情報A日付1, "情報A日付1");
                    CheckUtils.CheckDateTime(rowNo, resultMessage, record.情報A日付2, "情報A日付2");
                    CheckUtils.CheckDateTime(rowNo, resultMessage, record.情報A日付3, "情報A日付3");
                    CheckUtils.CheckDateTime(rowNo, resultMessage, record.情報A日付4, "情報A日付4");
                    CheckUtils.CheckDecimal(rowNo, resultMessage, record.情報A数値1, "情報A数値1");
                    CheckUtils.CheckDecimal(rowNo, resultMessage, record.情報A数値2, "情報A数値2");
                    CheckUtils.CheckDecimal(rowNo, resultMessage, record.情報A数値3, "情報A数値3");
                    CheckUtils.CheckDecimal(rowNo, resultMessage, record.情報A数値4, "情報A数値4");
                    CheckUtils.CheckLength(rowNo, resultMessage, record.情報A名前, "情報A名前", 100);  // 100文字
                    CheckUtils.CheckDateTime(rowNo, resultMessage, record.情報A作成日時, "情報A作成日時");
                    // The import parses 作成日時 unconditionally with DateTime.Parse, so an empty
                    // value has to be rejected here as well.
                    if (record.情報A作成日時 == "")
                    {
                        resultMessage.Append($"{rowNo}行：情報A作成日時は、空欄にできません。\r\n");
                    }
                    CheckUtils.CheckDateTime(rowNo, resultMessage, record.情報A修正日時, "情報A修正日時");
                    CheckUtils.CheckLength(rowNo, resultMessage, record.情報A修正者, "情報A修正者", 50);   // 50文字
                    // The import converts 該当年 with int.Parse, so this check is what keeps that
                    // conversion from failing.
                    CheckUtils.CheckInt(rowNo, resultMessage, record.該当年, "該当年");

                    // Advances only after a row has been parsed and checked, so the reported line
                    // numbers track the file rows.
                    rowNo++;
                }

                // All rows are checked before anything is reported, so a single report lists every
                // problem in the file.
                if (resultMessage.ToString() != "")
                {
                    var mbx = new MessageBoxEx
                    {
                        Message = $"適合しないデータがあります。修正が必要です。",
                        Button = MessageBoxButton.OK,
                        Image = MessageBoxImage.Exclamation,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };

                    mbx.ShowDialog();

                    // The report begins with the category block (empty when every name is known),
                    // followed by the per-row messages.
                    string msg = GetCategoryList();

                    // GetTempFileName creates an empty temp file, and WriteAllText replaces its
                    // content. Notepad is started without waiting, and the method returns false
                    // straight away.
                    string TempFilePath = Path.GetTempFileName();
                    string TempFileText = $"インポートを行うためには、データに修正が必要です。\r\n\r\n" + msg + resultMessage.ToString();
                    File.WriteAllText(TempFilePath, TempFileText);
                    System.Diagnostics.Process.Start("notepad.exe", TempFilePath);
                    return false;
                }
                else
                {
                    var mbx = new MessageBoxEx
                    {
                        Message = $"データの整合性が確認できました。",
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    };

                    mbx.ShowDialog();
                    // A successful check leaves FilePath and FileLastWriteTime set for
                    // ImportInfoACSV to use.
                    IsFileCheckedPass = true;
                    return true;
                }
            }
        }

        /// <summary>
        /// Every import begins with a fresh file selection and a full check. Nothing is written
        /// unless every row passed and the file is still unchanged and unlocked at save time.
        /// </summary>
        public void ImportInfoACSV()
        {
            if (!CheckInfoACSV()) return;

            var mbx = new MessageBoxEx
            {
                Message = $"情報Aのデータをインポートしますか？",
                Button = MessageBoxButton.OKCancel,
                Image = MessageBoxImage.Question,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            mbx.ShowDialog();

            // Any result other than Cancel carries on with the import.
            if (mbx.Result == MessageBoxResult.Cancel) return;

            // If the file was deleted after the check, the method returns without a message.
            if (!File.Exists(FilePath)) return;

            // Rows are not validated again during the import, so any change to the file after the
            // check means it must be checked again.
            if (FileLastWriteTime != File.GetLastWriteTime(FilePath))
            {
                var mbx1 = new MessageBoxEx
                {
                    Message = $"ファイルが変更されています。再度、チェックして下さい。",
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };

                mbx1.ShowDialog();
                return;
            }

            if (Utils.IsFileLocked(FilePath))
            {
                var mbx1 = new MessageBoxEx
                {
                    Message = $"ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Image = MessageBoxImage.Exclamation,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };

                mbx1.ShowDialog();
                return;
            }

            var csvConfig = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
            {
                // ヘッダーありのファイルの場合に指定します
                HasHeaderRecord = true,
            };

            try
            {
                // Loading Accounts only serves as a connectivity probe before any rows are read or
                // any entities are added.
                context.Accounts.Load();  // データベース接続をチェック
            }
            catch (Exception ex)
            {
                var mbx2 = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。", ex.ToString());
                mbx2.ShowDialog();
                return;
            }

            using (var stream = new StreamReader(FilePath, Utils.GetEncodingFromFile(FilePath)))
            using (var csvReader = new CsvReader(stream, csvConfig))
            {
                // Wait cursor for reading and saving; the finally block around SaveChanges
                // restores it.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                DateTime dt = Utils.GetDateTimeNowShort();
                int rowNo = 2;
                var resultMessage = new StringBuilder();

                // Readメソッドで、1レコードずつ読み込む
                // Readで1レコード読み込んだら、GetRecordでブッキングします
                csvReader.Read();
                csvReader.ReadHeader();    // ヘッダーあるかないかにかかわらず実行。HasHeaderRecordの設定が優先される

                while (csvReader.Read())
                {
                    // No error handling here, because the same unchanged file has just parsed
                    // without errors during the check.
                    ImportInfoA record = csvReader.GetRecord<ImportInfoA>();

                    // Only adds entities to the context; nothing reaches the database until
                    // SaveChanges below.
                    AddInfoAItem(dt, record);

                    rowNo++;
                }

                try
                {
                    // A single SaveChanges writes every row, and Entity Framework runs it as one
                    // transaction, so a failure stores none of them.
                    context.SaveChanges();
                }
                catch (Exception ex)
                {
                    // Detaches every entity still marked Added, so the long-lived context does not
                    // send them again with the next import. ToList copies the entries first
                    // because changing their state while enumerating the tracker would be unsafe.
                    foreach (var entry in context.ChangeTracker.Entries().Where(x => x.State == EntityState.Added).ToList())
                    {
                        entry.State = EntityState.Detached;
                    }
                    var mbx1 = new MessageBoxEx
                    {
                        Message = $"データベースに読み込んだデータを保存しようとした時に、エラーが発生しました。\r\n\r\n{ex.Message}",
                        Image = MessageBoxImage.Exclamation
                    };

                    mbx1.ShowDialog();
                    return;
                }
                finally { Mouse.OverrideCursor = null; }
            }

            var mbx3 = new MessageBoxEx
            {
                Message = $"インポートが終了しました。",
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            mbx3.ShowDialog();

        }

        /// <summary>
        /// Finds the group by No. The check has already confirmed that a matching Grps row exists.
        /// </summary>
        private InfoA AddInfoAItem(DateTime dt, ImportInfoA r)
        {
            var grp = context.Grps.Where(x => x.No == r.No).FirstOrDefault();
            return AddInfoAItemWithGrp(r, context, grp);
        }
        /// <summary>
        /// Builds one InfoA and its Hist from a checked row and adds it to the given context.
        /// Callers must pass a non-null group and category names that exist in CategoryLists.
        /// </summary>
        public static InfoA AddInfoAItemWithGrp(ImportInfoA r, PrisarixEntities context, Grp gp)
        {
            var grpId = gp.ID;

            InfoA ia = new InfoA();
            ia.GroupID = grpId;
            // Maps each category name to the ID of the first entry with that 名前, so duplicate
            // names resolve to the earliest entry in the list.
            ia.Category200ID = CategoryLists.Category200List.Where(x => x.名前 == r.分類200).FirstOrDefault().ID;
            ia.Category210ID = CategoryLists.Category210List.Where(x => x.名前 == r.分類210).FirstOrDefault().ID;
            ia.Category220ID = CategoryLists.Category220List.Where(x => x.名前 == r.分類220).FirstOrDefault().ID;
            ia.Category230ID = CategoryLists.Category230List.Where(x => x.名前 == r.分類230).FirstOrDefault().ID;
            ia.Category240ID = CategoryLists.Category240List.Where(x => x.名前 == r.分類240).FirstOrDefault().ID;
            ia.該当年 = int.Parse(r.該当年);

            ia.情報Aチェック1 = CheckUtils.GetBool(r.情報Aチェック1);
            ia.情報Aチェック2 = CheckUtils.GetBool(r.情報Aチェック2);
            ia.情報Aチェック3 = CheckUtils.GetBool(r.情報Aチェック3);
            ia.情報Aチェック4 = CheckUtils.GetBool(r.情報Aチェック4);

            // An empty date or number column becomes null; anything else must already have passed
            // the corresponding check.
            ia.情報A日付1 = r.情報A日付1 != "" ? DateTime.Parse(r.情報A日付1) : (DateTime?)null;   // 空文字の場合はnull
            ia.情報A日付2 = r.情報A日付2 != "" ? DateTime.Parse(r.情報A日付2) : (DateTime?)null;   // 空文字の場合はnull
            ia.情報A日付3 = r.情報A日付3 != "" ? DateTime.Parse(r.情報A日付3) : (DateTime?)null;   // 空文字の場合はnull
            ia.情報A日付4 = r.情報A日付4 != "" ? DateTime.Parse(r.情報A日付4) : (DateTime?)null;   // 空文字の場合はnull

            ia.情報A数値1 = r.情報A数値1 != "" ? decimal.Parse(r.情報A数値1) : (decimal?)null;   // 空文字の場合はnull
            ia.情報A数値2 = r.情報A数値2 != "" ? decimal.Parse(r.情報A数値2) : (decimal?)null;   // 空文字の場合はnull
            ia.情報A数値3 = r.情報A数値3 != "" ? decimal.Parse(r.情報A数値3) : (decimal?)null;   // 空文字の場合はnull
            ia.情報A数値4 = r.情報A数値4 != "" ? decimal.Parse(r.情報A数値4) : (decimal?)null;   // 空文字の場合はnull

            ia.情報Aテキスト1 = r.情報Aテキスト1;
            ia.情報Aテキスト2 = r.情報Aテキスト2;
            ia.情報Aテキスト3 = r.情報Aテキスト3;
            ia.情報Aテキスト4 = r.情報Aテキスト4;
            ia.情報Aテキスト5 = r.情報Aテキスト5;
            ia.情報Aテキスト6 = r.情報Aテキスト6;

            // Derived from whether 日付1 is null; the CSV's own 日付未設定 column is validated but not
            // copied.
            ia.Is日付未設定 = ia.情報A日付1 == null;

            ia.情報A名前 = r.情報A名前;

            // The check makes sure that 作成日時 is a date and not empty. 作成者 is not validated in
            // the check.
            ia.CreatedAt = DateTime.Parse(r.情報A作成日時);
            ia.CreatedBy = r.情報A作成者;
            ia.UpdatedAt = DateTime.Parse(r.情報A修正日時);
            ia.UpdatedBy = r.情報A修正者;

            Hist h = new Hist();
            h.GroupID = grpId;                                // Histテーブルに追加
            h.IsInfoA = true;
            h.修正者 = ia.UpdatedBy;
            // Without a 日付1 the history date falls back to CreatedAt. For example, an empty 日付1
            // gives a Hist dated at the row's 作成日時.
            h.Date = ia.情報A日付1 == null ? ia.CreatedAt : ia.情報A日付1.Value;    // 日付未設定のときは、DateはCreatedAtを設定
            h.Is履歴表示除外 = false;
            h.Is日付未設定 = ia.情報A日付1 == null;
            h.UpdatedBy = ia.UpdatedBy;
            h.UpdatedAt = ia.UpdatedAt;
            h.CreatedBy = ia.CreatedBy;
            h.CreatedAt = ia.CreatedAt;
            h.修正日時 = ia.UpdatedAt;

            // Category rows are looked up again by ID to read their Is履歴表示除外 flags.
            var c200 = CategoryLists.Category200List.Where(x => x.ID == ia.Category200ID).FirstOrDefault();
            var c210 = CategoryLists.Category210List.Where(x => x.ID == ia.Category210ID).FirstOrDefault();
            var c220 = CategoryLists.Category220List.Where(x => x.ID == ia.Category220ID).FirstOrDefault();
            var c230 = CategoryLists.Category230List.Where(x => x.ID == ia.Category230ID).FirstOrDefault();
            var c240 = CategoryLists.Category240List.Where(x => x.ID == ia.Category240ID).FirstOrDefault();
            // The Hist is excluded from display if any one of the five categories is flagged. For
            // example, if only the 分類230 entry is flagged, the result is still true.
            h.Is履歴表示除外
                = c200.Is履歴表示除外
                || c210.Is履歴表示除外
                || c220.Is履歴表示除外
                || c230.Is履歴表示除外
                || c240.Is履歴表示除外;

            // Attached through the navigation property, so adding ia to InfoAs also adds h.
            ia.Hist = h;

            context.InfoAs.Add(ia);

            return ia;

        }

        // -------------------------------- 分類入力チェック ----------------------------------

        /// <summary>
        /// CSVの分類用語のうち、データベースに未登録のもの
        /// </summary>
        public static List<string> 分類200未登録 { get; set; } = null;
        /// <summary>
        /// Static and therefore shared by all instances. These lists stay null until
        /// InitializeCategoryList runs, and they keep duplicates, which GetCategoryList removes
        /// when it reports.
        /// </summary>
        public static List<string> 分類210未登録 { get; set; } = null;
        public static List<string> 分類220未登録 { get; set; } = null;
        public static List<string> 分類230未登録 { get; set; } = null;
        public static List<string> 分類240未登録 { get; set; } = null;

        // エラー発生時、再度チェックされた時に
        // 前のエラーが上積みされたままだと、
        // データベースに登録されている用語なのに、
        // 没になってしまうので、再度、チェックする時点で
        // 初期化しておく

        public static void InitializeCategoryList()
        {
            // Fresh lists for each check, so names that are already registered are not reported
            // again from an earlier run.
            分類200未登録 = new List<string>();
            分類210未登録 = new List<string>();
            分類220未登録 = new List<string>();
            分類230未登録 = new List<string>();
            分類240未登録 = new List<string>();
        }

        /// <summary>
        /// Builds one block per category level that has unknown names: a heading line, then each
        /// distinct name on its own line. For example, an unknown name "X" found on three rows of
        /// 分類210 appears once under the 分類210 heading. Returns "" when every name is known.
        /// </summary>
        public static string GetCategoryList()
        {
            string msg = "";
            msg += 分類200未登録.Count() == 0 ? "" : "■分類200に登録されていない用語\r\n" + string.Join("\r\n", 分類200未登録.Distinct()) + "\r\n\r\n";
            msg += 分類210未登録.Count() == 0 ? "" : "■分類210に登録されていない用語\r\n" + string.Join("\r\n", 分類210未登録.Distinct()) + "\r\n\r\n";
            msg += 分類220未登録.Count() == 0 ? "" : "■分類220に登録されていない用語\r\n" + string.Join("\r\n", 分類220未登録.Distinct()) + "\r\n\r\n";
            msg += 分類230未登録.Count() == 0 ? "" : "■分類230に登録されていない用語\r\n" + string.Join("\r\n", 分類230未登録.Distinct()) + "\r\n\r\n";
            msg += 分類240未登録.Count() == 0 ? "" : "■分類240に登録されていない用語\r\n" + string.Join("\r\n", 分類240未登録.Distinct()) + "\r\n\r\n";

            // The registration hint heads the report only when at least one block exists.
            msg = msg == "" ? "" : "■登録されていない用語は、分類設定で、まとめて登録できます。コピーして貼付します。\r\n" + msg + "\r\n\r\n";

            return msg;
        }

        /// <summary>
        /// Checks all five category columns of a row. Each unknown name adds a line message and is
        /// recorded for the summary, so one row can produce up to five messages.
        /// </summary>
        public static void CheckGroupCategorys(int rowNo, StringBuilder resultMessage, ImportInfoA record)
        {
            // 存在チェック
            if (!IsCategory200Containes(record)) { resultMessage.Append($"{rowNo}行：分類200の「{record.分類200}」は、データベースにありません。\r\n"); 分類200未登録.Add(record.分類200); }
            if (!IsCategory210Containes(record)) { resultMessage.Append($"{rowNo}行：分類210の「{record.分類210}」は、データベースにありません。\r\n"); 分類210未登録.Add(record.分類210); }
            if (!IsCategory220Containes(record)) { resultMessage.Append($"{rowNo}行：分類220の「{record.分類220}」は、データベースにありません。\r\n"); 分類220未登録.Add(record.分類220); }
            if (!IsCategory230Containes(record)) { resultMessage.Append($"{rowNo}行：分類230の「{record.分類230}」は、データベースにありません。\r\n"); 分類230未登録.Add(record.分類230); }
            if (!IsCategory240Containes(record)) { resultMessage.Append($"{rowNo}行：分類240の「{record.分類240}」は、データベースにありません。\r\n"); 分類240未登録.Add(record.分類240); }
        }

        private static bool IsCategory200Containes(ImportInfoA record)
        {
            // Exact string equality on 名前, so names differing only in case or surrounding spaces
            // do not match.
            return CategoryLists.Category200List.Any(x => x.名前 == record.分類200);
        }

        private static bool IsCategory210Containes(ImportInfoA record)
        {
            return CategoryLists.Category210List.Any(x => x.名前 == record.分類210);
        }

        private static bool IsCategory220Containes(ImportInfoA record)
        {
            return CategoryLists.Category220List.Any(x => x.名前 == record.分類220);
        }

        private static bool IsCategory230Containes(ImportInfoA record)
        {
            return CategoryLists.Category230List.Any(x => x.名前 == record.分類230);
        }

        private static bool IsCategory240Containes(ImportInfoA record)
        {
            return CategoryLists.Category240List.Any(x => x.名前 == record.分類240);
        }


    }
}
