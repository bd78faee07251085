/*
 * Drives the main window's menu and ribbon. Each ReactiveCommand the view binds to is subscribed
 * in the constructor to a private handler, and each subscription goes into Disposable. Most
 * handlers act on Model.InfoGridModel, which is null when no grid is open, or on
 * ViewController.Instance or a server manager. Before acting, a handler checks the logged-in
 * role's Input, Config or Backup securable, and it turns any exception into an error dialog. Icon
 * enablement is first set in the constructor from whether a grid exists and from table settings,
 * then by ChangeVisibility, which runs again on every VisibilityChanged event. Dispose unhooks
 * that event, ends the subscriptions and disposes the model.
 */
using Dragablz;
using DryIoc;
using Prisarix.Config.Others;
using Prisarix.ControlLibrary;
using Prisarix.ControlLibrary.Menu;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Search.Base;
using Prisarix.Utilities;
using Prisarix.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Reactive.Bindings.Notifiers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SelectableMenuItem = Prisarix.Core.SelectableMenuItem;

namespace Prisarix.Menu;

public class MenuViewModel : NotifyBase, IDisposable, IMenuViewModel {

    /// <summary>
    /// Set by Dispose(bool) on its first run, so later Dispose calls do nothing.
    /// </summary>
    private bool disposedValue;

    /// <summary>
    /// The MenuMain given to the constructor. It supplies Menus, Title, WindowGuid and the optional
    /// InfoGridModel. This view model owns it and disposes it in Dispose, so nothing may use it
    /// after that.
    /// </summary>
    private MenuMain Model { get; }

    /// <summary>
    /// Set in the constructor to the same object as _accountMain. Handlers read permissions through
    /// either reference and get the same result.
    /// </summary>
    public IAccountMain AccountMainInstance { get; }
    /// <summary>
    /// Resolved from the DryIoc container when the instance is created, before the constructor body
    /// runs, so the container must already be set up. The same object raises VisibilityChanged,
    /// which this class handles.
    /// </summary>
    private readonly IAccountMain _accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
    /// <summary>
    /// Holds the reference that UserSettingMain.UserSetting had at construction. If that property
    /// later points to a new object, this property still returns the old one.
    /// </summary>
    public UserSetting UserSetting { get; }

    /// <summary>
    /// Taken from Model.Menus in the constructor. Every icon enable flag set in this class is
    /// written to this object.
    /// </summary>
    public MenuItemGroup Menus { get; set; }

    /// <summary>
    /// リボンメニューで現在選択されているメニューアイテムのインデックス
    /// </summary>
    public ReactiveProperty<int> RibbonMenuSelectedIndex { get; set; } = new() { Value = 1 };

    public ReactiveCommand<object> Print { get; } = new();

    /// <summary>
    /// 全部バックアップコマンド
    /// </summary>
    public ReactiveCommand Backup { get; } = new();

    /// <summary>
    /// 名前をつけてバックアップコマンド
    /// </summary>
    public ReactiveCommand BackupAs { get; } = new();

    /// <summary> 
    /// 復元コマンド
    /// </summary>
    public ReactiveCommand Restore { get; } = new();

    /// <summary>
    /// すべて表示コマンド
    /// </summary>
    public ReactiveCommand ShowAll { get; } = new();

    /// <summary>
    /// チェック済つき行だけ表示コマンド
    /// </summary>
    public ReactiveCommand ShowCheckedItems { get; } = new();

    /// <summary>
    /// チェックなし行だけ表示コマンド
    /// </summary>
    public ReactiveCommand ShowUnCheckedItems { get; } = new();

    /// <summary>
    /// チェック入れるコトンマド
    /// </summary>
    public ReactiveCommand SetCheck { get; } = new();

    /// <summary>
    /// 選択行にチェック
    /// </summary>
    public ReactiveCommand CheckSelectedItems { get; } = new();

    /// <summary>
    /// 選択行のチェックはずし
    /// </summary>
    public ReactiveCommand UnCheckSelectedItems { get; } = new();

    /// <summary>
    /// チェック全部外すコマンド
    /// </summary>
    public ReactiveCommand ClearCheck { get; } = new();

    /// <summary>
    /// チェックした行の子どもを表示
    /// </summary>
    public ReactiveCommand ShowChildOnCheck { get; } = new();

    /// <summary>
    /// チェックした行の親を表示コマンド
    /// </summary>
    public ReactiveCommand ShowParentOnCheck { get; } = new();

    /// <summary>
    /// 情報グリッド一覧コマンド
    /// </summary>
    public ReactiveCommand<object> ShowInfoGridList { get; } = new();

    /// <summary>
    /// 情報追加コマンド
    /// </summary>
    public ReactiveCommand AddInfo { get; } = new();

    /// <summary>
    /// 情報追加コマンド2項目
    /// </summary>
    public ReactivePropertySlim<bool> IsEnabledAddInfo { get; set; } = new(false);

    /// <summary>
    /// 情報保存コマンド
    /// </summary>
    public ReactiveCommand SaveInfo { get; } = new();

    /// <summary>
    /// チェックした行を親にして追加
    /// </summary>
    public ReactiveCommand AddChildrenOnCheckCommand { get; } = new();

    /// <summary>
    /// チェックした行を親にして追加
    /// 2項目
    /// </summary>
    public ReactivePropertySlim<bool> IsEnabledAddChildrenOnCheck { get; set; } = new(false);

    /// <summary>
    /// チェック入りを削除コマンド
    /// </summary>
    public ReactiveCommand RemoveCheckedItems { get; } = new();

    /// <summary>
    /// 削除コマンド
    /// 2項目
    /// </summary>
    public ReactivePropertySlim<bool> IsEnabledRemove { get; set; } = new(false);

    /// <summary>
    /// 検索ビュー起動
    /// </summary>
    public ReactiveCommand ShowSearchView { get; } = new();

    /// <summary>
    /// 条件一覧
    /// </summary>
    public ReadOnlyReactiveCollection<SelectableMenuItem> ConditionListOnMenu { get; set; }

    /// <summary>
    /// Read-only mirror of _searchManager.ConditionListOnRibbon, built in the constructor. It
    /// follows changes to the source until Disposable is disposed.
    /// </summary>
    public ReadOnlyReactiveCollection<SelectableMenuItem> ConditionListOnRibbon { get; set; }

    /// <summary>
    /// レポート単品出力コマンド
    /// </summary>
    public ReactiveCommand ExportOneData { get; } = new();

    /// <summary>
    /// レポート出力コマンド
    /// </summary>
    public ReactiveCommand ExportReport { get; } = new();

    /// <summary>
    /// グリッドダウンロード
    /// </summary>
    public ReactiveCommand ExportGrid { get; } = new();

    /// <summary>
    /// Onenote出力コマンド
    /// </summary>
    public ReactiveCommand ExportOneNoteCommand { get; } = new();

