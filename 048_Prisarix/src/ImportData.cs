/*
 * Validates a CSV of group and person rows, then imports it into the database through the Entity
 * Framework context. CheckGroupPersonCSV asks the user for a file and reads each row into
 * ImportGroupPerson with CsvHelper. It gathers every format, length and category problem into one
 * report, which it opens in Notepad when anything fails. ImportGroupPersonCSV runs that check
 * first, then reads the same file a second time, builds Grp and Person entities through
 * AddGroupItem and AddPersonItem, and saves them with one SaveChanges. The two passes share
 * FilePath and FileLastWriteTime, so the import stops if the file's write time changed after it
 * was checked.
 */
using CsvHelper;
using Microsoft.Win32;
using System;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;

namespace Prisarix
{
    /// <summary>
    /// Each instance owns one context, so entities added during an import stay tracked in it until
    /// SaveChanges; a new ImportData starts with a fresh context.
    /// </summary>
    class ImportData
    {
        /// <summary>
        /// Created with the instance and shared by AddGroupItem and AddPersonItem, which only add
        /// entities to it; nothing reaches the database until SaveChanges in ImportGroupPersonCSV.
        /// </summary>
        PrisarixEntities context = PrisarixEntities.Create();

        /// <summary>
        /// Set by CheckGroupPersonCSV from the dialog and read again by ImportGroupPersonCSV, so
        /// the import always reads the file that was just checked.
        /// </summary>
        private string FilePath { get; set; }
        /// <summary>
        /// Write time captured before validation; ImportGroupPersonCSV compares it with the current
        /// write time and stops if they differ, for example when the file was saved in an editor
        /// between the two passes.
        /// </summary>
        private DateTime FileLastWriteTime { get; set; }
        /// <summary>
        /// Reset to false at the start of each check and set to true only after every row passes.
        /// </summary>
        private bool IsFileCheckedPass { get; set; }


