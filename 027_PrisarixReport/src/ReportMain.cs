/*
 * Coordinates report output for one table. It loads report definitions and settings, filters them
 * into a displayable list with images, tooltips and icons, and turns a chosen report into one of
 * several outputs: CSV files, workbook sheets, filled document copies or a FlexReport preview
 * window. Records come either from a grid model (the checked rows, else every row passing the
 * table filter) or from a single Info record, depending on which constructor built the object. A
 * long-lived PrisarixEntities context holds the report items that both the list and the actionable
 * flags are read from, and ReloadContext replaces that context after items are copied or templates
 * re-uploaded. Editing, copying and layout design are gated on the logged-in role's Config
 * permission and hand off to settings dialogs or the designer window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ContextHelper;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using VeltaZa;
using Prisarix.Utilities;
using Prisarix.InterfaceLibrary;
using FileUtils = Prisarix.Utilities.FileUtils;

namespace Prisarix.Report
{

    /// <summary>
    /// Implements IReportMain on top of NotifyBase. The bindable scalar properties below go through
    /// SetField, while the collections are never reassigned after construction and are instead
    /// cleared and refilled, so anything bound to them keeps the same collection instance.
    /// </summary>
    public class ReportMain : NotifyBase, IReportMain
    {
        #region Property

        /// <summary>
        /// Set only by the grid constructor. When it is non-null, both ExeExportReport and
        /// ExportFlexReport take their records from its checked rows, or from all filtered rows,
        /// and Info is not consulted.
        /// </summary>
        public IInfoGridModel InfoGridModel { get; set; }
        /// <summary>
        /// Single-record source, used only when InfoGridModel is null. Exports read nothing from it
        /// except BaseId, and the FlexReport preview re-fetches the record by that BaseId in its
        /// own context.
        /// </summary>
        public InfoInterface Info { get; set; }

        private Table _table;
        /// <summary>
        /// The table whose reports count as actionable. SetIsActionable and every export method
        /// read it, so both constructors assign it before Initialize runs.
        /// </summary>
        public Table Table
        {
            get
            {
                return _table;
            }
            set
            {
                SetField(ref _table, value);
            }
        }

        private ReportTypeItem _selectedReportTypeItem;
        /// <summary>
        /// Drives ChangeReportItemsViewOnReportType: an Id of 1 lists reports of every type, and
        /// any other Id filters the list on ReportTypeId.
        /// </summary>
        public ReportTypeItem SelectedReportTypeItem
        {
            get
            {
                return _selectedReportTypeItem;
            }
            set
            {
                SetField(ref _selectedReportTypeItem, value);
            }
        }

        private ReportItem _selectedReportItem;
        public ReportItem SelectedReportItem
        {
            get
            {
                return _selectedReportItem;
            }
            set
            {
                SetField(ref _selectedReportItem, value);
            }
        }

        private bool _isVisibleDisabledReport;
        /// <summary>
        /// When true, ChangeReportItemsViewOnReportType also lists reports whose IsEnabled is
        /// false; ChangeVisibleReport reapplies the filter after this changes.
        /// </summary>
        public bool IsVisibleDisabledReport
        {
            get
            {
                return _isVisibleDisabledReport;
            }
            set
            {
                SetField(ref _isVisibleDisabledReport, value);
            }
        }

        private int _labelOffset;
        /// <summary>
        /// One-based start position for FlexReport output. ExportFlexReport passes LabelOffset - 1,
        /// so the default value 1 becomes 0 and a value of 3 becomes 2.
        /// </summary>
        public int LabelOffset
        {
            get
            {
                return _labelOffset;
            }
            set
            {
                SetField(ref _labelOffset, value);
            }
        }

        private int _repeatNumber;
        /// <summary>
        /// Passed together with the loaded records to InfoDataSource.Update in ExportFlexReport;
        /// both constructors start it at 1.
        /// </summary>
        public int RepeatNumber
        {
            get
            {
                return _repeatNumber;
            }
            set
            {
                SetField(ref _repeatNumber, value);
            }
        }

        /// <summary>
        /// Fallback image shared by every report item that has no stored image file; Initialize
        /// builds and freezes it.
        /// </summary>
        public BitmapImage NoImage { get; set; }
        /// <summary>
        /// Resolved in the constructors after Initialize but before LoadSettingAndContext, because
        /// LoadSetting reports read failures through this service.
        /// </summary>
        public IDialogService DialogService { get; set; }
        #endregion

        #region 初期データ
        /// <summary>
        /// Long-lived context whose tracked ReportItems, read through Local, feed the report list.
        /// ReloadContext disposes it and assigns a fresh one, so entities obtained from an earlier
        /// instance are no longer tracked by this field.
        /// </summary>
        private PrisarixEntities context = new PrisarixEntities();
        /// <summary>
        /// Report categories taken from ReportRootSetting and refilled by LoadSetting;
        /// LoadSettingAndContext picks the default entry from it.
        /// </summary>
        public ObservableCollection<ReportTypeItem> ReportTypeItemList { get; set; } = new ObservableCollection<ReportTypeItem>();
        /// <summary>
        /// Filled once in Initialize with one entry per export type offered to the user;
        /// ChangeReportItemsViewOnReportType looks up tooltip titles here by ReportExportType.
        /// </summary>
        public ObservableCollection<ReportExportTypeItem> ReportExportTypeList { get; set; } = new ObservableCollection<ReportExportTypeItem>();
        #endregion

        #region Report
        /// <summary>
        /// Bound list of reports for the selected type, cleared and rebuilt on every
        /// ChangeReportItemsViewOnReportType call.
        /// </summary>
        public ObservableCollection<ReportItem> ReportItemList { get; set; } = new ObservableCollection<ReportItem>();
        /// <summary>
        /// Replacement words from the settings, keyed by the text to be replaced; SetReplaceWords
        /// fills it and ExportFlexReport hands it to FlexReportMain.
        /// </summary>
        public Dictionary<string, string> ReplaceWordsDict { get; set; } = new Dictionary<string, string>();
        #endregion

        #region Singleton
        /// <summary>
        /// Field initializers run before either constructor body, so these container lookups happen
        /// as soon as an instance is created. _account supplies the permission checks and
        /// _tableMain supplies table lookups and parent relations for the exports.
        /// </summary>
        private readonly IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();
        private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

        private readonly ExcelUtils _excelUtils = ContainerLocator.Container.Resolve<ExcelUtils>();
        private readonly ReportUtils _reportUtils = ContainerLocator.Container.Resolve<ReportUtils>();

        /// <summary>
        /// Helpers used by the export methods: _exportUtils writes each designed CSV,
        /// _fileUtils.MakeValidFileName shapes generated file names, and _imageUtils converts
        /// stored image bytes for the list.
        /// </summary>
        private readonly ExportUtils _exportUtils = ContainerLocator.Container.Resolve<ExportUtils>();
        private readonly FileUtils _fileUtils = ContainerLocator.Container.Resolve<FileUtils>();
        private readonly ImageUtils _imageUtils = ContainerLocator.Container.Resolve<ImageUtils>();

        #endregion

        #region 初期化、設定
        /// <summary>
        /// Grid mode. The table is taken from the grid model so records and table stay consistent.
        /// The order of steps matters: Table is set before Initialize because SetIsActionable reads
        /// Table.Id, and DialogService is resolved before LoadSettingAndContext because LoadSetting
        /// shows its error through it.
        /// </summary>
        public ReportMain(IInfoGridModel infoGridModel)
        {
            InfoGridModel = infoGridModel;
            Table = infoGridModel.Table;

            Initialize();
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();

            //初期値
            LabelOffset = 1;
            RepeatNumber = 1;

            LoadSettingAndContext();
        }

        /// <summary>
        /// Single-record mode. InfoGridModel is cleared so ExeExportReport and ExportFlexReport
        /// fall through to Info.BaseId; the initialization order is the same as in the grid
        /// constructor.
        /// </summary>
        public ReportMain(InfoInterface info, Table table)
        {
            InfoGridModel = null;
            Info = info;
            Table = table;

            Initialize();
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();

            //初期値
            LabelOffset = 1;
            RepeatNumber = 1;

            LoadSettingAndContext();
        }

        /// <summary>
        /// Public so settings can be re-read later. It reloads categories and replacement words,
        /// selects a category, then rebuilds the context and the visible list.
        /// </summary>
        public void LoadSettingAndContext()
        {
            LoadSetting();

            // Picks the first category flagged IsDefault, else the first one. The list needs at
            // least one entry: when it is empty, for example after LoadSetting failed and only
            // showed a dialog, First throws InvalidOperationException.
            SelectedReportTypeItem = ReportTypeItemList.Any(x => x.IsDefault) ?
                                     ReportTypeItemList.First(x => x.IsDefault) :
                                     ReportTypeItemList.First();

            // Runs after the selection is set, because ChangeReportItemsViewOnReportType returns
            // without building the list while SelectedReportTypeItem is null.
            ReloadContext();
        }

        /// <summary>
        /// 初期化時にまず一回のみ実行する
        /// </summary>
        private void Initialize()
        {
            Console.WriteLine("ReportMain Initialize");
            // Loading both sets fills the context's Local caches, and later filtering reads Local
            // rather than the database. During construction this first context is soon replaced by
            // ReloadContext, which repeats the same loads.
            context.ReportItems.Load();
            context.ReportFiles.Load();
            // Needs the items loaded just above and Table already assigned by the constructor.
            SetIsActionable();

            // Entries are matched by ReportExportType when tooltips are built, so every export
            // type that a stored report can have needs an entry here, or the First lookup in
            // ChangeReportItemsViewOnReportType throws.
            ReportExportTypeList.Add(new ReportExportTypeItem() { ReportExportType = ReportExportTypes.CSV, Title = "CSV出力" });
            ReportExportTypeList.Add(new ReportExportTypeItem() { ReportExportType = ReportExportTypes.CSVFiles, Title = "複数のCSV出力" });
            ReportExportTypeList.Add(new ReportExportTypeItem() { ReportExportType = ReportExportTypes.ExcelNewFile, Title = "新しいExcelファイルに出力" });
            ReportExportTypeList.Add(new ReportExportTypeItem() { ReportExportType = ReportExportTypes.ExcelAddOneSheet, Title = "ExcelファイルにCSVを追加" });
            ReportExportTypeList.Add(new ReportExportTypeItem() { ReportExportType = ReportExportTypes.ExcelAddSheets, Title = "Excelファイルに複数のCSVを追加" });
            ReportExportTypeList.Add(new ReportExportTypeItem() { ReportExportType = ReportExportTypes.WordReplace, Title = "Wordに出力" });
            ReportExportTypeList.Add(new ReportExportTypeItem() { ReportExportType = ReportExportTypes.WordMailMerge, Title = "Wordで差し込み印刷" });
            ReportExportTypeList.Add(new ReportExportTypeItem() { ReportExportType = ReportExportTypes.FlexReport, Title = "フレックスレポート" });


            // An absolute URI is built from the application path; NoImage is frozen so it
            // can be shared as the fallback image for every item.
            var path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\') + "/ReportImages/noimage.bmp";
            NoImage = new BitmapImage(new Uri(path, UriKind.Absolute));
            NoImage.Freeze();
        }

        /// <summary>
        /// 他の名前にして置き換え可能な語句
        /// </summary>
        private void SetReplaceWords(ReportRootSetting setting)
        {
            // Cleared first so that reloading settings drops keys that were removed from the
            // setting.
            ReplaceWordsDict.Clear();
            foreach (ReplacementItem dict in setting.ReplacementItemList)
            {
                // Duplicate source strings keep their first replacement: a later entry with the
                // same StringBeforeReplaced is skipped instead of making Add throw
                // ArgumentException.
                if (!ReplaceWordsDict.ContainsKey(dict.StringBeforeReplaced))
                {
                    ReplaceWordsDict.Add(dict.StringBeforeReplaced, dict.WordAfterReplaced);
                }
            }
        }

        /// <summary>
        /// 初期化時一回のみ実行する
        /// このテーブルに出力可能なレポートを探して、全レポートリストにIsActionableプロパティを立てる
        /// </summary>
        private void SetIsActionable()
        {
            // Enumerating the DbSet runs a database query, but EF Core returns the instances it
            // already tracks, so the flag lands on the same objects in Local that the list shows.
            // Items belonging to other tables are not touched here; any whose flag is false are
            // drawn at half opacity in the list.
            foreach (ReportItem reportItem in context.ReportItems)
            {
                if (reportItem.TableId == Table.Id)
                {
                    reportItem.IsActionable = true;
                }
            }
        }

        /// <summary>
        /// ReportRootSettingを、ReportMainに反映する
        /// </summary>
        public void LoadSetting()
        {
            try
            {
                // A failure while reading or applying the setting is shown in a dialog and not
                // rethrown, so the caller continues with whatever categories and replacements were
                // in place when the failure happened.
                ReportRootSetting reportRootSetting = _reportUtils.GetReportRootSetting();

                // Refilled in place rather than replaced, so the collection instance seen by
                // bindings stays the same.
                ReportTypeItemList.Clear();
                foreach (ReportTypeItem types in reportRootSetting.ReportTypeItemList)
                {
                    ReportTypeItemList.Add(types);
                }

                SetReplaceWords(reportRootSetting);
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; construction continues, and
                // LoadSettingAndContext then relies on the categories that remain.
                DialogService.ShowErrorDialogOnWindow("設定の読込に失敗しました。", ex.Message);
            }
        }

        #endregion  

        #region Reportの追加、編集、複写

        public void Add()
        {
            // Public entry point; the permission check happens inside AddReportItem.
            AddReportItem();
        }

        /// <summary>
        /// 帳票新規登録
        /// </summary>
        private void AddReportItem()
        {
            //認証
            if (!_account.LoginAccount.Role.Securables.Config)
            {
                return;
            }

            // ReportSettingMain creates the new report item first; the template upload and the
            // modal dialog below both work on this same instance.
            ReportSettingMain reportSettingMain = new ReportSettingMain(this);
            reportSettingMain.AddReportItem();

            //デフォルトフレックスレポートを有効にして、読み込む
            var newReportFileName = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\') + "/ReportFiles/NewReport.flxr";
            // The stored name is NewReport_ followed by the current date in yyyyMMdd form plus
            // .flxr, while the content comes from the bundled NewReport.flxr under ReportFiles in
            // the application folder, so each new report starts with a copy of that layout.
            var fileName = "NewReport_" + DateTime.Now.ToString("yyyyMMdd") + ".flxr";

            reportSettingMain.UploadTemplateFile(newReportFileName, fileName);

            // Modal: this method returns only after the settings dialog is closed.
            ReportSettingView view = new ReportSettingView(new ReportSettingViewModel(reportSettingMain));
            view.ShowDialog();
        }

        /// <summary>
        /// Does nothing, without any message, when the logged-in role lacks Config permission or no
        /// report is given; otherwise it opens the settings dialog for that report.
        /// </summary>
        public void Edit(ReportItem reportItem)
        {
            //認証
            if (!_account.LoginAccount.Role.Securables.Config)
            {
                return;
            }

            if (reportItem == null)
            {
                return;
            }

            ShowReportSetting(reportItem);
        }

        /// <summary>
        /// Same permission and null checks as Edit, then hands the report to the layout designer
        /// path.
        /// </summary>
        public void EditLayout(ReportItem reportItem)
        {
            //認証
            if (!_account.LoginAccount.Role.Securables.Config)
            {
                return;
            }

            if (reportItem == null)
            {
                return;
            }

            OpenFileWithVeltaZa(reportItem);
        }

        /// <summary>
        /// Reports flagged IsLocked only get a warning. For all others the designer is requested,
        /// and ShowVeltaZa further limits it to FlexReport items that have a template.
        /// </summary>
        private void OpenFileWithVeltaZa(ReportItem reportItem)
        {
            if (reportItem == null)
            {
                return;
            }

            if (reportItem.IsLocked)
            {
                DialogService.ShowWarningDialogOnWindow("初期ファイルはレイアウト編集できません。");
                return;
            }


            //デザイナーを表示
            ShowVeltaZa(reportItem);
        }

        /// <summary>
        /// Permission and null gate in front of Duplicate; a caller without Config rights gets no
        /// feedback.
        /// </summary>
        public void PreDuplicate(ReportItem reportItem)
        {
            //認証
            if (!_account.LoginAccount.Role.Securables.Config)
            {
                return;
            }

            if (reportItem == null)
            {
                return;
            }
            Duplicate(reportItem);
        }

        private void Duplicate(ReportItem reportItem)
        {
            ReportSettingMain setting = new ReportSettingMain(this);
            // The copy itself is written by ReportSettingMain; this class only refreshes its own
            // view afterwards.
            setting.DuplicateReportItem(reportItem);

            // Load on the existing context brings the new row into Local, and SetIsActionable
            // flags it when it belongs to this table, before the list is rebuilt from Local.
            context.ReportItems.Load();
            SetIsActionable();

            ChangeReportItemsViewOnReportType();
        }

        /// <summary>
        /// ReportSettingPageを表示
        /// </summary>
        /// <param name="reportItem"></param>
        private void ShowReportSetting(ReportItem reportItem)
        {
            // Opens the settings for the report's Id in a modal dialog; ReportSettingMain receives
            // this instance together with that Id.
            ReportSettingView view = new ReportSettingView(new ReportSettingViewModel(new ReportSettingMain(this, reportItem.Id)));
            view.ShowDialog();
        }

        #endregion

        #region Context

        /// <summary>
        /// Contextを再生成して、全部刷新
        /// </summary>
        public void ReloadContext()
        {
            // The old context is disposed before the new one is assigned, so nothing may keep
            // querying the previous instance. A fresh context reads every value from the database
            // again instead of keeping values tracked from earlier loads.
            context.Dispose();
            context = new PrisarixEntities();

            // Same sequence as Initialize: both sets into Local, then the actionable flags, then
            // the visible list.
            context.ReportItems.Load();
            context.ReportFiles.Load();
            SetIsActionable();

            ChangeReportItemsViewOnReportType();
        }

        #endregion

        #region Export
        /// <summary>
        /// 書類の出力
        /// </summary>
        public void ExeExportReport(ReportItem reportItem)
        {
            // Record selection. In grid mode the checked rows, in the grid's order, take priority,
            // and with nothing checked every row passing the table filter is used. In
            // single-record mode only Info.BaseId is used. With neither source, the list stays
            // empty and the exports below run on zero records.
            List<int> checkBaseIdsOrderByOrderProperty = new List<int>();

            List<int> checkBaseIds = new List<int>();
            if (InfoGridModel != null)
            {
                checkBaseIdsOrderByOrderProperty = InfoGridModel.GetCheckedItemBaseIdsOrderByOrderProperty();
                if (checkBaseIdsOrderByOrderProperty.Count == 0)
                {
                    checkBaseIds = InfoGridModel.GetAllItemBaseIdsWithTableFilterAndOrderByOrderProperty();
                }
                else
                {
                    checkBaseIds = checkBaseIdsOrderByOrderProperty;
                }
            }
            else if (Info != null)
            {
                checkBaseIds.Add(Info.BaseId);
            }

            // Large runs ask first: more than 5000 records for every type except WordReplace, or
            // more than 10 for WordReplace, which writes one document per record. For example 12
            // records prompt under WordReplace but not under CSV. Any answer other than Yes
            // returns before the output folder is created.
            if ((checkBaseIds.Count > 5000 && reportItem.ReportExportType != ReportExportTypes.WordReplace) ||
                (checkBaseIds.Count > 10 && reportItem.ReportExportType == ReportExportTypes.WordReplace))
            {
                if (DialogService.ShowQuestionYesNoDialogOnWindow($"対象の記録が、{checkBaseIds.Count}個です。出力に時間がかかります。\r\n出力を実行しますか？") != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            // Each run writes to its own folder, Documents\Prisarix\Reports\<yyyyMMdd HHmmss>, so
            // earlier outputs are kept; two runs started within the same second share one folder.
            var myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var foloderPath = Path.Combine(myDocumentsPath, "Prisarix", "Reports", DateTime.Now.ToString("yyyyMMdd HHmmss"));
            DirectoryUtils.SafeCreateDirectory(foloderPath);

            //フレックスレポートの場合はExportReportItemFileを使わないので、別途取得する
            var fileExtension = reportItem.ReportFileTemplate?.Type.ToLower() ?? "";

            //CSV出力 or Excelに新しく出力 or Excelテンプレートに追加の場合にCSV、Excelファイルの作成
            if (reportItem.ReportExportType == ReportExportTypes.CSV || (reportItem.ReportFileTemplate != null && reportItem.ReportExportType == ReportExportTypes.ExcelAddOneSheet))
            {
                // Reached for CSV, and for ExcelAddOneSheet only when a template exists. These if
                // blocks are independent, but each export type can satisfy at most one of them.
                ExportCSVOrExcel(reportItem, checkBaseIds, foloderPath);
            }

            // FlexReport runs only with a template whose Type lowercases to .flxr, so Type is
            // stored with its leading dot; without a template the extension is empty and nothing
            // happens, with no message. This branch writes no file, so the folder created above
            // stays empty.
            if (reportItem.ReportFileTemplate != null && reportItem.ReportExportType == ReportExportTypes.FlexReport && fileExtension == ".flxr")
            {
                ExportFlexReport(reportItem);
            }

            //複数のCSVファイルを開く場合
            if (reportItem.ReportExportType == ReportExportTypes.CSVFiles || reportItem.ReportExportType == ReportExportTypes.ExcelNewFile || (reportItem.ReportFileTemplate != null && reportItem.ReportExportType == ReportExportTypes.ExcelAddSheets))
            {
                // CSVFiles and ExcelNewFile work without a template; ExcelAddSheets needs one
                // because the template copy becomes the target workbook.
                ExportCSVFilesOrExcel(reportItem, checkBaseIds, foloderPath);
            }

            // Both document types require a template with one of the four listed extensions; any
            // other extension skips the export without a message. WordReplace fills one template
            // copy per record, while WordMailMerge writes one CSV and opens a single template copy
            // against it.
            if (reportItem.ReportFileTemplate != null && reportItem.ReportExportType == ReportExportTypes.WordReplace)
            {
                if (fileExtension == ".doc" || fileExtension == ".docx" || fileExtension == ".dot" || fileExtension == ".dotx")
                {
                    ExportWordReplace(reportItem, checkBaseIds, foloderPath);
                }
            }

            if (reportItem.ReportFileTemplate != null && reportItem.ReportExportType == ReportExportTypes.WordMailMerge)
            {
                if (fileExtension == ".doc" || fileExtension == ".docx" || fileExtension == ".dot" || fileExtension == ".dotx")
                {
                    ExportWordMailMerge(reportItem, checkBaseIds, foloderPath);
                }
            }
        }

        /// <summary>
        /// Writes one CSV of the current table, named &lt;InfoType&gt;.csv, with relation columns
        /// when IsEnabledRelationTable is set. For plain CSV the file is revealed and the method
        /// stops; for ExcelAddOneSheet the template is copied next to it and the CSV is handed to
        /// ExportExcelCom with the InfoType as its sheet name.
        /// </summary>
        private void ExportCSVOrExcel(ReportItem reportItem, List<int> checkBaseIds, string foloderPath)
        {
            ReportExtra reportItemExtra = reportItem.Ex;
            var csvFilePath = Path.Combine(foloderPath, Table.InfoType + ".csv");
            List<HeaderFieldItem> headerFieldItems = GetHeaderFieldList(Table, reportItemExtra.IsEnabledValidTermOnly, reportItemExtra.IsEnabledHeaderTermName, reportItemExtra.IsEnabledHeaderInfoType, reportItemExtra.IsEnabledRelationTable);
            _exportUtils.ExecuteDesignedExport(reportItem, csvFilePath, Table, checkBaseIds, headerFieldItems, reportItemExtra.ChildRepeatCount, reportItemExtra.IsEnabledHeader, reportItemExtra.IsEnabledQuotation, reportItemExtra.IsEnabledTitleHeader);

            //単純CSV
            if (reportItem.ReportExportType == ReportExportTypes.CSV)
            {
                // SelectFileInExplorer does nothing when the CSV was not written.
                SelectFileInExplorer(csvFilePath);
                return;
            }

            //ExportCSVデータの作成
            List<(string, string)> exportCSVPathSheetNameDictList = new List<(string, string)>();
            exportCSVPathSheetNameDictList.Add((csvFilePath, $"{Table.InfoType}"));
            // No replacement name is passed, so the copy keeps the template's stored file name
            // inside the new folder.
            string excelFilePath = ExportReportItemFile(reportItem, foloderPath);

            //Excel抽出
            _excelUtils.ExportExcelCom(excelFilePath, exportCSVPathSheetNameDictList, false);

            //エクスプローラを開いて、保存したファイルを表示する
            SelectFileInExplorer(excelFilePath);
        }

        /// <summary>
        /// 複数のCSVファイル、または複数のExcelシート
        /// </summary>
        private void ExportCSVFilesOrExcel(ReportItem reportItem, List<int> checkBaseIdsAll, string folderPath)
        {
            // Builds one CSV per data set and records (path, sheet name) pairs in the order the
            // files are produced: the main table, parent tables, each Many table, then each
            // ManyMany table followed by its BaseBases link file. CSVFiles stops after revealing
            // the main CSV; the workbook types pass the whole list on.
            ReportExtra reportItemExtra = reportItem.Ex;

            List<(string, string)> exportCSVPathSheetNameList = new List<(string, string)>();
            // An ExportMaxCount of -1 means no limit; otherwise only the first N ids in selection
            // order are kept, so 5 selected ids with a limit of 3 keep the first 3. The limited
            // list also drives the parent, Many and ManyMany exports below.
            List<int> checkBaseIds = reportItemExtra.ExportMaxCount == -1 ? checkBaseIdsAll : checkBaseIdsAll.Take(reportItemExtra.ExportMaxCount).ToList();

            #region メイン情報
            //TablesのCSVファイル出力
            var csv1FileName = $"{Table.InfoType}.csv";
            var csv1FilePath = Path.Combine(folderPath, csv1FileName);
            exportCSVPathSheetNameList.Add((csv1FilePath, $"{Table.InfoType}"));

            List<HeaderFieldItem> headerFieldItems = new List<HeaderFieldItem>();
            // Relation columns are switched off here because the related tables get their own
            // files further down.
            headerFieldItems = GetHeaderFieldList(Table, reportItemExtra.IsEnabledValidTermOnly, reportItemExtra.IsEnabledHeaderTermName, reportItemExtra.IsEnabledHeaderInfoType, false);

            _exportUtils.ExecuteDesignedExport(reportItem, csv1FilePath, Table, checkBaseIds, headerFieldItems, reportItemExtra.ChildRepeatCount, reportItemExtra.IsEnabledHeader, reportItemExtra.IsEnabledQuotation, reportItemExtra.IsEnabledTitleHeader);

            //単複
            string doublePluralReplacedFileName = "";

            //名称置き換え
            if (!string.IsNullOrWhiteSpace(reportItem.Ex.ReplacedReportName) && checkBaseIds.Count > 0)
            {
                // The replacement name is evaluated against the first record of the limited list
                // only, and it affects nothing but the name of the template-based workbook at the
                // end.
                InfoInterface info = EntityUtils.GetInfoInterfaceOnBaseId(context, checkBaseIds.First(), Table.InfoType);
                CompiledExpression compiledExpression = CalcExpression.GetCompiledExpression(reportItem.Ex.ReplacedReportName ?? "");
                var result = CalcExpression.GetValue(null, compiledExpression, info, null)?.ToString() ?? "";
                // When this stays blank the template's own name is used later; otherwise the
                // workbook is named from this value plus the template's extension, e.g. Summary
                // with a template ending in .xlsx gives Summary.xlsx.
                doublePluralReplacedFileName = _fileUtils.MakeValidFileName(result);
            }

            #endregion

            #region 抽出10システム

            // Deferred query: each branch below folds it into its own database query instead of
            // loading the bases once.
            var relevantBases = context.Bases.Where(x => checkBaseIds.Contains(x.Id));

            //PメインのCSVファイル出力
            if (reportItemExtra.IsEnabledExportParentInfo)
            {
                // Groups parent records by parent Table, with one record lookup per selected base.
                // Only records with a BaseManyId are examined, and a parent type number of 0 or
                // less is skipped. Two children of the same parent add that parent twice.
                Dictionary<Table, List<InfoInterface>> infoAZsDictByParentTable = new Dictionary<Table, List<InfoInterface>>();
                foreach (var baseId in checkBaseIds)
                {
                    var infoAZ = EntityUtils.GetInfoInterfaceOnBaseId(context, baseId, Table.InfoType);
                    var manyId = infoAZ.BaseManyId;
                    if (manyId != null)
                    {
                        (InfoInterface info, int infoType) info_infoType_ParentTable = _tableMain.GetParentTableOnInfoAZ(infoAZ);
                        var infoAZ_Parent = info_infoType_ParentTable.info;
                        var infoTypeNum_Parent = info_infoType_ParentTable.infoType;

                        //親テーブルの情報があれば、そのインスタンスをリストに突っ込む
                        if (infoTypeNum_Parent > 0)
                        {
                            // TableDict is keyed by the parent's type number and returns the same
                            // Table object for the same key, so grouping by Table reference
                            // collects every child of one parent type under one entry.
                            var parentTable = _tableMain.TableDict[infoTypeNum_Parent];
                            if (!infoAZsDictByParentTable.ContainsKey(parentTable))
                            {
                                infoAZsDictByParentTable.Add(parentTable, new List<InfoInterface>());
                            }
                            infoAZsDictByParentTable[parentTable].Add(infoAZ_Parent);
                        }
                    }
                }


                foreach (KeyValuePair<Table, List<InfoInterface>> kvp in infoAZsDictByParentTable)
                {
                    // Files and sheets are named PMany<InfoType>, e.g. PManyB.csv, with headers
                    // built from the parent table without relation columns.
                    var parentAZName_Parent = "PMany" + kvp.Key.InfoType;
                    var childFilePath_Parent = Path.Combine(folderPath, parentAZName_Parent + ".csv");
                    exportCSVPathSheetNameList.Add((childFilePath_Parent, parentAZName_Parent));

                    List<HeaderFieldItem> headerFieldItems_Parent = new List<HeaderFieldItem>();
                    headerFieldItems_Parent = GetHeaderFieldList(kvp.Key, reportItemExtra.IsEnabledValidTermOnly, reportItemExtra.IsEnabledHeaderTermName, reportItemExtra.IsEnabledHeaderInfoType, false);

                    var baseIds = kvp.Value.Select(x => x.BaseId).ToList();
                    _exportUtils.ExecuteDesignedExport(reportItem, childFilePath_Parent, kvp.Key, baseIds, headerFieldItems_Parent, reportItemExtra.ChildRepeatCount, reportItemExtra.IsEnabledHeader, reportItemExtra.IsEnabledQuotation, reportItemExtra.IsEnabledTitleHeader);
                }
            }

            //マニー処理（教え子）
            foreach (RelationTableWithDisplay item in Table.Ex.ManyRelationTableList)
            {
                // Each configured Many table gets Many<InfoType>.csv; its ids are the child
                // records of the selected bases, sorted by that table's own OrderString.
                Table manyTable = _tableMain.TableDict[item.TableId];
                var manyCsvFilePrefixName = "Many" + manyTable.InfoType;
                var manyCsvFilePath = Path.Combine(folderPath, manyCsvFilePrefixName + ".csv");
                exportCSVPathSheetNameList.Add((manyCsvFilePath, manyCsvFilePrefixName));
                List<HeaderFieldItem> manyHeaderFieldItems = new List<HeaderFieldItem>();
                manyHeaderFieldItems = GetHeaderFieldList(manyTable, reportItemExtra.IsEnabledValidTermOnly, reportItemExtra.IsEnabledHeaderTermName, reportItemExtra.IsEnabledHeaderInfoType, false);
                // A text ordering expression applied through System.Linq.Dynamic.Core's OrderBy;
                // an expression it cannot parse throws when the query is built.
                var orderString = manyTable.Ex.OrderPropertySet.OrderString;
                List<int> baseInfoOtherIds = new List<int>();
                {
                    // Every case has the same shape on its own entity set: collect the ids of
                    // child Info rows reachable from the selected bases, query those rows ordered
                    // by OrderString, and keep their BaseIds. For instance, two selected bases
                    // with 2 and 1 A children give three ids in A's configured order. An InfoType
                    // with no case leaves the list empty and the export runs with no ids.
                    switch (item.InfoType)
                    {
                        case InfoTypes.A:
                            {
                                var infoIds = relevantBases.Select(x => x.As).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoAs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.B:
                            {
                                var infoIds = relevantBases.Select(x => x.Bs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoBs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.C:
                            {
                                var infoIds = relevantBases.Select(x => x.Cs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoCs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.D:
                            {
                                var infoIds = relevantBases.Select(x => x.Ds).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoDs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.E:
                            {
                                var infoIds = relevantBases.Select(x => x.Es).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoEs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.F:
                            {
                                var infoIds = relevantBases.Select(x => x.Fs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoFs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.G:
                            {
                                var infoIds = relevantBases.Select(x => x.Gs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoGs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.H:
                            {
                                var infoIds = relevantBases.Select(x => x.Hs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoHs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.I:
                            {
                                var infoIds = relevantBases.Select(x => x.Is).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoIs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.J:
                            {
                                var infoIds = relevantBases.Select(x => x.Js).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoJs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.K:
                            {
                                var infoIds = relevantBases.Select(x => x.Ks).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoKs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.L:
                            {
                                var infoIds = relevantBases.Select(x => x.Ls).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoLs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.M:
                            {
                                var infoIds = relevantBases.Select(x => x.Ms).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoMs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.N:
                            {
                                var infoIds = relevantBases.Select(x => x.Ns).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoNs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.O:
                            {
                                var infoIds = relevantBases.Select(x => x.Os).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoOs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.P:
                            {
                                var infoIds = relevantBases.Select(x => x.Ps).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoPs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.Q:
                            {
                                var infoIds = relevantBases.Select(x => x.Qs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoQs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.R:
                            {
                                var infoIds = relevantBases.Select(x => x.Rs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoRs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.S:
                            {
                                var infoIds = relevantBases.Select(x => x.Ss).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoSs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.T:
                            {
                                var infoIds = relevantBases.Select(x => x.Ts).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoTs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.U:
                            {
                                var infoIds = relevantBases.Select(x => x.Us).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoUs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.V:
                            {
                                var infoIds = relevantBases.Select(x => x.Vs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoVs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.W:
                            {
                                var infoIds = relevantBases.Select(x => x.Ws).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoWs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.X:
                            {
                                var infoIds = relevantBases.Select(x => x.Xs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoXs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.Y:
                            {
                                var infoIds = relevantBases.Select(x => x.Ys).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoYs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                        case InfoTypes.Z:
                            {
                                var infoIds = relevantBases.Select(x => x.Zs).SelectMany(x => x).Select(x => x.Id).ToList();
                                baseInfoOtherIds = context.InfoZs.Where(x => infoIds.Contains(x.Id)).OrderBy(orderString).Select(x => x.BaseId).ToList();
                                break;
                            }
                    }
                }

                // Uses the Many table's own header list and the same formatting flags as the main
                // file.
                _exportUtils.ExecuteDesignedExport(reportItem, manyCsvFilePath, manyTable, baseInfoOtherIds, manyHeaderFieldItems, reportItemExtra.ChildRepeatCount, reportItemExtra.IsEnabledHeader, reportItemExtra.IsEnabledQuotation, reportItemExtra.IsEnabledTitleHeader);
            }
            #endregion

            #region 抽出20システム

            //ManyManyは、Rightsからデータを取得してくる
            foreach (RelationTableWithDisplay item in Table.Ex.ManyManyRelationTableList)
            {
                // Each ManyMany table produces ManyMany<InfoType>.csv for the linked records plus
                // BaseBases<InfoType>.csv holding the link rows themselves.
                Table manyManyTable = _tableMain.TableDict[item.TableId];
                var manyCsvFilePrefixName = "ManyMany" + manyManyTable.InfoType;
                var manyManyCsvFilePath = Path.Combine(folderPath, manyCsvFilePrefixName + ".csv");
                exportCSVPathSheetNameList.Add((manyManyCsvFilePath, manyCsvFilePrefixName));

                List<HeaderFieldItem> manyManyHeaderFieldItems = new List<HeaderFieldItem>();
                manyManyHeaderFieldItems = GetHeaderFieldList(manyManyTable, reportItemExtra.IsEnabledValidTermOnly, reportItemExtra.IsEnabledHeaderTermName, reportItemExtra.IsEnabledHeaderInfoType, false);

                var baseInfoOtherIds = new List<int>();
                var basesForManyMany = new List<BaseBase>();

                // Each case gathers the link rows whose left side is a selected base and whose
                // right type matches, and separately the BaseIds of the right-hand records reached
                // through each selected base's Rights. No ordering or Distinct is applied, so a
                // right record linked from two selected bases appears twice.
                switch (item.InfoType)
                {
                    case InfoTypes.A:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.A).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.A != null).Select(x => x.A.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.B:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.B).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.B != null).Select(x => x.B.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.C:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.C).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.C != null).Select(x => x.C.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.D:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.D).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.D != null).Select(x => x.D.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.E:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.E).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.E != null).Select(x => x.E.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.F:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.F).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.F != null).Select(x => x.F.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.G:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.G).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.G != null).Select(x => x.G.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.H:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.H).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.H != null).Select(x => x.H.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.I:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.I).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.I != null).Select(x => x.I.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.J:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.J).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.J != null).Select(x => x.J.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.K:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.K).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.K != null).Select(x => x.K.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.L:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.L).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.L != null).Select(x => x.L.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.M:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.M).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.M != null).Select(x => x.M.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.N:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.N).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.N != null).Select(x => x.N.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.O:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.O).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.O != null).Select(x => x.O.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.P:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.P).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.P != null).Select(x => x.P.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.Q:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.Q).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.Q != null).Select(x => x.Q.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.R:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.R).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.R != null).Select(x => x.R.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.S:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.S).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.S != null).Select(x => x.S.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.T:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.T).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.T != null).Select(x => x.T.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.U:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.U).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.U != null).Select(x => x.U.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.V:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.V).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.V != null).Select(x => x.V.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.W:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.W).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.W != null).Select(x => x.W.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.X:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.X).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.X != null).Select(x => x.X.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.Y:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.Y).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.Y != null).Select(x => x.Y.BaseId).ToList();
                            break;
                        }
                    case InfoTypes.Z:
                        {
                            basesForManyMany.AddRange(context.BaseBases.Where(x => checkBaseIds.Contains(x.BaseLId) && x.BaseRType == InfoTypes.Z).ToList());
                            baseInfoOtherIds = relevantBases.Select(x => x.Rights).SelectMany(x => x).Where(x => x.Z != null).Select(x => x.Z.BaseId).ToList();
                            break;
                        }
                }

                // Data CSV for the linked table; the link CSV is added right after it, so the pair
                // stays adjacent in the sheet list.
                _exportUtils.ExecuteDesignedExport(reportItem, manyManyCsvFilePath, manyManyTable, baseInfoOtherIds, manyManyHeaderFieldItems, reportItemExtra.ChildRepeatCount, reportItemExtra.IsEnabledHeader, reportItemExtra.IsEnabledQuotation, reportItemExtra.IsEnabledTitleHeader);

                //BaseBases用のマップ処理
                var csvBaseBasesFileName = $"BaseBases{item.InfoType}.csv";
                // Named from item.InfoType, e.g. BaseBasesC.csv and sheet BaseBasesC.
                var csvBaseBasesFilePath = Path.Combine(folderPath, csvBaseBasesFileName);
                exportCSVPathSheetNameList.Add((csvBaseBasesFilePath, $"BaseBases{item.InfoType}"));
                //CSVファイルの作成
                using (StreamWriter streamWriter = new StreamWriter(csvBaseBasesFilePath, false, System.Text.Encoding.UTF8))
                using (var csvWriter = new CsvHelper.CsvWriter(streamWriter, System.Globalization.CultureInfo.InvariantCulture, false))
                {
                    // Columns come from BaseBaseMap. The writer uses UTF-8 and the invariant
                    // culture so number and date text does not depend on the machine's locale, and
                    // leaveOpen false lets each using close its own stream.
                    csvWriter.Context.RegisterClassMap<BaseBaseMap>();
                    csvWriter.WriteRecords(basesForManyMany);
                }
            }
            #endregion

            // CSVFiles reveals only the main CSV; the other files sit beside it in the same
            // folder.
            if (reportItem.ReportExportType == ReportExportTypes.CSVFiles)
            {
                SelectFileInExplorer(csv1FilePath);
                return;
            }

            //エクセルファイル
            //エクスポート用のパスを取得
            string excelFilePath;
            //Excel抽出(複数CSVを一つのExcelファイルに書き出すパターン)
            if (reportItem.ReportExportType == ReportExportTypes.ExcelNewFile)
            {
                // ExcelNewFile creates <InfoType>.xlsx from nothing and passes true to
                // ExportExcelCom, whereas the template path below passes false.
                excelFilePath = Path.Combine(folderPath, Table.InfoType + ".xlsx");
                _excelUtils.ExportExcelCom(excelFilePath, exportCSVPathSheetNameList, true);
            }
            else
            {
                // ExcelAddSheets copies the template, renamed when a replacement name was computed
                // above, and hands every collected CSV to it.
                excelFilePath = ExportReportItemFile(reportItem, folderPath, string.IsNullOrWhiteSpace(doublePluralReplacedFileName) ? "" : doublePluralReplacedFileName + Path.GetExtension(reportItem.ReportFileTemplate.Name));
                _excelUtils.ExportExcelCom(excelFilePath, exportCSVPathSheetNameList, false);
            }

            SelectFileInExplorer(excelFilePath);
        }

        /// <summary>
        /// Reads the FlexReport XML, gathers the field names its Expression elements use, loads the
        /// records to show, optionally renames the report, and opens a preview window. It writes no
        /// file and does not use the output folder.
        /// </summary>
        private void ExportFlexReport(ReportItem reportItem)
        {
            #region 書式とBaseIdの取得

            // StreamReader detects a byte-order mark and otherwise decodes the template bytes as
            // UTF-8.
            MemoryStream memoryStram = new MemoryStream(reportItem.ReportFileTemplate.FileContent);
            StreamReader streamReader = new StreamReader(memoryStram);
            var xmlBody = streamReader.ReadToEnd();
            streamReader.Close();

            //書式の抽出
            List<string> properties = new List<string>();
            string text = xmlBody;
            // The lazy .*? stops at the first closing tag, and . does not match line breaks, so
            // only Expression elements written on one line are scanned.
            System.Text.RegularExpressions.Regex regexPreparedReadyToExport = new System.Text.RegularExpressions.Regex(@"<Expression>(.*?)</Expression>");
            var matchesPreparedReadyToExport = regexPreparedReadyToExport.Matches(text);
            // \w+ splits each expression into identifier-like tokens; operators, quotes, brackets
            // and spaces are dropped.
            System.Text.RegularExpressions.Regex regexOneLineTrimmed = new System.Text.RegularExpressions.Regex(@"(\w+)");
            foreach (var item in matchesPreparedReadyToExport)
            {
                string regexExpression = item.ToString().Replace("<Expression>", "").Replace("</Expression>", "");

                var matches = regexOneLineTrimmed.Matches(regexExpression);
                foreach (System.Text.RegularExpressions.Match termItem in matches)
                {
                    string text_Trimmed = termItem.Value;
                    // Only tokens with these prefixes are kept as field names: for Text3 + Num1 +
                    // Sum the list gains Text3 and Num1 but not Sum. Duplicates are kept, and
                    // tokens starting with ManyMany pass the Many test.
                    if (text_Trimmed.StartsWith("Text") ||
                        text_Trimmed.StartsWith("Num") ||
                        text_Trimmed.StartsWith("Int") ||
                        text_Trimmed.StartsWith("Check") ||
                        text_Trimmed.StartsWith("Date") ||
                        text_Trimmed.StartsWith("Time") ||
                        text_Trimmed.StartsWith("Category") ||
                        text_Trimmed.StartsWith("Period") ||
                        text_Trimmed.StartsWith("Updated") ||
                        text_Trimmed.StartsWith("Created") ||
                        text_Trimmed.StartsWith("Base") ||
                        text_Trimmed.StartsWith("One") ||
                        text_Trimmed.StartsWith("Many") ||
                        text_Trimmed.StartsWith("POne") ||
                        text_Trimmed.StartsWith("PMany"))
                    {
                        properties.Add(termItem.Value);
                    }
                }
            };

            //InfoDataSourceを作成
            var source = new InfoDataSource(properties);

            // A separate context, disposed when this method returns, supplies the preview records;
            // RepeatNumber is handed to InfoDataSource.Update together with them.
            using (var ent = new PrisarixEntities())
            {
                //レイアウトプレビュー時は、最初の１つの情報を表示する
                List<InfoInterface> infoes = new List<InfoInterface>();
                if (InfoGridModel != null)
                {
                    // Checked rows are re-read by Id in this context instead of being used
                    // directly; with none checked, every row passing the table filter in order is
                    // loaded.
                    List<InfoInterface> checkedInfoes = InfoGridModel.GetCheckedItemInfoInterface();
                    EntityHelper entityHelper = new EntityHelper(Table, Table.InfoType, ent);
                    if (checkedInfoes.Count == 0)
                    {
                        infoes = entityHelper.GetAllItemWithTableFilterAndOrderByOrderProperty();
                        foreach (InfoInterface info in infoes)
                        {
                            // Attaches the current Table to each loaded record's Base before the
                            // records go to the data source.
                            info.Base.Table = Table;
                        }
                    }
                    else
                    {
                        var ids = checkedInfoes.Select(x => x.Id).ToList();
                        infoes = entityHelper.GetItemOnIds(ids);
                        foreach (InfoInterface info1 in infoes)
                        {
                            info1.Base.Table = Table;
                        }
                    }
                }
                else if (Info != null)
                {
                    // In single-record mode the record is fetched again by BaseId; a missing
                    // record throws with the message that it may already have been deleted, which
                    // aborts the preview.
                    var info = CoreUtil.GetInfoAZonBaseId(Info.BaseId, ent) ?? throw new NullReferenceException("記録がすでに削除されている可能性があります。");
                    info.Base.Table = Table;
                    infoes.Add(info);
                }

                //sourceにInfoインスタンスを指定する
                source.Update(infoes, RepeatNumber);

                //名称置き換え
                if (!string.IsNullOrEmpty(reportItem.Ex.ReplacedReportName) && infoes.Count > 0)
                {
                    // Only the first record's values name the report, and the name expression is
                    // compiled on each call.
                    var reportNameInfo = infoes[0];
                    System.Xml.Linq.XElement document = System.Xml.Linq.XElement.Parse(xmlBody);
                    CompiledExpression compiledExpression = CalcExpression.GetCompiledExpression(reportItem.Ex.ReplacedReportName ?? "");
                    var result = CalcExpression.GetValue(null, compiledExpression, reportNameInfo, null)?.ToString() ?? "";
                    // Looks for a Report child of the parsed root and its Name child; if either is
                    // missing, xmlBody stays unchanged, otherwise it is replaced by the
                    // re-serialized XML with the new name.
                    var rootTag = document.Element("Report");
                    if (rootTag != null)
                    {
                        var nameTag = rootTag.Element("Name");
                        if (nameTag != null)
                        {
                            nameTag.Value = result;
                            xmlBody = document.ToString();
                        }
                    }
                }

                //FlexReportViewのダイアログを開く
                var flexReportMain = new FlexReportMain(source, xmlBody, LabelOffset - 1, ReplaceWordsDict, reportItem.Title);
                // FlexReportMain was built with LabelOffset - 1 (the default 1 gives 0), the
                // replacement words and the report title; AfterInitialize runs before the view
                // model wraps it.
                flexReportMain.AfterInitialize();
                var flexReportView = new FlexReportView(new FlexReportViewModel(flexReportMain));
                // Show is not modal, so this method returns while the preview stays open.
                flexReportView.Show();
            }
            #endregion
        }

        /// <summary>
        /// WordReplace needs no CSV: records are loaded directly and each one gets its own filled
        /// template copy.
        /// </summary>
        private void ExportWordReplace(ReportItem reportItem, List<int> tgtBaseIds, string foloderPath)
        {
            ExportWordAndOpenFolder(reportItem, foloderPath, tgtBaseIds);
        }

        /// <summary>
        /// Mail merge writes one CSV of the table, passes isNenkiList through to the CSV export,
        /// and then opens a single template copy with that CSV as its data.
        /// </summary>
        private void ExportWordMailMerge(ReportItem reportItem, List<int> checkBaseIds, string foloderPath, bool isNenkiList = false)
        {
            ReportExtra reportItemExtra = reportItem.Ex;
            var csvFilePath = Path.Combine(foloderPath, $"{Table.InfoType}.csv");

            List<HeaderFieldItem> headerFieldItems = GetHeaderFieldList(Table, reportItemExtra.IsEnabledValidTermOnly, reportItemExtra.IsEnabledHeaderTermName, reportItemExtra.IsEnabledHeaderInfoType, reportItemExtra.IsEnabledRelationTable);

            _exportUtils.ExecuteDesignedExport(reportItem, csvFilePath, Table, checkBaseIds, headerFieldItems, reportItemExtra.ChildRepeatCount, reportItemExtra.IsEnabledHeader, reportItemExtra.IsEnabledQuotation, reportItemExtra.IsEnabledTitleHeader, isNenkiList);

            ExportWordAndOpenFolder(reportItem, foloderPath, csvFilePath);
        }

        /// <summary>
        /// Fills one template copy per record within a single ExportWord session, then opens the
        /// first copy, brings the application forward and shows the folder.
        /// </summary>
        private void ExportWordAndOpenFolder(ReportItem reportItem, string folderPath, List<int> tgtBaseIds)
        {
            // Records are loaded from the long-lived context in the order GetInfoInterfaces
            // returns them, not necessarily in selection order.
            var infoes = EntityUtils.GetInfoInterfaces(context, Table.InfoType, tgtBaseIds);
            var wordPlugin = new ExportWord(this);
            wordPlugin.OpenWord();
            string openWordPath = "";
            foreach (InfoInterface info in infoes)
            {
                info.Base.Table = Table;
                // The file label is the table's notation expression evaluated for this record; a
                // null result becomes an empty string.
                var result = CalcExpression.GetValue(null, Table.Ex.NotationSetting.CompiledNotationExpression, info, null)?.ToString() ?? "";
                var doublePluralReplacedFileName_Word = _fileUtils.MakeValidFileName(result);
                doublePluralReplacedFileName_Word = string.IsNullOrWhiteSpace(doublePluralReplacedFileName_Word) ? "_" : doublePluralReplacedFileName_Word;
                // Example: template Form.docx, label Item and BaseId 42 give Form_Item_42.docx; a
                // blank label becomes _, giving Form___42.docx. The BaseId suffix keeps names
                // distinct when labels repeat.
                var wordFilePath = ExportReportItemFileWithAppendName(reportItem, folderPath, $"_{doublePluralReplacedFileName_Word}_{info.BaseId}");
                // Remembers only the first written path, which is opened after the loop.
                if (openWordPath == "")
                {
                    openWordPath = wordFilePath;
                }
                wordPlugin.OpenAndReplaceWordFile(wordFilePath, info);
            }

            //一番最初に保管したフォルダがアクティブなままになるので、エクスプローラで最後の保存フォルダを開いて、そのフォルダをアクティブにする
            wordPlugin.OpenFile(openWordPath);
            wordPlugin.ActivateWord();

            // Opens the output folder in Explorer and clears any override cursor.
            Process.Start("EXPLORER.EXE", folderPath);
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Copies the template under its own name, builds ExportWord with both the copy and the CSV
        /// path, reveals the copy in Explorer, then opens it.
        /// </summary>
        private void ExportWordAndOpenFolder(ReportItem reportItem, string folderPath, string csvFilePath)
        {
            string wordFilePath = ExportReportItemFile(reportItem, folderPath);
            ExportWord wordPlugin = new ExportWord(this, wordFilePath, csvFilePath);

            SelectFileInExplorer(wordFilePath);

            //Wordファイルを開く
            wordPlugin.OpenWordFile();
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// ReportItemで設定されたテンプレートファイルを空のフォルダに出力します<p>
        /// </summary>
        internal static string ExportReportItemFile(ReportItem reportItem, string folderPath, string replacedFileName = "")
        {
            //テンプレートファイルの作成
            byte[] byteData = reportItem.ReportFileTemplate.FileContent;
            // A blank replacedFileName keeps the template's stored name, and File.WriteAllBytes
            // overwrites an existing file of that name. A null ReportFileTemplate throws here,
            // which is why the callers in this class check the template first.
            var wordFilePath = Path.Combine(folderPath, string.IsNullOrWhiteSpace(replacedFileName) ? reportItem.ReportFileTemplate.Name : replacedFileName);
            File.WriteAllBytes(wordFilePath, byteData);

            return wordFilePath;
        }

        internal static string ExportReportItemFileWithAppendName(ReportItem reportItem, string folderPath, string appendFileName)
        {
            //テンプレートファイルの作成
            byte[] byteData = reportItem.ReportFileTemplate.FileContent;

            string fileName = reportItem.ReportFileTemplate.Name;
            // Inserts the suffix before the extension: Form.docx with _X_7 becomes Form_X_7.docx.
            string exportFileName = Path.GetFileNameWithoutExtension(fileName) + appendFileName + Path.GetExtension(fileName);
            var wordFilePath = Path.Combine(folderPath, exportFileName);
            File.WriteAllBytes(wordFilePath, byteData);

            return wordFilePath;
        }

        /// <summary>
        /// Header columns come in this order: the table's own terms, each One relation's terms,
        /// then, only when isEnabledRelationTable is set, the first parent table's terms and each
        /// Many and ManyMany table's terms. A header is an optional InfoType prefix plus the term
        /// Name or Title, e.g. Title Amount with the prefix on gives A Amount, and B One Amount for
        /// a One relation of type B.
        /// </summary>
        private List<HeaderFieldItem> GetHeaderFieldList(Table table, bool isEnabledValidTermOnly, bool isEnabledHeaderTermName, bool isEnabledHeaderInfoType, bool isEnabledRelationTable)
        {
            List<HeaderFieldItem> headerFieldItems = new List<HeaderFieldItem>();
            var header = "";

            //項目一覧
            var termList = isEnabledValidTermOnly
                        ? GetTermDictWithSystemEntity(table.InfoType)
                        : GetTermDictWithSystemEntity(table.InfoType);

            header = isEnabledHeaderInfoType ? table.InfoType + " " : "";
            foreach (Term term in termList)
            {
                headerFieldItems.Add(new HeaderFieldItem()
                {
                    TableId = table.Id,
                    TermId = term.Id,
                    RelationType = RelationTypes.Normal,
                    Header = isEnabledHeaderTermName ? header + term.Name : header + term.Title,
                    Title = term.Title,
                });
            }

            //OneTable
            foreach (OneRelationTable item in table.Ex.OneRelationTableList)
            {
                header = isEnabledHeaderInfoType ? item.InfoType + " One " : "";
                foreach (Term _term in GetTermDictWithSystemEntity(item.InfoType))
                {
                    headerFieldItems.Add(new HeaderFieldItem()
                    {
                        TableId = item.TableId,
                        TermId = _term.Id,
                        RelationType = RelationTypes.One,
                        Header = isEnabledHeaderTermName ? header + _term.Name : header + _term.Title,
                        Title = _term.Title,
                    });
                }
            }

            // Without relation columns the list ends after the One relations.
            if (!isEnabledRelationTable)
            {
                return headerFieldItems;
            }

            //ParentTable
            if (_tableMain.ParentTableDict.ContainsKey(table.Id))
            {
                // Only the first registered parent table contributes columns, with the PMany
                // prefix.
                var parentTable = _tableMain.ParentTableDict[table.Id].First();
                header = isEnabledHeaderInfoType ? parentTable.InfoType + " PMany " : "";
                foreach (Term item in GetTermDictWithSystemEntity(parentTable.InfoType))
                {
                    headerFieldItems.Add(new HeaderFieldItem()
                    {
                        TableId = parentTable.Id,
                        TermId = item.Id,
                        RelationType = RelationTypes.ParentMany,
                        Header = isEnabledHeaderTermName ? header + item.Name : header + item.Title,
                        Title = item.Title,
                    });
                }
            }

            //ManyTable
            foreach (RelationTableWithDisplay item in table.Ex.ManyRelationTableList)
            {
                // Many and ManyMany relations follow with their own prefixes, each contributing
                // all selected terms of its type.
                header = isEnabledHeaderInfoType ? item.InfoType + " Many " : "";
                foreach (Term _term in GetTermDictWithSystemEntity(item.InfoType))
                {
                    headerFieldItems.Add(new HeaderFieldItem()
                    {
                        TableId = item.TableId,
                        TermId = _term.Id,
                        RelationType = RelationTypes.Many,
                        Header = isEnabledHeaderTermName ? header + _term.Name : header + _term.Title,
                        Title = _term.Title,
                    });
                }
            }

            //ManyManyTable
            foreach (RelationTableWithDisplay item in table.Ex.ManyManyRelationTableList)
            {
                header = isEnabledHeaderInfoType ? item.InfoType + " ManyMany " : "";
                foreach (Term _term in GetTermDictWithSystemEntity(item.InfoType))
                {
                    headerFieldItems.Add(new HeaderFieldItem()
                    {
                        TableId = item.TableId,
                        TermId = _term.Id,
                        RelationType = RelationTypes.ManyMany,
                        Header = isEnabledHeaderTermName ? header + _term.Name : header + _term.Title,
                        Title = _term.Title,
                    });
                }
            }

            return headerFieldItems;
        }

        /// <summary>
        /// Disabled terms are skipped, except BaseId, BaseManyId and BaseOneId (226 to 228);
        /// those are always included. Terms are returned in their Order sequence.
        /// </summary>
        private static List<Term> GetTermDictWithSystemEntity(InfoTypes infoType)
        {
            // Reads TermMain.Instance.TermListFixed, skipping null entries; the ToList takes a
            // snapshot of the filtered and sorted sequence before the loop runs.
            List<Term> termList = new List<Term>();

            foreach (Term term in TermMain.Instance.TermListFixed
                .Where(x => x != null && x.InfoType == infoType)
                .OrderBy(x => x.Order)
                .ToList())
            {
                // Enabled terms are taken at once; the three name checks below only matter for
                // disabled terms.
                if (term.IsEnabled)
                {
                    termList.Add(term);
                    continue;
                }

                if (term.Name == TermNames.BaseId)
                {
                    termList.Add(term);
                    continue;
                }

                if (term.Name == TermNames.BaseOneId)
                {
                    termList.Add(term);
                    continue;
                }

                if (term.Name == TermNames.BaseManyId)
                {
                    termList.Add(term);
                    continue;
                }
            }
            return termList;
        }

        internal static void SelectFileInExplorer(string filePath)
        {
            // Nothing happens when the path does not exist, so a failed or skipped export opens no
            // window.
            if (!File.Exists(filePath))
            {
                return;
            }
            // /select,"path" makes Explorer open the containing folder with the file highlighted;
            // the quotes keep paths containing spaces intact.
            Process.Start("EXPLORER.EXE", @"/select,""" + filePath + @"""");
        }

        #endregion

        #region View関連

        /// <summary>
        /// 現在の書類のTypeに応じて、ReportItemUCの表示を切り替える
        /// </summary>
        public void ChangeReportItemsViewOnReportType()
        {
            // Returns early until a category is selected, leaving the list as it was.
            if (SelectedReportTypeItem == null)
            {
                return;
            }

            Console.WriteLine("書類種類に応じて表示を変更");

            //まず、ReportTypeに応じて取得は一旦ここで切り替える
            var typeIdOnComboBox = SelectedReportTypeItem.Id;
            List<ReportItem> items;

            // Four filters over the tracked items in Local, never the database: every type or one
            // ReportTypeId, each with or without disabled reports, always sorted by Order.
            if (typeIdOnComboBox == 1)//1の場合は、全部取得してくる←全体表示
            {
                if (IsVisibleDisabledReport)//無効なレポートも表示する場合
                {
                    items = context.ReportItems.Local
                    .OrderBy(x => x.Order).ToList();
                }
                else
                {
                    items = context.ReportItems.Local
                        .Where(x => x.IsEnabled)
                        .OrderBy(x => x.Order).ToList();
                }
            }
            else
            {
                if (IsVisibleDisabledReport)//無効なレポートも表示する場合
                {
                    items = context.ReportItems.Local
                        .Where(x => x.ReportTypeId == typeIdOnComboBox)
                        .OrderBy(x => x.Order).ToList();
                }
                else
                {
                    items = context.ReportItems.Local
                        .Where(x => x.ReportTypeId == typeIdOnComboBox && x.IsEnabled)
                        .OrderBy(x => x.Order).ToList();
                }
            }

            //ReportItemListに読み込む
            ReportItemList.Clear();
            // Each item is decorated in place: image, tooltip, icon and opacity are set on the
            // tracked entity itself before it is added to the list.
            foreach (ReportItem item in items)
            {
                //画像ファイルがなければnoimage.bmpを使う
                BitmapImage imageSource = new BitmapImage();
                // Stored image bytes are converted to a bitmap on every rebuild; items without an
                // image share the frozen NoImage.
                if (item.ReportFileImage != null)
                {
                    var type = "";
                    var bitMap = LoadImage(item.ReportFileImage, out type);
                    imageSource = _imageUtils.ConvertToBitMapImage(bitMap);
                }
                else
                {
                    imageSource = NoImage;
                }

                //タイトルテキスト
                item.ImageSource = imageSource;
                item.Title = item.Title;
                // Tooltip lines are the description, the template name if any, and the export
                // title. Trim removes a leading line break when Description is empty, so no
                // description with template T.xlsx gives T.xlsx on the first line.
                var reportTemplateName = item.ReportFileTemplate == null ? "" : item.ReportFileTemplate.Name + "\r\n";
                // First throws if ReportExportTypeList has no entry for the item's export type.
                var reportExportTypeItem = ReportExportTypeList.Where(x => x.ReportExportType == item.ReportExportType).First();
                item.ToolTipText = (item.Description + "\r\n" + reportTemplateName + reportExportTypeItem.Title).Trim();

                var reportFileExtension = item.ReportFileTemplate?.Type.ToLower() ?? "";
                // Icon precedence: CSV types first, then ExcelNewFile or a workbook extension,
                // then document extensions, then .flxr; an item matching none keeps its previous
                // IconName and IconColor.
                if (item.ReportExportType == ReportExportTypes.CSV || item.ReportExportType == ReportExportTypes.CSVFiles)
                {
                    item.IconName = "CSV";
                    item.IconColor = "#FF217346";
                }
                else if (item.ReportExportType == ReportExportTypes.ExcelNewFile || reportFileExtension == ".xlsx" || reportFileExtension == ".xlsm" || reportFileExtension == ".xlsb")
                {
                    item.IconName = "Excel";
                    item.IconColor = "#FF217346";
                }
                else if (reportFileExtension == ".doc" || reportFileExtension == ".docx" || reportFileExtension == ".dot" || reportFileExtension == ".dotx")
                {
                    item.IconName = "Word";
                    item.IconColor = "#FF2B579A";
                }
                else if (reportFileExtension == ".flxr")
                {
                    item.IconName = "FlexReport";
                    item.IconColor = "#FF000000";
                }

                // Reports that cannot run for this table stay listed but at half opacity; the flag
                // comes from SetIsActionable.
                if (!item.IsActionable)
                {
                    item.Opacity = "0.5";
                }

                ReportItemList.Add(item);
            }
        }

        /// <summary>
        /// Returns the stored bytes and reports the stored Type through the out parameter.
        /// </summary>
        private static byte[] LoadImage(ReportFile storedFile, out string type)
        {
            byte[] bitmap = storedFile.FileContent;
            type = storedFile.Type;

            return bitmap;
        }

        /// <summary>
        /// 書類の読み込み
        /// IsVisibleDisabledReport
        /// </summary>
        public void ChangeVisibleReport()
        {
            // Called after IsVisibleDisabledReport changes; it rebuilds the list from Local
            // without reloading the context.
            ChangeReportItemsViewOnReportType();
        }
        #endregion

        #region VeltaZa

        /// <summary>
        /// prisarix-designerプロジェクト内包バージョン
        /// </summary>
        private void ShowVeltaZa(ReportItem reportItem)
        {
            // Uses its own short-lived context, so the report reference kept for the designer is a
            // separate instance from the one shown in the list.
            using (var context = new PrisarixEntities())
            {
                var storedReportItem = context.ReportItems.Find(reportItem.Id);
                if (storedReportItem == null)
                {
                    return;
                }

                // Only FlexReport items with a template open the designer; every other item gets a
                // warning instead.
                if (storedReportItem.ReportFileTemplate != null && storedReportItem.ReportExportType == ReportExportTypes.FlexReport)
                {
                    // Remembered so SaveFlexReport knows which report a save belongs to; a later
                    // ShowVeltaZa call replaces it.
                    reportItemOnDesigner = storedReportItem;
                    MainManager mainManager = new MainManager((IReportMain)this);
                    Window designerWindow = new MainView(new MainViewModel(mainManager));
                    // The window is shown before Load hands it the template XML and file name.
                    designerWindow.Show();

                    MemoryStream memoryStram = new MemoryStream(storedReportItem.ReportFileTemplate.FileContent);
                    StreamReader streamReader = new StreamReader(memoryStram);
                    var xmlBody = streamReader.ReadToEnd();
                    streamReader.Close();
                    mainManager.Load(xmlBody, storedReportItem.ReportFileTemplate.Name);
                }
                else
                {
                    DialogService.ShowWarningDialogOnWindow("レポートファイル以外は、レイアウト編集は出来ません。");
                }
            }
        }

        /// <summary>
        /// Null until a designer has been opened, and SaveFlexReport returns false while it is
        /// null.
        /// </summary>
        private ReportItem? reportItemOnDesigner;

        /// <summary>
        /// FlexReportのテンプレートデータを更新する
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool SaveFlexReport(string filePath)
        {
            if (reportItemOnDesigner == null)
            {
                return false;
            }

            // Uploads the saved file to the remembered report through ReportSettingMain, then
            // reloads the context and list so the new template is read back from the database.
            var setting = new ReportSettingMain(this, reportItemOnDesigner.Id);
            setting.UploadTemplateFile(filePath);

            //ReportMainをロードし直す
            ReloadContext();

            return true;
        }

        #endregion  

        public void Closing()
        {
        }
    }
}