    /// <summary>
    /// Onenote出力、サムネイル出力可否
    /// </summary>
    public ReactivePropertySlim<bool> IsEnabledExportOneNote { get; } = new();

    /// <summary>
    /// 自由出力コマンド
    /// </summary>
    public ReactiveCommand ShowDesignedExportView { get; } = new();

    /// <summary>
    /// ソート解除コマンド
    /// </summary>
    public ReactiveCommand RemoveSortAndFilter { get; } = new();

    /// <summary>
    /// 再読込みコマンド
    /// </summary>
    public ReactiveCommand Reload { get; } = new();

    /// <summary>
    /// 再読込コマンド
    /// </summary>
    public ReactiveCommand ReloadAll { get; } = new();

    /// <summary>
    /// 合計行を再読込
    /// </summary>
    public ReactiveCommand ReloadTotal { get; } = new();

    /// <summary>
    /// 一括更新コマンド
    /// </summary>
    public ReactiveCommand ShowBulkUpdateView { get; } = new();

    /// <summary>
    /// スクリプト更新コマンド
    /// </summary>
    public ReactiveCommand ShowScriptUpdateView { get; } = new();

    /// <summary>
    /// 取り込み依頼コマンド
    /// </summary>
    public ReactivePropertySlim<bool> IsEnableImport { get; set; } = new(false);

    /// <summary>
    /// 取込コマンド
    /// 2項目
    /// </summary>
    public ReactiveCommand ShowImportView { get; } = new();

    /// <summary>
    /// テキスト解析コマンド
    /// </summary>
    public ReactiveCommand ShowTextParseView { get; } = new();

    /// <summary>
    /// 重複チェックコマンド
    /// </summary>
    public ReactiveCommand CheckOverlapping { get; } = new();

    /// <summary>
    /// メニュー情報を格納しているタブメニューリスト
    /// </summary>
    public ReadOnlyReactiveCollection<SelectableMenuItem> TabMenuItemListOnMenu { get; set; }

    /// <summary>
    /// Read-only mirror of _tableMain.TabMenuItemListOnRibbon. Like the menu list above it, the
    /// mirror stops when Disposable is disposed.
    /// </summary>
    public ReadOnlyReactiveCollection<SelectableMenuItem> TabMenuItemListOnRibbon { get; set; }
    /// <summary>
    /// Supplies the tab menu lists and the TableDict that AddTabMenu uses to look up a table by
    /// index.
    /// </summary>
    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();

    /// <summary>
    /// ユーザ切り替えコマンド
    /// </summary>
    public ReactiveCommand ChangeUser { get; } = new();
    /// <summary>
    /// Container-resolved dialog service used for most error dialogs. ChangeDialogServiceWindowGuid
    /// rewrites its WindowGuid, so dialogs follow the window this menu belongs to.
    /// </summary>
    public IDialogService DialogService { get; set; } = ContainerLocator.Container.Resolve<IDialogService>();
    /// <summary>
    /// Source of the condition lists that the menu and the ribbon show.
    /// </summary>
    private readonly Search.SearchManager _searchManager = ContainerLocator.Container.Resolve<Search.SearchManager>();
    /// <summary>
    /// Read once, in the constructor, to fill UserSetting.
    /// </summary>
    private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();
    /// <summary>
    /// Runs the show-children and show-parent actions against the open grid.
    /// </summary>
    private readonly ViewUtils _viewUtils = ContainerLocator.Container.Resolve<ViewUtils>();
    /// <summary>
    /// Backup and restore handlers call Create on this factory with Model.WindowGuid, so each call
    /// gets a server manager tied to the current window.
    /// </summary>
    private readonly IServerManagerFactory _serverManagerFactory = ContainerLocator.Container.Resolve<IServerManagerFactory>();

    /// <summary>
    /// 履歴設定コマンド
    /// </summary>
    public ReactiveCommand ShowHistoryConfig { get; } = new();

    /// <summary>
    /// Ganges起動コマンド
    /// </summary>
    public ReactiveCommand CTIOpenPrisarix { get; } = new();

    /// <summary>
    /// Ganges起動ボタンの表示状態
    /// </summary>
    public ReactivePropertySlim<Visibility> CTIOpenPrisarixVisibility { get; set; } = new(Visibility.Visible);

    /// <summary>
    /// 全般設定
    /// </summary>
    public ReactiveCommand ShowGeneralConfig { get; } = new();

    /// <summary>
    /// 表一覧設定コマンド
    /// </summary>
    public ReactiveCommand ShowTableList { get; } = new();

    /// <summary>
    /// 表設定コマンド
    /// </summary>
    public ReactiveCommand ShowTableConfig { get; } = new();

    /// <summary>
    /// 表環境設定コマンド
    /// </summary>
    public ReactiveCommand ShowTotalConfig { get; } = new();

    /// <summary>
    /// 表示設定
    /// </summary>
    public ReactiveCommand ShowDisplaySetConfig { get; } = new();

    /// <summary>
    /// 使用者設定コマンド
    /// </summary>
    public ReactiveCommand ShowAccountConfig { get; } = new();

    /// <summary>
    /// 表示設定コマンド
    /// </summary>
    public ReactiveCommand ShowDisplaySetting { get; } = new();

    /// <summary>
    /// 分類設定コマンド
    /// </summary>
    public ReactiveCommand ShowCategoryConfig { get; } = new();

    /// <summary>
    /// 日付表示設定コマンド
    /// </summary>
    public ReactiveCommand ShowCalendarConfig { get; } = new();

    /// <summary>
    /// サーバ設定コマンド
    /// </summary>
    public ReactiveCommand ShowServerConfig { get; } = new();

    /// <summary>
    /// 期間設定
    /// </summary>
    public ReactiveCommand ShowPeriodConfig { get; } = new();

    /// <summary>
    /// 画面下部タブ設定
    /// </summary>
    public ReactiveCommand ShowTabItemConfig { get; } = new();

    /// <summary>
    /// 拡張設定
    /// </summary>
    public ReactiveCommand ShowEvmetoConfig { get; } = new();

    /// <summary>
    /// ヘルプコマンド
    /// </summary>
    public ReactiveCommand<object> ShowHelp { get; } = new();

    /// <summary>
    /// Gangesの仕組みコマンド
    /// </summary>
    public ReactiveCommand ShowMethod { get; } = new();

    /// <summary>
    /// お問合せ
    /// </summary>
    public ReactiveCommand ShowContact { get; } = new();

    /// <summary>
    /// サポート窓口
    /// </summary>
    public ReactiveCommand ShowSupport { get; } = new();

    /// <summary>
    /// バージョン情報コマンド
    /// </summary>
    public ReactiveCommand ShowAbout { get; } = new();

    /// <summary>
    /// ユーザー登録コマンド
    /// </summary>
    public ReactiveCommand ShowUserRegistration { get; } = new();