        /// <summary>
        /// Returns true only when the user picked a file, Utils.IsFileLocked reports it free, every
        /// row could be read and no check added a message. Problems are gathered across all rows
        /// instead of stopping at the first, so the user sees the full list at once.
        /// </summary>
        public bool CheckGroupPersonCSV()
        {


            // create an instance of the file dialog box)
            OpenFileDialog openFileDlg = new OpenFileDialog();
            // set the initial directory to MyDocuments
            if (openFileDlg.InitialDirectory == null)
            {
                openFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }


            //拡張子で絞込み
            openFileDlg.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";  //おおほんは「すべてのファイル」だけど、主にcsv
            // FilterIndex is one-based, so 2 preselects the CSV entry, which is the second pair in
            // Filter.
            openFileDlg.FilterIndex = 2; //ファイルのタイプの初期表示を設定します


            // ShowDialog returns a nullable bool; comparing it with true treats both false and
            // null as a cancel.
            bool result = openFileDlg.ShowDialog() == true;

            if (result == false)
            {
                return false;
            }


            FilePath = openFileDlg.FileName;

            openFileDlg.InitialDirectory = System.IO.Directory.GetCurrentDirectory();

            // Captured before any reading so the later import can detect a save made after this
            // check.
            FileLastWriteTime = System.IO.File.GetLastWriteTime(FilePath);
            IsFileCheckedPass = false;
            
            // A locked file ends the check with a warning before any reading starts.
            if (Utils.IsFileLocked(FilePath))
            {
                new MessageBoxEx()
                {
                    Message = "ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Button = MessageBoxButton.OK,
                    Image = MessageBoxImage.Warning,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                }.ShowDialog();
                return false;
            }


            // The reader is disposed on every return inside this block, including the early
            // returns after a read error.
            using (var reader = new CsvReader(new StreamReader(FilePath)))
            {
                reader.Configuration.HasHeaderRecord = true;

                var rowNo = 2;
                              
                // Collects one line per problem, each prefixed with its row number; it stays empty
                // only when every row passes.
                var checkResult = new StringBuilder();
                
                // ヘッダー読み込み
                reader.Read();
                // CsvHelper needs Read to load the first record before ReadHeader can take it as
                // the header, which GetRecord then uses to map columns onto ImportGroupPerson.
                reader.ReadHeader();


                while (reader.Read())
                {
                    //読み込んだrecord(行)について処理をする    
                    // 一行読みます。CSVの内容はレコードに格納されます。これがCSVヘッダーと一致します。
                    ImportGroupPerson @record;
                    try
                    {
                        // A column of ImportGroupPerson that is absent from the header raises
                        // MissingFieldException here; any other read or conversion failure goes to
                        // the general catch. Either one ends the check at once and discards the
                        // messages already gathered.
                        @record = reader.GetRecord<ImportGroupPerson>();
                    }
                    catch (CsvHelper.MissingFieldException e)
                    {
                        new MessageBoxEx()
                        {
                            Message = $"必要な列がありません。列は省略できません。\r\n\r\nエラー内容:\r\n{e.Message}",
                            Button = MessageBoxButton.OK,
                            Image = MessageBoxImage.Warning,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        }.ShowDialog();
                        return false;
                    }
                    catch (Exception e)
                    {
                        new MessageBoxEx()
                        {
                            Message = $"エラーが発生しました。\r\n\r\nエラー内容:\r\n{e.Message}",
                            Button = MessageBoxButton.OK,
                            Image = MessageBoxImage.Warning,
                            WindowStartupLocation = WindowStartupLocation.CenterOwner
                        }.ShowDialog();
                        return false;
                    }


                    // Group fields are validated only when 団体有り is non-empty. This matches
                    // ImportGroupPersonCSV, which adds a Grp under the same condition. Other rows
                    // get only the person checks below.
                    if (@record.団体有り != "")
                    {
                        //Category000
                        CheckGroupCategorys(rowNo, checkResult, @record);
                                                
                        //団体Check
                        CheckBool(rowNo, checkResult, @record.団体チェック1, nameof(@record.団体チェック1));
                        CheckBool(rowNo, checkResult, @record.団体チェック2, nameof(@record.団体チェック2));
                        CheckBool(rowNo, checkResult, @record.団体チェック3, nameof(@record.団体チェック3));
                        CheckBool(rowNo, checkResult, @record.団体チェック4, nameof(@record.団体チェック4));
                        CheckBool(rowNo, checkResult, @record.団体チェック5, nameof(@record.団体チェック5));

                        //団体日付
                        CheckDateTime(rowNo, checkResult, @record.団体日付1, nameof(@record.団体日付1));
                        CheckDateTime(rowNo, checkResult, @record.団体日付2, nameof(@record.団体日付2));
                        CheckDateTime(rowNo, checkResult, @record.団体日付3, nameof(@record.団体日付3));

                        //団体数値
                        CheckDecimal(rowNo, checkResult, @record.団体数値1, nameof(@record.団体数値1));
                        CheckDecimal(rowNo, checkResult, @record.団体数値2, nameof(@record.団体数値2));
                        CheckDecimal(rowNo, checkResult, @record.団体数値3, nameof(@record.団体数値3));
                        
                        //団体種別
                        switch (@record.団体種別)
                        {
                            // Only these two literal values pass; anything else, including a blank
                            // cell, falls to default and is reported.
                            case "世帯":
                            case "団体":
                                break;
                            default:
                                checkResult.Append($"{rowNo}行：団体種別の「{@record.団体種別}」は、不適です。\r\n");
                                break;
                        }
                                                
                        //各項目の文字数チェック
                        CheckLength(rowNo, checkResult, @record.郵便番号, nameof(@record.郵便番号), 50);
                        CheckLength(rowNo, checkResult, @record.都道府県, nameof(@record.都道府県), 50);
                        CheckLength(rowNo, checkResult, @record.市区町村, nameof(@record.市区町村), 100);

                        CheckLength(rowNo, checkResult, @record.連名1, nameof(@record.連名1), 50);
                        CheckLength(rowNo, checkResult, @record.連名2, nameof(@record.連名2), 50);
                        CheckLength(rowNo, checkResult, @record.連名3, nameof(@record.連名3), 50);
                        CheckLength(rowNo, checkResult, @record.連名敬称1, nameof(@record.連名敬称1), 10);
                        CheckLength(rowNo, checkResult, @record.連名敬称2, nameof(@record.連名敬称2), 10);
                        CheckLength(rowNo, checkResult, @record.連名敬称3, nameof(@record.連名敬称3), 10);

                        CheckLength(rowNo, checkResult, @record.TEL1, nameof(@record.TEL1), 50);
                        CheckLength(rowNo, checkResult, @record.TEL2, nameof(@record.TEL2), 50);
                        CheckLength(rowNo, checkResult, @record.携帯電話, nameof(@record.携帯電話), 50);
                        CheckLength(rowNo, checkResult, @record.FAX, nameof(@record.FAX), 50);
                        CheckLength(rowNo, checkResult, @record.敬称, nameof(@record.敬称), 10);
                        CheckLength(rowNo, checkResult, @record.団体名, nameof(@record.団体名), 50);
                        CheckLength(rowNo, checkResult, @record.団体名フリガナ, nameof(@record.団体名フリガナ), 50);
                        CheckLength(rowNo, checkResult, @record.代表姓名, nameof(@record.代表姓名), 50);
                        CheckLength(rowNo, checkResult, @record.代表姓名フリガナ, nameof(@record.代表姓名フリガナ), 50);
                        CheckLength(rowNo, checkResult, @record.部署, nameof(@record.部署), 50);
                        CheckLength(rowNo, checkResult, @record.役職, nameof(@record.役職), 50);
                    }


                    //個人
                    CheckPersonCategorys(rowNo, checkResult, @record);


                    //個人CheckInt
                    CheckInt(rowNo, checkResult, @record.順番, nameof(@record.順番));
                    CheckInt(rowNo, checkResult, @record.個人誕生月, nameof(@record.個人誕生月));


                    //個人Check
                    CheckBool(rowNo, checkResult, @record.個人チェック1, nameof(@record.個人チェック1));
                    CheckBool(rowNo, checkResult, @record.個人チェック2, nameof(@record.個人チェック2));
                    CheckBool(rowNo, checkResult, @record.個人チェック3, nameof(@record.個人チェック3));
                    CheckBool(rowNo, checkResult, @record.個人チェック4, nameof(@record.個人チェック4));

                    //個人日付
                    CheckDateTime(rowNo, checkResult, @record.個人日付1, nameof(@record.個人日付1));
                    CheckDateTime(rowNo, checkResult, @record.個人日付2, nameof(@record.個人日付2));
                    CheckDateTime(rowNo, checkResult, @record.個人日付3, nameof(@record.個人日付3));
                    CheckDateTime(rowNo, checkResult, @record.個人日付4, nameof(@record.個人日付4));
                    CheckDateTime(rowNo, checkResult, @record.個人誕生日, nameof(@record.個人誕生日));

                    //個人数値
                    CheckDecimal(rowNo, checkResult, @record.個人数値1, nameof(@record.個人数値1));
                    CheckDecimal(rowNo, checkResult, @record.個人数値2, nameof(@record.個人数値2));
                    CheckDecimal(rowNo, checkResult, @record.個人数値3, nameof(@record.個人数値3));
                    CheckDecimal(rowNo, checkResult, @record.個人数値4, nameof(@record.個人数値4));
                                        
                    //各項目の文字数チェック
                    CheckLength(rowNo, checkResult, @record.姓, nameof(@record.姓), 50);
                    CheckLength(rowNo, checkResult, @record.名, nameof(@record.名), 50);
                    CheckLength(rowNo, checkResult, @record.姓フリガナ, nameof(@record.姓フリガナ), 50);
                    CheckLength(rowNo, checkResult, @record.名フリガナ, nameof(@record.名フリガナ), 50);
                    CheckLength(rowNo, checkResult, @record.性別, nameof(@record.性別), 10);
                    CheckLength(rowNo, checkResult, @record.個人TEL1, nameof(@record.個人TEL1), 50);
                    CheckLength(rowNo, checkResult, @record.個人携帯電話, nameof(@record.個人携帯電話), 50);
                    CheckLength(rowNo, checkResult, @record.個人Email, nameof(@record.個人Email), 50);
                    CheckLength(rowNo, checkResult, @record.個人URL, nameof(@record.個人URL), 50);
                    

                    rowNo++;
                }
           
                // Any message means at least one problem, and the whole file is rejected rather
                // than importing only the rows that passed.
                if (checkResult.ToString() != "")
                {
                    new MessageBoxEx()
                    {
                        Message = $"適合しないデータがあります。修正が必要です。",
                        Button = MessageBoxButton.OK,
                        Image = MessageBoxImage.Warning,
                        WindowStartupLocation = WindowStartupLocation.CenterOwner
                    }.ShowDialog();
                    
                    // GetTempFileName creates a new empty file with a unique name in the user's
                    // temp folder; the report is written into it and the file is left there for
                    // Notepad to open.
                    var FilePathTemp = System.IO.Path.GetTempFileName();
                    var str = $"インポートを行うためには、データに修正が必要です。\r\n\r\n";
                    
                    str += checkResult.ToString();

                    // WriteAllText replaces the empty temp file's content with the heading and the
                    // collected messages.
                    System.IO.File.WriteAllText(FilePathTemp, str);

                    // Process.Start returns once Notepad is launched, so the method returns false
                    // without waiting for the user to close the report.
                    Process.Start("notepad.exe", FilePathTemp);

                    return false;
                }

                new MessageBoxEx()
                {
                    Message = $"データの整合性が確認できました。",
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                }.ShowDialog();
                IsFileCheckedPass = true;

                return true;
            }

        }

