/*
 * Backs one grid of records from a single table. It holds the shown rows in InfosList, their
 * counts, paging and totals state, and the menu labels, and it runs add, remove, save, reload,
 * search, period filter, overlap check and export for a view. Three constructors cover a plain
 * list window, a list limited to given ids, and a list inside a combination whose rows relate to
 * CombinationMain's record. Each constructor loads the table's display set, opens its own
 * PrisarixEntities context with a ContextHelper over it, and calls Set to fill counts, totals and
 * menu headers. Rows are loaded through the helper's current query and ページ移動, one page at a time;
 * most show methods save the checked ids, call ResetContext, load rows, restore the checks, then
 * call SetCount and UpdateTotals. The view assigns Action callbacks such as FinishRowEditing,
 * ReSortAction and SelectFirstRow, which this model invokes around list changes and clears in
 * Dispose.
 */
using DryIoc;
using Prisarix.Calendar;
using Prisarix.ControlLibrary;
using Prisarix.ControlLibrary.Menu;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Export.OneNoteExport;
using Prisarix.Import;
using Prisarix.InfoTotal;
using Prisarix.InterfaceLibrary;
using Prisarix.License;
using Prisarix.Report;
using Prisarix.Search.Base;
using Prisarix.SubWindow;
using Prisarix.Utilities;
using Prisarix.Utils;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Infrastructure;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration.Internal;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace Prisarix.InfoGrid
{
    /// <summary>
    /// Most bindable values use a backing field written through SetField from NotifyBase. The
    /// collections InfosList and TotalItemList are only ever changed in place here, with Clear,
    /// Add, Insert and RemoveAt, and are never reassigned, so the view keeps working on the same
    /// instances for the model's whole life.
    /// </summary>
    public class InfoGridModel : NotifyBase, IInfoGridModel
    {

        /// <summary>
        /// Gets or sets the table.
        /// </summary>
        /// <value>
        /// The table.
        /// </value>
        public Table? Table { get; private set; }

        /// <summary>
        /// 情報種別
        /// </summary>
        public InfoTypes Type { get; }


        /// <summary>
        /// リスト表示対象基幹情報A
        /// </summary>
        /// <value>
        /// The infos list.
        /// </value>
        public ObservableCollection<InfoInterface?> InfosList { get; set; } = new ObservableCollection<InfoInterface?>();


        /// <summary>
        /// 子追加方法。子追加時の記録作成に使う
        /// </summary>
        public RelationTypesForAddChild RelationType { get; }

        /// <summary>
        /// Every query, count and check-state read or write goes through this helper, which is
        /// built over the current Context. ResetContext replaces both together, which is why
        /// callers read GetCheckedItemIds before calling it and pass that list to SetCheckedItemIds
        /// afterwards. Dispose sets the helper to null, so no method that uses it may run after
        /// disposal.
        /// </summary>
        private ContextHelper contextHelper;

        /// <summary>
        /// 基幹情報A
        /// </summary>
        private InfoInterface? _infoAZ;

        /// <summary>
        /// 基幹情報A
        /// </summary>
        public InfoInterface? InfoAZ
        {
            get { return _infoAZ; }
            set
            {
                SetField(ref _infoAZ, value);
            }
        }

        /// <summary>
        /// 表示セットワークを含む総数のレコード数
        /// </summary>
        private int _AllItemsCount;

        /// <summary>
        /// 表示セットワークを含む総数のレコード数
        /// </summary>
        public int AllItemsCount
        {
            get
            {
                return _AllItemsCount;
            }
            set
            {
                SetField(ref _AllItemsCount, value);
            }
        }

        /// <summary>
        /// チェックされているレコードの数
        /// </summary>
        private int _checkedItemsCount;
        /// <summary>
        /// チェックされているレコードの数
        /// </summary>
        public int CheckedItemsCount
        {
            get
            {
                return _checkedItemsCount;
            }
            set
            {
                SetField(ref _checkedItemsCount, value);
            }
        }

        /// <summary>
        /// 表示レコードの数
        /// </summary>
        private int _shownItemsCount;
        /// <summary>
        /// 表示レコードの数
        /// </summary>
        public int ShownItemsCount
        {
            get
            {
                return _shownItemsCount;
            }
            set
            {
                SetField(ref _shownItemsCount, value);
            }
        }

        /// <summary>
        /// ステータスラベル
        /// </summary>
        private string _statusLabel = "";

        /// <summary>
        /// ステータスラベル
        /// </summary>
        public string StatusLabel
        {
            get
            {
                return _statusLabel;
            }
            set
            {
                SetField(ref _statusLabel, value);
            }
        }

        /// <summary>
        /// 表示セットId
        /// </summary>
        public int DisplaySetId { get; private set; }

        /// <summary>
        /// 表示セット
        /// </summary>
        public DisplaySet DisplaySet { get; private set; }


        /// <summary>
        /// ナビゲーションの表示設定
        /// </summary>
        private Visibility _navigationVisibility;

        /// <summary>
        /// ナビゲーションの表示設定
        /// </summary>
        public Visibility NavigationVisibility
        {
            get
            {
                return _navigationVisibility;
            }
            set
            {
                SetField(ref _navigationVisibility, value);
            }
        }


        /// <summary>
        /// 選択ボタンの状態
        /// </summary>
        private bool _isEnabledSelectButton = true;
        /// <summary>
        /// 選択ボタンの状態
        /// </summary>
        public bool IsEnabledSelectButton
        {
            get
            {
                return _isEnabledSelectButton;
            }
            set
            {
                SetField(ref _isEnabledSelectButton, value);
            }
        }


        /// <summary>
        /// タブに表示するタイトル
        /// </summary>
        private string _tabTitle = "";

        /// <summary>
        /// タブに表示するタイトル
        /// </summary>
        public string TabTitle
        {
            get
            {
                return _tabTitle;
            }
            set
            {
                SetField(ref _tabTitle, value);
            }
        }

        /// <summary>
        /// テーブルタイトル
        /// </summary>
        public string TableTitle { get; }

        /// <summary>
        /// メニューのアイテムのリスト
        /// </summary>
        /// <value>
        /// The menus.
        /// </value>
        public MenuItemGroup Menus { get; set; }

        /// <summary>
        /// 集計エリア
        /// </summary>
        public ObservableCollection<TotalItem> TotalItemList { get; set; } = new ObservableCollection<TotalItem>();

        /// <summary>
        /// 集計エリアの表示設定
        /// </summary>
        private Visibility _panelTotalVisibility;
        /// <summary>
        /// 集計エリアの表示設定
        /// </summary>
        public Visibility PanelTotalVisibility
        {
            get
            {
                return _panelTotalVisibility;
            }
            set
            {
                SetField(ref _panelTotalVisibility, value);
            }
        }

        /// <summary>
        /// 選択期間
        /// </summary>
        private PeriodFilterItem _selectedPeriod;

        /// <summary>
        /// 選択期間
        /// </summary>
        public PeriodFilterItem SelectedPeriod
        {
            get
            {
                return _selectedPeriod;
            }
            set
            {
                SetField(ref _selectedPeriod, value);
            }
        }

        /// <summary>
        /// 情報Zの選択ボタンの文字列の色
        /// </summary>
        private string _selectButtonForeground;

        /// <summary>
        /// 情報Zの選択ボタンの文字列の色
        /// </summary>
        public string SelectButtonForeground
        {
            get
            {
                return _selectButtonForeground;
            }
            set
            {
                SetField(ref _selectButtonForeground, value);
            }
        }

        private string _showParentButtonForeground;

        /// <summary>
        /// 情報Zの親の選択ボタンの文字列の色
        /// </summary>
        public string ShowParentButtonForeground
        {
            get
            {
                return _showParentButtonForeground;
            }
            set
            {
                SetField(ref _showParentButtonForeground, value);
            }
        }

        private string _showChildOnCheckHeader = "";

        /// <summary>
        /// Gets or sets the show child on check header.
        /// </summary>
        /// <value>
        /// The show child on check header.
        /// </value>
        public string ShowChildOnCheckHeader
        {
            get
            {
                return _showChildOnCheckHeader;
            }
            set
            {
                SetField(ref _showChildOnCheckHeader, value);
            }
        }

        /// <summary>
        /// Gets or sets the show child on check related titles.
        /// </summary>
        /// <value>
        /// The show child on check related titles.
        /// </value>
        public string ShowChildOnCheckRelatedTitles { get; set; } = "";

        private bool _isEnabledShowChildOnCheck;

        /// <summary>
        /// True only when the table has at least one many-relation table. BuildShowChildOnCheckMenu
        /// sets it together with the matching header and title list.
        /// </summary>
        public bool IsEnabledShowChildOnCheck
        {
            get
            {
                return _isEnabledShowChildOnCheck;
            }
            set
            {
                SetField(ref _isEnabledShowChildOnCheck, value);
            }
        }


        private string _showParentOnCheckHeader = "";

        /// <summary>
        /// Gets or sets the show parent on check header.
        /// </summary>
        /// <value>
        /// The show parent on check header.
        /// </value>
        public string ShowParentOnCheckHeader
        {
            get
            {
                return _showParentOnCheckHeader;
            }
            set
            {
                SetField(ref _showParentOnCheckHeader, value);
            }
        }

        /// <summary>
        /// Gets or sets the show parent on check related titles.
        /// </summary>
        /// <value>
        /// The show parent on check related titles.
        /// </value>
        public string ShowParentOnCheckRelatedTitles { get; set; } = "";

        private bool _isEnabledShowParentOnCheck;

        /// <summary>
        /// True when some table lists this table among its many-relation tables.
        /// BuildShowParentOnCheckMenu sets it while it builds the header from those parent tables'
        /// titles.
        /// </summary>
        public bool IsEnabledShowParentOnCheck
        {
            get
            {
                return _isEnabledShowParentOnCheck;
            }
            set
            {
                SetField(ref _isEnabledShowParentOnCheck, value);
            }
        }


        private string _addChildrenOnCheckHeader = "";
        /// <summary>
        /// Gets or sets the add children on check header.
        /// </summary>
        /// <value>
        /// The add children on check header.
        /// </value>
        public string AddChildrenOnCheckHeader
        {
            get
            {
                return _addChildrenOnCheckHeader;
            }
            set
            {
                SetField(ref _addChildrenOnCheckHeader, value);
            }
        }


        /// <summary>
        /// Gets or sets the add children on check related titles.
        /// </summary>
        /// <value>
        /// The add children on check related titles.
        /// </value>
        public string AddChildrenOnCheckRelatedTitles { get; set; } = "";

        private bool _isEnabledAddChildrenOnCheck;

        /// <summary>
        /// Taken from InfoGridModelConfiguration when that configuration reports the value as set.
        /// Otherwise it is true when the table has any many-relation table; see
        /// BuildAddChildrenMenu.
        /// </summary>
        public bool IsEnabledAddChildrenOnCheck
        {
            get
            {
                return _isEnabledAddChildrenOnCheck;
            }
            set
            {
                SetField(ref _isEnabledAddChildrenOnCheck, value);
            }
        }

        /// <summary>
        /// メニュー見出しの最大文字数
        /// </summary>
        private const int MENUITEMMAXLENGTH = 31;

        /// <summary>
        /// 再ソートアクション
        /// </summary>
        /// <value>
        /// The re sort action.
        /// </value>
        public Action ReSortAction { get; set; }

        /// <summary>
        /// 再描画
        /// </summary>
        /// <value>
        /// The re sort action.
        /// </value>
        public Action ReloadAllAction { get; set; }

        /// <summary>
        /// 再描画
        /// </summary>
        /// <value>
        /// The re sort action.
        /// </value>
        public Action Refresh { get; set; }

        /// <summary>
        /// 出力アクション
        /// </summary>
        /// <value>
        /// The export grid.
        /// </value>
        public Action ExportGrid { get; set; }


        /// <summary>
        /// Gets or sets the generate columns action.
        /// </summary>
        /// <value>
        /// The generate columns action.
        /// </value>
        public Action GenerateColumnsAction { get; set; }

        /// <summary>
        /// Invoked only through ExeReLoadListTotalView, which ReloadTotal calls after SetTotal has
        /// rebuilt TotalItemList, so the view can redraw the totals area from the new items.
        /// </summary>
        public Action ReLoadListTotalView { get; set; }

        /// <summary>
        /// Only the first constructor assigns this; the ids-list and combination constructors leave
        /// it as the empty string.
        /// </summary>
        public string OwnerWindowGuid { get; } = "";

        /// <summary>
        /// Gets or sets the finish row editing.
        /// </summary>
        /// <value>
        /// The finish row editing.
        /// </value>
        public Action FinishRowEditing { get; set; }

        /// <summary>
        /// Gets or sets the clear sort and filter action.
        /// </summary>
        /// <value>
        /// The clear sort and filter action.
        /// </value>
        public Action ClearSortAndFilterAction { get; set; }

        /// <summary>
        /// Gets or sets the select first row.
        /// </summary>
        /// <value>
        /// The select first row.
        /// </value>
        public Action SelectFirstRow { get; set; }

        /// <summary>
        /// Gets or sets the set cursor.
        /// </summary>
        /// <value>
        /// The set cursor.
        /// </value>
        public Action<int, string> SetCursor { get; set; }
        /// <summary>
        /// CheckSelectedItems and UnCheckSelectedItems invoke this pair and then call SetCount. The
        /// marking itself is done by whatever the view assigns here; a null action is skipped.
        /// </summary>
        public Action CheckSelectedItemsAction { get; set; }
        public Action UnCheckSelectedItemsAction { get; set; }

        /// <summary>
        /// VMを閉じたり開いたりしたときに、表示されているRow情報をとっておく
        /// </summary>
        public List<InfoInterface> FlexGridRows { get; set; } = new List<InfoInterface>();

        /// <summary>
        /// Gets or sets the get flex grid rows.
        /// </summary>
        /// <value>
        /// The get flex grid rows.
        /// </value>
        public Action GetFlexGridRows { get; set; }

        /// <summary>
        /// Gets or sets the combination main base view configuration.
        /// </summary>
        /// <value>
        /// The combination main base view configuration.
        /// </value>
        public ICombinationMain? CombinationMain { get;  }

        /// <summary>
        /// 情報リストの設定
        /// </summary>
        public InfoGridModelConfiguration? InfoGridModelConfiguration { get; } = null;

        /// <summary>
        /// ダイアログサービス
        /// </summary>
        public IDialogService? DialogService { get; set; } = null;

        /// <summary>
        /// Gets or sets the context base.
        /// </summary>
        /// <value>
        /// The context base.
        /// </value>
        public PrisarixEntities? Context { get; set; }

        /// <summary>
        /// Search history, newest first, kept to at most 20 entries by AddSearchTextList each time
        /// ExeSearch runs.
        /// </summary>
        public ObservableCollection<string> SearchTextList { get; set; } = new ObservableCollection<string>();

        /// <summary>
        /// These field initializers run before any constructor body, so ContainerLocator.Container
        /// must already be set up, with each of these types registered, whenever an InfoGridModel
        /// is created.
        /// </summary>
        readonly private TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
        readonly private UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();
        readonly private InfoGridUtils _infoGridUtils = ContainerLocator.Container.Resolve<InfoGridUtils>();
        readonly private OverlappingUtils _overlappingUtils = ContainerLocator.Container.Resolve<OverlappingUtils>();
        readonly private Main2Utils _main2Utils = ContainerLocator.Container.Resolve<Main2Utils>();
        readonly private PeriodMain _periodMain = ContainerLocator.Container.Resolve<PeriodMain>();
        readonly private NLog.ILogger _logger = ContainerLocator.Container.Resolve<NLog.ILogger>();
        readonly private ContextUtils _contextUtils = ContainerLocator.Container.Resolve<ContextUtils>();
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        /// <summary>
        /// 読み込み中に情報が変わってエラーになるのを防ぐためにフラグを用意する
        /// </summary>
        private bool isShowAllExexcuting = false;
        /// <summary>
        /// Set at the end of the first Dispose(bool) call so later calls do nothing; IsDisposed
        /// exposes it.
        /// </summary>
        bool _disposedValue;
        /// <summary>
        /// One-based number of the page last loaded by ページ移動, handed back to GetPageIndex so Next
        /// and Previous move relative to it. It becomes 0 when the query is empty and otherwise
        /// changes only after a page query succeeds.
        /// </summary>
        private int CurrentPageIndex { get; set; } = 1;

        /// <summary>
        /// Zero-based position of the current page's first row within the whole query, (page − 1) ×
        /// items per page. Updateレコード行番号 uses it to turn a grid row index into an overall row
        /// number.
        /// </summary>
        private int PageStartIndex { get; set; } = 0;

        /// <summary>
        /// 現在ページ番号
        /// </summary>
        private int _現在ページ番号;

        /// <summary>
        /// 現在ページ番号
        /// </summary>
        public int 現在ページ番号
        {
            get
            {
                return _現在ページ番号;
            }
            set
            {
                SetField(ref _現在ページ番号, value);
            }
        }

        /// <summary>
        /// 最終ページ番号
        /// </summary>
        private int _最終ページ番号;

        /// <summary>
        /// 最終ページ番号
        /// </summary>
        public int 最終ページ番号
        {
            get
            {
                return _最終ページ番号;
            }
            set
            {
                SetField(ref _最終ページ番号, value);
            }
        }
        /// <summary>
        /// 対象レコード行番号
        /// </summary>
        private int _対象レコード行番号 = 0;
        /// <summary>
        /// 対象レコード行番号
        /// </summary>
        public int 対象レコード行番号
        {
            get
            {
                return _対象レコード行番号;
            }
            set
            {
                SetField(ref _対象レコード行番号, value);
            }
        }

        /// <summary>
        /// 対象レコード数AA
        /// </summary>
        private int _対象レコード数AA = 0;
        /// <summary>
        /// 対象レコード数AA
        /// </summary>
        public int 対象レコード数
        {
            get
            {
                return _対象レコード数AA;
            }
            set
            {
                SetField(ref _対象レコード数AA, value);
            }
        }

        /// <summary>
        /// 選択行インデックス
        /// </summary>
        private int _selectedIndex = 0;

        /// <summary>
        /// 選択行インデックス
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
            set
            {
                SetField(ref _selectedIndex, value);
            }
        }

        /// <summary>
        /// 情報Zの指定
        /// </summary>
        /// <param name="table">テーブル</param>
        /// <param name="ownerWindowGuid">オーナーウィンドウのGuid</param>
        /// <param name="infoGridModelConfiguration">情報リストの設定</param>
        public InfoGridModel(Table table, string ownerWindowGuid, InfoGridModelConfiguration? infoGridModelConfiguration = null)
        {
            // Table and Type must be assigned before LoadDisplaySet, which reads Table. When no
            // grid display set exists, LoadDisplaySet throws KeyNotFoundException, and
            // construction stops before any context is opened.
            _logger.Info($"Start InfoGridModel : {table.Title}");
            Table = table;
            Type = table.InfoType;
            LoadDisplaySet();
            // This path resolves a dialog service and binds it to the owner window's guid, so the
            // error, warning and information dialogs raised later open over that window.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            DialogService.WindowGuid = ownerWindowGuid;
            OwnerWindowGuid = ownerWindowGuid;
            // Each model owns its own PrisarixEntities instance. contextHelper wraps that same
            // instance, so the two are always created or replaced as a pair, here and in
            // ResetContext.
            Context = new PrisarixEntities();
            contextHelper = new ContextHelper(Table, Type, Context);
            this.InfoGridModelConfiguration = infoGridModelConfiguration;
            // Inside a group detail view the navigation bar is hidden. Otherwise
            // NavigationVisibility keeps the enum default, Visible.
            if (this.InfoGridModelConfiguration != null && this.InfoGridModelConfiguration.IsInsideGroupDetailView)
            {
                NavigationVisibility = Visibility.Collapsed;
            }
            TableTitle = Table.Title;
            // Set runs before any row is loaded on this path, so its SetCount reports zero shown
            // rows until ShowAll below, or a later load, fills InfosList and counts again.
            Set();

            // Rows are fetched during construction only when the display set's IsLoadedOnShowed
            // flag is on; otherwise the grid opens empty and waits for a search, period change or
            // ShowAll.
            if (Table.GetGridDisplaySet != null && Table.GetGridDisplaySet.Ex.IsLoadedOnShowed)
            {
                ShowAll();
            }

            _logger.Info($"End InfoGridModel : {table.Title}");
        }

        /// <summary>
        /// ビューワータイプの呼び出し
        /// </summary>
        /// <param name="type"></param>
        /// <param name="ids"></param>
        public InfoGridModel(InfoTypes type, List<int> ids, InfoGridModelConfiguration? infoGridModelConfiguration = null)
        {
            // Table is looked up in TableOrderedList by the numeric value of Type, so that list
            // must hold each InfoTypes value's table at its enum position.
            _logger.Info($"Start InfoGridModel : {type}");
            this.Type = type;
            Table = _tableMain.TableOrderedList[(int)Type];
            LoadDisplaySet();
            this.Context = new PrisarixEntities();
            contextHelper = new ContextHelper(Table, Type, Context);
            this.InfoGridModelConfiguration = infoGridModelConfiguration;
            if (this.InfoGridModelConfiguration != null && this.InfoGridModelConfiguration.IsInsideGroupDetailView)
            {
                NavigationVisibility = Visibility.Collapsed;
            }

            // Rows load before Set so that SetCount in Set counts them. No DialogService is
            // loaded on this path.
            ShowListByIdsList(ids);
            TableTitle = Table.Title;

            Set();
            _logger.Info($"End InfoGridModel : {type}");
        }

        /// <summary>
        /// 組み合わせからの呼び出し
        /// </summary>
        /// <param name="infoAZ"></param>
        /// <param name="table"></param>
        /// <param name="type"></param>
        /// <param name="ids"></param>
        /// <param name="combination"></param>
        public InfoGridModel(InfoInterface? infoAZ, Table table, InfoTypes type, RelationTypesForAddChild relationType, List<int> ids, ICombinationMain combination)
        {
            // RelationType is recorded only here; GetRelatedInfoALlIds and Save read it. The
            // dialog service takes the combination's window guid, since this path has no owner
            // window of its own.
            _logger.Info($"Start InfoGridModel : {table.Title}");
            this.Type = type;
            this.RelationType = relationType;
            Table = table;
            this.CombinationMain = combination;
            LoadDisplaySet();
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            DialogService.WindowGuid = CombinationMain.DialogServiceWindowGuid;
            this.Context = new PrisarixEntities();
            contextHelper = new ContextHelper(Table, Type, Context);
            // Navigation is always hidden inside a combination, whatever the configuration says.
            NavigationVisibility = Visibility.Collapsed;

            ShowListByIdsList(ids);
            TableTitle = Table.Title;

            Set();
            // Menus is assigned only on this path; the other two constructors leave it null.
            Menus = new MenuItemGroup();
            _logger.Info($"End InfoGridModel : {table.Title}");
        }

        /// <summary>
        /// 共通処理
        /// </summary>
        private void Set()
        {
            // Button colors come from the display set, with fixed defaults when the setting is
            // null or empty.
            SelectButtonForeground = string.IsNullOrEmpty(DisplaySet.Ex.SelectButtonForegroundS) ? "#EEEEEE" : DisplaySet.Ex.SelectButtonForegroundS;
            ShowParentButtonForeground = string.IsNullOrEmpty(DisplaySet.Ex.ShowParentButtonForegroundS) ? "#81C784" : DisplaySet.Ex.ShowParentButtonForegroundS;
            SetCount();

            // Because && binds before ||, totals appear when main-list totals are enabled and
            // there is no combination, or when combination totals are enabled and there is one.
            // SetTotal must fill TotalItemList before UpdateTotals asks each item for its value.
            if (DisplaySet.Ex.IsEnabledTotalOnListOfMain && CombinationMain == null || DisplaySet.Ex.IsEnabledTotalOnListOfComb && CombinationMain != null)
            {
                PanelTotalVisibility = Visibility.Visible;
                SetTotal();
                ShowTotalView();
                UpdateTotals();
            }
            else
            {
                PanelTotalVisibility = Visibility.Collapsed;
            }
            // All three menu headers are rebuilt on every Set, so they follow the table's relation
            // settings at that moment.
            BuildShowChildOnCheckMenu();
            BuildShowParentOnCheckMenu();
            BuildAddChildrenMenu();
        }

        private void ShowTotalView()
        {
        }

        /// <summary>
        /// チェック済の子を表示するメニューを構築する
        /// </summary>
        private void BuildShowChildOnCheckMenu()
        {
            string header = "チェック済の子を表示する";

            // With no many-relation tables the command is disabled and the header is only the base
            // label. Otherwise the child tables' titles are joined with commas, kept for later
            // use, and appended to the label by JoinStringArray.
            if (Table.Ex.ManyRelationTableList.Count == 0)
            {
                IsEnabledShowChildOnCheck = false;
            }
            else
            {
                IsEnabledShowChildOnCheck = true;
                List<string> relationTitles = new List<string>();
                foreach (var item in Table.Ex.ManyRelationTableList)
                {
                    relationTitles.Add(item.Table.Title);
                }
                ShowChildOnCheckRelatedTitles = string.Join(",", relationTitles);
                header = JoinStringArray(header, ShowChildOnCheckRelatedTitles);
            }
            ShowChildOnCheckHeader = header;
        }

        /// <summary>
        /// チェック済の親を表示するメニューを構築する
        /// </summary>
        private void BuildShowParentOnCheckMenu()
        {
            string header = "チェック済の親を表示する";
            IsEnabledShowParentOnCheck = false;
            List<string> relationTitles = new List<string>();
            // Scans every table for a many-relation that points at this table. The break after the
            // first match adds each parent table's title once, even if it holds several matching
            // relations. For example, tables X and Y both pointing here give "X,Y".
            foreach (var table in _tableMain.TableOrderedList)
            {
                bool isfound = false;
                foreach (var item in table.Ex.ManyRelationTableList)
                {
                    if (item.TableId == Table.Id)
                    {
                        relationTitles.Add(table.Title);
                        isfound = true;
                    }
                    if (isfound)
                    {
                        break;
                    }
                }
            }
            if (relationTitles.Count != 0)
            {
                IsEnabledShowParentOnCheck = true;
                ShowParentOnCheckRelatedTitles = string.Join(",", relationTitles);
                header = JoinStringArray(header, ShowParentOnCheckRelatedTitles);
            }
            ShowParentOnCheckHeader = header;
        }

        /// <summary>
        /// 子追加メニューのメニューを構築する
        /// </summary>
        private void BuildAddChildrenMenu()
        {
            // A configuration that reports IsSetIsEnabledAddChildrenOnCheck overrides the default,
            // which enables the command whenever any many-relation table exists.
            if (InfoGridModelConfiguration != null && InfoGridModelConfiguration.IsSetIsEnabledAddChildrenOnCheck)
            {
                IsEnabledAddChildrenOnCheck = InfoGridModelConfiguration.IsEnabledAddChildrenOnCheck;
            }
            else
            {
                IsEnabledAddChildrenOnCheck = Table.Ex.ManyRelationTableList.Count > 0;
            }

            string header = "1-複 の子を追加";
            // Titles come only from relations flagged IsEnabledAddRemove, in their Order. If the
            // command is enabled but no relation qualifies, the joined string is empty and
            // JoinStringArray returns the base label unchanged.
            if (IsEnabledAddChildrenOnCheck)
            {
                List<string> relationTitles = new List<string>();
                foreach (var item in Table.Ex.ManyRelationTableList.Where(x => x.IsEnabledAddRemove).OrderBy(x => x.Order))
                {
                    relationTitles.Add(item.Table.Title);
                }
                AddChildrenOnCheckRelatedTitles = string.Join(",", relationTitles);
                header = JoinStringArray(header, AddChildrenOnCheckRelatedTitles);
            }
            AddChildrenOnCheckHeader = header;
        }

        /// <summary>
        /// メニュー見出しの文字列を作る処理
        /// </summary>
        /// <param name="baseLabel"></param>
        /// <param name="joinedString"></param>
        /// <returns></returns>
        private string JoinStringArray(string baseLabel, string joinedString)
        {
            // An empty joinedString returns baseLabel as is. Otherwise the titles are wrapped in
            // full-width parentheses after the label and, if that exceeds 31 characters, cut to 28
            // plus "...". Example: a 12-character label with 20 characters of titles is 12 + 1 +
            // 20 + 1 = 34 characters, so it becomes its first 28 characters plus "...", 31 in all.
            if (!string.IsNullOrEmpty(joinedString))
            {
                string label = baseLabel + "（" + joinedString + "）";
                if (label.Length > MENUITEMMAXLENGTH)
                {
                    label = label[..(MENUITEMMAXLENGTH - 3)] + "...";
                }
                baseLabel = label;
            }
            return baseLabel;
        }

        /// <summary>
        /// 件数をセットする
        /// </summary>
        public void SetCount()
        {
            // AllItemsCount and CheckedItemsCount come from contextHelper, while ShownItemsCount
            // counts only InfosList, which holds the current page. The tab title shows that page
            // count: a table titled T with 50 rows on the page gives "T - 50".
            AllItemsCount = contextHelper.GetAllItemsCount();
            CheckedItemsCount = contextHelper.GetCheckedItemsCount();
            ShownItemsCount = InfosList.Count;
            TabTitle = $"{TableTitle} - {ShownItemsCount}";
        }

        /// <summary>
        /// The context base
        /// </summary>
        public void ResetContext()
        {

            // Disposes the old context before creating the new one, so entities loaded through the
            // old context come from a disposed context afterwards. Callers that need the checked
            // rows afterwards read them before this call.
            Context?.Dispose();
            this.Context = new PrisarixEntities();
            contextHelper = new ContextHelper(Table, Type, Context);
        }

        /// <summary>
        /// すべて表示
        /// </summary>
        public void ShowAll()
        {
            // The flag makes any call to ShowAll that arrives while SetSelectedPeriodAll is
            // changing SelectedPeriod return at once, so the period switch cannot start a second
            // load inside this one.
            if (isShowAllExexcuting)
            {
                return;
            }
            isShowAllExexcuting = true;
            StatusLabel = "";
            SetSelectedPeriodAll();
            isShowAllExexcuting = false;

            // Checks are read from the old helper before ResetContext replaces it, then written
            // back to the new one after the rows are loaded.
            List<int>? checkedItemIds = contextHelper.GetCheckedItemIds();
            ResetContext();
            // In a combination, the rows are the records related to the combination's record
            // through RelationType. Otherwise the current query is cleared and the first page of
            // the whole table is loaded.
            if (CombinationMain != null)
            {
                List<int>? relatedInfoALlIds = GetRelatedInfoALlIds();
                ShowListByIdsListWithUpdateTotals(relatedInfoALlIds);
            }
            else
            {
                contextHelper.ResetCurrentQuery();
                ページ移動(MoveDirections.First);
            }
            contextHelper.SetCheckedItemIds(checkedItemIds);
            // SetCount and UpdateTotals run after the checks are restored, so CheckedItemsCount
            // and any totals reflect the restored checks.
            SetCount();
            UpdateTotals();
        }

        public void ShowAll_DELETE()
        {
            // Follows the non-combination branch of ShowAll, timed by a Stopwatch whose elapsed
            // value is read and discarded.
            Stopwatch stopwatch = new Stopwatch(); // (A)Stopwatchクラスのインスタンスを作成
            stopwatch.Start();

            List<int>? checkedItemIds = contextHelper.GetCheckedItemIds();
            ResetContext();

            contextHelper?.ResetCurrentQuery();
            ページ移動(MoveDirections.First);

            contextHelper.SetCheckedItemIds(checkedItemIds);
            SetCount();
            UpdateTotals();
            _ = stopwatch.Elapsed;
        }


        /// <summary>
        /// The infos list
        /// </summary>
        /// <param name="ids">The ids.</param>
        public void ShowListByIdsList(List<int> ids)
        {
            // The given ids replace the helper's current query through
            // SetCurrentQueryOnIdsWithTableFilter, and only the first page of that query lands in
            // InfosList. Checks are carried across ResetContext the same way as in ShowAll.
            List<int>? checkedItemIds = contextHelper.GetCheckedItemIds();
            ResetContext();

            contextHelper.SetCurrentQueryOnIdsWithTableFilter(ids);
            ページ移動(MoveDirections.First);

            contextHelper.SetCheckedItemIds(checkedItemIds);
            SetCount();
            UpdateTotals();
        }

        /// <summary>
        /// Only delegates to ShowListByIdsList, which already calls UpdateTotals.
        /// </summary>
        public void ShowListByIdsListWithUpdateTotals(List<int> ids)
        {
            ShowListByIdsList(ids);
        }

        /// <summary>
        /// Order matters: ShowListByIdsList restores the earlier checks first, then isUnchecking
        /// clears all of them, then isCheckingSearchResults checks exactly the given ids. With both
        /// flags set, the checked set becomes exactly the ids just listed. SetCount runs again so
        /// CheckedItemsCount reflects those changes.
        /// </summary>
        public void ShowListByIdsListWithUpdateTotals(List<int> ids, bool isUnchecking, bool isCheckingSearchResults)
        {
            ShowListByIdsList(ids);
            if (isUnchecking)
            {
                UncheckAllItems();
            }
            if (isCheckingSearchResults)
            {
                SetCheckedItems(ids);
            }
            SetCount();
        }

        /// <summary>
        /// 組み合わせの一覧で使われる
        /// </summary>
        /// <returns></returns>
        private List<int>? GetRelatedInfoALlIds()
        {
            // The combination's record is fetched again through this model's own Context, by base
            // id and type, so the related ids are read from entities of the current context.
            InfoInterface infoAZ =
                Prisarix.Core.Utils.EntityUtils.GetInfoInterfaceOnBaseId(Context, CombinationMain.InfoAZ.BaseId, CombinationMain.InfoAZ.Type);

            List<int>? relatedInfoALlIds;

            // None, and any relation type not listed, give null, meaning no related-id list. The
            // three listed kinds each use their own EntityUtils lookup for the current Type.
            switch (RelationType)
            {
                case RelationTypesForAddChild.None:
                    relatedInfoALlIds = null;

                    break;
                case RelationTypesForAddChild.Many:
                    relatedInfoALlIds = Prisarix.Core.Utils.EntityUtils.GetManyRelatedInfoAllIds(infoAZ, Type);

                    break;
                case RelationTypesForAddChild.ManyMany:
                    relatedInfoALlIds = EntityUtils.GetManyManyRelatedInfoAllIds(infoAZ, Type);

                    break;
                case RelationTypesForAddChild.PManyMany:
                    relatedInfoALlIds = EntityUtils.GetPManyManyRelatedInfoAllIds(infoAZ, Type);

                    break;
                default:
                    relatedInfoALlIds = null;

                    break;
            }

            return relatedInfoALlIds;
        }

        /// <summary>
        /// 集計をセットする
        /// </summary>
        private void SetTotal()
        {
            // Throws when the term list for this Type is not loaded, before TotalItemList is
            // touched, so the existing totals survive the failure.
            if (!TermMain.Instance.TermListOfEnabledTypeDict.ContainsKey((int)Type))
            {
                throw new KeyNotFoundException($"情報タイプ「{Type}」の集計をセットしようとしましたが、情報タイプ「{Type}」が読み込まれていません。");
            }

            TotalItemList.Clear();
            List<TotalItem> totalItemsList = new List<TotalItem>();
            var termListWithTableEnabled = TermMain.Instance.TermListOfEnabledTypeDict[(int)Type];
            foreach (Term term in termListWithTableEnabled)
            {
                foreach (Total item in term.Totals)
                {
                    if (item.TableId == Table.Id && item.IsEnabled)
                    {
                        totalItemsList.Add(new TotalItem(this, term, item));
                    }
                }
            }
            // Only enabled totals that belong to this table are kept, from every enabled term of
            // the type. They are sorted by their entity's Order and appended one by one to the
            // cleared TotalItemList.
            totalItemsList.OrderBy(x => x.TotalEntity.Order).ToList().ForEach(x => TotalItemList.Add(x));
        }

        /// <summary>
        /// 集計を更新する
        /// </summary>
        public void UpdateTotals()
        {
            // Each TotalItem computes its own value; this only triggers all of them. It therefore
            // has to run after any change to rows or checks, which is why the show, reload and add
            // methods call it last.
            foreach (var item in TotalItemList)
            {
                item.UpdateValue();
            }
        }

        public void ExeReLoadListTotalView()
        {
            ReLoadListTotalView?.Invoke();
        }


        /// <summary>
        /// The add
        /// </summary>
        public void Add()
        {
            // AddAndSave stores the new record right away. It then gets this table set on its
            // base, is appended to InfosList, and the counts are refreshed before any combination
            // view opens.
            var addedInfoZ = new EntityAddRemove(Context).AddAndSave(Table);
            addedInfoZ.Base.Table = Table;
            this.InfosList.Add(addedInfoZ);
            SetCount();

            // Table id 1, together with the user's IsGroupAddedWithPerson setting, takes a
            // separate combination path. Otherwise the combination view opens only when the
            // table's input settings ask for it on adding.
            if (Table.Id == 1 && _userSettingMain.UserSetting.IsGroupAddedWithPerson)
            {
                ViewController.Instance.ShowCombWithAddedInfo(addedInfoZ, this);
            }
            else
            {
                if (Table.Ex.InputSetting.IsShowCombViewOnAdding)
                {
                    ViewController.Instance.ShowComb(addedInfoZ, this);
                }
            }
        }

        /// <summary>
        /// 基幹IDから作成（GroupActivitywSub）
        /// </summary>
        /// <param name="baseId"></param>
        public InfoInterface? AddAsManyByBaseId(int baseId, bool isShowCombinationView = true, string ownerGuid = "")
        {
            // The switch picks the navigation property that matches the base's type, A through Z.
            // Any other type throws InvalidOperationException before anything is added.
            Base @base = Context.Bases.Find(baseId);
            InfoInterface infoInterface = @base.Type switch
            {
                InfoTypes.A => @base.A,
                InfoTypes.B => @base.B,
                InfoTypes.C => @base.C,
                InfoTypes.D => @base.D,
                InfoTypes.E => @base.E,
                InfoTypes.F => @base.F,
                InfoTypes.G => @base.G,
                InfoTypes.H => @base.H,
                InfoTypes.I => @base.I,
                InfoTypes.J => @base.J,
                InfoTypes.K => @base.K,
                InfoTypes.L => @base.L,
                InfoTypes.M => @base.M,
                InfoTypes.N => @base.N,
                InfoTypes.O => @base.O,
                InfoTypes.P => @base.P,
                InfoTypes.Q => @base.Q,
                InfoTypes.R => @base.R,
                InfoTypes.S => @base.S,
                InfoTypes.T => @base.T,
                InfoTypes.U => @base.U,
                InfoTypes.V => @base.V,
                InfoTypes.W => @base.W,
                InfoTypes.X => @base.X,
                InfoTypes.Y => @base.Y,
                InfoTypes.Z => @base.Z,
                _ => throw new InvalidOperationException(),
            };
            return AddAsMany(infoInterface, isShowCombinationView, ownerGuid);
        }

        /// <summary>
        /// 1-多として、子を新規作成する
        /// </summary>
        /// <param name="parentInfoAZ"></param>
        /// <param name="isShowCombinationView">子の組み合わせビューを表示するかどうか</param>
        /// <returns></returns>
        private InfoInterface? AddAsMany(InfoInterface parentInfoAZ, bool isShowCombinationView = true, string ownerGuid = "")
        {
            //複数コンテキストを使った際に、同じ複数情報からInfoAZを読み込んだ時にInfoAZ内に保持されているManyに反映されなくなることの対応
            Context.Entry(parentInfoAZ).Reload();

            // The child is created unsaved, linked to the parent's base through BaseMany, and
            // added to the list. Save with addedInfo set then saves, runs SetValueOfScriptOnNew
            // for the new row, and saves again.
            var addedInfoZ = new EntityAddRemove(Context).AddAndWithoutSave(Table, Type);
            addedInfoZ.BaseMany = parentInfoAZ.Base;
            addedInfoZ.Base.Table = Table;
            this.InfosList.Add(addedInfoZ);

            Save(false, addedInfoZ);
            UpdateTotals();

            // The single & evaluates both flags; the child's combination view opens only when the
            // table setting and isShowCombinationView are both true.
            if (Table.Ex.InputSetting.IsShowCombViewOnAddingChild & isShowCombinationView)
            {
                ViewController.Instance.ShowComb(addedInfoZ, this, ownerGuid);
            }

            return addedInfoZ;
        }

        /// <summary>
        /// チェックしたリストから作成する
        /// </summary>
        private void AddAsManyOnChecked_BACKUP(InfoInterface InfoAZ, Table table, InfoInterface infoAZTemplate)
        {
            // Per-parent variant: it creates and saves one child under InfoAZ in this model's
            // Context, then copies every non-empty template value term by term and saves once
            // more.
            var childInfoAZ = new EntityAddRemove(Context).AddAndWithoutSave(table, table.InfoType);
            childInfoAZ.BaseMany = InfoAZ.Base;
            childInfoAZ.Base.Table = Table;
            Save(false, childInfoAZ);
            foreach (Term term in TermMain.Instance.TermListOfEnabledTypeDict[(int)table.InfoType])
            {
                object? val = EntityUtils.GetContentObjectFromShortNameWithCategoryId(infoAZTemplate, term.Name);
                if (val != null && val.ToString() != "")
                {
                    Core.Utils.CoreUtil.SetParameter(term.Name, childInfoAZ, val);
                }
            }
            Context.SaveChanges();
        }


        /// <summary>
        /// チェックしたリストから作成する
        /// </summary>
        private void AddAsManyOnChecked(Table table, InfoInterface infoAZTemplate)
        {
            // Works under a wait cursor on the checked base ids and ends early when nothing is
            // checked.
            using (new OverrideCursor(Cursors.Wait))
            {
                List<int> checkedBaseIds = GetCheckedBaseIds();
                if (checkedBaseIds.Count == 0)
                {
                    return;
                }
                // A separate context, disposed when the block ends, holds the new children. This
                // model's Context and InfosList are left unchanged.
                using (PrisarixEntities newContext = new PrisarixEntities())
                {
                    List<InfoInterface> checkedIdsList = Prisarix.Core.Utils.EntityUtils.GetInfoInterfaces(newContext, Type, checkedBaseIds);
                    int count = 0;
                    foreach (InfoInterface item in checkedIdsList)
                    {
                        var childInfoAZ = new EntityAddRemove(newContext).AddAndWithoutSave(table, table.InfoType);
                        childInfoAZ.BaseMany = item.Base;
                        childInfoAZ.Base.Table = Table;
                        try
                        {
                            // Each child is saved as soon as it is created, so
                            // SetValueOfScriptOnNew runs on a stored row. If a save fails, the
                            // loop stops: children saved before it stay saved, and the final save
                            // and the success dialog are skipped.
                            newContext.SaveChanges();
                            EntityAddRemove.SetValueOfScriptOnNew(childInfoAZ, newContext);
                        }
                        catch (Exception ex)
                        {
                            Mouse.OverrideCursor = null;
                            DialogService.ShowErrorDialogOnWindow("保存する時に、エラーが発生しました。", ex.Message);
                            return;
                        }
                        // Template values are copied by term name for the target table's enabled
                        // terms. Null values, and values whose text is empty, are skipped, so
                        // those fields keep what creation and the script gave them.
                        foreach (Term term in TermMain.Instance.TermListOfEnabledTypeDict[(int)table.InfoType])
                        {
                            object? val = EntityUtils.GetContentObjectFromShortNameWithCategoryId(infoAZTemplate, term.Name);
                            if (val != null && val.ToString() != "")
                            {
                                Core.Utils.CoreUtil.SetParameter(term.Name, childInfoAZ, val);
                            }
                        }
                        count++;
                    }
                    // This last save writes the template values copied into all the children; the
                    // count in the dialog is the number of children created.
                    newContext.SaveChanges();
                    Mouse.OverrideCursor = null;
                    DialogService.ShowInformationDialogOnWindow($"{table.Title}を、{count}件、追加しました。");
                }
            }
        }


        public void AddAsManyManyByBaseId_DELETE(int baseId)
        {
            // Handles only types A and B; for any other type null is passed on to
            // AddAsManyMany_DELETE.
            Base @base = Context.Bases.Find(baseId);
            InfoInterface infoAZ = null;
            switch (@base.Type)
            {
                case InfoTypes.A:
                    infoAZ = @base.A;
                    break;
                case InfoTypes.B:
                    infoAZ = @base.B;
                    break;
                default:
                    break;
            }
            AddAsManyMany_DELETE(infoAZ);
        }

        public void AddAsManyMany_DELETE(InfoInterface parentInfoAZ)
        {
            // Pending edits are saved first, outside the transaction. The new many-many item is
            // then saved with isThrow, so a failure reaches the catch, which rolls back and shows
            // a dialog. Only a committed item is added to InfosList.
            Save();

            using (Microsoft.EntityFrameworkCore.Storage.IDbContextTransaction transaction = Context.Database.BeginTransaction())
            {
                try
                {
                    InfoInterface childInfoAZ = new EntityAddRemove(Context).AddManyManyItemWithoutSave(Type, parentInfoAZ);
                    childInfoAZ.Base.Table = Table;

                    Save(true);
                    transaction.Commit();
                    this.InfosList.Add(childInfoAZ);
                }
                catch (Exception ex)
                {
                    transaction.Rollback();
                    this.DialogService.ShowErrorDialogOnWindow("追加できませんでした。", ex.Message);
                }

                UpdateTotals();
            }
        }

        public void AddChildrenOnCheck()
        {
            // The target table is picked in a modal dialog. Cancelling, picking nothing, or
            // closing the template detail without a result ends the command before anything is
            // created.
            TableSelectorMain tableSelectorMain = new TableSelectorMain(Table);
            var viewModel = new TableSelectorViewModel(tableSelectorMain);
            TableSelectorView tableSelectorView = new TableSelectorView(viewModel);
            tableSelectorView.ShowDialog();
            if (tableSelectorMain.IsCancelled || tableSelectorMain.SelectedTable == null)
            {
                return;
            }
            var table = tableSelectorMain.SelectedTable;

            InfoInterface infoAZTemplate = ViewController.Instance.ShowDetailForAddChildren(this, table);
            if (infoAZTemplate == null)
            {
                return;
            }
            AddAsManyOnChecked(table, infoAZTemplate);
        }


        public void AddChildrenOnCheck_BACKUP()
        {
            // Older flow: each checked record goes through AddAsManyOnChecked_BACKUP in this
            // model's Context, and the count of processed records is reported at the end.
            TableSelectorMain tableSelectorMain = new TableSelectorMain(Table);
            var viewModel = new TableSelectorViewModel(tableSelectorMain);
            TableSelectorView tableSelectorView = new TableSelectorView(viewModel);
            tableSelectorView.ShowDialog();
            if (tableSelectorMain.IsCancelled)
            {
                return;
            }
            var table = tableSelectorMain.SelectedTable;

            InfoInterface infoAZTemplate = ViewController.Instance.ShowDetailForAddChildren(this, table);
            if (infoAZTemplate == null)
            {
                return;
            }
            List<InfoInterface> checkedIdsList = GetCheckedItemInfoInterface();
            int count = 0;
            using (new OverrideCursor(Cursors.Wait))
            {
                foreach (InfoInterface item in checkedIdsList)
                {
                    AddAsManyOnChecked_BACKUP(item, table, infoAZTemplate);
                    count++;
                }
            }
            DialogService.ShowInformationDialogOnWindow($"{table.Title}を、{count}件、追加しました。");
        }

        /// <summary>
        /// The remove
        /// </summary>
        public void Remove()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    List<int> checkedItemsIds = contextHelper.GetCheckedItemIds();
                    if (checkedItemsIds.Count == 0)
                    {
                        return;
                    }
                    // RemoveOnIds receives the dialog service and returns false when the removal
                    // does not go ahead; in that case nothing is saved or reloaded.
                    if (!_contextUtils.RemoveOnIds(checkedItemsIds, Type, Context, DialogService))
                    {
                        return;
                    }

                    // Save(true) rethrows any save error into the catch below. On success, Reload
                    // rebuilds InfosList from the ids it held, and ids without a matching entity
                    // drop out in ReloadOnIds' join.
                    Save(true);
                    Reload();
                }
                catch (Exception ex)
                {
                    // Clears the wait cursor before the error dialog opens; the dialog explains
                    // that a child record with its own children blocks deletion.
                    System.Windows.Input.Mouse.OverrideCursor = null;
                    DialogService.ShowErrorDialogOnWindow("削除できませんでした。子の記録にさらに子の記録があると、削除できません。その場合は、先に子の子の記録を削除して下さい。", ex.Message);

                    return;
                }
            }
        }

        /// <summary>
        /// 削除
        /// </summary>
        /// <param name="checkedItemsIds"></param>
        public void RemoveRowFromInfosList(List<int> checkedItemsIds)
        {
            // Walks backwards so that RemoveAt does not shift rows that have not been checked yet.
            // Only InfosList changes; the database is untouched.
            for (int i = InfosList.Count - 1; i >= 0; i--)
            {
                if (checkedItemsIds.Contains((InfosList[i].Id)))
                {
                    InfosList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 保存する
        /// </summary>
        public void Save(bool isThrow = false, InfoInterface? addedInfo = null, bool isFromCombinationSave = false)
        {
            // For one-to-many lists inside a combination with auto-ordering on, Int20 is rewritten
            // from list position before saving. Three rows, for example, get 1, 2 and 3 in their
            // current InfosList order.
            if (RelationType == RelationTypesForAddChild.Many && CombinationMain != null)
            {
                if (Table.Ex.AutoInputSetting.IsAutoOrderManyOnCombination)
                {
                    for (int i = 0; i < InfosList.Count; i++)
                    {
                        InfosList[i].Int20 = i + 1;
                    }
                }
            }

            try
            {
                // ModifyEntities runs on the context before every SaveChanges in this method.
                EntityUtils.ModifyEntities(Context);
                Context.SaveChanges();
                // A newly added row gets a second pass: after its first save,
                // SetValueOfScriptOnNew runs on it, and the changes are modified and saved again.
                if (addedInfo != null)
                {
                    EntityAddRemove.SetValueOfScriptOnNew(addedInfo, Context);
                    EntityUtils.ModifyEntities(Context);
                    Context.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                // With isThrow the exception goes to the caller, skipping SetCount and the history
                // reload. Otherwise it is shown in a dialog and the method carries on.
                if (isThrow)
                {
                    throw;
                }
                DialogService.ShowErrorDialogOnWindow("保存する時に、エラーが発生しました。", ex.Message);
            }

            // After a save, or a failure that was not rethrown, the counts are refreshed. The
            // combination's history view reloads unless the call came from the combination's own
            // save.
            SetCount();

            if (!isFromCombinationSave)
            {
                CombinationMain?.ReloadHistoryView();
            }
        }

        /// <summary>
        /// Saves through the given context instead of this model's Context. Unlike the other
        /// overload, it skips ModifyEntities, does not save again after the new-row script, does
        /// not refresh counts or history, and always shows errors in a dialog.
        /// </summary>
        public void Save(InfoInterface? addedInfo, PrisarixEntities context)
        {
            if (RelationType == RelationTypesForAddChild.Many && CombinationMain != null)
            {
                if (Table.Ex.AutoInputSetting.IsAutoOrderManyOnCombination)
                {
                    for (int i = 0; i < InfosList.Count; i++)
                    {
                        InfosList[i].Int20 = i + 1;
                    }
                }
            }

            try
            {
                context.SaveChanges();
                if (addedInfo != null)
                {
                    EntityAddRemove.SetValueOfScriptOnNew(addedInfo, context);
                }
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("保存する時に、エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// 指定のベースIDのアイテムの内容を再ロード&再描画する
        /// </summary>
        /// <param name="item"></param>
        public void ReloadOneItemAndRefresh(InfoInterface item)
        {
            // Fetches the row again by base id and type through Context, so the helper reloads a
            // fresh entity. The view is then redrawn and re-sorted, and totals are recomputed.
            if (Context == null)
            {
                return;
            }
            InfoInterface? newItem = EntityUtils.GetInfoInterfaceOnBaseId(Context, item.BaseId, Type);
            contextHelper.ReloadContextItem(newItem);

            Refresh?.Invoke();
            ReSortAction?.Invoke();
            UpdateTotals();
        }

        public void ReloadOneItem(InfoInterface item)
        {
            contextHelper.ReloadContextItem(item);
            ReSortAction?.Invoke();
        }

        /// <summary>
        /// 再ロード
        /// </summary>
        public void Reload()
        {
            // Captures the ids of the rows on the current page; only those rows come back.
            List<int>? infosListIds = InfosList.Select(x => x.Id).ToList();
            ReloadOnIds(infosListIds);
        }

        private void ReloadOnIds(List<int> infosListIds)
        {
            // Checks are carried across ResetContext, and the helper's current query is reset
            // before the rows are fetched by id.
            List<int> checkedItemsIds = contextHelper.GetCheckedItemIds();
            ResetContext();

            contextHelper.ResetCurrentQuery();
            contextHelper.SetCheckedItemIds(checkedItemsIds);


            // Row editing in the view is finished before the rows it is editing are cleared.
            FinishRowEditing?.Invoke();
            InfosList.Clear();

            List<InfoInterface> items = contextHelper.GetItemOnIds(infosListIds);
            // Join walks infosListIds in order, so rows come back in their previous order, and ids
            // with no loaded entity drop out. For example, ids [5, 2, 9] with entities found only
            // for 2 and 5 give rows 5 then 2.
            foreach (InfoInterface item in infosListIds.Join(items, i => i, d => d.Id, (i, d) => d))
            {

                // Each reloaded row gets Base.Table set, as Add and AddAsMany do for new rows.
                item.Base.Table = Table;

                InfosList.Add(item);
            }
            SetCount();
            ReSortAction?.Invoke();
            UpdateTotals();
        }

        /// <summary>
        /// 再ロード
        /// </summary>
        public void Reload(int baseId)
        {
            // Single-row reload by base id: the current query and the other rows stay as they are,
            // but the view is redrawn, counts are refreshed and the rows are re-sorted.
            FinishRowEditing?.Invoke();

            InfoInterface? item = EntityUtils.GetInfoInterfaceOnBaseId(Context, baseId, Type);
            contextHelper.ReloadContextItem(item);

            Refresh?.Invoke();

            SetCount();
            ReSortAction?.Invoke();
            UpdateTotals();
        }

        public void ReloadTotal()
        {
            // Rebuilds TotalItemList from current settings, lets the view redraw the totals area,
            // then reloads the shown rows, which also recomputes totals.
            SetTotal();
            ExeReLoadListTotalView();
            Reload();
        }


        public void Reload_DELETE()
        {
            // Same as ReloadOnIds over the current rows, but without finishing row editing,
            // setting Base.Table, counting or recomputing totals.
            List<int>? infosListIds = InfosList.Select(x => x.Id).ToList();
            List<int>? checkedItemsIds = contextHelper.GetCheckedItemIds();
            ResetContext();

            contextHelper.ResetCurrentQuery();
            contextHelper.SetCheckedItemIds(checkedItemsIds);


            InfosList.Clear();

            List<InfoInterface> items = contextHelper.GetItemOnIds(infosListIds);
            foreach (InfoInterface item in infosListIds.Join(items, i => i, d => d.Id, (i, d) => d))
            {
                InfosList.Add(item);
            }

            ReSortAction?.Invoke();
        }

        public void ClearSortAndFilter()
        {
            // Delegates to the view's action; this model keeps no sort or filter state of its own.
            ClearSortAndFilterAction.Invoke();
        }

        public void ChangedSelectedPeriod()
        {
            // A null or Empty period does nothing, which lets other methods move the selector to
            // Empty without reloading. All runs ShowAll; every other period loads the matching
            // ids.
            PeriodFilterItem? selectedPeriod = SelectedPeriod;
            StatusLabel = "";

            if (selectedPeriod == null || selectedPeriod.PeriodFilterType == PeriodFilterTypes.Empty)
            {
                return;
            }

            if (selectedPeriod.PeriodFilterType == PeriodFilterTypes.All)
            {
                ShowAll();
            }
            else
            {
                List<int> ids;
                if (selectedPeriod.PeriodFilterType == PeriodFilterTypes.Unset)
                {
                    ids = contextHelper.SelectedUnsetPeriod();
                }
                else
                {
                    // The bounds start at the full int range, and GetMinPeriodNum_MaxPeriodNum
                    // narrows them through ref; a side it leaves untouched stays open.
                    int minPeriodNum = int.MinValue;
                    int maxPeriodNum = int.MaxValue;

                    _main2Utils.GetMinPeriodNum_MaxPeriodNum(selectedPeriod, ref minPeriodNum, ref maxPeriodNum);
                    ids = contextHelper.SelectedPeriod(minPeriodNum, maxPeriodNum);
                }

                // The ids replace the list and SetCount runs again; checks made earlier are kept
                // through ShowListByIdsList.
                ShowListByIdsListWithUpdateTotals(ids);
                SetCount();
            }
        }


        private void SetSelectedPeriodEmptyItem()
        {
            // Leaves SelectedPeriod unchanged when the period list has no Empty item.
            PeriodFilterItem? period = this._periodMain.PeriodFilterList.FirstOrDefault(x => x.PeriodFilterType == PeriodFilterTypes.Empty);
            if (period != null)
            {
                SelectedPeriod = period;
            }
        }

        private void SetSelectedPeriodAll()
        {
            // Falls back to the Empty item when the list has no All item; with neither item,
            // SelectedPeriod stays as it was.
            PeriodFilterItem? period = this._periodMain.PeriodFilterList.FirstOrDefault(x => x.PeriodFilterType == PeriodFilterTypes.All);
            if (period != null)
            {
                SelectedPeriod = period;
            }
            else
            {
                SetSelectedPeriodEmptyItem();
            }
        }

        /// <summary>
        /// 選択に対して、重複チェックをする
        /// </summary>
        public void CheckOverlapping()
        {
            // Without overlap term sets for the table the check cannot run, and a warning points
            // to where they are configured.
            if (Table.Ex.OverlappingSetting.TermSetList.Count == 0)
            {
                DialogService.ShowWarningDialogOnWindow("重複チェックの設定がありません。\r\nテーブル設定＞重複設定で設定して下さい。", "", "https://help.example/customer/help2/overlapping-config");
                return;
            }

            List<InfoInterface>? infoZs = contextHelper.GetCheckedItemInfoInterface();
            if (infoZs.Count == 0)
            {
                Mouse.OverrideCursor = null;
                DialogService.ShowWarningDialogOnWindow("重複チェックをする記録に、チェックして下さい。");
                return;
            }
            // More than 1000 checked records asks for confirmation first, and anything but OK
            // cancels.
            if (infoZs.Count > 1000)
            {
                Mouse.OverrideCursor = null;
                var param = DialogService.ShowQuestionOKCancelDialogOnWindow($"チェック対象の記録は、{infoZs.Count}件です。処理に時間がかかります。継続しますか？");
                if (param != MessageBoxResult.OK)
                {
                    return;
                }
            }
            Mouse.OverrideCursor = Cursors.Wait;
            List<InfoInterface> overLappingItemsList = new();
            foreach (var info in infoZs)
            {
                // Each checked record is compared with the table with itself included in the
                // result, so only lists of two or more count as overlaps. Distinct below then
                // removes records found from several checked rows.
                var overLappingItems = _overlappingUtils.CheckOvarlapping(Table, info, isIncludeInfoAZ: true);
                if (overLappingItems != null && overLappingItems.Count > 1)
                {
                    overLappingItemsList.AddRange(overLappingItems);
                }
            }
            if (overLappingItemsList.Count == 0)
            {
                Mouse.OverrideCursor = null;
                DialogService.ShowInformationDialogOnWindow("重複する記録はありませんでした。");
                return;
            }
            Mouse.OverrideCursor = null;
            var ids = overLappingItemsList.Select(x => x.Id).Distinct().ToList();
            // The overlapping records replace the shown list. The checks stay on the records that
            // were checked, and the warning dialog reports the number of distinct ids.
            ShowListByIdsListWithUpdateTotals(ids);
            DialogService.ShowWarningDialogOnWindow($"{ids.Count}件の重複する記録がありました。\r\n\r\n注意：チェックされている記録は、チェック対象の記録のままで変更されていません。", "", "https://help.example/customer/help2/check-overlapping/");
        }

        /// <summary>
        /// ページ移動
        /// </summary>
        private List<InfoInterface> ページ移動(MoveDirections move)
        {
            // The page size comes from InfoGridUtils and the row count from the helper's current
            // query, read fresh on every move.
            int itemsPerPage = _infoGridUtils.GetItemsPerPage();

            int itemsCount = contextHelper.GetQueryCount();

            // An empty query zeroes all pager numbers and CurrentPageIndex, clears the rows after
            // finishing row editing, sets a status message and returns null.
            if (itemsCount == 0)
            {
                現在ページ番号 = 0;
                最終ページ番号 = 0;
                対象レコード行番号 = 0;
                対象レコード数 = 0;
                CurrentPageIndex = 0;
                FinishRowEditing?.Invoke();
                InfosList.Clear();
                StatusLabel = "対象の記録はありませんでした。";
                return null;
            }

            MyEFPagination firstPage;
            try
            {
                // Built from the total count and the page size. If the constructor fails, a dialog
                // is shown and null is returned, leaving InfosList and the page state as they
                // were.
                firstPage = new MyEFPagination(itemsCount, itemsPerPage);

            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("データの読み込み中にエラーが発生しました。", ex.Message);
                return null;
            }
            int current = 0;
            int last = 0;
            int allcount = 0;
            // GetPageIndex turns the direction and the current page into the page to load, and
            // fills the page numbers and record count for the pager through ref.
            int pageIndex = _infoGridUtils.GetPageIndex(move, firstPage, CurrentPageIndex, ref current, ref last, ref allcount);
            現在ページ番号 = current;
            最終ページ番号 = last;
            対象レコード数 = allcount;
            try
            {
                var result = contextHelper.GetQueryResult(firstPage, pageIndex, Table);

                // CurrentPageIndex and PageStartIndex change only after the page query succeeds.
                // Page 3 at 50 per page, for example, gives PageStartIndex (3 − 1) × 50 = 100.
                CurrentPageIndex = pageIndex;
                PageStartIndex = (pageIndex - 1) * itemsPerPage;
                FinishRowEditing?.Invoke();
                InfosList.Clear();
                foreach (InfoInterface item in result)
                {
                    this.InfosList.Add(item);
                }
                // The view selects the first row once the new page is in InfosList.
                SelectFirstRow?.Invoke();
                return result;
            }
            catch (Exception ex)
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
                DialogService.ShowErrorDialogOnWindow("データの読み込み中にエラーが発生しました。", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 最初のページ
        /// </summary>
        public void MoveFirst()
        {
            // Each Move method pages through the helper's current query and then refreshes counts
            // and totals; the query itself is not changed.
            ページ移動(MoveDirections.First);
            SetCount();
            UpdateTotals();
        }

        /// <summary>
        /// 前のページ
        /// </summary>
        public void MovePrevious()
        {
            ページ移動(MoveDirections.Previous);
            SetCount();
            UpdateTotals();
        }

        /// <summary>
        /// 最後のページ
        /// </summary>
        public void MoveLast()
        {
            ページ移動(MoveDirections.Last);
            SetCount();
            UpdateTotals();
        }

        /// <summary>
        /// 次のページ
        /// </summary>
        public void MoveNext()
        {
            ページ移動(MoveDirections.Next);
            SetCount();
            UpdateTotals();
        }

        /// <summary>
        /// 選択されているレコードを表示する
        /// </summary>
        public void ShowCheckedItems()
        {
            StatusLabel = "";
            List<int> checkedItemIds = contextHelper.GetCheckedItemIds();

            // In a combination the checked ids are limited to records related to the combination's
            // record, so checks on unrelated rows are not listed.
            if (CombinationMain != null)
            {
                List<int> relatedInfoALlIds = GetRelatedInfoALlIds();
                checkedItemIds = checkedItemIds.Intersect(relatedInfoALlIds).ToList();
            }

            if (checkedItemIds.Count == 0)
            {
                StatusLabel = "チェック済はありませんでした。";
                return;
            }
            ShowListByIdsListWithUpdateTotals(checkedItemIds);
            SetCount();
            // The period selector moves to its Empty item because the list no longer reflects a
            // period filter; ChangedSelectedPeriod ignores Empty, so this does not reload.
            SetSelectedPeriodEmptyItem();
        }

        /// <summary>
        /// 表示されているアイテムをチェック
        /// </summary>
        public void CheckShownItems()
        {
            // Marks only the rows in InfosList, that is the current page. SetCount then reads
            // CheckedItemsCount back from the helper.
            foreach (InfoInterface item in InfosList)
            {
                item.Check = true;
            }
            SetCount();
        }

        public void CheckSelectedItems()
        {
            CheckSelectedItemsAction?.Invoke();
            SetCount();

        }

        public void UnCheckSelectedItems()
        {
            UnCheckSelectedItemsAction?.Invoke();
            SetCount();
        }
        /// <summary>
        /// チェックされていないレコードを表示する
        /// </summary>
        public void ShowUnCheckedItems()
        {
            StatusLabel = "";
            // Mirrors ShowCheckedItems with the unchecked ids, including the combination limit and
            // the move to the Empty period.
            List<int> checkedItemIds = contextHelper.GetUnCheckedItemIDs();

            if (CombinationMain != null)
            {
                List<int> relatedInfoALlIds = GetRelatedInfoALlIds();
                checkedItemIds = checkedItemIds.Intersect(relatedInfoALlIds).ToList();
            }

            if (checkedItemIds.Count == 0)
            {
                StatusLabel = "未チェックはありませんでした。";
                return;
            }
            ShowListByIdsListWithUpdateTotals(checkedItemIds);
            SetCount();
            SetSelectedPeriodEmptyItem();
        }

        /// <summary>
        /// チェックをはずす
        /// </summary>
        public void UncheckAllItemsAndSetCount()
        {
            contextHelper.UnCheckedAllItems();
            SetCount();

        }

        /// <summary>
        /// チェックをはずす
        /// </summary>
        public void UncheckAllItems()
        {
            // Does not recount; callers such as ShowListByIdsListWithUpdateTotals run SetCount
            // themselves.
            contextHelper.UnCheckedAllItems();
        }

        /// <summary>
        /// Gets the checked base ids.
        /// </summary>
        /// <returns></returns>
        public List<int> GetCheckedBaseIds()
        {
            // Base ids rather than row ids; AddAsManyOnChecked and ExportOneNote work on these.
            return contextHelper.GetCheckedItemBaseIds();
        }

        /// <summary>
        /// Gets the chek base many ids.
        /// </summary>
        /// <returns></returns>
        public List<int> GetChekBaseManyIds()
        {
            return contextHelper.GetCheckedItemBaseManyIds();
        }

        public List<int> GetCheckedItemBaseIdsOrderByOrderProperty()
        {
            return contextHelper.GetCheckedItemBaseIdsOrderByOrderProperty();
        }

        /// <summary>
        /// レコードをチェックする
        /// </summary>
        /// <param name="ids"></param>
        public void SetCheckedItems(List<int> ids)
        {
            contextHelper.SetCheckedItemIds(ids);
        }

        public void ChangeCheckItemsCount(bool isChecked)
        {
            // Adjusts the shown count by one per toggle without a query. The next SetCount
            // replaces it with the helper's count.
            if (isChecked)
            {
                CheckedItemsCount += 1;
            }
            else
            {
                CheckedItemsCount -= 1;
            }
        }

        public void ShowParentOnCheck()
        {

        }

        public void ExportReport()
        {
            ViewController.Instance.ShowReportView(this);
        }

        public List<int> GetAllItemBaseIdsWithTableFilterAndOrderByOrderProperty()
        {
            return contextHelper.GetAllItemBaseIdsWithTableFilterAndOrderByOrderProperty();
        }

        public void ExportOneNote()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                List<int>? checkedBaseIds = GetCheckedBaseIds();
                // Passes this model and the checked base ids to the exporter under a wait cursor;
                // the exporter gets the dialog service's window guid.
                OneNoteExportMain om = new OneNoteExportMain(DialogService.WindowGuid);
                om.ExportToOneNote(this, checkedBaseIds);
            }
        }

        public void ExeSearch(string txt)
        {
            // Records txt in the history before searching, even when the search does not run, and
            // recomputes totals afterwards whatever the result.
            AddSearchCommon(txt);
            ExeSearchOnCondition(txt);

            UpdateTotals();
        }

        private void AddSearchCommon(string txt)
        {
            AddSearchTextList(txt, SearchTextList);
        }


        private static void AddSearchTextList(string txt, ObservableCollection<string> searchTextList)
        {
            // Moves txt to the front of the history. Example: ["b","a"] with txt "a" has count 1
            // and a different first entry, so "a" is removed and re-inserted, giving ["a","b"].
            // With txt "b", already first, nothing changes. An empty txt is never inserted.
            int count = searchTextList.Where(x => x.Equals(txt)).Count();
            string searchtext = searchTextList.FirstOrDefault() ?? "";
            if ((searchtext == txt && count > 1) || (searchtext != txt && count == 1))
            {
                searchTextList?.Remove(txt);
            }
            if (searchtext != txt && !string.IsNullOrEmpty(txt))
            {
                searchTextList?.Insert(0, txt);
            }
            // Each call inserts at most one entry, so dropping one from the end keeps the list at
            // 20 or fewer.
            if (searchTextList.Count > 20)
            {
                searchTextList?.RemoveAt(searchTextList.Count - 1);
            }
        }

        public bool ExeSearchOnCondition(string txt)
        {
            // An empty search does nothing and returns false. A missing Table, or a
            // ConditionRootId of 0, warns and returns false.
            string inputedText = txt;
            if (inputedText == "")
            {
                return false;
            }

            if (Table == null || Table.ConditionRootId == 0)
            {
                DialogService.ShowWarningDialogOnWindow("このテーブルの、検索ボックスで利用する、検索条件が指定されていません。");
                return false;
            }
            StatusLabel = "";
            // ConditionMain runs the table's root condition with the typed text against this
            // model; afterwards the period selector moves to Empty and an empty result sets a
            // status message.
            ConditionMain conditionMain = new(ViewController.Instance, this);
            conditionMain.ExecuteSearchWithParameter(Table.ConditionRootId, this, inputedText);
            SetSelectedPeriodEmptyItem();
            if (InfosList.Count == 0)
            {
                StatusLabel = "検索結果はありませんでした。";
            }
            return true;
        }

        /// <summary>
        /// 表示セットに対応するテーブル設定を読み込む
        /// </summary>
        public void ReloadTable()
        {
            // Replaces Table with the table registered under the same id. DisplaySet is not
            // reloaded here; LoadDisplaySet does that.
            Table = _tableMain.TableDict[Table.Id];
        }

        /// <summary>
        /// Loads the table name and order.
        /// </summary>
        public void LoadDisplaySet()
        {
            // Throws KeyNotFoundException when the table has no grid display set, with
            // DisplaySetId left at 0; otherwise the id and the display set are stored together.
            var displaySet = Table.GetGridDisplaySet;
            if (displaySet == null)
            {
                DisplaySetId = 0;
                throw new KeyNotFoundException($"テーブル「{Table.Title}」のリストを表示しようとしましたが、表示セットの設定が不正です。表示セットで、「利用する」にチェックが入っているか確認して下さい。キーに無い表示セットId：{DisplaySetId}");
            }
            DisplaySetId = Table.GridDisplaySetId;
            this.DisplaySet = displaySet;
        }

        /// <summary>
        /// Gets the checked item information wrapper.
        /// </summary>
        /// <returns></returns>
        public List<InfoInterface> GetCheckedItemInfoInterface()
        {
            return contextHelper.GetCheckedItemInfoInterface();
        }

        /// <summary>
        /// Gets all items with the table filter, ordered by the order property.
        /// </summary>
        /// <returns></returns>
        public List<InfoInterface> GetAllItemWithTableFilterAndOrderByOrderProperty()
        {
            return contextHelper.GetAllItemWithTableFilterAndOrderByOrderProperty();
        }

        public void Add_DELETE()
        {
            // Creates 10000 records of type A or B, fills text fields with random strings and
            // fixed values, and saves after each one while also appending it to InfosList.
            for (int i = 0; i < 10000; i++)
            {
                InfoInterface newItem = null;
                switch (Type)
                {
                    case InfoTypes.A:
                        newItem = new InfoA();
                        break;
                    case InfoTypes.B:
                        newItem = new InfoB();
                        break;
                    default:
                        break;
                }

                newItem.Text1 = RandomString(3000);
                newItem.Text2 = RandomString(1000);
                newItem.Text3 = RandomString(3000);
                newItem.Text4 = RandomString(3000);
                newItem.Text5 = RandomString(3000);
                newItem.Text6 = RandomString(3000);
                newItem.Text7 = RandomString(3000);
                newItem.Text8 = RandomString(3000);
                newItem.Text9 = RandomString(3000);
                newItem.Text10 = RandomString(3000);
                newItem.Text11 = RandomString(3000);
                newItem.Text12 = RandomString(3000);
                newItem.Text13 = RandomString(3000);
                newItem.Text14 = RandomString(3000);
                newItem.Text15 = RandomString(3000);
                newItem.Date1 = DateTime.Now;
                newItem.Period1 = 2020;
                newItem.Category1Id = 1;
                newItem.Check1 = true;
                newItem.Time1 = TimeSpan.FromHours(1);
                newItem.Int1 = i;

                switch (Type)
                {
                    case InfoTypes.A:
                        Context.InfoAs.Add((InfoA)newItem);
                        break;
                    case InfoTypes.B:
                        Context.InfoBs.Add((InfoB)newItem);
                        break;
                    default:
                        break;
                }
                this.InfosList.Add(newItem);
                Context.SaveChanges();
            }


            SetCount();
        }

        /// <summary>
        /// Shared by every call to RandomString.
        /// </summary>
        static readonly Random random = new Random();

        /// <summary>
        /// Randoms the string.
        /// </summary>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        public static string RandomString(int length)
        {
            // Each of the length characters is drawn independently from this fixed set through the
            // shared Random; a length of 0 gives an empty string.
            const string chars = "あいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほまみむめもやゆよらりるれろわをん0123456789";
            return new string(Enumerable.Repeat(chars, length)
              .Select(s => s[random.Next(s.Length)]).ToArray());
        }

        public void AddInfoChild_Test(InfoTypes infoType)
        {
            // Each checked row gets one new child of infoType linked through BaseMany; a single
            // Save then writes all of them.
            foreach (InfoInterface? item in InfosList)
            {
                if (item.Check)
                {
                    AddInfoChild2_Test(item, infoType);
                }
            }
            Save();
        }

        public InfoInterface AddInfoChild2_Test(InfoInterface item, InfoTypes infoType)
        {
            InfoInterface newItem = new EntityAddRemove(Context).AddAndWithoutSave_DELETE(infoType);
            newItem.BaseMany = item.Base;
            return newItem;
        }

        public void AddOneChild_Test()
        {
            foreach (InfoInterface? item in InfosList)
            {
                if (item.Check)
                {
                    AddOneChild2_Test(item);
                }
            }
            Save();
        }

        private void AddOneChild2_Test(InfoInterface item)
        {
            // Uses the one-relation tables of this Type's table; with none, the row is left as is.
            List<OneRelationTable> oneRelationTableList = _tableMain.TableOrderedList[(int)Type].Ex.OneRelationTableList;
            if (oneRelationTableList.Count == 0)
            {
                return;
            }

            foreach (var oneRelationTable in oneRelationTableList)
            {
                // For A and B, an existing one-child skips that relation; other types always get a
                // new child linked through BaseOne.
                switch (oneRelationTable.InfoType)
                {
                    case InfoTypes.A:
                        if (item.Base.AOne != null)
                        {
                            continue;
                        }

                        break;
                    case InfoTypes.B:
                        if (item.Base.BOne != null)
                        {
                            continue;
                        }
                        break;
                }

                var infoAChild = new EntityAddRemove(Context).AddAndWithoutSave_DELETE(oneRelationTable.InfoType);
                infoAChild.BaseOne = item.Base;
            }
        }

        public void SetInfoAChild_Test()
        {
        }

        public void AddManyManyItem_Test()  
        {

        }

        public void AddExsistedItemToList_Test(InfoInterface infoAZ)
        {
            // Only type A is looked up in Context by id; for other types the entry added to
            // InfosList is null.
            InfoInterface? newItem = null;
            int infoAZId = infoAZ.Id;
            switch (infoAZ.Type)
            {
                case InfoTypes.A:
                    newItem = Context.InfoAs.Where(x => x.Id == infoAZId).FirstOrDefault();
                    break;
                case InfoTypes.B:
                    break;
                default:
                    break;
            }
            InfosList.Add(newItem);
        }

        /// <summary>
        /// Releases the many many item.
        /// </summary>
        public void ReleaseManyManyItem()
        {
            // The helper releases the many-many links of InfoAZ's base and returns the affected
            // ids. Those rows are removed from InfosList from the back, then Save writes the
            // change and refreshes counts.
            List<int>? removedIds = contextHelper.ReleaseManyManyItem(InfoAZ.Base.Id);
            for (int i = InfosList.Count - 1; i >= 0; i--)
            {
                if (removedIds.Contains((InfosList[i].Id)))
                {
                    InfosList.RemoveAt(i);
                }
            }
            Save();
        }

        private void LoadChilds_DELETE(InfoInterface addedInfo)
        {
        }



        public void ShowRelated_DELETE(InfoInterface infoAZ)
        {
            // Loads the base's As collection explicitly before reading it, then opens a sub window
            // holding a new grid over those ids in a tab.
            Context.Entry(infoAZ.Base).Collection(x => x.As).Load();
            if (infoAZ.Base.As == null)
            {
                return;
            }
            var idList = infoAZ.Base.As.Select(x => x.Id).ToList();

            // サブ画面を追加

            SubView subViewForm = new(InfoTypes.A);
            var grid = new InfoGridView(new InfoGridViewModel(new InfoGridModel(InfoTypes.A, idList)));
            subViewForm.rootTab.Items.Add(new System.Windows.Controls.TabItem
            {
                Header = InfoTypes.A.ToString(),
                Content = grid
            });

            subViewForm.Show();
        }


        #region IDisposable Support
        public bool IsDisposed => _disposedValue;

        /// <summary>
        /// Actual dispose implementaion.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Totals are disposed from the back before the list is cleared; the context is
                    // disposed and the helper is dropped, so no query method works after this.
                    for (int i = TotalItemList.Count - 1; i >= 0; i--)
                    {
                        TotalItemList[i].Dispose();
                    }
                    TotalItemList.Clear();
                    InfosList.Clear();
                    InfoAZ = null;
                    Context.Dispose();
                    contextHelper = null;

                    // Clearing the callbacks drops this model's references to the delegates the
                    // view assigned.
                    ReSortAction = null;
                    ReloadAllAction = null;
                    Refresh = null;
                    ExportGrid = null;
                    GenerateColumnsAction = null;
                    ReLoadListTotalView = null;
                    FinishRowEditing = null;
                    ClearSortAndFilterAction = null;
                    SelectFirstRow = null;
                    SetCursor = null;
                    GetFlexGridRows = null;
                    CheckSelectedItemsAction = null;
                    UnCheckSelectedItemsAction = null;
                    Disposable.Dispose();
                }
                _disposedValue = true;
            }
        }

        /// <summary>
        /// dispose method.
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            // Suppresses finalization once the managed cleanup has run.
            GC.SuppressFinalize(this);
        }
        #endregion

        private void isAvailablePagerCheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void isAvailablePagerCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// チェック状態を保持したまま、最初のページを再読み込みする
        /// </summary>
        public void ReloadGroupRecord()
        {
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;

            // Keeps the checks across ResetContext and loads the first page of the helper's query,
            // with the wait cursor set and cleared around it.
            List<int>? checkedItemsIds = contextHelper.GetCheckedItemIds();
            ResetContext();

            StatusLabel = "";
            ページ移動(MoveDirections.First);
            contextHelper.SetCheckedItemIds(checkedItemsIds);
            SetCount();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }


        public void DataGridSelectedIndexChanged()
        {
            // Converts the grid's selected row index into the record's overall row number.
            Updateレコード行番号(SelectedIndex);
        }

        /// <summary>
        /// Updateレコード行番号
        /// </summary>
        private void Updateレコード行番号(int index)
        {
            // Overall one-based row number: with PageStartIndex 100 and selected index 4, the row
            // number is 100 + 4 + 1 = 105.
            対象レコード行番号 = PageStartIndex + index + 1;
        }
    }
}