    /// <summary>
    /// ライセンスキー登録コマンド
    /// </summary>
    public ReactiveCommand ShowLicense { get; } = new();

    /// <summary>
    /// ログイン画面表示コマンド
    /// </summary>
    public ReactiveCommand ShowLoginView { get; } = new();

    /// <summary>
    /// 未実装コマンド
    /// </summary>
    public ReactiveCommand NotImplemented { get; } = new();

    /// <summary>
    /// 未実装コマンド
    /// 2項目
    /// </summary>
    public ReactivePropertySlim<bool> IsEnableNotImplemented { get; set; } = new(false);

    /// <summary>
    /// Title
    /// </summary>
    public ReactiveProperty<string> Title { get; set; } = new();

    /// <summary>
    /// ガベージコレクターコマンド
    /// </summary>
    public ReactiveCommand GarbageCollectorCommand { get; } = new();

    /// <summary>
    /// 見るコマンドが使えるか否か
    /// </summary>
    public ReactivePropertySlim<bool> IsEnabledViewRibbonGroup { get; set; } = new();

    /// <summary>
    /// チェックコマンドが使えるか否か
    /// </summary>
    public ReactivePropertySlim<bool> IsEnabledCheckRibbonGroup { get; set; } = new();

    /// <summary>
    /// 入力コマンドが使えるか不可
    /// </summary>
    public bool IsEnabledEditRibbonGroup {
        // Evaluated on every read and never raises change notification. It is false while no grid
        // is open; otherwise it returns the account's own IsEnabledEditRibbonGroup.
        get {
            if(Model.InfoGridModel == null) return false;
            return _accountMain.IsEnabledEditRibbonGroup;
        }
    }

    /// <summary>
    /// Set to true only in the constructor, and only when a grid is open; otherwise it keeps its
    /// default of false.
    /// </summary>
    public ReactivePropertySlim<bool> IsEnabledListRibbonGroup { get; set; } = new();

    /// <summary>
    /// 一覧のメニューを使えるか否か
    /// </summary>
    public ReactivePropertySlim<bool> IsEnabledMenuOfInfoGrid { get; set; } = new();

    /// <summary>
    /// Callback assigned by the owner. The constructor subscribes to RibbonMenuSelectedIndex before
    /// any caller can set this, so the current value of 1 that ReactiveProperty pushes on
    /// subscription finds a null action and is dropped. Only later changes reach the callback.
    /// </summary>
    public Action<int> RibbonMenuSelectedIndexAction { get; set; }

