/*
 * A WPF view model for CSV import settings. It keeps a list of import settings that Load reads
 * from, and Save writes back to, one JSON value in the configuration row named
 * "AllocationSetting". The mapping rows of the selected setting are edited as a separate working
 * list, which SelectSetting, Save and ExportJson copy back into the setting. Check runs every
 * chosen CSV row through ParseImport without importing and remembers a passed check as a flag plus
 * a state snapshot. ExecuteAllocationImport reruns that check whenever the flag or snapshot no
 * longer holds, then imports. Previews and the column picker read the CSV row at RowNumber.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using C1.WPF.Grid;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Microsoft.Win32;
using DryIoc;

namespace Prisarix.Import.Allocation
{
    public class AllocationMain : NotifyBase, IDisposable
    {
        /// <summary>
        /// Each constructor call overwrites this with the new instance, and
        /// HeaderSelectorViewInstance builds its view model from it, so the last constructed
        /// instance is the one the selector window talks to.
        /// </summary>
        public static AllocationMain Current { get; set; }

        /// <summary>
        /// Shared by all instances and replaced in the constructor; LoadCSV, LoadCSVFile and the
        /// previews all read rows from it.
        /// </summary>
        public static AllocationCSV AllocationCSVInstance { get; set; } // メインのCSVファイル
        public static List<Term> TermList { get; set; }

        /// <summary>
        /// Every saved setting; Save serializes the whole list at once, so removing or reordering
        /// here changes what is stored on the next Save.
        /// </summary>
        public ObservableCollection<AllocationRoot> AllocationSettingList { get; set; } = new ObservableCollection<AllocationRoot>();
        /// <summary>
        /// Working copy of the selected setting's mapping rows; edits land here first and reach
        /// SelectedSetting.HeaderFieldItemList only through SelectSetting, Save or ExportJson.
        /// </summary>
        public ObservableCollection<AllocationHeaderFieldItem> AllocationHeaderFieldList { get; set; } = new ObservableCollection<AllocationHeaderFieldItem>();
        /// <summary>
        /// Cleared at the start of every row in CheckAndImport and handed to ParseImport both when
        /// it is constructed and in ExecuteImport.
        /// </summary>
        public List<ParseImportItem> ParseImportItemList { get; set; } = new List<ParseImportItem>();

        // リストで選択している設定
        private AllocationRoot _selectedSetting; public AllocationRoot SelectedSetting
        {
            get => _selectedSetting;
            set => SetField(ref _selectedSetting, value);
        }
        // 設定が選択されているかどうか
        private bool _isSelectedSetting; public bool IsSelectedSetting
        {
            get => _isSelectedSetting;
            set => SetField(ref _isSelectedSetting, value);
        }
        // CSVファイルパス
        private string _allocationtFilePath; public string AllocationtFilePath
        {
            get => _allocationtFilePath;
            set => SetField(ref _allocationtFilePath, value);
        }
        // プレビューの表示行
        private int _rowNumber; public int RowNumber
        {
            get => _rowNumber;
            set => SetField(ref _rowNumber, value);
        }

        private int _maxRowNumber; public int MaxRowNumber
        {
            get => _maxRowNumber;
            set => SetField(ref _maxRowNumber, value);
        }

        /// <summary>
        /// When true, CheckAndImport limits its rows to StartRowNumber..EndRowNumber, and a check
        /// made this way never counts as a passed check for a later import.
        /// </summary>
        private bool _isSetRows; public bool IsSetRows

        {
            get => _isSetRows;
            set => SetField(ref _isSetRows, value);
        }

        /// <summary>
        /// One-based CSV row; CheckAndImport never starts below the first data row even if this is
        /// lower.
        /// </summary>
        private int _startRowNumber = 1; public int StartRowNumber
        {
            get => _startRowNumber;
            set => SetField(ref _startRowNumber, value);
        }

        /// <summary>
        /// One-based and inclusive; CheckAndImport clamps it to MaxRowNumber.
        /// </summary>
        private int _endRowNumber = 1; public int EndRowNumber
        {
            get => _endRowNumber;
            set => SetField(ref _endRowNumber, value);
        }

        /// <summary>
        /// Polled once after each row in CheckAndImport; it is reset to false before the user is
        /// asked, so one click causes one question.
        /// </summary>
        private bool _isStoppedImport; public bool IsStoppedImport
        {
            get => _isStoppedImport;
            set => SetField(ref _isStoppedImport, value);
        }
        /// <summary>
        /// Resets all twelve split address parts to empty strings; it runs before each row in
        /// CheckAndImport and before each preview, so no row starts with parts left from another
        /// row.
        /// </summary>
        private void ClearSplitedAddress()
        {
            // 都道府県
            都道府県 = "";
            // 政令市郡_市区町村
            政令市郡_市区町村 = "";
            // 政令市_市区町村
            政令市_市区町村 = "";
            // 住所1_2
            住所1_2 = "";
            // 住所1
            住所1 = "";
            // 住所2
            住所2 = "";
            // 都道府県ふりがな
            都道府県ふりがな = "";
            // 政令市郡_市区町村ふりがな
            政令市郡_市区町村ふりがな = "";
            // 政令市_市区町村ふりがな
            政令市_市区町村ふりがな = "";
            // 都道府県フリガナ
            都道府県フリガナ = "";
            // 政令市郡_市区町村フリガナ
            政令市郡_市区町村フリガナ = "";
            // 政令市_市区町村フリガナ
            政令市_市区町村フリガナ = "";
        }
        // 都道府県
        public string 都道府県 { get; set; }
        // 政令市郡_市区町村
        public string 政令市郡_市区町村 { get; set; }
        // 政令市_市区町村
        public string 政令市_市区町村 { get; set; }
        // 住所1_2
        public string 住所1_2 { get; set; }
        // 住所1
        public string 住所1 { get; set; }
        // 住所2
        public string 住所2 { get; set; }
        // 都道府県ふりがな
        public string 都道府県ふりがな { get; set; }
        // 政令市郡_市区町村ふりがな
        public string 政令市郡_市区町村ふりがな { get; set; }
        // 政令市_市区町村ふりがな
        public string 政令市_市区町村ふりがな { get; set; }
        // 都道府県フリガナ
        public string 都道府県フリガナ { get; set; }
        // 政令市郡_市区町村フリガナ
        public string 政令市郡_市区町村フリガナ { get; set; }
        // 政令市_市区町村フリガナ
        public string 政令市_市区町村フリガナ { get; set; }

        private string _tgtInsertedContent;
        /// <summary>
        /// Name of the field that Insert targets; it is set before InsertedContent, so a listener
        /// on InsertedContent already sees the target.
        /// </summary>
        public string TgtInsertedContent
        {
            get => _tgtInsertedContent;
            set => SetField(ref _tgtInsertedContent, value);
        }
        private string _insertedContent;
        /// <summary>
        /// Insert assigns the chosen column here and immediately sets it back to empty, so the
        /// value exists only between those two assignments and a consumer has to react to the first
        /// change.
        /// </summary>
        public string InsertedContent
        {
            get => _insertedContent;
            set => SetField(ref _insertedContent, value);
        }
        /// <summary>
        /// Invoked at the end of SelectSetting when set; Dispose clears it.
        /// </summary>
        public Action Refresh { get; set; }
        public Action SetWindowTopAction { get; set; }
        public IDialogService DialogService { get; set; }

        /// <summary>
        /// Resolved once per instance; CheckAndImport uses it only to find table titles for the
        /// unregistered category report.
        /// </summary>
        readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
        readonly ExportImportUtils _exportImportUtils = ContainerLocator.Container.Resolve<ExportImportUtils>();

        /// <summary>
        /// Rebuilt for every CSV row from the mapping rows that have at least one field filled.
        /// </summary>
        List<TextParseItem> TextParseItemList = new List<TextParseItem>();

        /// <summary>
        /// Replaced at the start of each CheckAndImport and shared by all rows of that run;
        /// ParseImport and caught exceptions append to it, and in check mode any text at all means
        /// the check failed.
        /// </summary>
        StringBuilder resultMessage = new StringBuilder();
        /// <summary>
        /// Cleared per run and filled across rows through SetImportList; the check failure report
        /// groups it by info type and category name.
        /// </summary>
        List<CategoryUnregistered> categoryUnregistered = new List<CategoryUnregistered>();
        public AllocationMain()
        {
            // DialogService has to exist before Load, which reports its errors through it, and
            // Current has to be set before anything builds the selector view model.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            AllocationMain.Current = this;
            RowNumber = 1;
            MaxRowNumber = 1;
            Load();
            SelectedSetting = AllocationSettingList.FirstOrDefault();

            // The CSV holder is created before LoadCSVFile and ReloadPreview, which both
            // dereference it.
            AllocationMain.AllocationCSVInstance = new AllocationCSV();
            LoadCSVFile();
            ReloadPreview();
        }

        // ------------------------------------------------------------------

        public void Check()
        {
            // CheckAndImport clears the wait cursor itself on every path of a check, so only the
            // exception path here has to reset it.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                // The setting's script flag holds only for this run; the finally block always puts
                // the global back to true.
                Globals.IsUseScript = SelectedSetting.IsUseScript;
                // CheckAndImport moves RowNumber through every checked row; the old value is put
                // back afterward so the preview row stays where the user left it.
                var oldRowNumber = this.RowNumber;
                // Cleared first so that a check that throws part way is never taken as passed.
                this.IsValidWhenChecked = false;
                this.IsStoppedImport = false;
                LoadCSV();
                this.CheckAndImport(true);
                this.RowNumber = oldRowNumber;
            }
            catch (Exception e)
            {
                Mouse.OverrideCursor = null;
                DialogService.ShowErrorDialogOnWindow("チェックに失敗しました。", e.Message);
            }
            finally
            {
                Globals.IsUseScript = true; // もとに戻す
            }
        }

        /// <summary>
        /// True only after a check over the whole file ended with no messages; a failed check, a
        /// changed file in LoadCSV or a ranged check sets it false again.
        /// </summary>
        bool IsValidWhenChecked;
        // The file, the setting and its mapping rows that the last passed check ran over.
        string checkedState;
        /// <summary>
        /// Joins the file path, the file's last write time in ticks and the JSON of the setting and
        /// of the working mapping list, so any change in one of them gives a different string than
        /// the one saved in checkedState.
        /// </summary>
        private string GetCheckState() => AllocationtFilePath + AllocationCSVInstance.FileLastWriteTime.Ticks
            + JsonSerializer.Serialize(SelectedSetting, Globals.JsonOptions) + JsonSerializer.Serialize(AllocationHeaderFieldList, Globals.JsonOptions);
        public void ExecuteAllocationImport()
        {
            // Anything but OK returns before any state, cursor or global flag is touched.
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("インポートを実行しますか？\r\n" +
                        "念のため、前もってバックアップを行って下さい。", "実行", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    // The script flag applies to both the recheck and the import and is restored
                    // to true in finally.
                    Globals.IsUseScript = SelectedSetting.IsUseScript;
                    var oldRowNumber = this.RowNumber;
                    this.IsStoppedImport = false;
                    LoadCSV();

                    // A full check runs again before import when the last check failed, was never
                    // done, or the CSV, its file, the setting or its mapping changed since; a row
                    // range always forces a recheck, because a passed check on one range says
                    // nothing about another.
                    if (!IsValidWhenChecked || this.IsSetRows || checkedState != GetCheckState())
                    {
                        // Set again right before each CheckAndImport, because a check clears the
                        // cursor whenever it returns.
                        Mouse.OverrideCursor = Cursors.Wait;
                        // A failed recheck has already shown its report, so the import is skipped
                        // without another message.
                        if (!CheckAndImport(true))
                        {
                            Mouse.OverrideCursor = null;
                            return;
                        }
                    }
                    Mouse.OverrideCursor = Cursors.Wait;
                    // Runs the real import with per-row messages suppressed; the summary comes
                    // from ShowImportMessage at the end of CheckAndImport.
                    CheckAndImport(false, true);
                    Mouse.OverrideCursor = Cursors.Wait;
                    // Restored only when the import finishes without an exception.
                    this.RowNumber = oldRowNumber;
                }
                catch (Exception e)
                {
                    Mouse.OverrideCursor = null;
                    // Unlike Check, the full exception text including the stack is shown here.
                    DialogService.ShowErrorDialogOnWindow("インポートに失敗しました。", e.ToString());
                }
                finally
                {
                    Globals.IsUseScript = true; // もとに戻す
                }
            }
        }

        /// <summary>
        /// Asks AllocationCSVInstance to reload only when the file's last write time differs, then
        /// compares the stored time before and after the call; a changed time means earlier check
        /// results refer to other data.
        /// </summary>
        private void LoadCSV()
        {
            try
            {
                var oldTime = AllocationCSVInstance.FileLastWriteTime;
                string errorMessage = "";
                AllocationCSVInstance.ReLoadCSVFileIfLastTimeChanged(AllocationtFilePath, ref errorMessage);
                if (!String.IsNullOrEmpty(errorMessage))
                {
                    // A parse problem is only shown here; it does not stop the caller, which goes
                    // on with whatever rows were loaded.
                    DialogService.ShowErrorDialogOnWindow("データがCSVの仕様ではありません", errorMessage);
                }
                if (oldTime != AllocationCSVInstance.FileLastWriteTime)
                {
                    this.IsValidWhenChecked = false;//ファイルに変更があれば、チェックをしたことにならない。
                }
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("CSVの読み込みに失敗しました。", e.Message);
                // Rethrown after the dialog, so Check or ExecuteAllocationImport also catches it
                // and shows a second error dialog.
                throw;
            }
            // Not reached when loading throws, so MaxRowNumber keeps its previous value then.
            MaxRowNumber = AllocationCSVInstance.CSVRowList.Count();
        }

        /// <summary>
        /// Walks the chosen CSV rows and, for each, turns the filled mapping rows into
        /// TextParseItems, lets ParseImport collect messages and unregistered categories, and runs
        /// ExecuteImport in check or import mode. Example: IsIgnoreFirstLine true, IsSetRows true,
        /// StartRowNumber 1, EndRowNumber 50 and MaxRowNumber 30 give rows 2 to 30. When the start
        /// lies past the end, no row runs, and a check then passes with an empty message.
        /// </summary>
        private bool CheckAndImport(bool isOnlyCheck, bool isSuppressionMessage = false)
        {
            resultMessage = new StringBuilder();
            categoryUnregistered.Clear();

            // Stays false when no row ran; otherwise it reflects only the last row processed, and
            // that value is what ShowImportMessage receives in import mode.
            var isSuccess = false;

            //開始行
            int isOnlyCheckStartRow = (SelectedSetting.IsIgnoreFirstLine) ? 2 : 1;  // ヘッダを取った場合は２
            if (this.IsSetRows)
            {
                isOnlyCheckStartRow = Math.Max(this.StartRowNumber, isOnlyCheckStartRow);
            }

            // 終了行
            var isOnlyCheckEndRow = this.MaxRowNumber;
            if (this.IsSetRows)
            {
                isOnlyCheckEndRow = Math.Min(this.EndRowNumber, this.MaxRowNumber);
            }

            List<SuccessImportItem> successImportItemList = new List<SuccessImportItem>();
            for (int i = isOnlyCheckStartRow; i <= isOnlyCheckEndRow; i++)
            {
                // The current row number is published before the row's items are built and is
                // passed to SetImportList.
                RowNumber = i;
                TextParseItemList.Clear();
                ParseImportItemList.Clear();
                ClearSplitedAddress();
                foreach (var item in AllocationHeaderFieldList)
                {
                    // Checked inside the row loop, so an error that appears on a later row stops
                    // the run after earlier rows were already handled, and in import mode already
                    // imported.
                    if (item.IsError)
                    {
                        Mouse.OverrideCursor = null;
                        DialogService.ShowWarningDialogOnWindow("項目名か割付の指定が誤っています。");
                        // 失敗
                        this.IsValidWhenChecked = false;
                        return false;
                    }
                    // A mapping row whose five fields are all empty does not take part in parsing.
                    if (string.IsNullOrEmpty(item.Field1)
                        && string.IsNullOrEmpty(item.Field2) && string.IsNullOrEmpty(item.Field3)
                        && string.IsNullOrEmpty(item.Field4) && string.IsNullOrEmpty(item.Field5)) continue;

                    TextParseItemList.Add(new TextParseItem()
                    {
                        Term = item.SelectedTerm,
                        RelationType = item.RelationType,
                        TermNo = item.TermNo,
                        IsCollation = item.IsCollation,
                        ExpressionName = item.Header,
                        Content = item.Preview,
                    });
                }

                // A new ParseImport per row, using the setting's replace and AND-collation flags.
                var parseImport = new ParseImport(ParseImportItemList, TextParseItemList, SelectedSetting.IsReplace, SelectedSetting.IsCollationAnd);
                var textParseOutputItemList = new List<Prisarix.Import.TextParse.TextParseOutputItem>();
                // resultMessage and categoryUnregistered are shared across rows, so each row adds
                // to the same report.
                parseImport.SetImportList(RowNumber, resultMessage, categoryUnregistered,ref textParseOutputItemList);

                try
                {
                    // successImportItemList is shared across rows, so the final summary covers
                    // every row that got through.
                    parseImport.ExecuteImport(ParseImportItemList, successImportItemList, isOnlyCheck, i, isSuppressionMessage);
                    isSuccess = true;
                }
                catch (Exception e)
                {
                    resultMessage.Append(e.ToString());
                    isSuccess = false;
                    // The first exception ends the loop; later rows are not processed, and its
                    // text makes a check fail.
                    break;
                }
                if (IsStoppedImport)
                {
                    //「中断」がクリックされていて、チェック中なら
                    IsStoppedImport = false;
                    // Answering No continues with the next row.
                    if (DialogService.ShowQuestionYesNoDialogOnWindow("インポートを中断しますか？") == MessageBoxResult.Yes) break;
                }
            }


            // In check mode the outcome is decided only by whether any text was collected, not by
            // isSuccess.
            if (isOnlyCheck)
            {
                // チェックの場合、適合しないデータがあるか判別
                if (resultMessage.ToString() != "")
                {
                    using var entities = new PrisarixEntities();
                    Mouse.OverrideCursor = null;
                    DialogService.ShowWarningDialogOnWindow("適合しないデータがあります。修正が必要です。");
                    // 分類セットのエラー表示
                    string allocationResult = "";
                    // Builds one block for each pair of info type and category name that has
                    // unregistered items; the category set and term in each block's heading come
                    // from the first item in that group.
                    foreach (InfoTypes infoType in Enum.GetValues(typeof(InfoTypes)))
                    {
                        //テーブル
                        var table = _tableMain.TableOrderedList.Where(x => x.InfoType == infoType).FirstOrDefault();
                        //分類セット名リストのループ
                        foreach (CategoryNames relationValue in Enum.GetValues(typeof(CategoryNames)))
                        {
                            //分類セット名・項目ごとのリストを生成
                            var unregisteredItemList = categoryUnregistered.Where(x => x.InfoType == infoType && x.CategoryNameType == relationValue).ToList().Distinct().ToList();
                            if (unregisteredItemList.Count > 0)
                            {
                                //分類セット
                                var categorySet = unregisteredItemList.First().CategorySet;
                                //用語定義名
                                var term = unregisteredItemList.First().Term;
                                //エラー文
                                allocationResult += $"■分類セット名「{categorySet?.Title}」（テーブル「{table.Title}」の用語「{term.Title}」で利用）に登録されていない項目名\r\n" +
                                                    $"{string.Join("\r\n", unregisteredItemList.Select(x => x.UnregisteredTitle).Distinct())}\r\n" +
                                                     "\r\n";
                            }
                        }
                    }
                    // Shows the unregistered-category blocks first and then the per-row messages
                    // in a single text file view.
                    OtherUtils.ShowMessageOnTextFile(
                        $"インポートを行うためには、データに修正が必要です。\r\n\r\n"
                            + allocationResult + resultMessage.ToString());
                    // 失敗
                    this.IsValidWhenChecked = false;
                    return false;
                }
                else
                {
                    Mouse.OverrideCursor = null;
                    // Only a check over the whole file stands for a later import of the whole file.
                    this.IsValidWhenChecked = !this.IsSetRows;
                    // Snapshot that ExecuteAllocationImport compares with a fresh GetCheckState to
                    // tell whether this check still holds.
                    this.checkedState = GetCheckState();
                    return true;
                }
            }
            else
            {
                // 実行のインポート終了メッセージ表示
                ParseImportUtils parseImportUtils = new ParseImportUtils();

                // In import mode the return value comes from the summary dialog, not from the
                // rows.
                return parseImportUtils.ShowImportMessage(isSuccess, successImportItemList);
            }
        }

        /// <summary>
        /// Before showing the newly selected setting, the working list is written back into the
        /// previously selected one, so unsaved edits follow that setting in memory; then the
        /// working list is refilled from the new selection.
        /// </summary>
        public void SelectSetting()
        {
            // コンボボックスで選択された設定を表示する
            if (this.oldSelectedSetting != null)
            {
                // 前の選択が残っているなら、保存しておく
                this.ResetOrder();
                // The same row objects move between the working list and the setting; no copies
                // are made.
                this.oldSelectedSetting.HeaderFieldItemList.Clear();
                foreach (var must in AllocationHeaderFieldList)
                {
                    this.oldSelectedSetting.HeaderFieldItemList.Add(must);
                }
            }
            // ClearList does nothing when no setting is selected.
            ClearList();

            foreach (var headerField in SelectedSetting.HeaderFieldItemList)
            {
                AllocationHeaderFieldList.Add(headerField);
            }
            SetIsSelectedSetting();
            //復帰できるように、前の選択として保存しておく。
            this.oldSelectedSetting = SelectedSetting;
            if (Refresh != null) Refresh();
        }
        public void ShowSetting(AllocationRoot allocationRoot)
        {
            // Matches by Id, so the instance inside AllocationSettingList becomes selected; no
            // match gives null.
            SelectedSetting = AllocationSettingList.Where(x => x.Id == allocationRoot.Id).FirstOrDefault();
        }

        public void OpenFile()
        {
            string targetFilePath = AllocationtFilePath;
            if (string.IsNullOrEmpty(targetFilePath)) return;
            // Any double quotes are removed and the whole path is wrapped in quotes, so a path
            // with spaces reaches Explorer as one argument.
            System.Diagnostics.Process.Start("EXPLORER.EXE", "\"" + targetFilePath.Replace("\"", "") + "\"");
        }
        /// <summary>
        /// Unlike LoadCSV, this always reloads the file, returns the preview to row 1 and rebuilds
        /// the column picker from the first CSV row before any parse error is shown.
        /// </summary>
        public void LoadCSVFile()
        {
            string errorMessage = "";
            AllocationCSVInstance.LoadCSV(AllocationtFilePath, ref errorMessage);
            MaxRowNumber = AllocationCSVInstance.CSVRowList.Count();
            RowNumber = 1;
            LoadSelectorItem();
            if (!String.IsNullOrEmpty(errorMessage))
            {
                DialogService.ShowErrorDialogOnWindow("データがCSVの仕様ではありません", errorMessage);
            }
        }

        // 入力系
        public void Add()
        {
            // New settings start with a header row that is ignored during import and with scripts
            // enabled.
            var allocationRoot = new AllocationRoot
            {
                Title = "新規インポート",
                IsLock = false,
                IsEnabledHeader = true,
                IsIgnoreFirstLine = true,
                IsUseScript = true,

            };

            // Gives the new setting an Id and Order one past the current maxima before it enters
            // the list.
            SetIDOrder(allocationRoot);
            AllocationSettingList.Add(allocationRoot);
            SelectedSetting = allocationRoot;
            SetIsSelectedSetting();
        }
        /// <summary>
        /// Copies the selected setting's flags, file path and description, and takes its mapping
        /// rows from the working list, so unsaved edits are carried over. Each row goes through
        /// AllocationHeaderFieldItem's copy constructor, so the duplicate does not share row
        /// objects with the original.
        /// </summary>
        public void Duplicate()
        {
            if (AllocationSettingList.Count == 0 || AllocationSettingList == null) return;
            if (this.SelectedSetting == null) return;

            List<AllocationHeaderFieldItem> headerFieldItems = new List<AllocationHeaderFieldItem>();
            foreach (AllocationHeaderFieldItem item in this.AllocationHeaderFieldList)
            {
                headerFieldItems.Add(new AllocationHeaderFieldItem(item));
            }

            var allocationRoot = new AllocationRoot
            {
                HeaderFieldItemList = headerFieldItems,
                Title = this.SelectedSetting.Title + "コピー",
                IsEnabledHeader = this.SelectedSetting.IsEnabledHeader,
                IsIgnoreFirstLine = this.SelectedSetting.IsIgnoreFirstLine,
                IsReplace = this.SelectedSetting.IsReplace,
                IsCollationAnd = this.SelectedSetting.IsCollationAnd,
                FilePath = this.SelectedSetting.FilePath,
                IsUseScript = this.SelectedSetting.IsUseScript,
                Description = this.SelectedSetting.Description,
            };


            // The duplicate gets its own Id and Order instead of the source's values.
            SetIDOrder(allocationRoot);
            AllocationSettingList.Add(allocationRoot);
            this.SelectedSetting = allocationRoot;
            SetIsSelectedSetting();
        }

        public void Remove()
        {
            // Deletion needs a Yes; the change is saved right away, not at the next Save.
            if (AllocationSettingList.Count == 0 || AllocationSettingList == null) return;
            if (DialogService.ShowQuestionYesNoDialogOnWindow("現在の設定を削除しますか？") != MessageBoxResult.Yes) return;
            ClearList();
            AllocationSettingList.Remove(SelectedSetting);
            SelectedSetting = null;
            // SelectedSetting is already null here, so Save writes the remaining list without
            // copying any working rows into a setting.
            Save();
            SetIsSelectedSetting();
        }

        /// <summary>
        /// With a setting selected, it renumbers the settings and the working rows, stores the
        /// working rows in the setting, then writes the whole list as JSON into the single
        /// "AllocationSetting" configuration row. A missing row makes First throw; that and any
        /// other failure are only shown, not rethrown.
        /// </summary>
        public void Save()
        {
            try
            {
                if (SelectedSetting != null)
                {
                    ResetSettingOrder();
                    ResetOrder();
                    // ToList gives the setting a new list holding the same row objects as the
                    // working list.
                    SelectedSetting.HeaderFieldItemList =
                        AllocationHeaderFieldList.ToList();
                }

                var settings = new AllocationRootSetting();
                settings.AllocationSettingList = AllocationSettingList.ToList();

                using var entities = new PrisarixEntities();
                // Configuration更新
                var configuration = entities.Configurations.Where(x => x.Name == "AllocationSetting").First();
                // Json変換
                configuration.Value = JsonSerializer.Serialize(settings, Globals.JsonOptions);
                entities.SaveChanges();
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("設定の保存に失敗しました。", e.Message);
            }
        }
        /// <summary>
        /// Deserializes the "AllocationSetting" row and refills the existing ObservableCollection
        /// in place. Clear runs only after deserialization succeeds, so a failure leaves the
        /// current list unchanged.
        /// </summary>
        public void Load()
        {
            try
            {
                using var entities = new PrisarixEntities();
                var configuration = entities.Configurations.Where(x => x.Name == "AllocationSetting").First();
                var settings = JsonSerializer.Deserialize<AllocationRootSetting>(configuration.Value, Globals.JsonOptions);
                AllocationSettingList.Clear();
                foreach (var setting in settings.AllocationSettingList)
                {
                    AllocationSettingList.Add(setting);
                }
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("設定の読込に失敗しました。", e.Message);
            }
        }

        // 設定リストのOrderをふり直す
        private void ResetSettingOrder()
        {
            // Renumbers settings from 1 in their current list order.
            int idx = 1;
            foreach (var allocationSetting in AllocationSettingList)
            {
                allocationSetting.Order = idx++;
            }
        }
        /// <summary>
        /// Example: Ids 1, 4 and 2 with Orders 1, 2 and 3 give the new setting Id 5 and Order 4; an
        /// empty list gives 1 and 1.
        /// </summary>
        private void SetIDOrder(AllocationRoot setting)
        {
            int maxID = 0;
            int maxOrder = 0;
            if (AllocationSettingList != null && AllocationSettingList.Count() != 0)
            {
                maxID = AllocationSettingList.Max(x => x.Id);
                maxOrder = AllocationSettingList.Max(x => x.Order);
            }
            setting.Id = maxID + 1;
            setting.Order = maxOrder + 1;
        }
        public void ShowConfig()
        {
            // Opens a non-modal list window whose view model works on this instance.
            new AllocationListView(new AllocationListViewModel(new AllocationListMain(this))).Show();
        }

        // 設定が選択されているかの判定
        private void SetIsSelectedSetting()
        {
            // IsSelectedSetting is not kept in sync with SelectedSetting automatically; every path
            // that changes the selection has to call this.
            IsSelectedSetting = SelectedSetting != null;
        }

        // 項目の割当の追加
        public void AddAllocationHeaderFieldItem(InfoTypes infoType)
        {
            // Adds nothing when the info type has no enabled terms; otherwise the new row uses the
            // first enabled term.
            if (!TermMain.Instance.TermListOfEnabledTypeDict.ContainsKey((int)infoType)) return;

            var termList = TermMain.Instance.TermListOfEnabledTypeDict[(int)infoType];
            if (termList.Count == 0) return;
            var termId = termList.First().Id;

            // Example: rows with Orders 1, 2 and 5 give the new row Order 6; no renumbering
            // happens here.
            var maxOrder = AllocationHeaderFieldList.Count > 0 ? AllocationHeaderFieldList.Max(x => x.Order) : 0;
            AllocationHeaderFieldList.Add(new AllocationHeaderFieldItem
            {
                Order = maxOrder + 1,
                InfoType = infoType,
                TermId = termId,
                TermNo = 1,
                Field1 = "",
            });
        }

        // 項目の割当の複数追加
        public void AddAllocationHeaderFieldItems(InfoTypes infoType, bool isAdd)
        {
            if (SelectedSetting == null) return;
            if (!TermMain.Instance.TermListOfEnabledTypeDict.ContainsKey((int)infoType)) return;
            // With isAdd false the working list is replaced by one row per enabled term instead of
            // being extended.
            if (isAdd == false)
            {
                ClearList();
            }
            var termList = TermMain.Instance.TermListOfEnabledTypeDict[(int)infoType];
            int maxOrder = AllocationHeaderFieldList.Count;
            foreach (var term in termList)
            {
                maxOrder++;
                AllocationHeaderFieldList.Add(new AllocationHeaderFieldItem
                {
                    Order = maxOrder,
                    InfoType = infoType,
                    TermId = term.Id,
                    TermNo = 1,
                    Field1 = "",
                });
            }
            // Renumbering afterward makes Orders follow list positions whatever they were before.
            ResetOrder();
        }

        // 行の削除
        public void RemoveRow(AllocationHeaderFieldItem headerFieldItem)
        {
            AllocationHeaderFieldList.Remove(headerFieldItem);
            // Renumbers so that Orders stay 1..n with no gap where the row was.
            ResetOrder();
        }

        // 順の振り直し
        public void ResetOrder()
        {
            // Order follows list position: the first row gets 1, the next 2, and so on.
            int order = 1;
            foreach (var ahf in AllocationHeaderFieldList)
            {
                ahf.Order = order;
                order++;
            }
        }

        // リストの削除
        public void ClearList()
        {
            // Leaves the working list alone when no setting is selected.
            if (SelectedSetting == null) return;

            AllocationHeaderFieldList.Clear();
        }

        private AllocationRoot oldSelectedSetting;

        // 割当リストに内容追加
        public void AddItem(int order, string header, string field1,
            string field2 = "", string field3 = "", string field4 = "", string field5 = "")
        {
            // The given Order is stored as is; nothing renumbers the list here.
            AllocationHeaderFieldList.Add(new AllocationHeaderFieldItem()
            {
                Order = order,
                Header = header,
                Field1 = field1,
                Field2 = field2,
                Field3 = field3,
                Field4 = field4,
                Field5 = field5,
            });
        }

        public void AddItem(int order, InfoTypes infoType, int termId, string header, int headerNo, string field1)
        {
            // headerNo goes into TermNo; Order is stored as given.
            AllocationHeaderFieldList.Add(new AllocationHeaderFieldItem()
            {
                Order = order,
                InfoType = infoType,
                TermId = termId,
                Header = header,
                TermNo = headerNo,
                Field1 = field1,
            });
        }

        // プレビュー再表示
        public void ReloadPreview()
        {
            // Needs a selected setting; it reloads the CSV only if the file changed, refreshes
            // each mapping row's preview, then the picker previews for RowNumber.
            if (SelectedSetting == null) return;

            LoadCSV();
            ClearSplitedAddress();

            foreach (var item in AllocationHeaderFieldList)
            {
                item.SetPreview();
            }
            SetSelectorItemPreview();
        }

        // ----------------------------------------------------------------

        // 割当リストを全クリア
        public void ClearAllocationItemList()
        {
            if (SelectedSetting == null) return;
            ClearList();
        }

        // ヘッダーのみのリスト表示
        public void ShowFieldsName()
        {
            // Lists every non-empty headerField1..5 of every mapping row, one per line, writes
            // them to a new temp file and opens it in Notepad.
            StringBuilder targetItems = new StringBuilder();
            foreach (var item in AllocationHeaderFieldList)
            {
                if (!String.IsNullOrEmpty(item.headerField1))
                    targetItems.Append(item.headerField1 + "\r\n");
                if (!String.IsNullOrEmpty(item.headerField2))
                    targetItems.Append(item.headerField2 + "\r\n");
                if (!String.IsNullOrEmpty(item.headerField3))
                    targetItems.Append(item.headerField3 + "\r\n");
                if (!String.IsNullOrEmpty(item.headerField4))
                    targetItems.Append(item.headerField4 + "\r\n");
                if (!String.IsNullOrEmpty(item.headerField5))
                    targetItems.Append(item.headerField5 + "\r\n");
            }
            var filePath = Path.GetTempFileName();
            var text = targetItems.ToString();
            File.WriteAllText(filePath, text);
            System.Diagnostics.Process.Start("notepad.exe", filePath);
        }

        // MARK: - 項目値選択
        public ObservableCollection<HeaderSelectorItem> HeaderSelectorItemList { get; set; } = new ObservableCollection<HeaderSelectorItem>();
        public void HeaderSelector()
        {
            ShowHeaderSelectorView();
        }
        private void LoadSelectorItem()
        {
            // 項目値選択リストをクリア
            HeaderSelectorItemList.Clear();

            // With no rows loaded the picker stays empty.
            if (AllocationCSVInstance.CSVRowList == null || AllocationCSVInstance.CSVRowList.Count == 0) return;

            int colNum = 1;
            // The first CSV row is taken as the header line, and columns are numbered from 1 in
            // its order.
            foreach (var header in AllocationCSVInstance.CSVRowList[0])
            {
                //項目値選択リストを作成する
                HeaderSelectorItemList.Add(new HeaderSelectorItem
                {
                    ColumnNo = colNum,
                    Header = header,
                });
                colNum++;
            }

            foreach (var item in HeaderSelectorItemList)
            {
                //項目値選択リストに流用されている値をチェックする。
                var isUsed = item.IsUsed;
            }
        }

        private void SetSelectorItemPreview()
        {
            // An empty CSV leaves the picker previews unchanged.
            if (AllocationCSVInstance == null || AllocationCSVInstance.CSVRowList.Count == 0)
            {
                return;
            }

            // A RowNumber past the last row also leaves the previous previews in place.
            if (RowNumber > AllocationCSVInstance.CSVRowList.Count())
            {
                return;
            }
            // RowNumber is one-based; for example, RowNumber 3 reads CSVRowList[2].
            var colItem = AllocationCSVInstance.CSVRowList[RowNumber - 1];
            int itemLength = colItem.Length;
            int orderNumber = 0;
            foreach (var item in HeaderSelectorItemList)
            {
                // The picker has one item per column of the first row; when this row is shorter,
                // the remaining items get "". For example, five header columns and a three-value
                // row leave items 4 and 5 empty.
                item.Preview = orderNumber < itemLength
                    ? colItem[orderNumber]
                    : "";
                orderNumber++;
            }
        }
        public void ShowHeaderSelectorView()
        {
            //項目値選択ウィンドウのインスタンスを表示する。
            // The property is read once: a window just shown is not loaded until the dispatcher
            // runs, so a second read would make another window for Activate.
            var view = HeaderSelectorViewInstance;
            view.Show();
            view.Activate();
        }
        public void WindowActivated()
        {
            // Each time the window is activated, the picker items are refreshed through SetIsUsed.
            SetIsUsed();
        }
        public void SetIsUsed()
        {
            foreach (var item in HeaderSelectorItemList)
            {
                //項目値選択リストに流用されている値をチェックする。
                var isUsed = item.IsUsed;
            }
        }
        public void Insert(HeaderSelectorItem item, string SelectedField)
        {
            if (SelectedSetting == null) return;
            //挿入対象フィールド
            TgtInsertedContent = SelectedField;

            //挿入内容
            var insertedContent = SelectedSetting.IsEnabledHeader ? item.Header : item.ColumnNo.ToString();
            InsertedContent = insertedContent;
            InsertedContent = "";
        }
        private static HeaderSelectorView headerSelectorViewInstance;

        public static HeaderSelectorView HeaderSelectorViewInstance
        {
            get
            {
                // A new window is built when none exists or the last one is not loaded, which
                // includes a window that has been closed; its view model uses Current, not
                // necessarily this instance.
                if (headerSelectorViewInstance == null || headerSelectorViewInstance.IsLoaded == false)
                {
                    headerSelectorViewInstance = new HeaderSelectorView(new HeaderSelectorViewModel(Current));
                }
                return headerSelectorViewInstance;
            }
        }

        /// <summary>
        /// Overwrites the selected setting's title, description and flags with those in the chosen
        /// JSON file, and appends that file's mapping rows to the working list instead of replacing
        /// it. Id, Order, FilePath and each row's Header are not taken from the file, and nothing
        /// is saved here.
        /// </summary>
        public void ImportJson()
        {
            if (this.SelectedSetting == null) return;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".json";
            openFileDialog.Filter = "JSONファイル (*.json)|*.json|全てのファイル (*.*)|*.*";
            var isSuccess = openFileDialog.ShowDialog();
            if (isSuccess != true) return;

            using (new OverrideCursor(Cursors.Wait))
            {
                var str = File.ReadAllText(openFileDialog.FileName);
                var targetSetting = JsonSerializer.Deserialize<AllocationRoot>(str, Globals.JsonOptions);

                this.SelectedSetting.Title = targetSetting.Title;
                this.SelectedSetting.Description = targetSetting.Description;
                this.SelectedSetting.IsCollationAnd = targetSetting.IsCollationAnd;
                this.SelectedSetting.IsEnabledHeader = targetSetting.IsEnabledHeader;
                this.SelectedSetting.IsIgnoreFirstLine = targetSetting.IsIgnoreFirstLine;
                this.SelectedSetting.IsReplace = targetSetting.IsReplace;
                this.SelectedSetting.IsUseScript = targetSetting.IsUseScript;

                // Appended rows continue numbering after the existing rows; ResetOrder then
                // renumbers the whole list from 1.
                int maxOrder = AllocationHeaderFieldList.Count;
                foreach (var headerFieldItem in targetSetting.HeaderFieldItemList)
                {
                    maxOrder++;
                    AllocationHeaderFieldList.Add(new AllocationHeaderFieldItem
                    {
                        Order = maxOrder,
                        InfoType = headerFieldItem.InfoType,
                        RelationType = headerFieldItem.RelationType,
                        TermId = headerFieldItem.TermId,
                        TermNo = headerFieldItem.TermNo,
                        IsCollation = headerFieldItem.IsCollation,
                        Field1 = headerFieldItem.Field1,
                        Field2 = headerFieldItem.Field2,
                        Field3 = headerFieldItem.Field3,
                        Field4 = headerFieldItem.Field4,
                        Field5 = headerFieldItem.Field5,
                    });
                }
                this.ResetOrder();
            }
        }

        /// <summary>
        /// Renumbers the rows and stores the working list in the setting before serializing, so the
        /// file matches the screen. This also changes the in-memory setting without calling Save.
        /// </summary>
        public void ExportJson()
        {
            if (this.SelectedSetting == null) return;
            var path = _exportImportUtils.GetJsonFileName();
            if (String.IsNullOrEmpty(path)) return;

            this.ResetOrder();
            SelectedSetting.HeaderFieldItemList = AllocationHeaderFieldList.ToList();
            using (StreamWriter sw = new StreamWriter(path))
            {
                string outputParserJson = JsonSerializer.Serialize(SelectedSetting, Globals.JsonOptions);
                sw.Write(outputParserJson);
            }
        }

        public void Close()
        {

        }

        /// <summary>
        /// Disposing closes the header selector window and clears both callbacks; disposedValue
        /// makes a second call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    HeaderSelectorViewInstance.Close();
                    this.Refresh = null;
                    this.SetWindowTopAction = null;
                }
                disposedValue = true;
            }
        }


        private bool disposedValue;

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