        /// <summary>
        /// The order matters. Validation comes first, then user confirmation, then existence,
        /// write-time and lock checks on the same path, then a server probe. Only after all of
        /// these is the file read a second time. Every early return leaves the context without new
        /// entities.
        /// </summary>
        public void ImportGroupPersonCSV()
        {
            // Runs the full check including the file dialog, so FilePath and FileLastWriteTime are
            // freshly set by the time the code below uses them.
            if (CheckGroupPersonCSV() == false)
            {
                return;
            }

            //確認メッセージデータをインポートしますか？
            MessageBoxEx messageBoxEx = new MessageBoxEx()
            {
                Message = $"データをインポートしますか？",
                Button = MessageBoxButton.OKCancel,
                Image = MessageBoxImage.Question,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            messageBoxEx.ShowDialog();
            // Only an explicit Cancel result stops the import; any other Result proceeds.
            if (messageBoxEx.Result == MessageBoxResult.Cancel)
            {
                return;
            }

            // A file deleted or moved since the check ends the import without a message.
            if (File.Exists(FilePath) == false)
            {
                return;
            }
            // Guards the time between check and import: the file could be edited while the
            // confirmation box is open, and an edited file may no longer pass validation.
            if (FileLastWriteTime != System.IO.File.GetLastWriteTime(FilePath))
            {
                new MessageBoxEx()
                {
                    Message = $"ファイルが変更されています。再度、チェックして下さい。",
                    Image = MessageBoxImage.Warning,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                }.ShowDialog();
                return;
            }

            // Lock state is checked again because another application may have opened the file
            // while the confirmation box was shown.
            if (Utils.IsFileLocked(FilePath))
            {
                new MessageBoxEx()
                {
                    Message = "ファイルがロックされています。他のアプリケーションで使用されているようです。",
                    Image = MessageBoxImage.Warning,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                }.ShowDialog();
                return;

            }



            // connect to the server
            try
            {
                // Loading Accounts serves as a reachability test; a failure here ends the import
                // before any rows are read or added.
                context.Accounts.Load();
            }
            catch (Exception ex)
            {
                MessageBoxEx messageBoxEx1 = new MessageBoxEx($"エラーが発生しました。サーバーに接続されていない可能性があります。\r\n\r\nエラー内容\r\n{ex}");
                messageBoxEx1.ShowDialog();

                return;
            }



            using (var reader = new CsvReader(new StreamReader(FilePath)))
            {
                // The wait cursor is cleared in the finally around SaveChanges below.
                Mouse.OverrideCursor = Cursors.Wait;

                reader.Configuration.HasHeaderRecord = true;
                // One timestamp for the whole run, so every Grp and Person created here gets the
                // same CreatedAt and UpdatedAt.
                var updateDateTime = Utils.GetDateTimeNowShort();

                var rowNo = 2;
                
                // The next person sequence number continues after the largest existing 順番, or
                // starts at 1 for an empty table; for example, with a maximum of 41 the first
                // imported row gets 42.
                int 個人順番 = context.People.Count() == 0 ? 1 : context.People.Max(x => x.順番) + 1;

                StringBuilder checkResult = new StringBuilder();

                // ヘッダー読み込み
                reader.Read();
                reader.ReadHeader();

                // Kept across loop passes. A row with blank 団体有り but a name attaches its Person to
                // the Grp created by the nearest earlier group row, or to no group if none came
                // before. So person rows for a group must follow its group row.
                Grp Grp = null;

                // GetRecord runs without its own try here; the read relies on the check just run
                // on the same unchanged file having read every row without error.
                while (reader.Read())
                {
                    // a big while-loop that reads the records in csv file
                    //読み込んだrecord(行)について処理をする    
                    // 一行読みます。CSVの内容はレコードに格納されます。これがCSVヘッダーと一致します。
                    ImportGroupPerson @record = reader.GetRecord<ImportGroupPerson>();

                    //団体が有る場合、団体テーブルにデータを読み込む
                    if (@record.団体有り != "")
                    {
                        // AddGroupItem adds the Grp to the context and returns it so later rows
                        // can link to it.
                        Grp = AddGroupItem(updateDateTime, @record);
                    }
                    //個人データのみなら個人テーブルにデータ読み込む
                    //人名が入力されている場合読み込む
                    if (string.IsNullOrEmpty(@record.姓) == false || string.IsNullOrEmpty(@record.名) == false)
                    {
                        AddPersonItem(updateDateTime, @record, 個人順番, Grp);
                    }
                  
                    // Incremented for every row, including those that created no Person, so
                    // sequence numbers can skip; for example, starting at 42, rows person,
                    // group-only, person give 順番 42 and 44.
                    個人順番++;
                    rowNo++;
                }

                // A single SaveChanges writes all groups and people in one call; Entity Framework
                // runs it in one transaction, so a failure stores none of this file's rows.
                try
                {
                    //データベースに反映
                    context.SaveChanges();
                }
                catch (Exception ex)
                {
                    new MessageBoxEx()
                    {
                        Message = $"データベースに読み込んだデータを保存しようとした時に、エラーが発生しました。\r\n\r\n{ex.Message}",
                        Image = MessageBoxImage.Warning,
                    }.ShowDialog();
                    return;
                }
                finally
                {
                    // Runs on success and on failure alike, so the wait cursor does not stay after
                    // an error message.
                    Mouse.OverrideCursor = null;
                }

            }
            new MessageBoxEx()
            {
                Message = $"インポートが終了しました。",
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            }.ShowDialog();
        }


        //団体テーブルデータ作成
        private Grp AddGroupItem(DateTime dt, ImportGroupPerson @record)
        {
            // Builds the Grp from one record. Each Category ID lookup takes the first list entry
            // whose 名前 equals the cell exactly, and requires such an entry to exist, which
            // CheckGroupCategorys confirmed during the check pass. Blank date and number cells
            // become null. Other cells go through DateTime.Parse and decimal.Parse with the same
            // current-culture rules as the TryParse calls in CheckDateTime and CheckDecimal, so
            // any value that passed the check parses here.
            var Item = new Grp
            {
                No = @record.No,
                Category000ID = CategoryLists.Category000List.Where(x => x.名前 == @record.Category000).FirstOrDefault().ID,
                Category010ID =CategoryLists.Category010List.Where(x => x.名前 == @record.Category010).FirstOrDefault().ID,
                Category020ID =CategoryLists.Category020List.Where(x => x.名前 == @record.Category020).FirstOrDefault().ID,
                Category030ID =CategoryLists.Category030List.Where(x => x.名前 == @record.Category030).FirstOrDefault().ID,
                Category040ID =CategoryLists.Category040List.Where(x => x.名前 == @record.Category040).FirstOrDefault().ID,
                Category050ID =CategoryLists.Category050List.Where(x => x.名前 == @record.Category050).FirstOrDefault().ID,

                郵便番号 = @record.郵便番号,
                都道府県 = @record.都道府県,
                市区町村 = @record.市区町村,
                住所1 = @record.住所1,
                住所2 = @record.住所2,

                TEL1 = @record.TEL1,
                TEL2 = @record.TEL2,
                携帯電話 = @record.携帯電話,
                FAX = @record.FAX,
                TEL1memo = @record.TEL1memo,
                TEL2memo = @record.TEL2memo,
                携帯電話memo = @record.携帯電話memo,
                FAXmemo = @record.FAXmemo,
                URL = @record.URL,
                Email = @record.Email,
                SNS = @record.SNS,
                敬称 = @record.敬称,
                団体種別 = @record.団体種別,
                団体名 = @record.団体名,
                団体名フリガナ = @record.団体名フリガナ,
                代表姓名 = @record.代表姓名,
                代表姓名フリガナ = @record.代表姓名フリガナ,
                連名1 = @record.連名1,
                連名2 = @record.連名2,
                連名3 = @record.連名3,
                連名敬称1 = @record.連名敬称1,
                連名敬称2 = @record.連名敬称2,
                連名敬称3 = @record.連名敬称3,
                部署 = @record.部署,
                役職 = @record.役職,

                団体チェック1 = GetBool(@record.団体チェック1),
                団体チェック2 = GetBool(@record.団体チェック2),
                団体チェック3 = GetBool(@record.団体チェック3),
                団体チェック4 = GetBool(@record.団体チェック4),
                団体チェック5 = GetBool(@record.団体チェック5),
                団体テキスト1 = @record.団体テキスト1,
                団体テキスト2 = @record.団体テキスト2,
                団体テキスト3 = @record.団体テキスト3,
                団体テキスト4 = @record.団体テキスト4,
                団体テキスト5 = @record.団体テキスト5,
                団体テキスト6 = @record.団体テキスト6,
                団体テキスト7 = @record.団体テキスト7,
                団体日付1 = @record.団体日付1 != "" ? DateTime.Parse(@record.団体日付1) : (DateTime?)null,
                団体日付2 = @record.団体日付2 != "" ? DateTime.Parse(@record.団体日付2) : (DateTime?)null,
                団体日付3 = @record.団体日付3 != "" ? DateTime.Parse(@record.団体日付3) : (DateTime?)null,
                団体数値1 = @record.団体数値1 != "" ? decimal.Parse(@record.団体数値1) : (decimal?)null,
                団体数値2 = @record.団体数値2 != "" ? decimal.Parse(@record.団体数値2) : (decimal?)null,
                団体数値3 = @record.団体数値3 != "" ? decimal.Parse(@record.団体数値3) : (decimal?)null,
                //レコードが更新された日時及び更新した人
                CreatedAt = dt,
                CreatedBy = LoginUser.Name,
                UpdatedAt = dt,
                UpdatedBy = LoginUser.Name
            };

            //団体検索インデックスを作成し挿入する
            Item.団体検索インデックス = Utils.Get団体検索インデックス(Item);


            // Add only marks the Grp for insertion; its search index needs the finished Item, so
            // it is computed before this call.
            context.Grps.Add(Item);

            // Returned so ImportGroupPersonCSV can link the following person rows to this group.
            return Item;
        }


        //個人データ作成
        private void AddPersonItem(DateTime dt, ImportGroupPerson @record,int 順番, Grp Grp)
        {
            // Builds a Person linked through the Grp navigation property, which is null for rows
            // that come before any group row. Its 順番 comes from the caller's running counter.
            // Category lookups and date, number and month parsing follow the same rules as
            // AddGroupItem. They rely on CheckPersonCategorys, CheckDateTime, CheckDecimal and
            // CheckInt having passed.
            var Item = new Person
            {
                Grp = Grp,
                Category100ID = CategoryLists.Category100List.Where(x => x.名前 == @record.Category100).FirstOrDefault().ID,
                Category110ID = CategoryLists.Category110List.Where(x => x.名前 == @record.Category110).FirstOrDefault().ID,
                Category120ID = CategoryLists.Category120List.Where(x => x.名前 == @record.Category120).FirstOrDefault().ID,
                Category130ID = CategoryLists.Category130List.Where(x => x.名前 == @record.Category130).FirstOrDefault().ID,
                Category140ID = CategoryLists.Category140List.Where(x => x.名前 == @record.Category140).FirstOrDefault().ID,
                順番 = 順番,
                姓 = @record.姓,
                名 = @record.名,
                姓フリガナ = @record.姓フリガナ,
                名フリガナ = @record.名フリガナ,                
                性別 = @record.性別,
                個人TEL1 = @record.個人TEL1,
                個人携帯電話 =@record.個人携帯電話,
                個人Email =@record.個人Email,
                個人URL = @record.個人URL,
                個人誕生日 = @record.個人誕生日 != "" ? DateTime.Parse(@record.個人誕生日) : (DateTime?)null,
                個人誕生月 = @record.個人誕生月 != "" ? int.Parse(@record.個人誕生月) : (int?)null,
                個人チェック1 = GetBool(@record.個人チェック1),
                個人チェック2 = GetBool(@record.個人チェック2),
                個人チェック3 = GetBool(@record.個人チェック3),
                個人チェック4 = GetBool(@record.個人チェック4),
                個人テキスト1 = @record.個人テキスト1,
                個人テキスト2 = @record.個人テキスト2,
                個人テキスト3 = @record.個人テキスト3,
                個人テキスト4 = @record.個人テキスト4,
                個人日付1 = @record.個人日付1 != "" ? DateTime.Parse(@record.個人日付1) : (DateTime?)null,
                個人日付2 = @record.個人日付2 != "" ? DateTime.Parse(@record.個人日付2) : (DateTime?)null,
                個人日付3 = @record.個人日付3 != "" ? DateTime.Parse(@record.個人日付3) : (DateTime?)null,
                個人日付4 = @record.個人日付4 != "" ? DateTime.Parse(@record.個人日付4) : (DateTime?)null,
                個人数値1 = @record.個人数値1 != "" ? decimal.Parse(@record.個人数値1) : (decimal?)null,
                個人数値2 = @record.個人数値2 != "" ? decimal.Parse(@record.個人数値2) : (decimal?)null,
                個人数値3 = @record.個人数値3 != "" ? decimal.Parse(@record.個人数値3) : (decimal?)null,
                個人数値4 = @record.個人数値4 != "" ? decimal.Parse(@record.個人数値4) : (decimal?)null,

                //レコードが更新された日時及び更新した人
                CreatedAt = dt,
                CreatedBy = LoginUser.Name,
                UpdatedAt = dt,
                UpdatedBy = LoginUser.Name
            };

            //個人検索インデックスを作成し挿入する
            Item.個人検索インデックス = Utils.Get個人検索インデックス(Item);

            // Setting Grp lets Entity Framework fill in the group key when both entities are saved
            // in the same SaveChanges.
            context.People.Add(Item);            
        }


        //グループ・個人データのチェック系
        private bool GetBool(string tgt)
        {
            // Blank counts as false. Apart from the fixed strings, any text goes through
            // bool.Parse after ToLower, so "TRUE" and "false" work and anything else throws.
            // CheckBool accepts exactly the same set, so values that passed the check never reach
            // that throw.
            if (tgt == "" || tgt == "いいえ" || tgt == "0") return false;
            if (tgt == "はい" || tgt == "1") return true;

            return bool.Parse(tgt.ToLower());
        }

        /// <summary>
        /// Mirrors GetBool: blank, はい, いいえ, 1 and 0 pass directly, and other text passes only if
        /// bool.TryParse accepts it; for example, "yes" is reported and "True" is not.
        /// </summary>
        private void CheckBool(int rowNo, StringBuilder resultMessage, string tgt, string tgtName)
        {
            if (tgt == "") return;
            if (tgt == "はい" || tgt == "いいえ" || tgt == "1" || tgt == "0") return;

            if (bool.TryParse(tgt.ToLower(), out _) == false)
            {
                resultMessage.Append($"{rowNo}行：{tgtName}の「{tgt}」は、チェック有り(True)・チェック無し(False)に変換できません。\r\n");
            }

            return;
        }
        /// <summary>
        /// Blank passes because the import stores null for it; other text must parse with
        /// DateTime.TryParse under the current culture, the same rule DateTime.Parse applies during
        /// the import.
        /// </summary>
        private void CheckDateTime(int rowNo, StringBuilder resultMessage, string tgt, string tgtName)
        {
            if (tgt == "") return;
            if (DateTime.TryParse(tgt, out _) == false)
            {
                resultMessage.Append($"{rowNo}行：{tgtName}の、「{tgt}」は、日付に変換できません。\r\n");
            }

            return;
        }
        /// <summary>
        /// Same pattern as CheckDateTime, with int.TryParse; a value such as "3.5" is reported
        /// because it is not a whole number.
        /// </summary>
        private void CheckInt(int rowNo, StringBuilder resultMessage, string tgt, string tgtName)
        {
            if (tgt == "") return;
            if (int.TryParse(tgt, out _) == false)
            {
                resultMessage.Append($"{rowNo}行：{tgtName}の、「{tgt}」は、整数に変換できません。\r\n");
            }

            return;
        }
        /// <summary>
        /// Same pattern with decimal.TryParse, matching the decimal.Parse calls used when the Grp
        /// and Person are built.
        /// </summary>
        private void CheckDecimal(int rowNo, StringBuilder resultMessage, string tgt, string tgtName)
        {
            if (tgt == "") return;
            if (decimal.TryParse(tgt, out _) == false)
            {
                resultMessage.Append($"{rowNo}行：{tgtName}の、「{tgt}」は、数値に変換できません。\r\n");
            }

            return;
        }
        /// <summary>
        /// Blank needs no special case here because an empty string has length 0. Example: a
        /// 51-character 団体名 checked against a limit of 50 adds one message showing the text and the
        /// limit.
        /// </summary>
        private void CheckLength(int rowNo, StringBuilder resultMessage, string tgt, string tgtName, int MaxLength)
        {
            if (tgt.Length <= MaxLength) return;

            resultMessage.Append($"{rowNo}行：{tgtName}の、「{tgt}」は、制限文字数{MaxLength}を超えています。\r\n");

            return;
        }

        /// <summary>
        /// Appends one message for each group category whose cell is not found, so a single row can
        /// yield up to six messages here.
        /// </summary>
        private void CheckGroupCategorys(int rowNo, StringBuilder resultMessage, ImportGroupPerson @record)
        {
            if (IsCategory000Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category000の「{@record.Category000}」は、データベースにありません。\r\n");
            }

            if (IsCategory010Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category010の「{@record.Category010}」は、データベースにありません。\r\n");
            }

            if (IsCategory020Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category020の「{@record.Category020}」は、データベースにありません。\r\n");
            }

            if (IsCategory030Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category030の「{@record.Category030}」は、データベースにありません。\r\n");
            }

            if (IsCategory040Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category040の「{@record.Category040}」は、データベースにありません。\r\n");
            }

            if (IsCategory050Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category050の「{@record.Category050}」は、データベースにありません。\r\n");
            }
        }
        /// <summary>
        /// Same pattern for the five person categories, run on every row.
        /// </summary>
        private void CheckPersonCategorys(int rowNo, StringBuilder resultMessage, ImportGroupPerson @record)
        {
            if (IsCategory100Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category100の「{@record.Category100}」は、データベースにありません。\r\n");
            }

            if (IsCategory110Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category110の「{@record.Category110}」は、データベースにありません。\r\n");
            }

            if (IsCategory120Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category120の「{@record.Category120}」は、データベースにありません。\r\n");
            }

            if (IsCategory130Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category130の「{@record.Category130}」は、データベースにありません。\r\n");
            }

            if (IsCategory140Containes(@record) == false)
            {
                resultMessage.Append($"{rowNo}行：Category140の「{@record.Category140}」は、データベースにありません。\r\n");
            }
        }

        /// <summary>
        /// Exact, case-sensitive string comparison against the 名前 values in CategoryLists, so a
        /// cell with leading or trailing spaces fails. AddGroupItem and AddPersonItem use the same
        /// equality when they pick the ID.
        /// </summary>
        private bool IsCategory000Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category000List.Any(x => x.名前 == @record.Category000);
        }
        private bool IsCategory010Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category010List.Any(x => x.名前 == @record.Category010);
        }
        private bool IsCategory020Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category020List.Any(x => x.名前 == @record.Category020);
        }
        private bool IsCategory030Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category030List.Any(x => x.名前 == @record.Category030);
        }
        private bool IsCategory040Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category040List.Any(x => x.名前 == @record.Category040);
        }
        private bool IsCategory050Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category050List.Any(x => x.名前 == @record.Category050);
        }
        private bool IsCategory100Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category100List.Any(x => x.名前 == @record.Category100);
        }
        private bool IsCategory110Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category110List.Any(x => x.名前 == @record.Category110);
        }
        private bool IsCategory120Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category120List.Any(x => x.名前 == @record.Category120);
        }
        private bool IsCategory130Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category130List.Any(x => x.名前 == @record.Category130);
        }
        private bool IsCategory140Containes(ImportGroupPerson @record)
        {
            return CategoryLists.Category140List.Any(x => x.名前 == @record.Category140);
            
        }

    }
}