    /// <summary>
    /// The order of steps matters: commands are wired, then flags are set from the grid and table,
    /// then ChangeVisibility applies permissions last and so has the final say on shared icons.
    /// </summary>
    public MenuViewModel(MenuMain model) {
        Model = model;

        AccountMainInstance = _accountMain;
        UserSetting = _userSettingMain.UserSetting;
        Menus = Model.Menus;

        // The ?. lets the index change while no callback is assigned, and again after Dispose has
        // cleared it.
        RibbonMenuSelectedIndex.Subscribe(x => RibbonMenuSelectedIndexAction?.Invoke(x)).AddTo(Disposable);

        // Each AddTo ties the subscription to Disposable, so Dispose stops every handler at once.
        Backup.Subscribe(_ => ExeBackup()).AddTo(Disposable);
        BackupAs.Subscribe(_ => ExeBackupAs()).AddTo(Disposable);
        Restore.Subscribe(_ => ExeRestore()).AddTo(Disposable);

        ShowAll.Subscribe(_ => ExeShowAll()).AddTo(Disposable);
        ShowCheckedItems.Subscribe(_ => ExeShowCheckedItems()).AddTo(Disposable);
        ShowUnCheckedItems.Subscribe(_ => ExeShowUnCheckedItems()).AddTo(Disposable);
        SetCheck.Subscribe(_ => ExeSetCheck()).AddTo(Disposable);
        CheckSelectedItems.Subscribe(_ => ExeCheckSelectedItems()).AddTo(Disposable);
        UnCheckSelectedItems.Subscribe(_ => ExeUnCheckSelectedItems()).AddTo(Disposable);
        ClearCheck.Subscribe(_ => ExeClearCheck()).AddTo(Disposable);
        ShowChildOnCheck.Subscribe(_ => ExeShowChildOnCheck()).AddTo(Disposable);
        ShowParentOnCheck.Subscribe(_ => ExeShowParentOnCheck()).AddTo(Disposable);

        AddInfo.Subscribe(_ => ExeAddInfo()).AddTo(Disposable);
        RemoveCheckedItems.Subscribe(_ => ExeRemoveCheckedItems()).AddTo(Disposable);
        SaveInfo.Subscribe(_ => ExeSaveInfo()).AddTo(Disposable);
        AddChildrenOnCheckCommand.Subscribe(_ => AddChildrenOnCheck()).AddTo(Disposable);

        ShowSearchView.Subscribe(_ => ExeShowSearchView()).AddTo(Disposable);
        // ToReadOnlyReactiveCollection keeps the view in step with the search manager's
        // collection. The AddTo ends that tracking on Dispose.
        ConditionListOnMenu = _searchManager.ConditionListOnMenu.ToReadOnlyReactiveCollection().AddTo(Disposable);
        ConditionListOnRibbon = _searchManager.ConditionListOnRibbon.ToReadOnlyReactiveCollection().AddTo(Disposable);

        ExportReport.Subscribe(_ => ExeExportReport()).AddTo(Disposable);
        ExportGrid.Subscribe(_ => ExeExportGrid()).AddTo(Disposable);
        ShowDesignedExportView.Subscribe(_ => ExeShowDesignedExportView()).AddTo(Disposable);
        ExportOneNoteCommand.Subscribe(_ => ExportOneNote()).AddTo(Disposable);

        RemoveSortAndFilter.Subscribe(_ => ExeRemoveSortAndFilter()).AddTo(Disposable);
        Reload.Subscribe(_ => ExeReload()).AddTo(Disposable);
        ReloadAll.Subscribe(_ => ExeReloadAll()).AddTo(Disposable);
        ReloadTotal.Subscribe(_ => ExeReloadTotal()).AddTo(Disposable);

        ShowBulkUpdateView.Subscribe(_ => ExeShowBulkUpdateView()).AddTo(Disposable);
        ShowScriptUpdateView.Subscribe(_ => ExeShowScriptUpdateView()).AddTo(Disposable);

        // Set to true regardless of grid or permissions. The import handler still checks the Input
        // permission itself.
        IsEnableImport.Value = true;
        ShowImportView.Subscribe(_ => ExeShowImportView()).AddTo(Disposable);
        ShowTextParseView.Subscribe(_ => ExeShowTextParseView()).AddTo(Disposable);
        CheckOverlapping.Subscribe(_ => ExeCheckOverlapping()).AddTo(Disposable);

        // Tab lists mirrored from TableMain. AddTabMenu receives an index chosen from these lists.
        TabMenuItemListOnMenu = _tableMain.TabMenuItemListOnMenu.ToReadOnlyReactiveCollection().AddTo(Disposable);
        TabMenuItemListOnRibbon = _tableMain.TabMenuItemListOnRibbon.ToReadOnlyReactiveCollection().AddTo(Disposable);

        ShowGeneralConfig.Subscribe(_ => ExeShowGeneralConfig()).AddTo(Disposable);
        ShowTableList.Subscribe(_ => ExeShowTableList()).AddTo(Disposable);
        ShowTableConfig.Subscribe(_ => ExeShowTableConfig()).AddTo(Disposable);
        ShowTotalConfig.Subscribe(_ => ExeShowTotalConfig()).AddTo(Disposable);
        ShowDisplaySetConfig.Subscribe(_ => ExeDisplaySetConfig()).AddTo(Disposable);
        ShowDisplaySetting.Subscribe(_ => ExeShowDisplaySetting()).AddTo(Disposable);
        ShowCategoryConfig.Subscribe(_ => ExeShowCategoryConfig()).AddTo(Disposable);
        ShowAccountConfig.Subscribe(_ => ExeShowAccountConfig()).AddTo(Disposable);
        ShowCalendarConfig.Subscribe(_ => ExeShowCalendarConfig()).AddTo(Disposable);
        ShowPeriodConfig.Subscribe(_ => ExeShowPeriodConfig()).AddTo(Disposable);
        ShowTabItemConfig.Subscribe(_ => ExeShowTabItemConfig()).AddTo(Disposable);
        ShowServerConfig.Subscribe(_ => ExeShowServerConfig()).AddTo(Disposable);

        // The only command here that passes its parameter on; Help receives it but does not use
        // it.
        ShowHelp.Subscribe(x => Help(x)).AddTo(Disposable);
        ShowMethod.Subscribe(_ => Method()).AddTo(Disposable);
        ShowContact.Subscribe(_ => Contact()).AddTo(Disposable);
        ShowSupport.Subscribe(_ => Support()).AddTo(Disposable);
        ShowAbout.Subscribe(_ => About()).AddTo(Disposable);
        ShowUserRegistration.Subscribe(_ => UserRegistration()).AddTo(Disposable);
        ShowLicense.Subscribe(_ => License()).AddTo(Disposable);
        ShowLoginView.Subscribe(_ => ExeShowLoginView()).AddTo(Disposable);

        // Replaces the instance created by the property initializer with one synchronised two-way
        // with Model.Title, so a change on either side shows on the other.
        Title = Model.ToReactivePropertyAsSynchronized(x => x.Title).AddTo(Disposable);

        GarbageCollectorCommand.Subscribe(_ => GarbageCollector()).AddTo(Disposable);

        // With a grid open, the view, check and list ribbon groups and the grid's menu are
        // enabled, and ChangeByInfoGridEnabled(true) turns on the grid-dependent icons.
        if(Model.InfoGridModel!=null) {

            IsEnabledViewRibbonGroup.Value = true;
            IsEnabledCheckRibbonGroup.Value = true;
            IsEnabledListRibbonGroup.Value = true;
            IsEnabledMenuOfInfoGrid.Value = true;
            ChangeByInfoGridEnabled(true);
        }
        // Reads the per-table flags. ChangeVisibility later combines them with the edit
        // permission.
        if(Model.InfoGridModel != null) {

            // When the table has no grid display set, IsEnabledAddInfo and IsEnabledRemove keep
            // their default of false. Their icons then stay off even for a user who has input
            // rights.
            if(Model.InfoGridModel.Table.GetGridDisplaySet != null) {

                IsEnabledAddInfo.Value = Model.InfoGridModel.Table.GetGridDisplaySet.Ex.IsEnabledAddInfo;
                IsEnabledRemove.Value = Model.InfoGridModel.Table.GetGridDisplaySet.Ex.IsEnabledRemoveOnMenu;
            }
            // Read directly from the table's export settings; unlike the display set, this path is
            // not null-checked.
            IsEnabledExportOneNote.Value = Model.InfoGridModel.Table.Ex.ExportSetting.IsEnabledExportOneNoteOnInfoGrid;

            // The show-children and show-parent icons follow the grid's own flags here.
            // ChangeVisibility does not touch them afterwards.
            IsEnabledAddChildrenOnCheck.Value = Model.InfoGridModel.IsEnabledAddChildrenOnCheck;

            Menus.ShowChildrenIcon.IsEnabled = Model.InfoGridModel.IsEnabledShowChildOnCheck;
            Menus.ShowParentIcon.IsEnabled = Model.InfoGridModel.IsEnabledShowParentOnCheck;
        }
        else {
            // With no grid, the icons that act on grid rows are switched off. ChangeVisibility
            // runs next and writes some of these icons again.
            Menus.UndoIcon.IsEnabled = false;
            Menus.RedoIcon.IsEnabled = false;
            Menus.PasteIcon.IsEnabled = false;
            Menus.CutIcon.IsEnabled = false;
            Menus.CopyIcon.IsEnabled = false;
            Menus.ShowAllIcon.IsEnabled = false;
            Menus.ShowCheckedIcon.IsEnabled = false;
            Menus.ShowUncheckedIcon.IsEnabled = false;
            Menus.CheckSelectedIcon.IsEnabled = false;
            Menus.UncheckSelectedIcon.IsEnabled = false;
            Menus.ClearChecksIcon.IsEnabled = false;
            Menus.ShowChildrenIcon.IsEnabled = false;
            Menus.ShowParentIcon.IsEnabled = false;
            Menus.AddInfoIcon.IsEnabled = false;
            Menus.SaveInfoIcon.IsEnabled = false;
            Menus.AddChildrenIcon.IsEnabled = false;
            Menus.RemoveCheckedIcon.IsEnabled = false;
            Menus.ExportReportIcon.IsEnabled = false;
            Menus.ExportGridIcon.IsEnabled = false;
            Menus.ReloadIcon.IsEnabled = false;
            Menus.ReloadAllIcon.IsEnabled = false;
            Menus.ReloadTotalIcon.IsEnabled = false;
            Menus.BulkUpdateIcon.IsEnabled = false;
            Menus.ScriptUpdateIcon.IsEnabled = false;
            Menus.CheckOverlappingIcon.IsEnabled = false;

        }

        // The handler is removed in Dispose. The direct call applies the current permissions at
        // once rather than waiting for the first event.
        _accountMain.VisibilityChanged += VisibilityChanged;
        ChangeVisibility();
    }

