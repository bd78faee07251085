/*
 * Backs the CSV import screens. It keeps a list of column-mapping settings (AllocationRoot), saved
 * together as one XML string in the Configs row named "AllocationXMLSetting". It loads a CSV
 * through the static AllocationCSVInstance and shows the selected row's values for each mapping
 * row and each CSV column. Each row is then either checked against the existing groups' numbers
 * and names and against format and length rules, or imported through ParseImport. Check and
 * ExecuteAllocationImport both call LoadCSV before CheckAndImport. An import skips its own check
 * only when checkedState still matches the state the last passed whole-file check saw.
 * AllocationHeaderFieldList is the editable copy of SelectedSetting's rows, and only Save copies
 * it back.
 */
using C1.WPF.DataGrid;
using Prisarix.CTI;
using Prisarix.Validation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Prisarix.Import
{
    /// <summary>
    /// CSVインポートのメインViewModel
    /// </summary>
    public class AllocationMain : INotifyPropertyChanged
    {

        #region メンバ変数
        /// <summary>
        /// Each constructor run assigns this, so it always points at the most recently built
        /// instance; a second construction replaces the first for any code that reads Current.
        /// </summary>
        public static AllocationMain Current { get; set; }    // Singleton
        /// <summary>
        /// Created anew in the constructor before LoadCSVFile, which dereferences it. It holds the
        /// parsed rows (CSVRowList) and the FileLastWriteTime that LoadCSV compares and
        /// GetCheckState records.
        /// </summary>
        public static AllocationCSV AllocationCSVInstance { get; set; }
        /// <summary>
        /// Filled by LoadTerm from the Terms table during construction; being static, a later
        /// instance overwrites the list for every reader.
        /// </summary>
        public static List<Term> TermList { get; set; } // 分類

        private static AllocationView allocationMainViewInstance;
        /// <summary>
        /// Builds a new AllocationView whenever none exists or the stored one is not loaded, such
        /// as one that was closed. Every read made before a fresh window has loaded therefore
        /// creates yet another window, which is why callers read it once into a local.
        /// </summary>
        public static AllocationView AllocationMainViewInstance
        {
            get
            {
                if (allocationMainViewInstance == null || allocationMainViewInstance.IsLoaded == false)
                {
                    allocationMainViewInstance = new AllocationView();
                }
                return allocationMainViewInstance;
            }
        }

        private static HeaderSelectorView headerSelectorViewInstance;

        /// <summary>
        /// Same rule as AllocationMainViewInstance: a new HeaderSelectorView is made whenever the
        /// stored one is missing or not loaded, so the result must be read once per use.
        /// </summary>
        public static HeaderSelectorView HeaderSelectorViewInstance
        {
            get
            {
                if (headerSelectorViewInstance == null || headerSelectorViewInstance.IsLoaded == false)
                {
                    headerSelectorViewInstance = new HeaderSelectorView();
                }

                return headerSelectorViewInstance;
            }
        }

        /// <summary>
        /// 現在選択されている項目割付
        /// </summary>
        private AllocationRoot selectedSetting;
        /// <summary>
        /// Only raises the change notification; it neither refreshes AllocationHeaderFieldList
        /// (SelectSetting does that) nor updates IsSelectedSetting (SetIsSelectedSetting does).
        /// </summary>
        public AllocationRoot SelectedSetting
        {
            get { return selectedSetting; }
            set
            {
                selectedSetting = value;

                OnPropertyChanged(nameof(SelectedSetting));
            }
        }

        /// <summary>
        /// 項目割付の設定があるかどうか
        /// </summary>
        private bool isSelectedSetting;
        /// <summary>
        /// Kept in step with SelectedSetting only through SetIsSelectedSetting, which sets it to
        /// true when a setting is selected and false when SelectedSetting is null.
        /// </summary>
        public bool IsSelectedSetting
        {
            get { return isSelectedSetting; }
            set
            {
                isSelectedSetting = value;

                OnPropertyChanged(nameof(IsSelectedSetting));
            }
        }

        /// <summary>
        /// CSVファイルのパス
        /// </summary>
        private string allocationtFilePath;
        /// <summary>
        /// Read by LoadCSVFile, LoadCSV and OpenFile, and it is the first part of the string
        /// GetCheckState builds, so changing the path invalidates a previous check.
        /// </summary>
        public string AllocationtFilePath
        {
            get { return allocationtFilePath; }
            set
            {
                allocationtFilePath = value;

                OnPropertyChanged(nameof(AllocationtFilePath));
            }
        }

        /// <summary>
        /// 現在選択している行
        /// </summary>
        private int rowNumber;
        /// <summary>
        /// 1-based row index into CSVRowList; SetSelectorItemPreview reads CSVRowList[RowNumber -
        /// 1]. CheckAndImport assigns it for each row before reading that row's mapping previews,
        /// and Check and ExecuteAllocationImport restore the previous value afterwards.
        /// </summary>
        public int RowNumber
        {
            get { return rowNumber; }
            set
            {
                rowNumber = value;

                OnPropertyChanged(nameof(RowNumber));
            }
        }

        /// <summary>
        /// CSVファイルの最大行数
        /// </summary>
        private int maxRowNumber;
        /// <summary>
        /// Count of all rows in CSVRowList, including a header line if the file has one; it is the
        /// default last row for CheckAndImport. LoadCSV and LoadCSVFile update it.
        /// </summary>
        public int MaxRowNumber
        {
            get { return maxRowNumber; }
            set
            {
                maxRowNumber = value;

                OnPropertyChanged(nameof(MaxRowNumber));
            }
        }

        /// <summary>
        /// チェック・インポートを行う範囲指定ができるかどうか
        /// </summary>
        private bool isSetRows;
        /// <summary>
        /// When true, CheckAndImport limits the rows to StartRowNumber..EndRowNumber, and a passed
        /// check leaves IsValidWhenChecked false, so the next import always checks again.
        /// </summary>
        public bool IsSetRows
        {
            get { return isSetRows; }
            set
            {
                isSetRows = value;

                OnPropertyChanged(nameof(IsSetRows));
            }
        }

        /// <summary>
        /// チェック・インポートを行う開始行番号
        /// </summary>
        private int startRowNumber = 1;
        /// <summary>
        /// Lower bound used only while IsSetRows is true, and never below the first data row: with
        /// IsIgnoreFirstLine a start of 1 becomes 2, while a start of 5 stays 5.
        /// </summary>
        public int StartRowNumber
        {
            get { return startRowNumber; } 
            set
            {
                startRowNumber = value;

                OnPropertyChanged(nameof(StartRowNumber));
            }
        }

        /// <summary>
        /// チェック・インポートを行う終了行番号
        /// </summary>
        private int endRowNumber = 1;
        /// <summary>
        /// Upper bound used only while IsSetRows is true, capped at MaxRowNumber: an end of 500 on
        /// a 120-row file gives 120. An end below the start makes the row loop run zero times.
        /// </summary>
        public int EndRowNumber
        {
            get { return endRowNumber; }
            set
            {
                endRowNumber = value;

                OnPropertyChanged(nameof(EndRowNumber));
            }
        }

        /// <summary>
        /// インポートを途中中断できるかどうか
        /// </summary>
        private bool isStoppedImport;
        /// <summary>
        /// CheckAndImport reads this after each row. When it is true, the loop resets it and asks
        /// whether to stop. Check and ExecuteAllocationImport clear it before starting so an old
        /// request does not stop a new run.
        /// </summary>
        public bool IsStoppedImport
        {
            get { return isStoppedImport; }
            set
            {
                isStoppedImport = value;

                OnPropertyChanged(nameof(IsStoppedImport));
            }
        }

        /// <summary>
        /// 住所分割で利用する変数の初期化
        /// </summary>
        private void ClearSplitedAddress()
        {
            // Resets all twelve address-part properties to empty strings. CheckAndImport calls it
            // at the start of every row and ReloadPreview before refreshing previews, so parts
            // from an earlier row never carry over.
            this.都道府県 = "";
            this.政令市郡_市区町村 = "";
            this.政令市_市区町村 = "";
            this.住所1_2 = "";
            this.住所1 = "";
            this.住所2 = "";
            this.都道府県ふりがな = "";
            this.政令市郡_市区町村ふりがな = "";
            this.政令市_市区町村ふりがな = "";
            this.都道府県フリガナ = "";
            this.政令市郡_市区町村フリガナ = "";
            this.政令市_市区町村フリガナ = "";
        }

        /// <summary>
        /// Apart from their auto-property setters, this code only writes these address parts in
        /// ClearSplitedAddress, which empties them per row and per preview reload.
        /// </summary>
        public string 都道府県 { get; set; }
        public string 政令市郡_市区町村 { get; set; }
        public string 政令市_市区町村 { get; set; }
        public string 住所1_2 { get; set; }
        public string 住所1 { get; set; }
        public string 住所2 { get; set; }
        public string 都道府県ふりがな { get; set; }
        public string 政令市郡_市区町村ふりがな { get; set; }
        public string 政令市_市区町村ふりがな { get; set; }
        public string 都道府県フリガナ { get; set; }
        public string 政令市郡_市区町村フリガナ { get; set; }
        public string 政令市_市区町村フリガナ { get; set; }

        /// <summary>
        /// ハッシュタグの中にカーソルがある状態で挿入したコンテンツ
        /// </summary>
        private string tgtInsertedContent;
        /// <summary>
        /// Set by Insert to the field the insert targets, before InsertedContent changes, so
        /// anything reacting to InsertedContent can read the target first.
        /// </summary>
        public string TgtInsertedContent
        {
            get { return tgtInsertedContent; }
            set
            {
                tgtInsertedContent = value;

                OnPropertyChanged(nameof(TgtInsertedContent));
            }
        }

        /// <summary>
        /// 挿入したコンテンツ
        /// </summary>
        private string insertedContent;
        /// <summary>
        /// Insert sets this to the content and immediately back to an empty string. A listener sees
        /// two change notifications and must act on the non-empty one; the property is empty again
        /// whenever Insert has returned.
        /// </summary>
        public string InsertedContent
        {
            get { return insertedContent; }
            set
            {
                insertedContent = value;

                OnPropertyChanged(nameof(InsertedContent));
            }
        }

        /// <summary>
        /// CSVファイルの設定項目
        /// </summary>
        public ObservableCollection<AllocationRoot> AllocationSettingList { get; set; } = new ObservableCollection<AllocationRoot>();

        /// <summary>
        /// CSVファイルのインポート対応項目
        /// </summary>
        public ObservableCollection<AllocationHeaderFieldItem> AllocationHeaderFieldList { get; set; } = new ObservableCollection<AllocationHeaderFieldItem>();

        /// <summary>
        /// CSVファイルのインポート項目選択のリスト
        /// </summary>
        public ObservableCollection<HeaderSelectorItem> HeaderSelectorItemList { get; set; } = new ObservableCollection<HeaderSelectorItem>();

        /// <summary>
        /// These four lists are cleared at the start of each row and passed by reference into
        /// ParseImport. CheckGPMAB then iterates the same list objects, so it sees whatever
        /// ParseImport left in them for the current row.
        /// </summary>
        public List<ImportGroupPerson> GroupPersonImportList { get; set; } = new List<ImportGroupPerson>();
        public List<ImportGroupMemo> GroupMemoImportList { get; set; } = new List<ImportGroupMemo>();
        public List<ImportInfoA> InfoAImportList { get; set; } = new List<ImportInfoA>();
        public List<ImportInfoB> InfoBImportList { get; set; } = new List<ImportInfoB>();

        /// <summary>
        /// Holds one header/preview pair per mapping row for the current CSV row; cleared per row
        /// and handed to ParseImport.
        /// </summary>
        private List<TextParseItem> TextParseItemList = new List<TextParseItem>();
        /// <summary>
        /// Snapshot of every group's No, reloaded from the database at each CheckAndImport call;
        /// CheckGPMAB tests collation numbers against it by exact string match.
        /// </summary>
        private List<string> GrpNoList = new List<string>();
        /// <summary>
        /// Holds both every group's 団体名 and every 代表姓名 with ASCII spaces removed (a stored "A B" is
        /// listed as "AB"). CheckGPMAB compares CollationName against it exactly.
        /// </summary>
        private List<string> GrpNameList = new List<string>();

        /// <summary>
        /// Collects one line per failed rule across all rows of a check. CheckAndImport replaces it
        /// with a new builder at each call, and a non-empty result means the check failed.
        /// </summary>
        private StringBuilder resultMessage = new StringBuilder();
        /// <summary>
        /// Set to true only after a check with no row range passes. It is cleared at the start of
        /// Check, on every failed check or mapping error, and by LoadCSV when the file's write time
        /// changed.
        /// </summary>
        private bool IsValidWhenChecked;
        // The file, the setting and its mapping rows that the last passed check ran over.
        private string checkedState;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AllocationMain()
        {
            // The order below matters. Load must fill AllocationSettingList before the first entry
            // is selected, and AllocationCSVInstance must exist before LoadCSVFile and
            // ReloadPreview use it. With saved settings, the mapping rows stay empty until
            // SelectSetting runs.
            AllocationMain.Current = this;

            //初期化
            RowNumber = 1;
            // LoadCSVFile later replaces these with the file's row count and row 1.
            MaxRowNumber = 1;

            //項目名を生成
            HeaderNameList.SetHeaderNameList();

            //分類
            LoadTerm();

            //項目割付の設定テーブルを読み込む
            Load();

            //項目割付の設定ファイルを作る
            LoadAllocationSetting_TEST();

            //設定があったとき、先頭のものを選択した状態にする
            SelectedSetting = AllocationSettingList.FirstOrDefault();

            //CSVファイルのヘッダーリスト用
            AllocationCSVInstance = new AllocationCSV();
            // Loads the file at AllocationtFilePath unconditionally, resets to row 1 and rebuilds
            // the header selector items from the file's first row.
            LoadCSVFile();

            // Calls LoadCSV again, which reloads only when the write time changed, then fills the
            // previews of the mapping rows and header selector items.
            ReloadPreview();

        }

        #endregion

        #region 画面制御

        /// <summary>
        /// メイン画面を表示
        /// </summary>
        public void ShowWindow()
        {
            // Read once, as in ShowHeaderSelectorView: the shown window is not loaded yet.
            var view = AllocationMainViewInstance;
            view.Show();
            view.Activate();
        }

        /// <summary>
        /// メイン画面を閉じる
        /// </summary>
        public void CloseWindow()
        {
            // If no loaded window exists, the getter builds a new AllocationView and this closes
            // that new one.
            AllocationMainViewInstance.Close();
        }

        /// <summary>
        /// 未使用
        /// </summary>
        public void Close()
        {

        }

        #endregion

        #region チェック・インポート処理

        //チェック
        public void Check()
        {
            // Runs a check-only pass over the rows with a wait cursor, and restores the displayed
            // row afterwards.
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // CheckAndImport moves RowNumber through every row, so the current row is saved
                // here and restored afterwards.
                int RowNumberTmp = RowNumber;

                // Cleared first so that a failed or aborted check can never leave an earlier pass
                // usable by the next import.
                IsValidWhenChecked = false;
                IsStoppedImport = false;
                // LoadCSV shows its own error dialog and rethrows, so a read failure here shows
                // that dialog and then the one in the catch below.
                LoadCSV();

                CheckAndImport(true);

                // Reached also when CheckAndImport returns false, since it returns normally; only
                // an exception leaves RowNumber on the last row processed.
                RowNumber = RowNumberTmp;

            }
            catch (Exception e)
            {
                System.Windows.Input.Mouse.OverrideCursor = null;

                MessageEx.ShowDialog("チェックに失敗しました。",
                    e.Message,
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Error
                    );
            }

            // The cursor is reset on both the normal and the exception path; CheckAndImport may
            // already have reset it before a dialog.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        //インポート実行
        public void ExecuteAllocationImport()
        {
            // Cancelling the confirmation returns before the CSV is read or anything is checked.
            if (MessageEx.ShowDialog("インポートを実行しますか？\r\n" +
                    "念のため、前もってバックアップを行って下さい。",
                    System.Windows.MessageBoxButton.OKCancel,
                    System.Windows.MessageBoxImage.Question
                    ) != System.Windows.MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // Saved so the displayed row returns to where it was after the import loop moves
                // through the rows.
                int rowNumberTmp = RowNumber;

                // Cleared so a stop request left over from an earlier run does not end this import
                // after its first row.
                IsStoppedImport = false;

                // Runs before the skip test below so that a changed write time has already cleared
                // IsValidWhenChecked.
                LoadCSV();

                // Import skips its own check only when the last check passed over the whole file,
                // no row range is set, and the file, the setting and its mapping are as checked.
                // LoadCSV above clears IsValidWhenChecked when the file's write time changed,
                // so an edited file is always checked again. With a range set, the check always
                // runs over the current range first.
                if (!IsValidWhenChecked || IsSetRows || checkedState != GetCheckState())
                {
                    // A failed check ends the import here; CheckAndImport has already shown its
                    // report and cleared IsValidWhenChecked.
                    if (!CheckAndImport(true))
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;

                        return;
                    }
                }

                // Import pass with the suppression flag passed on to ParseImport.ExecuteImport;
                // its result is not used here because CheckAndImport shows its own success or
                // failure dialog.
                CheckAndImport(false, true);

                // Restored only on the normal path; after an exception the displayed row stays
                // where the loop stopped.
                RowNumber = rowNumberTmp;

                System.Windows.Input.Mouse.OverrideCursor = null;

            }
            catch (Exception e)
            {
                // Catches failures from LoadCSV and CheckAndImport, such as database or parsing
                // errors, and shows their message.
                MessageEx.ShowDialog("インポートに失敗しました。",
                  e.Message,
                  System.Windows.MessageBoxButton.OK,
                  System.Windows.MessageBoxImage.Error
                  );
            }
        }

        /// <summary>
        /// Concatenates the CSV path, the file's write time in ticks, and the XML of
        /// SelectedSetting followed by the XML of the displayed mapping rows. Unsaved edits to the
        /// rows are captured by the second part, so any change to file, setting or rows yields a
        /// different string.
        /// </summary>
        private string GetCheckState()
        {
            using (StringWriter writer = new StringWriter())
            {
                // Both serializations are written into the same writer; the concatenation below
                // turns the writer into its accumulated text.
                new XmlSerializer(typeof(AllocationRoot)).Serialize(writer, SelectedSetting);
                new XmlSerializer(typeof(List<AllocationHeaderFieldItem>)).Serialize(writer, AllocationHeaderFieldList.ToList());
                return AllocationtFilePath + AllocationCSVInstance.FileLastWriteTime.Ticks + writer;
            }
        }

        /// <summary>
        /// CSVファイルを読み込む
        /// </summary>
        public void LoadCSV()
        {
            try
            {

                // Remembers the write time before the reload so a change can be detected
                // afterwards.
                DateTime dt = AllocationCSVInstance.FileLastWriteTime;

                // Reloads the rows only when the file's write time differs from the one recorded
                // at the last load.
                AllocationCSVInstance.ReLoadCSVFileIfLastTimeChanged(AllocationtFilePath);

                // A new write time means the file may have changed since the last check, so that
                // check can no longer be reused by an import.
                if (dt != AllocationCSVInstance.FileLastWriteTime)
                {
                    IsValidWhenChecked = false;
                }

            }
            catch (Exception e)
            {
                MessageEx.ShowDialog("CSVの読み込みに失敗しました。",
                   e.Message,
                   System.Windows.MessageBoxButton.OK,
                   System.Windows.MessageBoxImage.Error
                   );

                // Rethrown after the dialog so that Check, ExecuteAllocationImport or
                // ReloadPreview stop instead of working on stale rows.
                throw;
            }

            // Updated only when loading succeeded, since the rethrow above skips it.
            MaxRowNumber = AllocationCSVInstance.CSVRowList.Count();
        }

        /// <summary>
        /// チェック・インポートを行う
        /// </summary>
        /// <param name="isOnlyCheck">Trueならチェック</param>
        /// <returns>チェックに通ったかどうか</returns>
        public bool CheckAndImport(bool isOnlyCheck, bool isSuppressionMessage = false)
        {
            // Each call starts with an empty report, so messages from earlier runs never leak into
            // this one.
            resultMessage = new StringBuilder();

            // The four category helpers are reset before any row; their GetCategoryList output
            // later heads the failure report, ahead of resultMessage.
            AddContextOnImportGroupPerson.InitializeCategoryList();
            AddContextOnImportGroupMemo.InitializeCategoryList();
            ImportInfoAData.InitializeCategoryList();
            ImportInfoBData.InitializeCategoryList();

            // Set to true after each row that imports without an exception and back to false on
            // one. If no row runs at all, it stays false and the import shows the failure dialog
            // with zero counts.
            bool isImported = false;

            // Rows are 1-based here: with IsIgnoreFirstLine row 1 is skipped, so a 10-row file
            // runs rows 2..10.
            int firstRowNumber = SelectedSetting.IsIgnoreFirstLine ? 2 : 1;   //先頭行を無視する場合は2。それ以外は1からスタート

            if (IsSetRows)
            {
                // Raises the range start to the first data row when needed: Start 1 with a header
                // line gives 2.
                firstRowNumber = Math.Max(StartRowNumber, firstRowNumber);
            }

            // Without a range the loop runs to the last row of the file.
            int lastRowNumber = MaxRowNumber;

            if(IsSetRows)
            {
                // With a range the end is capped to the file: End 50 with MaxRowNumber 30 gives
                // 30.
                lastRowNumber = Math.Min(EndRowNumber, MaxRowNumber);
            }

            // Both lists are refilled from the database on every call, so groups added by an
            // earlier import are found by the next check.
            GrpNoList.Clear();
            GrpNameList.Clear();

            using (PrisarixEntities prisarix = PrisarixEntities.Create())
            {
                // Every group number is loaded into memory once here, rather than queried per row.
                GrpNoList.AddRange(prisarix.Grps.Select(x => x.No).ToList());

                GrpNameList.AddRange(prisarix.Grps.Select(x => x.団体名).ToList());
                // ASCII spaces are removed only from 代表姓名 entries; 団体名 entries are kept as stored.
                GrpNameList.AddRange(prisarix.Grps.Select(x => x.代表姓名.Replace(" ", "")).ToList());
            }

            // Running totals of the per-row success counts that ParseImport reports; they feed the
            // summary message after an import.
            var successedImportGrpCount = 0;
            var successedImportPersonCount = 0;
            var successedImportGroupMemoCount = 0;
            var successedImportAInfoCount = 0;
            var successedImportBInfoCount = 0;
            //行ごとに繰り返し
            for (int rowNo = firstRowNumber; rowNo <= lastRowNumber; rowNo++)
            {
                // Set before reading any mapping item's Preview for this row; the caller restores
                // the previous row afterwards.
                RowNumber = rowNo;
                // All per-row lists are cleared so that values from the previous row are not
                // checked or imported again.
                TextParseItemList.Clear();

                GroupPersonImportList.Clear();
                GroupMemoImportList.Clear();
                InfoAImportList.Clear();
                InfoBImportList.Clear();

                //分割した住所が前回の分が残らないように初期化
                ClearSplitedAddress();

                foreach (var headerFieldItem in AllocationHeaderFieldList)
                {
                    // Checked again for every row. The first mapping item flagged as an error
                    // stops the whole run at once with false and clears IsValidWhenChecked. No
                    // summary is shown, and rows already processed in this run are not reported.
                    if (headerFieldItem.IsError)
                    {
                        System.Windows.Input.Mouse.OverrideCursor = null;

                        MessageEx.ShowDialog("項目名か割付の指定が誤っています。",
                            "",
                            System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Error,
                            null,
                            System.Windows.WindowStartupLocation.CenterOwner
                            );
                        IsValidWhenChecked = false;
                        return false;
                    }

                    //1行分の値を取得
                    TextParseItemList.Add(
                        new TextParseItem
                        {
                            ExpressionName = headerFieldItem.Header,
                            Content = headerFieldItem.Preview
                        }
                    );
                }

                // Gets the shared per-row lists and this row's header/preview pairs. IsReplace
                // comes from the selected setting, and CheckGPMAB also uses it for its replacement
                // rule.
                var gpi = new ParseImport
                {
                    GroupPersonImportList = GroupPersonImportList,
                    GroupMemoImportList = GroupMemoImportList,
                    InfoAImportList = InfoAImportList,
                    InfoBImportList = InfoBImportList,

                    TextParseItemList = TextParseItemList,   //ここで、TextParseItemListはインポート用のデータが詰め込んだ状態
                    IsReplace = SelectedSetting.IsReplace
                };

                // Passed by ref into SetImportList, which runs before CollationNo, CollationName
                // and the per-row lists are read.
                var textParseOutputItemList = new List<TextParseOutputItem>();

                gpi.SetImportList(ref textParseOutputItemList);

                //チェック
                string CollationNo = gpi.CollationNo;
                string CollationName = gpi.CollationName;

                // In check mode CheckGPMAB only appends to resultMessage; its return value is
                // ignored, and the whole run is judged after the loop by whether the report is
                // empty.
                if (isOnlyCheck)
                {
                    //チェック
                    CheckGPMAB(RowNumber, CollationNo, CollationName);
                }
                else
                {
                    //インポート
                    try
                    {
                        // Any exception ends the loop. isImported is then false, and the counters
                        // keep only the rows completed before the failure. The exception's own
                        // message is not shown.
                        gpi.ExecuteImport(isSuppressionMessage);

                        // Set after every successful row, so the flag reflects only the outcome of
                        // the last row attempted.
                        isImported = true;

                        // Adds this row's per-type success counts reported by ParseImport to the
                        // run totals.
                        successedImportGrpCount += gpi.SuccessedImportGrpCount;
                        successedImportPersonCount += gpi.SuccessedImportPersonCount;
                        successedImportGroupMemoCount += gpi.SuccessedImportMemoCount;
                        successedImportAInfoCount += gpi.SuccessedImportInfoACount;
                        successedImportBInfoCount += gpi.SuccessedImportInfoBCount;

                    }
                    catch (Exception)
                    {
                        isImported = false;

                        break;
                    }
                }

                //中断できる場合
                if (IsStoppedImport)
                {
                    // Reset before asking, so choosing Cancel resumes the loop and a later stop
                    // request prompts again.
                    IsStoppedImport = false;

                    // A stop is only honoured between rows: the current row has already been
                    // checked or imported when this prompt appears.
                    if (MessageEx.ShowDialog("インポートを中断しますか？",
                                        System.Windows.MessageBoxButton.OKCancel,
                                        System.Windows.MessageBoxImage.Question
                                        ) == System.Windows.MessageBoxResult.OK)
                    {
                        break;
                    }
                }
            }

            // In check mode, the report decides the result: any line in resultMessage means
            // failure.
            if (isOnlyCheck)
            {
                //チェック中に不適なデータがある時
                if (resultMessage.ToString() != "")
                {
                    // The cursor is reset before the dialog so the wait cursor does not stay over
                    // the message box.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    MessageEx.ShowDialog(
                        "適合しないデータがあります。" +
                        "修正が必要です。",
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Exclamation
                        );

                    // The category lists from the four helpers are joined and placed before the
                    // per-row messages in the report.
                    string shinkados = AddContextOnImportGroupPerson.GetCategoryList()
                                        + AddContextOnImportGroupMemo.GetCategoryList()
                                        + ImportInfoAData.GetCategoryList()
                                        + ImportInfoBData.GetCategoryList();

                    // The report goes to a new temporary file that is then opened in Notepad, so
                    // long lists of errors can be read and copied.
                    var fileName = Path.GetTempFileName();
                    var text = $"インポートを行うためには、データに修正が必要です。\r\n\r\n{shinkados + resultMessage}";
                    File.WriteAllText(fileName, text);
                    Process.Start("notepad.exe", fileName);

                    // A failed check clears the flag, so the next import cannot skip its own
                    // check.
                    IsValidWhenChecked = false;
                    return false;
                }
                System.Windows.Input.Mouse.OverrideCursor = null;

                // Import skips its own check only while this stays true and checkedState holds;
                // a check over a row range stands for no later import of the whole file.
                IsValidWhenChecked = !IsSetRows;
                // Captured only after a check passed; ExecuteAllocationImport compares it with a
                // fresh GetCheckState to decide whether to check again.
                checkedState = GetCheckState();
                MessageEx.ShowDialog(
                        "データの整合性が確認できました。",
                        "",
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Information,
                        null,
                        System.Windows.WindowStartupLocation.CenterOwner
                        );
            }
            else
            {
                // After an import, the detail view of the group with the largest ID is opened,
                // whatever the outcome of the loop.
                using (PrisarixEntities prisarix = PrisarixEntities.Create())
                {
                    int defaultID = prisarix.Grps.Max(x => x.ID);

                    Utils.ShowGroupRecordDetail(defaultID, MainWindow.StaticMainWindow);
                }
                // The five totals cover only rows completed in this run, including those before a
                // failure or a user stop.
                string message = string.Format("家団体: {0}件\r\n個人: {1}件\r\nメモ: {2}件\r\n情報A: {3}件\r\n情報B: {4}件",
                                            successedImportGrpCount, successedImportPersonCount, successedImportGroupMemoCount,
                                            successedImportAInfoCount, successedImportBInfoCount);

                // True when the loop ended after a successful row, including a user stop; false
                // after an exception or when no row ran.
                if (isImported)
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    MessageEx.ShowDialog("インポートしました。\r\n" + message,
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Information
                        );

                    return true;
                }
                else
                {
                    System.Windows.Input.Mouse.OverrideCursor = null;

                    // On failure the message says the counts are for rows already imported
                    // successfully.
                    MessageEx.ShowDialog("インポートに失敗しました。\r\n" +
                        "インポート成功済の件数\r\n" + message,
                        "",
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Error,
                        null,
                        System.Windows.WindowStartupLocation.CenterOwner
                        );

                    return false;
                }


            }

            // Reached only in check mode after a passed check; both import branches return on
            // their own.
            return true;

        }

        /// <summary>
        /// Appends one line to resultMessage per failed rule, prefixed with the row number. Because
        /// the report accumulates over all rows, the result is false for this row and every later
        /// row once any earlier row has failed.
        /// </summary>
        public bool CheckGPMAB(int rowNo, string CollationNo, string CollationName)
        {
            //照合用のNoがある場合、Noで検索できるかを確認
            //Noが指定されているのに、照合用のNoで検索できない場合
            if (!String.IsNullOrEmpty(CollationNo))
            {
                // Exact, case-sensitive match against the No snapshot loaded at the start of
                // CheckAndImport.
                if (!this.GrpNoList.Contains(CollationNo))
                {
                    resultMessage.Append($"{rowNo}行：照合用のNoの、{CollationNo}は、家団体のNoにはありません\r\n");
                }
            }

            //照合用の名前がある場合、名前で検索できるかを確認
            if (!String.IsNullOrEmpty(CollationName))
            {
                // CollationName is compared as ParseImport gives it, against 団体名 values and
                // against 代表姓名 values with spaces removed.
                if (!this.GrpNameList.Contains(CollationName))
                {
                    resultMessage.Append($"{rowNo}行：照合用の名前の、{CollationName}は、家団体の名前（代表姓名・団体名）にはありません\r\n");
                }
            }

            //置換の場合、照合用のNo/名前の指定を必須とする
            //置換に照合が必要な項目を指定していない場合
            if (this.SelectedSetting.IsReplace && String.IsNullOrEmpty(CollationNo) && String.IsNullOrEmpty(CollationName))
            {
                resultMessage.Append($"{rowNo}行：置換に利用する、照合用のNo・名前が空です。\r\n");
            }

            // Counts person entries already checked on this row, so the group-kind rule below
            // applies only to the first entry of a row.
            int personRecordsCount = 0;

            foreach (ImportGroupPerson ipgp in GroupPersonImportList)
            {
                // Category values of each person entry are checked by
                // AddContextOnImportGroupPerson, which writes into the same report.
                AddContextOnImportGroupPerson.CheckGroupCategorys(rowNo, resultMessage, ipgp);

                //団体チェック
                CheckUtils.CheckBool(rowNo, resultMessage, ipgp.団体チェック1, "団体チェック1");
                CheckUtils.CheckBool(rowNo, resultMessage, ipgp.団体チェック2, "団体チェック2");
                CheckUtils.CheckBool(rowNo, resultMessage, ipgp.団体チェック3, "団体チェック3");
                CheckUtils.CheckBool(rowNo, resultMessage, ipgp.団体チェック4, "団体チェック4");
                CheckUtils.CheckBool(rowNo, resultMessage, ipgp.団体チェック5, "団体チェック5");

                //団体日付
                CheckUtils.CheckDateTime(rowNo, resultMessage, ipgp.団体日付1, "団体日付1");
                CheckUtils.CheckDateTime(rowNo, resultMessage, ipgp.団体日付2, "団体日付2");
                CheckUtils.CheckDateTime(rowNo, resultMessage, ipgp.団体日付3, "団体日付3");

                //団体数値
                CheckUtils.CheckDecimal(rowNo, resultMessage, ipgp.団体数値1, "団体数値1");
                CheckUtils.CheckDecimal(rowNo, resultMessage, ipgp.団体数値2, "団体数値2");
                CheckUtils.CheckDecimal(rowNo, resultMessage, ipgp.団体数値3, "団体数値3");

                string groupKind = ipgp.団体種別;

                //Grpを新規追加する場合のみ
                if (!(personRecordsCount > 0) && !SelectedSetting.IsReplace)
                {
                    // Only the exact strings "世帯" and "団体" pass; "法人", an empty value or one with
                    // extra spaces each add a message.
                    if (!(groupKind == "世帯") && !(groupKind == "団体"))
                    {
                        resultMessage.Append($"{rowNo}行：団体種別の「{groupKind}」は、不適です。\r\n");
                    }
                }

                //郵便番号
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.郵便番号, "郵便番号", 50);

                //都道府県
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.都道府県, "都道府県", 50);

                //市区町村
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.市区町村, "市区町村", 100);

                // The three joint names allow 50 each and their honorifics 10 each.
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.連名1, "連名1", 50);
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.連名2, "連名2", 50);
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.連名3, "連名3", 50);

                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.連名敬称1, "連名敬称1", 10);
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.連名敬称2, "連名敬称2", 10);
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.連名敬称3, "連名敬称3", 10);

                //家団体に関する明細(TEL1)
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.TEL1, "TEL1", 50);

                //家団体に関する明細(TEL2)
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.TEL2, "TEL2", 50);

                //家団体に関する明細(携帯電話)
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.携帯電話, "携帯電話", 50);

                //家団体に関する明細(FAX)
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.FAX, "FAX", 50);

                //家団体 敬称
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.敬称, "敬称", 10);

                //団体名
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.団体名, "団体名", 50);

                //団体名フリガナ
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.団体名フリガナ, "団体名フリガナ", 50);

                //代表姓名
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.代表姓名, "代表姓名", 50);

                //代表姓名フリガナ
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.代表姓名フリガナ, "代表姓名フリガナ", 50);

                //部署
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.部署, "部署", 50);

                //役職
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.役職, "役職", 50);

                // Person categories are checked separately from group categories, by the same
                // helper.
                AddContextOnImportGroupPerson.CheckPersonCategorys(rowNo, resultMessage, ipgp);

                //個人順番
                CheckUtils.CheckInt(rowNo, resultMessage, ipgp.個人順番, "個人順番");

                //個人誕生月
                CheckUtils.CheckInt(rowNo, resultMessage, ipgp.個人誕生月, "個人誕生月");

                //個人チェック
                CheckUtils.CheckBool(rowNo, resultMessage, ipgp.個人チェック1, "個人チェック1");
                CheckUtils.CheckBool(rowNo, resultMessage, ipgp.個人チェック2, "個人チェック2");
                CheckUtils.CheckBool(rowNo, resultMessage, ipgp.個人チェック3, "個人チェック3");
                CheckUtils.CheckBool(rowNo, resultMessage, ipgp.個人チェック4, "個人チェック4");

                //個人日付
                CheckUtils.CheckDateTime(rowNo, resultMessage, ipgp.個人日付1, "個人日付1");
                CheckUtils.CheckDateTime(rowNo, resultMessage, ipgp.個人日付2, "個人日付2");
                CheckUtils.CheckDateTime(rowNo, resultMessage, ipgp.個人日付3, "個人日付3");
                CheckUtils.CheckDateTime(rowNo, resultMessage, ipgp.個人日付4, "個人日付4");
                CheckUtils.CheckDateTime(rowNo, resultMessage, ipgp.個人誕生日, "個人誕生日");

                //個人数値
                CheckUtils.CheckDecimal(rowNo, resultMessage, ipgp.個人数値1, "個人数値1");
                CheckUtils.CheckDecimal(rowNo, resultMessage, ipgp.個人数値2, "個人数値2");
                CheckUtils.CheckDecimal(rowNo, resultMessage, ipgp.個人数値3, "個人数値3");
                CheckUtils.CheckDecimal(rowNo, resultMessage, ipgp.個人数値4, "個人数値4");

                //姓
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.姓, "姓", 50);

                //名
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.名, "名", 50);

                //姓フリガナ
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.姓フリガナ, "姓フリガナ", 50);

                //名フリガナ
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.名フリガナ, "名フリガナ", 50);

                //性別
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.性別, "性別", 10);

                //個人に関する明細(TEL1)
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.個人TEL1, "個人TEL1", 50);

                //個人に関する明細(携帯電話)
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.個人携帯電話, "個人携帯電話", 50);

                //個人に関する明細(Email)
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.個人Email, "個人Email", 50);

                //個人に関する明細(URL)
                CheckUtils.CheckLength(rowNo, resultMessage, ipgp.個人URL, "個人URL", 50);

                // Incremented after all checks on the entry, so the second entry of a row already
                // sees 1.
                personRecordsCount++;
            }

            // Memo entries: dates through CheckDateTime, the memo name limited to 100, author and
            // editor to 50.
            foreach (ImportGroupMemo igm in GroupMemoImportList)
            {
                AddContextOnImportGroupMemo.CheckGroupCategorys(rowNo, resultMessage, igm);

                CheckUtils.CheckDateTime(rowNo, resultMessage, igm.団体メモ日付1, "団体メモ日付1");
                CheckUtils.CheckLength(rowNo, resultMessage, igm.団体メモ名前, "団体メモ名前", 100);
                CheckUtils.CheckDateTime(rowNo, resultMessage, igm.団体メモ作成日時, "団体メモ作成日時");
                CheckUtils.CheckLength(rowNo, resultMessage, igm.団体メモ作成者, "団体メモ作成者", 50);
                CheckUtils.CheckDateTime(rowNo, resultMessage, igm.団体メモ修正日時, "団体メモ修正日時");
                CheckUtils.CheckLength(rowNo, resultMessage, igm.団体メモ修正者, "団体メモ修正者", 50);
            }

            // Info A entries: category, check, date, number, name, editor and year checks, the
            // name limited to 100.
            foreach (ImportInfoA iia in InfoAImportList)
            {
                ImportInfoAData.CheckGroupCategorys(rowNo, resultMessage, iia);

                //情報Aチェック
                CheckUtils.CheckBool(rowNo, resultMessage, iia.情報Aチェック1, "情報Aチェック1");
                CheckUtils.CheckBool(rowNo, resultMessage, iia.情報Aチェック2, "情報Aチェック2");
                CheckUtils.CheckBool(rowNo, resultMessage, iia.情報Aチェック3, "情報Aチェック3");
                CheckUtils.CheckBool(rowNo, resultMessage, iia.情報Aチェック4, "情報Aチェック4");

                //日付未設定
                CheckUtils.CheckBool(rowNo, resultMessage, iia.日付未設定, "日付未設定");

                //情報A日付
                CheckUtils.CheckDateTime(rowNo, resultMessage, iia.情報A日付1, "情報A日付1");
                CheckUtils.CheckDateTime(rowNo, resultMessage, iia.情報A日付2, "情報A日付2");
                CheckUtils.CheckDateTime(rowNo, resultMessage, iia.情報A日付3, "情報A日付3");
                CheckUtils.CheckDateTime(rowNo, resultMessage, iia.情報A日付4, "情報A日付4");

                //情報A数値
                CheckUtils.CheckDecimal(rowNo, resultMessage, iia.情報A数値1, "情報A数値1");
                CheckUtils.CheckDecimal(rowNo, resultMessage, iia.情報A数値2, "情報A数値2");
                CheckUtils.CheckDecimal(rowNo, resultMessage, iia.情報A数値3, "情報A数値3");
                CheckUtils.CheckDecimal(rowNo, resultMessage, iia.情報A数値4, "情報A数値4");

                //情報A名前
                CheckUtils.CheckLength(rowNo, resultMessage, iia.情報A名前, "情報A名前", 100);

                //情報A修正日時
                CheckUtils.CheckDateTime(rowNo, resultMessage, iia.情報A修正日時, "情報A修正日時");

                //情報A修正者
                CheckUtils.CheckLength(rowNo, resultMessage, iia.情報A修正者, "情報A修正者", 50);

                //該当年
                CheckUtils.CheckInt(rowNo, resultMessage, iia.該当年, "該当年");
            }

            // Info B entries use the same checks and limits as Info A.
            foreach (ImportInfoB iib in InfoBImportList)
            {
                ImportInfoBData.CheckGroupCategorys(rowNo, resultMessage, iib);

                //情報Bチェック
                CheckUtils.CheckBool(rowNo, resultMessage, iib.情報Bチェック1, "情報Bチェック1");
                CheckUtils.CheckBool(rowNo, resultMessage, iib.情報Bチェック2, "情報Bチェック2");
                CheckUtils.CheckBool(rowNo, resultMessage, iib.情報Bチェック3, "情報Bチェック3");
                CheckUtils.CheckBool(rowNo, resultMessage, iib.情報Bチェック4, "情報Bチェック4");

                //日付未設定
                CheckUtils.CheckBool(rowNo, resultMessage, iib.日付未設定, "日付未設定");

                //情報B日付
                CheckUtils.CheckDateTime(rowNo, resultMessage, iib.情報B日付1, "情報B日付1");
                CheckUtils.CheckDateTime(rowNo, resultMessage, iib.情報B日付2, "情報B日付2");
                CheckUtils.CheckDateTime(rowNo, resultMessage, iib.情報B日付3, "情報B日付3");
                CheckUtils.CheckDateTime(rowNo, resultMessage, iib.情報B日付4, "情報B日付4");

                //情報B数値
                CheckUtils.CheckDecimal(rowNo, resultMessage, iib.情報B数値1, "情報B数値1");
                CheckUtils.CheckDecimal(rowNo, resultMessage, iib.情報B数値2, "情報B数値2");
                CheckUtils.CheckDecimal(rowNo, resultMessage, iib.情報B数値3, "情報B数値3");
                CheckUtils.CheckDecimal(rowNo, resultMessage, iib.情報B数値4, "情報B数値4");

                //情報B名前
                CheckUtils.CheckLength(rowNo, resultMessage, iib.情報B名前, "情報B名前", 100);

                //情報B修正日時
                CheckUtils.CheckDateTime(rowNo, resultMessage, iib.情報B修正日時, "情報B修正日時");

                //情報B修正者
                CheckUtils.CheckLength(rowNo, resultMessage, iib.情報B修正者, "情報B修正者", 50);

                //該当年
                CheckUtils.CheckInt(rowNo, resultMessage, iib.該当年, "該当年");
            }

            // Judged on the whole accumulated report, not only on lines added for this row.
            if (resultMessage.ToString() != "")
            {
                return false;
            }

            return true;
        }

        #endregion

        #region 項目割付に関わる処理

        /// <summary>
        /// 選択した項目割付の設定を鑑みて、CSVファイルの設定を表示する
        /// </summary>
        public void SelectSetting()
        {
            //選択したSettingをそのまま表示に反映
            AllocationRoot temp = SelectedSetting;

            // The old rows are cleared first, then the selected setting's own item objects are
            // added. Edits to a row's fields therefore change the setting directly, while added or
            // removed rows reach it only through Save.
            ClearList();

            //CSVファイルの設定を反映
            foreach (AllocationHeaderFieldItem ahfi in temp.HeaderFieldItemList)
            {
                AllocationHeaderFieldList.Add(ahfi);
            }

            // Brings IsSelectedSetting in line with the new selection.
            SetIsSelectedSetting();
        }

        /// <summary>
        /// CSVファイルの設定項目を取得する【テスト段階】
        /// </summary>
        public void LoadAllocationSetting_TEST()
        {
        }

        //フォルダを開く
        public void OpenFile()
        {
            // A null or empty path does nothing; otherwise the path is passed as the argument to
            // EXPLORER.EXE.
            string file = AllocationtFilePath;

            if (String.IsNullOrEmpty(file))
            {
                return;
            }

            Process.Start("EXPLORER.EXE", file);
        }

        /// <summary>
        /// 引数で指定した、もしくはアプリケーション内で指定してCSVファイルを読み込み
        /// 行数や、アプリケーション内で指定したヘッダーセレクタの情報を更新する
        /// </summary>
        public void LoadCSVFile()
        {
            // Unlike LoadCSV, this always reads the file, without comparing write times.
            AllocationCSVInstance.LoadCSV(AllocationtFilePath);

            MaxRowNumber = AllocationCSVInstance.CSVRowList.Count;
            // The view returns to row 1 after each load, whatever row was shown before.
            RowNumber = 1;

            // The selector items are built from the file's first row, one per column.
            LoadSelectorItem();
        }

        /// <summary>
        /// 設定を追加
        /// </summary>
        public void Add()
        {
            //新規項目割付
            AllocationRoot temp = new AllocationRoot();

            // ID and No are one above the current maxima; with IDs 1 and 3 the new setting gets ID
            // 4.
            SetIDOrder(temp);

            temp.Title = "新規インポート";
            temp.IsLock = false;
            // A new setting starts with a single mapping row, "No", with empty fields.
            temp.HeaderFieldItemList.Add(new AllocationHeaderFieldItem { Order = 1, Header = "No", Field1 = "", Field2 = "" });

            temp.IsAvailableHeader = true;
            temp.IsAvailableQuotation = true;
            temp.IsIgnoreFirstLine = true;

            AllocationSettingList.Add(temp);
            SelectedSetting = temp;
            // The new setting is selected, but the displayed rows change only when SelectSetting
            // is called.
            SetIsSelectedSetting();
        }

        /// <summary>
        /// 設定を複製
        /// </summary>
        public void Duplicate()
        {
            // Returns when there is nothing to copy: an empty list or no selection.
            if (AllocationSettingList.Count == 0 || AllocationSettingList == null)
            {
                return;
            }

            if (SelectedSetting == null)
            {
                return;
            }

            List<AllocationHeaderFieldItem> targetAHFIList = new List<AllocationHeaderFieldItem>();

            // The copies are built from the setting's stored items, not from the displayed rows,
            // so row edits not yet saved are not part of the copy.
            foreach (AllocationHeaderFieldItem ahfi in SelectedSetting.HeaderFieldItemList)
            {
                // New item objects are made from each original, so the copy's rows are separate
                // objects from the original's.
                targetAHFIList.Add(new AllocationHeaderFieldItem(ahfi));
            }

            //新規項目割付
            AllocationRoot temp = new AllocationRoot();

            temp.HeaderFieldItemList = targetAHFIList;

            // The copy's title is the original's with "コピー" appended; the flags and file path are
            // taken over as they are.
            temp.Title = SelectedSetting.Title + "コピー";
            temp.IsAvailableHeader = SelectedSetting.IsAvailableHeader;
            temp.IsAvailableQuotation = SelectedSetting.IsAvailableQuotation;
            temp.IsIgnoreFirstLine = SelectedSetting.IsIgnoreFirstLine;
            temp.IsReplace = SelectedSetting.IsReplace;
            temp.FilePath = SelectedSetting.FilePath;

            // Called before the copy is added, so the maxima come from the existing settings only.
            SetIDOrder(temp);

            AllocationSettingList.Add(temp);
            SelectedSetting = temp;
            SetIsSelectedSetting();
        }

        /// <summary>
        /// 設定を削除
        /// </summary>
        public void Remove()
        {
            // Nothing happens on an empty list or when the user cancels the prompt.
            if (AllocationSettingList.Count == 0 || AllocationSettingList == null)
            {
                return;
            }

            if (MessageEx.ShowDialog("現在の設定を削除しますか？",
                System.Windows.MessageBoxButton.OKCancel,
                System.Windows.MessageBoxImage.Question
                ) != System.Windows.MessageBoxResult.OK)
            {
                return;
            }

            // The selected setting is removed and the rows cleared. Save follows at once, so
            // unlike Add and Duplicate this change is stored without a separate Save.
            AllocationSettingList.Remove(SelectedSetting);

            ClearList();
            SelectedSetting = null;
            Save();

            SetIsSelectedSetting();
        }

        /// <summary>
        /// 設定を保存する
        /// </summary>
        public void Save()
        {
            // The displayed rows are copied into the selected setting first, since edits to the
            // row list live only in AllocationHeaderFieldList until now.
            if (SelectedSetting != null)
            {
                //表示されているHeaderFieldItemListを、対象Allocationのリストに格納
                SelectedSetting.HeaderFieldItemList = AllocationHeaderFieldList.ToList();
            }

            // Every setting is written into one XML document, so each save replaces the whole
            // stored list.
            AllocationRootSetting ars = new AllocationRootSetting();

            ars.AllocationSettingList = AllocationSettingList.ToList();

            // The shared serializer is built once for the class by CreateSerializerXMLSetting.
            XmlSerializer serializer = mySerializer;

            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, ars);
                // A false result from the database update is reported with an error dialog; the
                // settings in memory are kept either way.
                if (!SetSearchXMLSetting(writer.ToString()))
                {
                    MessageEx.ShowDialog("設定の保存に失敗しました。",
                        "",
                        System.Windows.MessageBoxButton.OK,
                        System.Windows.MessageBoxImage.Error
                        );
                }
            }
        }

        /// <summary>
        /// XmlSerializerを作成する 
        /// </summary>
        /// <returns>XmlSerializer</returns>
        static System.Xml.Serialization.XmlSerializer CreateSerializerXMLSetting()
        {

            // Serializes AllocationRootSetting, with List<object> given as an extra known type.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(
                typeof(AllocationRootSetting),
                new Type[] { typeof(List<object>) });

            return serializer;
        }

        /// <summary>
        /// XMLの設定データを更新する
        /// </summary>
        /// <returns>Insert / Update 実行結果。正常時：true、異常時：false</returns>
        public static bool SetSearchXMLSetting(string xmlSetting)
        {
            try
            {
                using (PrisarixEntities prisarix = PrisarixEntities.Create())
                {
                    // The row is added on the first save when it is missing. Any error while
                    // saving ends up as false, and Save then shows it.
                    var confing =
                        prisarix.Configs.
                            Where(x => x.名前 == "AllocationXMLSetting").
                            FirstOrDefault();
                    if (confing == null)
                    {
                        // Creation and update stamps use the same time and the logged-in user's
                        // name.
                        DateTime dt = Utils.GetDateTimeNowShort();
                        confing = prisarix.Configs.Add(new Config { 名前 = "AllocationXMLSetting", CreatedAt = dt, CreatedBy = LoginUser.Name, UpdatedAt = dt, UpdatedBy = LoginUser.Name });
                    }

                    // The stored text is replaced entirely by the new XML.
                    confing.値 = xmlSetting;
                    prisarix.SaveChanges();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 設定を読み込む
        /// </summary>
        public void Load()
        {
            // Reads the stored XML text of the "AllocationXMLSetting" row, if there is one.
            using (PrisarixEntities prisarix = PrisarixEntities.Create())
            {
                var xmlSetting =
                prisarix.Configs.
                   Where(x => x.名前 == "AllocationXMLSetting").
                   Select(x => x.値).
                   FirstOrDefault();

                // With nothing stored, one default setting with ID 1 and No 1 is built from the
                // "家団体・個人" preset. It is not saved until Save runs.
                if (String.IsNullOrEmpty(xmlSetting))
                {
                    //新規項目割付
                    AllocationSettingList.Add(new AllocationRoot());
                    SelectedSetting = AllocationSettingList.First();

                    SelectedSetting.ID = 1;
                    SelectedSetting.No = 1;
                    SelectedSetting.Title = "家団体・個人 インポート";

                    SetAllocationPreset("家団体・個人", false);

                    // Added after the preset has copied its rows into SelectedSetting, so this row
                    // reaches the setting only on Save. Its Order of 1 is not renumbered here.
                    AllocationHeaderFieldList.Add(new AllocationHeaderFieldItem { Order = 1, Header = "新規項目", Field1 = "", Field2 = "", Field3 = "", Field4 = "", Field5 = "" });

                    return;
                }

                //新規
                AllocationRootSetting allocationRootSetting = new AllocationRootSetting();

                System.IO.StringReader sr = null;

                sr = new System.IO.StringReader(xmlSetting);
                // The stored XML is read with the same serializer Save uses.
                allocationRootSetting = (AllocationRootSetting)mySerializer.Deserialize(sr);

                // Settings are listed in ascending No order, whatever order they were stored in.
                var sortedList = allocationRootSetting.AllocationSettingList.OrderBy(x => x.No);

                // The list is cleared before the loaded settings are added. SelectedSetting is not
                // set here; the constructor picks the first entry afterwards.
                AllocationSettingList.Clear();

                foreach (AllocationRoot temp in sortedList)
                {
                    AllocationSettingList.Add(temp);
                }
            }
        }

        /// <summary>
        /// 現在指定しているSettingのと元データと最大値から、新規追加するIDとNoを決める
        /// </summary>
        /// <param name="temp">AllocationRoot型の新規で作成したオブジェクト</param>
        private void SetIDOrder(AllocationRoot temp)
        {
            // With an empty list both start at 0, so the first setting gets ID 1 and No 1. IDs {1,
            // 2, 5} and Nos {1, 2, 3} give ID 6 and No 4.
            int nextID = 0;
            int nextNo = 0;

            if (AllocationSettingList != null && AllocationSettingList.Count != 0)
            {
                nextID = AllocationSettingList.Max(x => x.ID);
                nextNo = AllocationSettingList.Max(x => x.No);
            }

            //Nextの値を代入
            temp.ID = nextID + 1;
            temp.No = nextNo + 1;
        }

        /// <summary>
        /// IsSelectedSettingを設定する
        /// </summary>
        private void SetIsSelectedSetting()
        {
            // A null selection turns IsSelectedSetting off; any selection turns it on.
            if (SelectedSetting == null)
            {
                IsSelectedSetting = false;

                return;
            }

            IsSelectedSetting = true;

            return;

        }

        /// <summary>
        /// 分類のデータを読み込む
        /// </summary>
        private void LoadTerm()
        {
            // Replaces the static TermList with all rows of the Terms table.
            using (PrisarixEntities prisarix = PrisarixEntities.Create())
            {
                TermList = prisarix.Terms.ToList();
            }
        }

        /// <summary>
        /// プリセットの項目割付の情報をInsert
        /// </summary>
        /// <param name="tgt">対象のマスターのタイトル名</param>
        /// <param name="isAdd">追加挿入か、置き換えか</param>
        public void SetAllocationPreset(String tgt, bool isAdd)
        {
            // Nothing happens without a selected setting.
            if (SelectedSetting == null)
            {
                return;
            }

            // With isAdd false the displayed rows are replaced; with true the preset rows are
            // appended after them, and the copy into the setting includes the earlier rows too.
            if (isAdd == false)
            {
                ClearList();
            }

            switch (tgt)
            {
                // All rows are added with Order 1 and empty fields. ResetOrder at the end numbers
                // them; with isAdd false, this preset's 88 rows become 1..88.
                case "家団体・個人":
                    {
                        AddItem(1, "No", "", "", "", "", "");
                        AddItem(1, "分類000", "", "", "", "", "");
                        AddItem(1, "分類010", "", "", "", "", "");
                        AddItem(1, "分類020", "", "", "", "", "");
                        AddItem(1, "分類030", "", "", "", "", "");
                        AddItem(1, "分類040", "", "", "", "", "");
                        AddItem(1, "分類050", "", "", "", "", "");

                        AddItem(1, "郵便番号", "", "", "", "", "");
                        AddItem(1, "都道府県", "", "", "", "", "");
                        AddItem(1, "市区町村", "", "", "", "", "");
                        AddItem(1, "住所1", "", "", "", "", "");
                        AddItem(1, "住所2", "", "", "", "", "");
                        AddItem(1, "TEL1", "", "", "", "", "");
                        AddItem(1, "TEL2", "", "", "", "", "");
                        AddItem(1, "携帯電話", "", "", "", "", "");
                        AddItem(1, "FAX", "", "", "", "", "");

                        AddItem(1, "TEL1memo", "", "", "", "", "");
                        AddItem(1, "TEL2memo", "", "", "", "", "");
                        AddItem(1, "携帯電話memo", "", "", "", "", "");
                        AddItem(1, "FAXmemo", "", "", "", "", "");

                        AddItem(1, "URL", "", "", "", "", "");
                        AddItem(1, "Email", "", "", "", "", "");
                        AddItem(1, "SNS", "", "", "", "", "");

                        AddItem(1, "敬称", "", "", "", "", "");
                        AddItem(1, "団体種別", "", "", "", "", "");
                        AddItem(1, "団体名", "", "", "", "", "");
                        AddItem(1, "団体名フリガナ", "", "", "", "", "");
                        AddItem(1, "代表姓名", "", "", "", "", "");
                        AddItem(1, "代表姓名フリガナ", "", "", "", "", "");
                        AddItem(1, "連名1", "", "", "", "", "");
                        AddItem(1, "連名2", "", "", "", "", "");
                        AddItem(1, "連名3", "", "", "", "", "");

                        AddItem(1, "連名敬称1", "", "", "", "", "");
                        AddItem(1, "連名敬称2", "", "", "", "", "");
                        AddItem(1, "連名敬称3", "", "", "", "", "");

                        AddItem(1, "部署", "", "", "", "", "");
                        AddItem(1, "役職", "", "", "", "", "");

                        AddItem(1, "団体チェック1", "", "", "", "", "");
                        AddItem(1, "団体チェック2", "", "", "", "", "");
                        AddItem(1, "団体チェック3", "", "", "", "", "");
                        AddItem(1, "団体チェック4", "", "", "", "", "");
                        AddItem(1, "団体チェック5", "", "", "", "", "");

                        AddItem(1, "団体テキスト1", "", "", "", "", "");
                        AddItem(1, "団体テキスト2", "", "", "", "", "");
                        AddItem(1, "団体テキスト3", "", "", "", "", "");
                        AddItem(1, "団体テキスト4", "", "", "", "", "");
                        AddItem(1, "団体テキスト5", "", "", "", "", "");
                        AddItem(1, "団体テキスト6", "", "", "", "", "");
                        AddItem(1, "団体テキスト7", "", "", "", "", "");

                        AddItem(1, "団体日付1", "", "", "", "", "");
                        AddItem(1, "団体日付2", "", "", "", "", "");
                        AddItem(1, "団体日付3", "", "", "", "", "");

                        AddItem(1, "団体数値1", "", "", "", "", "");
                        AddItem(1, "団体数値2", "", "", "", "", "");
                        AddItem(1, "団体数値3", "", "", "", "", "");

                        AddItem(1, "分類100", "", "", "", "", "");
                        AddItem(1, "分類110", "", "", "", "", "");
                        AddItem(1, "分類120", "", "", "", "", "");
                        AddItem(1, "分類130", "", "", "", "", "");
                        AddItem(1, "分類140", "", "", "", "", "");

                        AddItem(1, "個人順番", "", "", "", "", "");
                        AddItem(1, "姓", "", "", "", "", "");
                        AddItem(1, "名", "", "", "", "", "");
                        AddItem(1, "姓フリガナ", "", "", "", "", "");
                        AddItem(1, "名フリガナ", "", "", "", "", "");
                        AddItem(1, "性別", "", "", "", "", "");

                        AddItem(1, "個人TEL1", "", "", "", "", "");
                        AddItem(1, "個人携帯電話", "", "", "", "", "");
                        AddItem(1, "個人Email", "", "", "", "", "");
                        AddItem(1, "個人URL", "", "", "", "", "");
                        AddItem(1, "個人誕生日", "", "", "", "", "");
                        AddItem(1, "個人誕生月", "", "", "", "", "");

                        AddItem(1, "個人テキスト1", "", "", "", "", "");
                        AddItem(1, "個人テキスト2", "", "", "", "", "");
                        AddItem(1, "個人テキスト3", "", "", "", "", "");
                        AddItem(1, "個人テキスト4", "", "", "", "", "");

                        AddItem(1, "個人日付1", "", "", "", "", "");
                        AddItem(1, "個人日付2", "", "", "", "", "");
                        AddItem(1, "個人日付3", "", "", "", "", "");
                        AddItem(1, "個人日付4", "", "", "", "", "");

                        AddItem(1, "個人チェック1", "", "", "", "", "");
                        AddItem(1, "個人チェック2", "", "", "", "", "");
                        AddItem(1, "個人チェック3", "", "", "", "", "");
                        AddItem(1, "個人チェック4", "", "", "", "", "");

                        AddItem(1, "個人数値1", "", "", "", "", "");
                        AddItem(1, "個人数値2", "", "", "", "", "");
                        AddItem(1, "個人数値3", "", "", "", "", "");
                        AddItem(1, "個人数値4", "", "", "", "", "");

                        //大きいほうのリストに反映したのち、選択してもう一度表示する

                        SelectedSetting.HeaderFieldItemList = AllocationHeaderFieldList.ToList();
                        SelectedSetting.IsAvailableHeader = true;
                        SelectedSetting.IsAvailableQuotation = true;
                        SelectedSetting.IsIgnoreFirstLine = true;
                        break;
                    }
                // Memo history preset: a 照合No row plus four memo columns.
                case "家団体履歴":
                    {
                        AddItem(1, "照合No", "", "", "", "", "");

                        AddItem(1, "団体メモ名前", "", "", "", "", "");
                        AddItem(1, "団体メモ分類400", "", "", "", "", "");
                        AddItem(1, "団体メモ日付1", "", "", "", "", "");
                        AddItem(1, "団体メモテキスト1", "", "", "", "", "");

                        //大きいほうのリストに反映したのち、選択してもう一度表示する

                        SelectedSetting.HeaderFieldItemList = AllocationHeaderFieldList.ToList();
                        SelectedSetting.IsAvailableHeader = true;
                        SelectedSetting.IsAvailableQuotation = true;
                        SelectedSetting.IsIgnoreFirstLine = true;
                        break;
                    }
                // Info A preset: 照合No plus 26 Info A columns, 27 rows in all.
                case "情報A":
                    {
                        AddItem(1, "照合No", "", "", "", "", "");

                        AddItem(1, "情報A名前", "", "", "", "", "");
                        AddItem(1, "情報A分類200", "", "", "", "", "");
                        AddItem(1, "情報A分類210", "", "", "", "", "");
                        AddItem(1, "情報A分類220", "", "", "", "", "");
                        AddItem(1, "情報A分類230", "", "", "", "", "");
                        AddItem(1, "情報A分類240", "", "", "", "", "");

                        AddItem(1, "情報A日付未設定", "", "", "", "", "");
                        AddItem(1, "情報A該当年", "", "", "", "", "");

                        AddItem(1, "情報Aチェック1", "", "", "", "", "");
                        AddItem(1, "情報Aチェック2", "", "", "", "", "");
                        AddItem(1, "情報Aチェック3", "", "", "", "", "");
                        AddItem(1, "情報Aチェック4", "", "", "", "", "");

                        AddItem(1, "情報A日付1", "", "", "", "", "");
                        AddItem(1, "情報A日付2", "", "", "", "", "");
                        AddItem(1, "情報A日付3", "", "", "", "", "");
                        AddItem(1, "情報A日付4", "", "", "", "", "");

                        AddItem(1, "情報A数値1", "", "", "", "", "");
                        AddItem(1, "情報A数値2", "", "", "", "", "");
                        AddItem(1, "情報A数値3", "", "", "", "", "");
                        AddItem(1, "情報A数値4", "", "", "", "", "");

                        AddItem(1, "情報Aテキスト1", "", "", "", "", "");
                        AddItem(1, "情報Aテキスト2", "", "", "", "", "");
                        AddItem(1, "情報Aテキスト3", "", "", "", "", "");
                        AddItem(1, "情報Aテキスト4", "", "", "", "", "");
                        AddItem(1, "情報Aテキスト5", "", "", "", "", "");
                        AddItem(1, "情報Aテキスト6", "", "", "", "", "");

                        //大きいほうのリストに反映したのち、選択してもう一度表示する

                        SelectedSetting.HeaderFieldItemList = AllocationHeaderFieldList.ToList();
                        SelectedSetting.IsAvailableHeader = true;
                        SelectedSetting.IsAvailableQuotation = true;
                        SelectedSetting.IsIgnoreFirstLine = true;
                        break;
                    }
                // Info B preset, with the same layout as Info A.
                case "情報B":
                    {
                        AddItem(1, "照合No", "", "", "", "", "");

                        AddItem(1, "情報B名前", "", "", "", "", "");
                        AddItem(1, "情報B分類300", "", "", "", "", "");
                        AddItem(1, "情報B分類310", "", "", "", "", "");
                        AddItem(1, "情報B分類320", "", "", "", "", "");
                        AddItem(1, "情報B分類330", "", "", "", "", "");
                        AddItem(1, "情報B分類340", "", "", "", "", "");

                        AddItem(1, "情報B日付未設定", "", "", "", "", "");
                        AddItem(1, "情報B該当年", "", "", "", "", "");

                        AddItem(1, "情報Bチェック1", "", "", "", "", "");
                        AddItem(1, "情報Bチェック2", "", "", "", "", "");
                        AddItem(1, "情報Bチェック3", "", "", "", "", "");
                        AddItem(1, "情報Bチェック4", "", "", "", "", "");

                        AddItem(1, "情報B日付1", "", "", "", "", "");
                        AddItem(1, "情報B日付2", "", "", "", "", "");
                        AddItem(1, "情報B日付3", "", "", "", "", "");
                        AddItem(1, "情報B日付4", "", "", "", "", "");

                        AddItem(1, "情報B数値1", "", "", "", "", "");
                        AddItem(1, "情報B数値2", "", "", "", "", "");
                        AddItem(1, "情報B数値3", "", "", "", "", "");
                        AddItem(1, "情報B数値4", "", "", "", "", "");

                        AddItem(1, "情報Bテキスト1", "", "", "", "", "");
                        AddItem(1, "情報Bテキスト2", "", "", "", "", "");
                        AddItem(1, "情報Bテキスト3", "", "", "", "", "");
                        AddItem(1, "情報Bテキスト4", "", "", "", "", "");
                        AddItem(1, "情報Bテキスト5", "", "", "", "", "");
                        AddItem(1, "情報Bテキスト6", "", "", "", "", "");

                        //大きいほうのリストに反映したのち、選択してもう一度表示する

                        SelectedSetting.HeaderFieldItemList = AllocationHeaderFieldList.ToList();
                        SelectedSetting.IsAvailableHeader = true;
                        SelectedSetting.IsAvailableQuotation = true;
                        SelectedSetting.IsIgnoreFirstLine = true;
                        break;
                    }
                // Unlike the other presets, each row's Field1 is filled with the row's own header.
                // The "-2" rows repeat the person columns for a second person on the same line.
                case "家団体・個人・メモ・情報A・情報B":
                    {
                        AddItem(1, "No", "No", "", "", "", "");
                        AddItem(1, "分類000", "分類000", "", "", "", "");

                        AddItem(1, "郵便番号", "郵便番号", "", "", "", "");
                        AddItem(1, "都道府県", "都道府県", "", "", "", "");
                        AddItem(1, "市区町村", "市区町村", "", "", "", "");
                        AddItem(1, "住所1", "住所1", "", "", "", "");
                        AddItem(1, "住所2", "住所2", "", "", "", "");
                        AddItem(1, "TEL1", "TEL1", "", "", "", "");

                        AddItem(1, "敬称", "敬称", "", "", "", "");
                        AddItem(1, "団体種別", "団体種別", "", "", "", "");
                        AddItem(1, "団体名", "団体名", "", "", "", "");
                        AddItem(1, "団体名フリガナ", "団体名フリガナ", "", "", "", "");
                        AddItem(1, "代表姓名", "代表姓名", "", "", "", "");
                        AddItem(1, "代表姓名フリガナ", "代表姓名フリガナ", "", "", "", "");

                        AddItem(1, "団体チェック1", "団体チェック1", "", "", "", "");
                        AddItem(1, "団体テキスト1", "団体テキスト1", "", "", "", "");
                        AddItem(1, "団体日付1", "団体日付1", "", "", "", "");

                        AddItem(1, "個人順番", "個人順番", "", "", "", "");
                        AddItem(1, "分類100", "分類100", "", "", "", "");
                        AddItem(1, "姓", "姓", "", "", "", "");
                        AddItem(1, "名", "名", "", "", "", "");
                        AddItem(1, "姓フリガナ", "姓フリガナ", "", "", "", "");
                        AddItem(1, "名フリガナ", "名フリガナ", "", "", "", "");

                        AddItem(1, "性別", "性別", "", "", "", "");
                        AddItem(1, "個人誕生日", "個人誕生日", "", "", "", "");
                        AddItem(1, "個人誕生月", "個人誕生月", "", "", "", "");
                        AddItem(1, "個人日付1", "個人日付1", "", "", "", "");
                        AddItem(1, "個人チェック1", "個人チェック1", "", "", "", "");

                        AddItem(1, "個人順番-2", "個人順番-2", "", "", "", "");
                        AddItem(1, "分類100-2", "分類100-2", "", "", "", "");
                        AddItem(1, "姓-2", "姓-2", "", "", "", "");
                        AddItem(1, "名-2", "名-2", "", "", "", "");
                        AddItem(1, "姓フリガナ-2", "姓フリガナ-2", "", "", "", "");
                        AddItem(1, "名フリガナ-2", "名フリガナ-2", "", "", "", "");

                        AddItem(1, "性別-2", "性別-2", "", "", "", "");
                        AddItem(1, "個人誕生日-2", "個人誕生日-2", "", "", "", "");
                        AddItem(1, "個人誕生月-2", "個人誕生月-2", "", "", "", "");
                        AddItem(1, "個人日付1-2", "個人日付1-2", "", "", "", "");
                        AddItem(1, "個人チェック1-2", "個人チェック1-2", "", "", "", "");

                        AddItem(1, "団体メモ名前", "団体メモ名前", "", "", "", "");
                        AddItem(1, "団体メモテキスト1", "団体メモテキスト1", "", "", "", "");

                        AddItem(1, "情報A名前", "情報A名前", "", "", "", "");
                        AddItem(1, "情報A日付未設定", "情報A日付未設定", "", "", "", "");
                        AddItem(1, "情報A該当年", "情報A該当年", "", "", "", "");
                        AddItem(1, "情報A日付1", "情報A日付1", "", "", "", "");
                        AddItem(1, "情報Aテキスト1", "情報Aテキスト1", "", "", "", "");

                        AddItem(1, "情報B名前", "情報B名前", "", "", "", "");
                        AddItem(1, "情報B日付未設定", "情報B日付未設定", "", "", "", "");
                        AddItem(1, "情報B該当年", "情報B該当年", "", "", "", "");
                        AddItem(1, "情報B日付1", "情報B日付1", "", "", "", "");
                        AddItem(1, "情報Bテキスト1", "情報Bテキスト1", "", "", "", "");


                        //大きいほうのリストに反映したのち、選択してもう一度表示する
                        SelectedSetting.HeaderFieldItemList = AllocationHeaderFieldList.ToList();
                        SelectedSetting.IsAvailableHeader = true;
                        SelectedSetting.IsAvailableQuotation = true;
                        SelectedSetting.IsIgnoreFirstLine = true;
                        break;
                    }
            }

            // Runs for any value of tgt, even one no case matches; an unknown name then only
            // renumbers the existing rows and leaves the setting untouched.
            ResetOrder();
        }

        /// <summary>
        /// 行を追加
        /// </summary>
        public void AddRow()
        {
            // The new Order is one above the highest, not the count: Orders 1, 2, 5 give 6. An
            // empty list gives 1.
            int maxOrder = AllocationHeaderFieldList.Count > 0 ? AllocationHeaderFieldList.Max(x => x.Order) : 0;

            AllocationHeaderFieldList.Add(new AllocationHeaderFieldItem
            {
                Order = (maxOrder + 1),
                Header = "新規項目",
                Field1 = "",
                Field2 = "",
                Field3 = "",
                Field4 = "",
                Field5 = ""
            });
        }

        /// <summary>
        /// 行を削除
        /// </summary>
        /// <param name="headerFieldItem">削除対象の、削除される項目割付リスト</param>
        public void RemoveRow(AllocationHeaderFieldItem headerFieldItem)
        {
            // After the removal the remaining rows are renumbered 1..n, closing the gap.
            AllocationHeaderFieldList.Remove(headerFieldItem);
            ResetOrder();
        }

        /// <summary>
        /// 自動で順番Indexを保管
        /// </summary>
        public void ResetOrder()
        {
            // Numbers the rows 1..n in their current list order; removing the second of three rows
            // leaves 1 and 2.
            int newOrder = 1;

            foreach (AllocationHeaderFieldItem ahfi in AllocationHeaderFieldList)
            {
                ahfi.Order = newOrder;
                newOrder += 1;
            }
        }

        /// <summary>
        /// 項目リストをクリア
        /// </summary>
        public void ClearList()
        {
            // Clears only the displayed rows; the selected setting keeps its stored list until
            // Save copies the empty list into it.
            AllocationHeaderFieldList.Clear();
        }

        /// <summary>
        /// 項目割付の項目を追加する
        /// </summary>
        /// <param name="order">項目順</param>
        /// <param name="header">ヘッダー名</param>
        /// <param name="field1">選択フィールド1</param>
        /// <param name="field2">選択フィールド2</param>
        /// <param name="field3">選択フィールド3</param>
        /// <param name="field4">選択フィールド4</param>
        /// <param name="field5">選択フィールド5</param>
        public void AddItem(int order, string header, string field1, string field2 = "", string field3 = "", string field4 = "", string field5 = "")
        {
            // field2 to field5 default to empty strings, so presets can pass fewer fields.
            AllocationHeaderFieldList.Add(new AllocationHeaderFieldItem { Order = order, Header = header, Field1 = field1, Field2 = field2, Field3 = field3, Field4 = field4, Field5 = field5 });
        }

        #endregion

        #region 表示の更新

        /// <summary>
        /// HeaderNameで指定した定義から、CSVファイルの値を取得して表示するようにする
        /// </summary>
        public void ReloadPreview()
        {
            // Reloads the file when its write time changed; a read error shows a dialog and
            // propagates out of this method.
            LoadCSV();
            // Emptied before the previews are rebuilt, matching what CheckAndImport does at the
            // start of each row.
            ClearSplitedAddress();

            // Each mapping row rebuilds its own Preview through SetPreview.
            foreach (AllocationHeaderFieldItem ahfi in AllocationHeaderFieldList)
            {
                //Previewを更新
                ahfi.SetPreview();
            }

            // Also refreshes the per-column values shown in the header selector.
            SetSelectorItemPreview();
        }

        #endregion

        /// <summary>
        /// 対象を呼び出す
        /// </summary>
        /// <param name="id">AllocationRootのID</param>
        public void SelectSettingOnID(int id)
        {
            // The first setting with a matching ID is selected. With no match the selection stays
            // as it was. Neither the displayed rows nor IsSelectedSetting are refreshed here.
            foreach (AllocationRoot temp in AllocationSettingList)
            {
                if (temp.ID == id)
                {
                    SelectedSetting = temp;
                    return;
                }
            }
        }

        #region ヘッダー選択に関わる処理

        /// <summary>
        ///  CSVのヘッダー選択画面の表示
        /// </summary>
        public void HeaderSelector()
        {
            ShowHeaderSelectorView();
        }

        /// <summary>
        /// ヘッダー選択のListを更新
        /// </summary>
        private void LoadSelectorItem()
        {
            // The old items are cleared first, so an empty or unloaded file leaves the selector
            // empty.
            HeaderSelectorItemList.Clear();

            if (AllocationCSVInstance.CSVRowList == null || AllocationCSVInstance.CSVRowList.Count == 0)
            {
                return;
            }

            int columnNo = 1;

            // Columns come from the file's first row whether or not it is a header: "No,姓,名" gives
            // (1, No), (2, 姓), (3, 名).
            foreach (string s in AllocationCSVInstance.CSVRowList[0])
            {
                HeaderSelectorItemList.Add(new HeaderSelectorItem { ColumnNo = columnNo, Header = s });
                columnNo += 1;
            }

            //チェック状態を更新
            foreach (HeaderSelectorItem hsi in HeaderSelectorItemList)
            {
                // Reads each item's IsUsed getter and discards the value, so only what the getter
                // does when read matters here.
                bool dummy = hsi.IsUsed;
            }
        }

        /// <summary>
        /// ヘッダー選択のPreviewを更新
        /// </summary>
        private void SetSelectorItemPreview()
        {
            // Nothing is shown when there is no CSV object or the file has no rows.
            if (AllocationCSVInstance == null || AllocationCSVInstance.CSVRowList.Count == 0)
            {
                return;
            }

            // A RowNumber past the last row leaves the previous previews in place.
            if (RowNumber > AllocationCSVInstance.CSVRowList.Count())
            {
                return;
            }

            // RowNumber is 1-based, so row 1 is CSVRowList[0].
            string[] split = AllocationCSVInstance.CSVRowList[RowNumber - 1];

            int splitCount = split.Length;

            int index = 0;

            foreach (var hsi in HeaderSelectorItemList)
            {
                // Columns beyond this row's values get an empty preview: a row with 3 values
                // leaves items 4 and 5 blank.
                hsi.Preview = (index < splitCount) ? split[index] : "";
                index++;
            }
        }

        #endregion

        #region HeaderSelectorViewの表示制御

        /// <summary>
        /// HeaderSelectorViewを表示
        /// </summary>
        public void ShowHeaderSelectorView()
        {
            // The property is read once: a window just shown is not loaded until the dispatcher
            // runs, so a second read would make another window for Activate and Owner.
            var view = HeaderSelectorViewInstance;
            view.Show();
            view.Activate();

            // Owner is set after Show, tying the selector window to the main import window.
            view.Owner = AllocationMainViewInstance;
        }

        /// <summary>
        /// HeaderSelectorのWindowが有効になった時に、IsUsedを再更新
        /// </summary>
        public void WindowActivated()
        {
            // Re-reads IsUsed on every selector item whenever the selector window is activated.
            SetIsUsed();
        }

        /// <summary>
        /// HeaderSelectorのIsUsedの更新を行う
        /// </summary>
        public void SetIsUsed()
        {
            // Same getter-read pass as in LoadSelectorItem; the values are not kept.
            foreach (HeaderSelectorItem hsi in HeaderSelectorItemList)
            {
                bool dummy = hsi.IsUsed;
            }
        }

        #endregion

        /// <summary>
        /// AllocationMainViewにフォーカスがあてられているTextBoxにテキストを挿入する
        /// </summary>
        /// <param name="item">CSVインポートのHeaderSelectorから選択された、挿入対象の情報</param>
        public void Insert(HeaderSelectorItem item, string SelectedField)
        {

            // The target is set before the content so that anything reacting to InsertedContent
            // already has the target field.
            TgtInsertedContent = SelectedField;

            // Inserts the column's header name when the setting uses headers, otherwise the column
            // number as text, such as "3".
            string content = SelectedSetting.IsAvailableHeader ? item.Header : item.ColumnNo.ToString();

            InsertedContent = content;

            // Cleared right away, so the same content can be inserted again and raise a change
            // each time.
            InsertedContent = "";
        }

        public void ShowFieldsName()
        {
            // Lists every non-empty headerField1..headerField5 value of each row, one per line, in
            // row order, and opens the text in Notepad from a temporary file.
            StringBuilder sb = new StringBuilder();

            foreach (AllocationHeaderFieldItem ahfi in this.AllocationHeaderFieldList)
            {
                if (!string.IsNullOrEmpty(ahfi.headerField1))
                {
                    sb.Append(ahfi.headerField1 + "\r\n");
                }

                if (!string.IsNullOrEmpty(ahfi.headerField2))
                {
                    sb.Append(ahfi.headerField2 + "\r\n");
                }

                if (!string.IsNullOrEmpty(ahfi.headerField3))
                {
                    sb.Append(ahfi.headerField3 + "\r\n");
                }

                if (!string.IsNullOrEmpty(ahfi.headerField4))
                {
                    sb.Append(ahfi.headerField4 + "\r\n");
                }

                if (!string.IsNullOrEmpty(ahfi.headerField5))
                {
                    sb.Append(ahfi.headerField5 + "\r\n");
                }
            }

            var fileName = Path.GetTempFileName();
            var text = sb.ToString();
            File.WriteAllText(fileName, text);
            Process.Start("notepad.exe", fileName);
        }

        #region PropertyChanged

        /// <summary>
        /// Raised by every setter in this class with the property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters all pass nameof explicitly, so the CallerMemberName default is used only
        /// when a caller omits the name.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }

        #endregion

        //Serializer格納変数
        private static readonly XmlSerializer mySerializer = CreateSerializerXMLSetting();
    }
}