    /// <summary>
    /// 情報表示部品の有効状態を変更する
    /// </summary>
    /// <param name="isEnabled">I/TRUE:有効=false:無効</param>
    private void ChangeByInfoGridEnabled(bool isEnabled) {
        // Called only from the constructor and only with true. ChangeVisibility later overwrites
        // the table, total and display setting icons that it also sets here.
        Menus.ExportReportIcon.IsEnabled = isEnabled;
        Menus.ExportGridIcon.IsEnabled = isEnabled;
        Menus.BulkUpdateIcon.IsEnabled = isEnabled;
        Menus.ScriptUpdateIcon.IsEnabled = isEnabled;
        Menus.ImportIcon.IsEnabled = isEnabled;
        Menus.TextParseIcon.IsEnabled = isEnabled;
        Menus.CheckOverlappingIcon.IsEnabled = isEnabled;
        Menus.TableConfigIcon.IsEnabled = isEnabled;
        Menus.TotalConfigIcon.IsEnabled = isEnabled;
        Menus.DisplaySettingIcon.IsEnabled = isEnabled;
    }

    /// <summary>
    /// 画面の有効無効を変更する
    /// </summary>
    /// <param name="isEnabled">true:有効 false:無効</param>
    private void ChangeByIIsEnabledEditRibbonGroup(bool isEnabled) {
        // Sets every edit-related icon to one value. ChangeVisibility then overrides the config
        // icons and the four icons that also need per-table flags.
        Menus.AddInfoIcon.IsEnabled = isEnabled;
        Menus.SaveInfoIcon.IsEnabled = isEnabled;
        Menus.AddChildrenIcon.IsEnabled = isEnabled;
        Menus.RemoveCheckedIcon.IsEnabled = isEnabled;
        // As in ChangeByInfoGridEnabled, these two act on the open grid.
        Menus.BulkUpdateIcon.IsEnabled = isEnabled && Model.InfoGridModel != null;
        Menus.ScriptUpdateIcon.IsEnabled = isEnabled && Model.InfoGridModel != null;

        // Import and text parse do not depend on an open grid, so only the permission decides
        // them.
        Menus.ImportIcon.IsEnabled = isEnabled;
        Menus.TextParseIcon.IsEnabled = isEnabled;
        Menus.CheckOverlappingIcon.IsEnabled = isEnabled;

        Menus.TableConfigIcon.IsEnabled = isEnabled;
        Menus.TotalConfigIcon.IsEnabled = isEnabled;
        Menus.DisplaySettingIcon.IsEnabled = isEnabled;
    }

    /// <summary>
    /// Event handler for the account's VisibilityChanged. It redoes the whole permission pass, so
    /// an account change is reflected without rebuilding the view model.
    /// </summary>
    private void VisibilityChanged(object sender, EventArgs e) {
        ChangeVisibility();
    }

    /// <summary>
    /// Later assignments win over earlier ones. Example: Input true, IsViewOnly false and Config
    /// false turn the edit icons on, but then force TableConfigIcon off.
    /// </summary>
    private void ChangeVisibility() {
        // Needs a logged-in account with a role; the ! operators only silence warnings, and a null
        // here throws from the constructor or the event. Example: Input true with IsViewOnly false
        // gives true; IsViewOnly true gives false whatever Input is.
        bool isEnabledEditRibbonGroup = _accountMain.LoginAccount!.Role!.Securables.Input && !_accountMain.IsViewOnly;
        // Both branches just pass the computed flag on.
        if(!isEnabledEditRibbonGroup) {
            // 入力権限がなければ
            ChangeByIIsEnabledEditRibbonGroup(false);
        }
        else {
            ChangeByIIsEnabledEditRibbonGroup(true);
        }

        // 環境権限があれば
        bool isEnabledConfigMenu = _accountMain.LoginAccount!.Role!.Securables.Config;
        // These general configuration screens need only the Config permission and no open grid.
        Menus.GeneralSettingIcon.IsEnabled = isEnabledConfigMenu;
        Menus.TableListIcon.IsEnabled = isEnabledConfigMenu;
        Menus.DisplaySetConfigIcon.IsEnabled = isEnabledConfigMenu;
        Menus.CategoryConfigIcon.IsEnabled = isEnabledConfigMenu;
        Menus.CalendarConfigIcon.IsEnabled = isEnabledConfigMenu;
        Menus.PeriodConfigIcon.IsEnabled = isEnabledConfigMenu;
        Menus.TabItemConfigIcon.IsEnabled = isEnabledConfigMenu;
        // The table-level screens need an open grid as well as Config, which replaces what
        // ChangeByIIsEnabledEditRibbonGroup just wrote. Example: Config true and no grid leaves
        // all three off.
        if(Model.InfoGridModel == null) {
            Menus.TableConfigIcon.IsEnabled = false;
            Menus.TotalConfigIcon.IsEnabled = false;
            Menus.DisplaySettingIcon.IsEnabled = false;
        }
        else {
            Menus.TableConfigIcon.IsEnabled = isEnabledConfigMenu;
            Menus.TotalConfigIcon.IsEnabled = isEnabledConfigMenu;
            Menus.DisplaySettingIcon.IsEnabled = isEnabledConfigMenu;
        }
        Menus.AccountConfigIcon.IsEnabled = isEnabledConfigMenu;
        Menus.ServerConfigIcon.IsEnabled = isEnabledConfigMenu;

        // These four icons also need the per-table flags read in the constructor.
        Menus.AddInfoIcon.IsEnabled = isEnabledEditRibbonGroup && IsEnabledAddInfo.Value;
        // Example: a user with input rights on a table whose display set is null gets false here,
        // because IsEnabledRemove was never set.
        Menus.RemoveCheckedIcon.IsEnabled = isEnabledEditRibbonGroup && IsEnabledRemove.Value;
        // The ExportOneNote icon needs the edit permission as well as the table's export flag.
        Menus.ExportOneNoteIcon.IsEnabled = isEnabledEditRibbonGroup && IsEnabledExportOneNote.Value;
        Menus.AddChildrenIcon.IsEnabled = isEnabledEditRibbonGroup && IsEnabledAddChildrenOnCheck.Value;
    }

    /// <summary>
    /// 全部バックアップ実行
    /// </summary>
    private void ExeBackup() {
        try {
            // Without the Backup permission the handler returns without any message. A missing
            // account or role throws here, and the catch turns that into the error dialog.
            if(!_accountMain.LoginAccount.Role.Securables.Backup) return;
            // A new server manager is created for each call, keyed by this window's Guid.
            IServerManager serverManager = _serverManagerFactory.Create(Model.WindowGuid);
            // Differs from ExeBackupAs only in the first argument, which is true there.
            serverManager.PreBackup(false, false);
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 名前をつけてバックアップを実行する
    /// </summary>
    private void ExeBackupAs() {
        try {
            if(!_accountMain.LoginAccount.Role.Securables.Backup) return;
            IServerManager serverManager = _serverManagerFactory.Create(Model.WindowGuid);
            // The first argument is true here, compared with false for the full backup.
            serverManager.PreBackup(true, false);
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 復元
    /// </summary>
    private void ExeRestore() {
        try {
            // 環境権限が無ければ処理終了
            if(!_accountMain.LoginAccount.Role.Securables.Config) return;
            // Restore is gated by Config rather than Backup; otherwise it follows the same
            // per-call server manager path.
            IServerManager serverManager = _serverManagerFactory.Create(Model.WindowGuid);
            serverManager.PreRestore();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    ///すべて表示を実行 
    /// </summary>
    private void ExeShowAll() {
        // The wait cursor is tied to the using block and is disposed before the catch shows its
        // dialog.
        try {
            // ロード中
            using(new OverrideCursor(Cursors.Wait)) {
                // With no grid open, the ?. makes the command do nothing apart from the brief
                // cursor change.
                Model.InfoGridModel?.ShowAll();
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// チェック状態のデータを実行する
    /// </summary>
    private void ExeShowCheckedItems() {
        try {
            // ロード中
            using(new OverrideCursor(Cursors.Wait)) {
                // Same pattern as ExeShowAll: a scoped wait cursor and a no-op when no grid is
                // open.
                Model.InfoGridModel?.ShowCheckedItems();
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// チェック状態外のデータを表示する
    /// </summary>
    private void ExeShowUnCheckedItems() {
        try {
            // ロード中
            using(new OverrideCursor(Cursors.Wait)) {
                Model.InfoGridModel?.ShowUnCheckedItems();
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 現在表示されている全てのデータにチェックを付ける
    /// </summary>
    private void ExeSetCheck() {
        try {
            // ロード中
            using(new OverrideCursor(Cursors.Wait)) {
                // Checks only the rows currently shown, so any filter applied by an earlier show
                // command limits what gets checked.
                Model.InfoGridModel?.CheckShownItems();
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 選択中の行にチェックを付ける
    /// </summary>
    private void ExeCheckSelectedItems() {
        try {
            // ロード中
            using(new OverrideCursor(Cursors.Wait)) {
                // Acts on the grid's current selection; with no grid the call is skipped.
                Model.InfoGridModel?.CheckSelectedItems();
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }
    /// <summary>
    /// 選択中の行の、チェックを外す
    /// </summary>
    private void ExeUnCheckSelectedItems() {
        try {
            // ロード中
            using(new OverrideCursor(Cursors.Wait)) {
                Model.InfoGridModel?.UnCheckSelectedItems();
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 現在表示されている全データのチェックを解除する
    /// </summary>
    private void ExeClearCheck() {
        try {
            // ロード中
            using(new OverrideCursor(Cursors.Wait)) {
                // Clears the checks and also updates the checked count, in a single call on the
                // grid.
                Model.InfoGridModel?.UncheckAllItemsAndSetCount();
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// チェックした行の子どもを表示
    /// </summary>
    private void ExeShowChildOnCheck() {
        try {
            // Returns before the cursor is set, because ViewUtils receives the model directly and
            // would be given null.
            if(Model.InfoGridModel == null) return;
            // ロード中
            using(new OverrideCursor(Cursors.Wait)) {
                _viewUtils.ShowChildOnCheck(Model.InfoGridModel);
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// チェックした行の親を表示
    /// </summary>
    private void ExeShowParentOnCheck() {
        try {
            // Same guard as ExeShowChildOnCheck, for the parent direction.
            if(Model.InfoGridModel == null) return;
            // ロード中
            using(new OverrideCursor(Cursors.Wait)) {
                _viewUtils.ShowParentOnCheck(Model.InfoGridModel);
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 追加
    /// </summary>
    private void ExeAddInfo() {
        try {

            // 入力権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Input) return;
            // 追加ボタンが有効ならば
            if(!IsEnabledAddInfo.Value) return;
            // 追加確認をするかどうか
            if(Model.InfoGridModel != null && Model.InfoGridModel.Table.Ex.InputSetting.IsConfirmAddingOnMain) {
                // Inside this branch the grid is non-null, so the title always uses the table's
                // Title.
                var title = Model.InfoGridModel == null ? "記録を追加しますか？" : $"「{Model.InfoGridModel.Table.Title}」を追加しますか？";
                var result = Model.InfoGridModel?.DialogService.ShowQuestionOKCancelDialogOnWindow(title);
                // Any result other than OK, including null, cancels the add.
                if(result != MessageBoxResult.OK) return;
            }
            // ロード中
            using(new OverrideCursor(System.Windows.Input.Cursors.Wait)) {

                // The add runs under a wait cursor that is released when the using block ends.
                Model.InfoGridModel?.Add();
            }

        }
        catch(Exception ex) {
            // エラーが発生した場合
            Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 情報を保存する
    /// </summary>
    private void ExeSaveInfo() {
        try {
            // 入力権限が無ければ処理終了
            if(!_accountMain.LoginAccount.Role.Securables.Input) return;
            // ロード中
            using(new OverrideCursor(System.Windows.Input.Cursors.Wait)) {
                // Saving needs only the Input permission; with no grid the call is skipped.
                Model.InfoGridModel?.Save();
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message);
            return;
        }
    }

    /// <summary>
    /// チェックした行を親にして追加する
    /// </summary>
    private void AddChildrenOnCheck() {
        try {

            // 入力権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Input) return;

            // Only the Input permission is checked here, with no wait cursor.
            // IsEnabledAddChildrenOnCheck is consulted only when ChangeVisibility sets the icon.
            Model.InfoGridModel?.AddChildrenOnCheck();
        }catch(Exception ex) {
            // エラーが発生した場合
            Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message);
        }
    }


    /// <summary>
    /// チェック入りを削除する
    /// </summary>
    private void ExeRemoveCheckedItems() {
        try {
            // 入力権限が無ければ処理終了
            if(!_accountMain.LoginAccount.Role.Securables.Input) return;
            // As in AddChildrenOnCheck, IsEnabledRemove is not checked here; it only decides
            // whether the icon is enabled.
            Model.InfoGridModel?.Remove();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 検索ビューを開く
    /// </summary>
    private void ExeShowSearchView() {
        try {
            // Opens the search screen through the shared ViewController singleton; no grid or
            // permission is needed.
            ViewController.Instance.ShowSearchView();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 選択された条件で検索を行う
    /// </summary>
    /// <param name="idx">条件インデックス</param>
    /// <param name="mainView">メイン画面</param>
    public void SearchOnSelectedCondition(int idx, Window mainView) {
        // Public entry point called from the view when a condition is picked from a list.
        try {

            // An index of -1 means no condition is selected, so nothing is searched.
            if(idx == -1) return;

            // A fresh ConditionMain is built on each call and runs the saved condition at idx
            // without asking for parameters.
            new ConditionMain(ViewController.Instance,null)
            .ExecuteSearchWithoutParameter(idx,null);

        }catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// レポートを出力する
    /// </summary>
    private void ExeExportReport() {
        try {
            // Report export is delegated to the grid; with no grid it does nothing.
            Model.InfoGridModel?.ExportReport();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// グリッドダウンロードのメニュー
    /// </summary>
    private void ExeExportGrid() {
        try {
            // ExportGrid is a delegate property, so nothing happens either when no grid is open or
            // when the grid has not assigned the delegate.
            Model.InfoGridModel?.ExportGrid?.Invoke();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// OneNote出力メニュー
    /// </summary>
    private void ExportOneNote() {

        try {
            // With no grid the export is skipped, whatever IsEnabledExportOneNote holds.
            Model.InfoGridModel?.ExportOneNote();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 自由出力メニューを実行
    /// </summary>
    private void ExeShowDesignedExportView() {
        try {

            // Without a grid the designed export view opens with no data context. With a grid it
            // receives the grid and the base ids of its checked rows.
            if(Model.InfoGridModel == null) {

                ViewController.Instance.DesignedExportView();
            }
            else {
                // The checked ids are collected at click time, so later check changes do not reach
                // the view that was opened.
                List<int> checkedBaseIds = Model.InfoGridModel.GetCheckedBaseIds();
                ViewController.Instance.DesignedExportView(Model.InfoGridModel, checkedBaseIds);
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// ソートとフィルタを初期状態に戻すメニュー
    /// </summary>
    private void ExeRemoveSortAndFilter() {
        try {
            // Clears both sorting and filtering on the grid in a single call.
            Model.InfoGridModel?.ClearSortAndFilter();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 再読込のメニュー
    /// </summary>
    private void ExeReload() {
        try {
            // Reloads the open grid; the total row has its own ReloadTotal command.
            Model.InfoGridModel?.Reload();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 再読込せずにセルレイアウトだけ更新する
    /// </summary>
    private void ExeReloadAll() {
        try {
            // Invokes a delegate the grid may have left unassigned, in which case nothing happens.
            Model.InfoGridModel?.ReloadAllAction?.Invoke();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 合計行を再読み込みする
    /// </summary>
    private void ExeReloadTotal() {
        try {
            // Refreshes only the total row of the open grid.
            Model.InfoGridModel?.ReloadTotal();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 一括更新
    /// </summary>
    private void ExeShowBulkUpdateView() {
        try {
            // 入力権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Input) return;
            // The permission is checked before the grid, so a user without Input rights gets no
            // effect either way.
            if(Model.InfoGridModel == null) return;
            ViewController.Instance.ShowBulkUpdateView(Model.InfoGridModel);
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// スクリプト更新
    /// </summary>
    private void ExeShowScriptUpdateView() {
        try {
            // 入力権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Input) return;
            // Same two guards as the bulk update handler, in the same order.
            if(Model.InfoGridModel == null) return;
            ViewController.Instance.ShowScriptUpdateView(Model.InfoGridModel);
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 取込
    /// </summary>
    private void ExeShowImportView() {
        try {
            // 入力権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Input) return;
            // Import is not tied to the open grid; only the Input permission is required.
            ViewController.Instance.ShowImportView();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// テキスト解析機能
    /// </summary>
    private void ExeShowTextParseView() {
        try {
            // 入力権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Input) return;
            // Like import, text parsing needs the Input permission but no open grid.
            ViewController.Instance.ShowTextParseView();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 重複チェック
    /// </summary>
    private void ExeCheckOverlapping() {
        try {
            // Runs the duplicate check on the open grid; with no grid the call is skipped.
            Model.InfoGridModel?.CheckOverlapping();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// タブメニューを追加する
    /// </summary>
    /// <param name="idx">タブメニューの番号</param>
    /// <param name="mainViewWindow">追加するウィンドウ</param>
    public void AddTabMenu(int idx, Window mainViewWindow) {
        // Called by the view when a tab menu entry is chosen; idx is either a table key or one of
        // the negative special values handled below.
        try {
            // The window type is checked before idx, so even idx -1 ends in the error dialog when
            // the window is not a MainView.
            MainView mainView = mainViewWindow as MainView ?? throw new Exception("タブを追加しようとしましたが、メイン画面を認識できませんでした。");

            // Negative values are special: -1 means nothing to do, -2 opens a blank view and -3
            // opens the calendar view. Any other value is a key into TableDict.
            if(idx == -1)
                //条件メニューを押して検索し、読み込んだ際（idxは-1）は何もしない
                return;
            else if(idx == -2) {
                //エクセルモード
                ViewController.Instance.ShowBlankView(mainView);
            }
            else if(idx == -3) {
                //日付表示
                ViewController.Instance.ShowCalendarView(mainView);
            }
            else {
                Table table;
                // A failing lookup for an unknown idx is caught below and shown as the error
                // dialog.
                table = _tableMain.TableDict[idx];

                // Passes the window's Tag text along with the table. The ?? covers only a null
                // result from ToString.
                ViewController.Instance.ShowInfoGridTable(table, mainView, mainView.Tag.ToString() ?? "");
            }
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 全般設定を表示を実行する
    /// </summary>
    private void ExeShowGeneralConfig() {
        try {

            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // ロード中
            Mouse.OverrideCursor = Cursors.Wait;

            // Opening the general config needs only the Config permission; the cursor is reset in
            // finally once this call returns or throws.
            ViewController.Instance.ShowGeneralConfig();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
        finally {
            // ロード解除
            Mouse.OverrideCursor = null;
        }
    }

    /// <summary>
    /// 表一覧設定を実行する
    /// </summary>
    private void ExeShowTableList() {
        try {

            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // The table list screen needs only the Config permission; no grid is passed.
            ViewController.Instance.ExeShowTableList();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 表設定を実行する
    /// </summary>
    private void ExeShowTableConfig() {
        try {
            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // Returns when there is no grid or the grid has no table, so ShowTableConfig always
            // receives a non-null table.
            if(Model.InfoGridModel?.Table == null) return;

            ViewController.Instance.ShowTableConfig(Model.InfoGridModel.Table);
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 表環境設定を表示する
    /// </summary>
    private void ExeShowTotalConfig() {
        try {
            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // The total config view needs the whole grid model, so an open grid is required.
            if(Model.InfoGridModel == null) return;

            ViewController.Instance.ShowTotalConfig(Model.InfoGridModel);
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 表示内容設定
    /// </summary>
    private void ExeDisplaySetConfig() {
        try {
            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // The display set screen does not depend on the open grid, unlike
            // ExeShowDisplaySetting below.
            ViewController.Instance.ShowDisplaySetConfigView();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// タブ表示設定を表示を実行する
    /// </summary>
    private void ExeShowDisplaySetting() {
        try {

            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // The display term view is opened for the open grid only.
            if(Model.InfoGridModel == null) return;

            ViewController.Instance.ShowDisplayTermView(Model.InfoGridModel);
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 分類設定を表示する
    /// </summary>
    private void ExeShowCategoryConfig() {

        try {
            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;

            // Category config needs only the Config permission; no grid is passed.
            ViewController.Instance.ShowCategoryConfig();
        }

        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }

    }

    /// <summary>
    /// 使用者設定を表示
    /// </summary>
    private void ExeShowAccountConfig() {
        try {

            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // Account config is also gated by Config rather than by a separate account permission.
            ViewController.Instance.ShowAccountConfig();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }

    }

    /// <summary>
    /// カレンダー設定を表示
    /// </summary>
    private void ExeShowCalendarConfig() {
        try {

            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;

            // Calendar config needs only the Config permission; no grid is passed.
            ViewController.Instance.ShowCalendarConfig();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }

    }

    /// <summary>
    /// 期間設定を表示する
    /// </summary>
    private void ExeShowPeriodConfig() {
        try {
            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // Period config needs only the Config permission; no grid is passed.
            ViewController.Instance.ShowPeriodConfig();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 画面下部タブを表示する
    /// </summary>
    private void ExeShowTabItemConfig() {
        try {
            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // Tab item config needs only the Config permission; no grid is passed.
            ViewController.Instance.ShowTabItemConfig();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// サーバ設定を実行する
    /// </summary>
    private void ExeShowServerConfig() {
        try {
            // 環境権限が無ければ処理終了
            if(!AccountMainInstance.LoginAccount!.Role!.Securables.Config) return;
            // Unlike the other config screens, this goes through the container-resolved
            // IViewController2 and passes a tuple of three empty strings.
            _viewController2.ShowServerConfig(("", "", ""));
        }
        catch(Exception ex) {
            // エラーが発生した場合
            DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// 拡張設定を表示を実行する
    /// </summary>
    [Conditional("EVMETO")]
    private void ExeShowEvmetoConfig() { }

    /// <summary>
    /// ヘルプ
    /// </summary>
    /// <param name="x">メニュー</param>
    private static void Help(object x) {
        // Static because it needs no instance state; the command parameter is accepted but not
        // used. No try block surrounds this call.
        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/");
    }

    /// <summary>
    /// Gangesの仕組み
    /// </summary>
    private static void Method() {
        // Opens a fixed page in the browser, with no error handling.
        CoreUtil.OpenBrowser("https://blog.example/n/article");
    }

    private static void Contact() {
        // Opens a fixed page in the browser; like Help, there is no try block.
        CoreUtil.OpenBrowser("https://vendor.example/customer/contact/");
    }

    /// <summary>
    /// サポート窓口
    /// </summary>
    private static void Support() {
        // Same pattern as Help: a fixed page and no error handling.
        CoreUtil.OpenBrowser("https://vendor.example/customer/help2/about-support/");
    }

    /// <summary>
    /// バージョン表示
    /// </summary>
    private void About() {
        try {
            // ShowDialog is modal, so the command handler blocks until the about window closes.
            new AboutView().ShowDialog();
        }catch(Exception ex) {
            // エラーが発生した場合
            Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// ユーザ登録
    /// </summary>
    private static void UserRegistration() {
        // Opens a fixed page in the browser with no try block.
        CoreUtil.OpenBrowser("https://vendor.example/customer/register/");
    }

    /// <summary>
    /// ライセンスキー登録
    /// </summary>
    private void License() {
        try {
            // The license view is opened through ViewController, and errors go to MessageEx.
            ViewController.Instance.ShowLicenseView();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// ログイン画面を表示する
    /// </summary>
    private void ExeShowLoginView() {
        try {
            // The login view is opened through ViewController, and errors go to MessageEx.
            ViewController.Instance.ShowLoginView();
        }
        catch(Exception ex) {
            // エラーが発生した場合
            Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message);
        }
    }

    /// <summary>
    /// Although declared here, it is resolved with the other field initializers before the
    /// constructor body, so ExeShowServerConfig can use it.
    /// </summary>
    private readonly IViewController2 _viewController2 = ContainerLocator.Container.Resolve<IViewController2>();

    /// <summary>
    /// Windowにあるメニューのコマンド(Close)を呼ばれた場合の処理です
    /// </summary>
    public void Close_Executed(object sender, RoutedEventArgs e) {
        //プログラムの終了
        Application.Current?.Shutdown();
    }

    /// <summary>
    /// 保持している情報グリッド表示部品を返すメソッド
    /// </summary>
    public object? GetInfoGridModel() {
        // Returns null when no grid is open. The return type is object, so callers must cast.
        return Model.InfoGridModel;
    }

    /// <summary>
    /// The property initializer runs before the constructor body, so every AddTo call in the
    /// constructor finds this collection in place.
    /// </summary>
    private CompositeDisposable Disposable { get; } = new();

    /// <summary>
    /// IDisposableインターフェイスのデストラクタの中身
    /// </summary>
    /// <param name="disposing"></param>
    protected virtual void Dispose(bool disposing) {
        // The guard makes repeated calls harmless. The flag is set even when disposing is false,
        // in which case nothing else is released.
        if(!disposedValue) {
            if(disposing) {
                // Removes the handler so the account object no longer refers to this instance or
                // calls ChangeVisibility on a disposed menu.
                _accountMain.VisibilityChanged -= VisibilityChanged;
                // Clears the owner's callback; RibbonMenuSelectedIndex changes after this reach
                // nobody.
                RibbonMenuSelectedIndexAction = null;

                // Ends every command subscription and collection mirror added in the constructor.
                Disposable.Dispose();

                // Disposing the model here means this view model owns it; the caller must not
                // dispose it a second time.
                Model.Dispose();
            }

            disposedValue = true;
        }


    }

    /// <summary>
    /// 呼び出し元からIDisposableインターフェイスのデストラクタを呼び出すメソッド
    /// </summary>
    public void Dispose() {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        Dispose(disposing: true);
        // Tells the runtime not to finalize this instance. The class declares no finalizer, but a
        // derived class could.
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Updates both places that use a window Guid: error dialogs from DialogService and the server
    /// managers that backup and restore create from Model.WindowGuid.
    /// </summary>
    public void ChangeDialogServiceWindowGuid(string windowGuid) {
        DialogService.WindowGuid=windowGuid;
        Model.WindowGuid = windowGuid;
    }

    /// <summary>
    /// Points the grid's own dialog service at the new window. With no grid open there is nothing
    /// to update.
    /// </summary>
    public void ChangeInfoGirdModelWindowGuid(string windowGuid) {
        if(Model.InfoGridModel != null) {
            Model.InfoGridModel.DialogService.WindowGuid = windowGuid;
        }
    }

    /// <summary>
    /// ガベージ・コレクションを実行する
    /// </summary>
    public void GarbageCollector() {
        // First full collection; objects that need finalizing are queued rather than freed.
        GC.Collect();
        // Blocks until the queued finalizers have run.
        GC.WaitForPendingFinalizers();
        GC.WaitForFullGCComplete();
        // A second collection reclaims the objects whose finalizers ran after the first pass.
        GC.Collect();
    }
}
