/*
 * Builds each screen as a chain of model, view model and view, then shows it in one of three ways:
 * as a tab added to a MainView, as a modeless window, or as a modal dialog that blocks until it
 * closes. ViewController is reached through its static Instance. Its services are resolved from
 * the DryIoc container when the object is built, so the container must be ready before the type is
 * first used. Search results are routed by ShowSearchedResult: first to an open selector dialog,
 * then to a matching main-window tab, and otherwise to a new tab. The import and text-parse
 * windows are cached and rebuilt once closed. ViewController2 opens only the server settings
 * dialog.
 */
#nullable disable
using DryIoc;
using Prisarix.Blank;
using Prisarix.Calendar;
using Prisarix.Config.AccountConfig;
using Prisarix.Config.CateConfig;
using Prisarix.Config.DisplaySetConfig;
using Prisarix.Config.DisplayTermConfig;
using Prisarix.Config.GeneralConfig;
using Prisarix.Config.PeriodConfig;
using Prisarix.Config.Server;
using Prisarix.Config.TableConfig;
using Prisarix.Config.TabViewConfig;
using Prisarix.Config.TotalConfig;
using Prisarix.Export.DesignedExport;
using Prisarix.Import.Allocation;
using Prisarix.Import.BulkUpdate;
using Prisarix.Import.ScriptUpdate;
using Prisarix.Import.TextParse;
using Prisarix.Initializer.Setup;
using Prisarix.InfoGrid;
using Prisarix.Interface;
using Prisarix.InterfaceLibrary;
using Prisarix.License;
using Prisarix.Menu;
using Prisarix.Report;
using Prisarix.Search.Base;
using Prisarix.Selector;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Prisarix.Core;
using Prisarix.Core.Interface;
using Prisarix.SubWindow;
using Prisarix.Utilities;
using Prisarix.History;
using Prisarix.Core.BaseTerm;
using GMain = Prisarix.Core.Setting;
using Prisarix.Core.Entity;
using Prisarix.Core.Others;
using Prisarix.Core.Service;

namespace Prisarix.Utils;

#region 


/// <summary>
/// ビューオブジェクトのコントローラ
/// </summary>
public class ViewController : IViewController, IViewControllerAlt {
	/// <summary>
	/// 内部に保持するシングルトンなコントローラオブジェクト
	/// </summary>
	private static readonly ViewController instance = new ViewController();

	/// <summary>
	/// 外部からのアクセスは、これを使う
	/// </summary>
	public static ViewController Instance => instance;

	/// <summary>
	/// ダイアログサービス
	/// ダイアログ画面を呼び出すときに通知者とビューモデルの連絡を付けるのに必要
	/// </summary>
	/// <returns></returns>
	public IDialogService DialogService { get; set; }

	/// <summary>
	/// Used only by ShowCombWithAddedInfo, which picks the add-child property whose TableId equals
	/// this value.
	/// </summary>
	private readonly int kozinTableId = 2;
	/// <summary>
	/// These initializers run when the instance is created, before the constructor body, so each
	/// service must already be registered in ContainerLocator.Container.
	/// </summary>
	private readonly GMain.IAccountMain _account = DryIoc.Resolver.Resolve<GMain.IAccountMain>(ContainerLocator.Container);
	private readonly ViewUtils _viewUtils = DryIoc.Resolver.Resolve<ViewUtils>(ContainerLocator.Container);
	private readonly GMain.TableMain _tableMain = DryIoc.Resolver.Resolve<GMain.TableMain>(ContainerLocator.Container);
	private readonly GMain.UserSettingMain _userSettingMain = DryIoc.Resolver.Resolve<GMain.UserSettingMain>(ContainerLocator.Container);
	private readonly GMain.GeneralMain _generalMain = DryIoc.Resolver.Resolve<GMain.GeneralMain>(ContainerLocator.Container);

	/// <summary>
	/// ビューコントローラのコンストラクタ
	/// 設定用のシングルトンである。
	/// </summary>
	public ViewController() {
		// Resolved on every construction, so any instance made with the public constructor gets
		// its own reference from the container.
		DialogService = DryIoc.Resolver.Resolve<IDialogService>(ContainerLocator.Container);
	}

	#region MainViewにタブで表示する場合

	/// <summary>
	/// ホーム画面の表示
	/// </summary>
	public void ShowBlankView(MainView mainView) {
		// The window's Tag string is passed on as its identifier, the same string
		// ShowSearchedResult later passes as ownerWindowGuid. The ?? "" only covers ToString
		// returning null; a null Tag would throw here.
		BlankView view = new BlankView(new BlankViewModel(new BlankMain(BlankViewTypes.Home, mainView.Tag.ToString() ?? "")));
		MenuViewModel menuViewModel = new MenuViewModel(new MenuMain(null, mainView.Tag.ToString() ?? ""));
		// Type 0 is the value ShowSearchedResult compares against (int)table.InfoType. Even on a
		// match, this tab is only reused if its menu view model yields an info grid model.
		mainView.AddTabItem(
			-1, // Home はに表示するためのIdを-1にする
			"ホーム",
			view,
			menuViewModel,
			new TabItemExData { Type = 0, WindowTitle = GMain.Globals.ApplicationTitle + " - ホーム" }
		);
	}

	public void ShowCalendarView(MainView mainView) {
		// When the calendar is turned off in the general settings, no tab is added and the call
		// does nothing.
		if (!_generalMain.GeneralSetting.IsEnabledCalendar) return;

		BlankView view = new(new BlankViewModel(new BlankMain(BlankViewTypes.Calendar, mainView.Tag.ToString() ?? "")));
		MenuViewModel menuViewModel = new(new MenuMain(null, mainView.Tag.ToString() ?? ""));
		mainView.AddTabItem(
			-2, // カレンダー表示するためのIdを-2にする
			"カレンダー",
			view,
			menuViewModel,
			new TabItemExData { Type = 0, WindowTitle = GMain.Globals.ApplicationTitle + " - カレンダー" }
		);

	}

	/// <summary>
	/// テーブルを表示のイベント
	/// </summary>
	/// <param name="table"></param>
	public void ShowInfoGridTable(Table table, MainView mainView, string ownerWindowGuid) {
		// Any failure while building the grid or adding the tab is reported in an error dialog
		// instead of being thrown to the caller.
		try {
			var infoGridModel = new InfoGridModel(table, ownerWindowGuid);
			InfoGridView InfoGridView = new InfoGridView(new InfoGridViewModel(infoGridModel));
			var menuViewModel = new MenuViewModel(new MenuMain(infoGridModel, mainView.Tag.ToString() ?? ""));
			mainView.AddTabItem(table.Id, table.Title, InfoGridView, menuViewModel, new TabItemExData { Type = (int)table.InfoType, WindowTitle = GMain.Globals.ApplicationTitle + " - " + table.Title });
		} catch (Exception ea) {
			Utilities.MessageEx.ShowErrorDialog("リストをメイン画面に表示できませんでした。", ea.Message);
		}
	}

	/// <summary>
	/// テーブルをIdのリストを含めて表示のイベント
	/// </summary>
	/// <param name="table"></param>
	public void ShowInfoGridTable(Table table, MainView mainView, string ownerWindowGuid, List<int> ids) {
		// Same as the overload above, but the new grid is then filled with the given ids. If
		// filling throws, the tab has already been added and stays open while the error dialog is
		// shown.
		try {
			var infoGridModel = new InfoGridModel(table, ownerWindowGuid);
			InfoGridView InfoGridView = new InfoGridView(new InfoGridViewModel(infoGridModel));
			var menuViewModel = new MenuViewModel(new MenuMain(infoGridModel, mainView.Tag.ToString() ?? ""));
			mainView.AddTabItem(table.Id, table.Title, InfoGridView, menuViewModel, new TabItemExData { Type = (int)table.InfoType, WindowTitle = GMain.Globals.ApplicationTitle + " - " + table.Title });
			// Show
			infoGridModel.ShowListByIdsListWithUpdateTotals(ids);
		} catch (Exception ea) {
			Utilities.MessageEx.ShowErrorDialog("リストをメイン画面に表示できませんでした。", ea.Message);
		}
	}


	#endregion
	// /////////////////////////////////////////////////////////////////
	// view
	// /////////////////////////////////////////////////////////////////

	#region background window

	/// <summary>
	/// 表示設定の用語設定画面の表示
	/// </summary>
	public void ShowDisplaySetConfigView() {
		// No open-window check here, so each call opens another settings window.
		var view = new DisplaySetConfigView(new DisplaySetConfigViewModel(new DisplaySetConfigMain()));
		view.Show();
	}

	/// <summary>
	/// テーブルの表示設定メイン画面の表示
	/// 
	/// </summary>
	public void ShowDisplayTermView(IInfoGridModel? infoGridModel, int displaySetId) {
		// infoGridModel may be null. In that case the term settings are opened for the display set
		// id alone, with no grid attached.
		var view = new DisplayTermView(new DisplayTermViewModel(new DisplayTermMain(displaySetId, infoGridModel)));
		view.Show();
	}

	public void ShowDisplayTermView(int displaySetId) {
		ShowDisplayTermView(null, displaySetId);
	}

	/// <summary>
	/// Picks which display set to open: the grid's own set when a grid is given, otherwise the
	/// first entry of the term dictionary.
	/// </summary>
	public void ShowDisplayTermView(IInfoGridModel? infoGridModel) {
		int id;
		if (infoGridModel is null) {
			// When DisplaySetDict is empty, FirstOrDefault yields a default pair, so its default
			// key is passed on as the id.
			id = TermMain.Instance.DisplaySetDict.FirstOrDefault().Key;
		} else {
			id = infoGridModel.DisplaySetId;
		}
		ShowDisplayTermView(infoGridModel, id);
	}

	/// <summary>
	/// 基本設定画面の表示
	/// </summary>
	public void ShowGeneralConfig() {
		// If a window of this type is already open, the call returns without creating a second one
		// or activating the existing one.
		if (_viewUtils.IsShownWindow(typeof(GeneralConfigView))) {
			return;
		}
		var view = new GeneralConfigView(new GeneralConfigViewModel(new GeneralConfigMain()));
		view.Show();
	}

	/// <summary>
	/// リスト一覧設定画面を表示する
	/// </summary>
	public void ExeShowTableList() {
		// Same single-window rule as ShowGeneralConfig, applied to the table list view.
		if (_viewUtils.IsShownWindow(typeof(TableListView))) {
			return;
		}
		var view = new TableListView(new TableListViewModel(new TableListMain()));
		view.Show();
	}

	/// <summary>
	/// リスト一覧設定画面を表示する
	/// </summary>
	public void ShowTableConfig(Table table) {
		// Unlike the list view, per-table settings have no open check, so several can be open at
		// once.
		var view = new TableConfigView(new TableConfigViewModel(new TableConfigMain(table)));
		view.Show();
	}

	public void ShowTotalConfig(IInfoGridModel infoGridModel) {
		// Totals settings are tied to the given grid model and may open more than once.
		var view = new TotalConfigView(new TotalConfigViewModel(new TotalConfigMain(infoGridModel)));
		view.Show();
	}


	/// <summary>
	/// 分類設定画面の表示
	/// </summary>
	public void ShowCategoryConfig() {
		if (_viewUtils.IsShownWindow(typeof(CateConfigView))) {
			return;
		}
		var view = new CateConfigView(new CateConfigViewModel(new CateConfigMain()));
		view.Show();
	}

	/// <summary>
	/// メールアカウント設定画面の表示
	/// </summary>
	public void ShowAccountConfig() {
		// The account service resolved at construction is handed to the list model, and
		// ShowPeriodConfig shares the same service.
		var view = new AccountListView(new AccountListViewModel(new AccountListMain(_account)));
		view.Show();
	}

	/// <summary>
	/// カレンダー設定画面の表示
	/// </summary>
	public void ShowCalendarConfig() {
		// Only one calendar settings window is allowed at a time.
		if (_viewUtils.IsShownWindow(typeof(CalendarConfigView))) {
			return;
		}
		var view = new CalendarConfigView(new CalendarConfigViewModel(new CalendarConfigMain()));
		view.Show();
	}

	/// <summary>
	/// 仕切り設定画面の表示
	/// </summary>
	public void ShowPeriodConfig() {
		// Single-window rule again; the period model also receives the shared account service.
		if (_viewUtils.IsShownWindow(typeof(PeriodConfigView))) {
			return;
		}
		var view = new PeriodConfigView(new PeriodConfigViewModel(new PeriodConfigMain(_account)));
		view.Show();
	}


	/// <summary>
	/// タブ表示設定
	/// </summary>
	public void ShowTabItemConfig() {
		// Single-window rule for the tab display settings.
		if (_viewUtils.IsShownWindow(typeof(TabViewConfigView))) {
			return;
		}
		var view = new TabViewConfigView(new TabViewConfigViewModel(new TabViewConfigMain()));
		view.Show();
	}

	#endregion
	#region エンティティ詳細表示

	/// <summary>
	/// ワーキングテーブルにあるエンティティ基本データをDBから再構成して詳細画面を表示するイベント
	/// ビューの文脈で動いている。
	/// </summary>
	/// <param name="infoAZ"></param>
	public void ShowComb(InfoInterface infoAZ, IInfoGridModel infoGridModel, string ownerGuid = "") {
		// A non-empty ownerGuid makes the detail window modal over that owner; an empty one opens
		// it modeless with the default view options. Any exception is caught and shown in an error
		// dialog.
		try {
			var combinationMain = new CombinationMain(infoAZ.Id, infoAZ, infoGridModel);
			var combinationViewModel = new CombinationViewModel(combinationMain);
			if (!string.IsNullOrEmpty(ownerGuid)) {
				// Modal window
				CombinationViewOption mCombinationViewOption = _userSettingMain.UserSetting.CombinationViewOptionCurrent;
				var combinationView = new CombinationView(combinationViewModel, mCombinationViewOption);
				var infoAz = combinationMain.ParentInfoGridModel.CombinationMain.InfoAZ;
				// The owner is looked up by guid. If it is not found, the dialog still opens, just
				// without an owner or dimming.
				Window ownerWindow = _viewUtils.GetWindow(ownerGuid);
				if (ownerWindow != null) {
					combinationView.Owner = ownerWindow;
					// The owner is dimmed to 0.7 opacity while the modal window is open and
					// restored to 1 after ShowDialog returns.
					ownerWindow.Opacity = 0.7;
				}
				combinationView.ShowDialog();
				if (ownerWindow != null) {
					ownerWindow.Opacity = 1;
					// Runs only after the modal window closes. The owner is cast to
					// CombinationView, so an owner of any other window type throws here and the
					// catch reports it.
					TextUtils.SetRepresent(((CombinationViewModel)((CombinationView)ownerWindow).DataContext).Model.InfoAZ, true);
				}
			} else {
				// The modeless path uses the constructor without a view option argument.
				new CombinationView(combinationViewModel).Show();

			}
		} catch (Exception ea) {
			Utilities.MessageEx.ShowErrorDialog("コンビ画面を表示できませんでした。", ea.Message);
		}
	}

	/// <summary>
	/// 新規エンティティを追加して、それをワーキングテーブルに入れて、詳細を表示するイベント
	/// ビューの文脈で動いている。
	/// 戻り値を返すことで、フィールドにRelationControlを挿入したときに動作が入らないようにしている。
	/// </summary>
	/// <returns></returns>
	public InfoInterface? ShowDetailForAddChildren(IInfoGridModel infoGridModel, Table table) {
		try {
			// The wait cursor is set before the model is built, because building it may take
			// noticeable time.
			Mouse.OverrideCursor = Cursors.Wait;
			var combinationMain = new CombinationMain(table, infoGridModel);
			CombinationView detail = new CombinationView(new CombinationViewModel(combinationMain));
			// ShowDialog blocks, so the cancel flag and InfoAZ below are read only after the user
			// has closed the detail window.
			detail.ShowDialog();
			// キャンセルなら、新規エンティティを返さない
			if (combinationMain.IsCancelledForAddChild)
				return null;
			return combinationMain.InfoAZ;
		} catch (Exception ea) {
			Utilities.MessageEx.ShowErrorDialog("コンビ画面を表示できませんでした。", ea.Message);
			// On failure the caller gets null, the same result as a cancel, so it cannot tell the
			// two apart.
			return null;
		}
	}

	/// <summary>
	/// コンビネーションメインを返す関数。履歴画面から呼び出し
	/// </summary>
	/// <param name="baseId"></param>
	/// <param name="tableId"></param>
	public ICombinationMain? ShowComb(int baseId, int tableId, IHistoryMain? historyMain = null) {
		try {
			// The window is modeless, so the model is returned at once while the window stays
			// open. The history caller can keep this model; null means construction or showing
			// failed.
			var combinationMain = new CombinationMain(baseId, tableId, historyMain);
			new CombinationView(new CombinationViewModel(combinationMain)).Show();
			return combinationMain;
		} catch (Exception ea) {
			Utilities.MessageEx.ShowErrorDialog("コンビ画面を表示できませんでした。", ea.Message);
		}
		return null;
	}

	/// <summary>
	/// 履歴からベースIdでエンティティ詳細表示
	/// </summary>
	/// <param name="baseId"></param>
	/// <param name="tableId"></param>
	public void ShowCombOnBaseIdFromHistory(int baseId, int tableId, IHistoryMain historyMain) {
		// Routed through the singleton rather than this instance; the result model is discarded.
		Instance.ShowComb(baseId, tableId, historyMain);
	}

	/// <summary>
	/// カレンダーからベースIdでエンティティ詳細表示
	/// </summary>
	/// <param name="baseId"></param>
	/// <param name="tableId"></param>
	public void ShowCombOnBaseIdFromCalendar(int baseId, int tableId) {
		// Same as above but with no history model attached.
		Instance.ShowComb(baseId, tableId, null);
	}


	#endregion
	/// <summary>
	/// Shows a detail window, then immediately starts a bulk child add inside it. There is no
	/// try/catch here, so failures reach the caller.
	/// </summary>
	public void ShowCombWithAddedInfo(InfoInterface infoAZ, IInfoGridModel infoGridModel) {
		var combinationMain = new CombinationMain(infoAZ.Id, infoAZ, infoGridModel);
		new CombinationView(new CombinationViewModel(combinationMain)).Show();
		// The guid of the window just opened is needed so the add-many step attaches to that
		// window.
		var windowGuid = combinationMain.DialogService.WindowGuid;
		// 個人を追加
		var language3 = combinationMain.AddChildMainModel.AddChildInfoPropertyList.Where(x => x.TableId == kozinTableId).FirstOrDefault();
		// If no property has a TableId equal to kozinTableId, FirstOrDefault returns null and that
		// null is passed to AddManyChild.
		combinationMain.AddChildMainModel.AddManyChild(language3, true, windowGuid);
	}

	#region ConditionView 表示
	/// <summary>
	/// 表示サブウィンドウを開く
	/// </summary>
	public void ShowSearchView() {
		// Openのウィンドウの最初のものをフィルターする
		var conditionView = Application.Current.Windows.OfType<ConditionView>().FirstOrDefault();
		// 複数ビューを許可しているなら表示
		if (conditionView is null || _userSettingMain.UserSetting.IsEnabledMultipleSearchView) {
			// The controller passes itself through Instance so the search window can call
			// ShowSearchedResult back on the singleton.
			ConditionMain cModel = new ConditionMain(Instance, null);
			new ConditionView(new ConditionViewModel(cModel)).Show();
			return;
		}
		// なければ、アクティブにする
		conditionView.Activate();
	}
	#endregion

	#region ConditionView 検索結果表示
	/// <summary>
	/// 検索サブウィンドウから検索結果を表示するイベント
	/// </summary>
	public void ShowSearchedResult(List<int> searchedIds, InfoTypes infoType, IInfoGridModel? infoGridModel, bool isUnchecking, bool isCheckingSearchResults) {
		// First throws if no table in TableOrderedList has this InfoType; nothing here catches it.
		var table = _tableMain.TableOrderedList.Where(x => x.InfoType == infoType).First();
		ShowSearchedResult(searchedIds, table, infoGridModel, isUnchecking, isCheckingSearchResults);
	}

	/// <summary>
	/// 検索サブウィンドウから検索結果を表示するイベント
	/// </summary>
	public void ShowSearchedResult(
		List<int> searchedIds,
		Table table,
		IInfoGridModel? infoGridModel,
		bool isUnchecking,
		bool isCheckingSearchResults
	) {
		// モーダルな MovingSelectorView が表示されているなら、そこに表示
		var movingSelectorView = Application.Current.Windows.OfType<MovingSelectorView>().FirstOrDefault();
		// Open selector dialogs are checked first, in a fixed order: moving, both-many-many, then
		// reference. A dialog is used only when its grid's Type equals the table's InfoType;
		// otherwise the search falls through.
		if (movingSelectorView is not null) {
			var movingInfoGridModel = (InfoGridModel)(movingSelectorView.GetViewModel().Model.ParentInfoGridModel);
			if (movingInfoGridModel.Type == table.InfoType) {
				//表示
				movingInfoGridModel.ShowListByIdsListWithUpdateTotals(searchedIds, false, false);
				return;
			}
		}

		// モーダルな BothManyManySelectorView が表示されているなら、そこに表示
		var bothManyManySelectorView = Application.Current.Windows.OfType<BothManyManySelectorView>().FirstOrDefault();
		if (bothManyManySelectorView is not null) {
			// The model is cast to the concrete InfoGridModel; a different implementation would
			// throw InvalidCastException here.
			var bothManyManyInfoGridModel = (InfoGridModel)bothManyManySelectorView.GetViewModel().Model.BothManyManyInfoGridModel;
			if (bothManyManyInfoGridModel.Type == table.InfoType) {
				//表示
				bothManyManyInfoGridModel.ShowListByIdsListWithUpdateTotals(searchedIds, false, false);
				return;
			}
		}

		// モーダルな ReferenceInfoSelectorView が表示されているなら、そこに表示
		var referenceInfoSelectorView = Application.Current.Windows.OfType<ReferenceInfoSelectorView>().FirstOrDefault();
		if (referenceInfoSelectorView is not null) {
			// The reference selector's grid is read from its BothManyManyInfoGridModel property.
			var referenceInfoGridModel = (InfoGridModel)referenceInfoSelectorView.GetViewModel().Model.BothManyManyInfoGridModel;
			if (referenceInfoGridModel.Type == table.InfoType) {
				//表示
				referenceInfoGridModel.ShowListByIdsListWithUpdateTotals(searchedIds, false, false);
				return;
			}
		}

		// 解放されていないメインウィンドウのリストを得る
		var mainViews = Application.Current.Windows.OfType<MainView>();
		// After the loop, mainView holds the last main window enumerated. That window receives the
		// new tab when nothing matched.
		MainView? mainView = null;
		foreach (var window1 in mainViews) {
			mainView = window1;
			foreach (TabItemEx tabItem in window1.MainViewTabablzControl.Items) {
				var tabItemExData = (TabItemExData)tabItem.Tag;
				// With a target grid given, only the tab showing that exact model is accepted; tab
				// types are not compared. If no tab holds it, the search falls through to a new
				// tab.
				if (infoGridModel is not null) {
					// 指定のタブに表示
					var infoGridModel2 = (InfoGridModel?)tabItem.MenuViewModel.GetInfoGridModel();
					// Tabs without a grid model, such as the Home and Calendar tabs, are skipped.
					if (infoGridModel2 is null || (InfoGridModel)tabItem.MenuViewModel.GetInfoGridModel() != infoGridModel) {
						continue;
					}
					// 表示
					infoGridModel2.ShowListByIdsListWithUpdateTotals(searchedIds, isUnchecking, isCheckingSearchResults);
					// On this path the window and tab get focus, but IsSelected is not set.
					window1.Focus();
					tabItem.Focus();
					return;
				} else {
					// テーブル名で探して、あったら、表示
					if (tabItemExData.Type == (int)table.InfoType) {
						var tabInfoGridModel = (InfoGridModel?)tabItem.MenuViewModel.GetInfoGridModel();
						if (tabInfoGridModel is not null) {
							// 表示
							tabInfoGridModel.ShowListByIdsListWithUpdateTotals(searchedIds, isUnchecking, isCheckingSearchResults);
							window1.Focus();
							tabItem.Focus();
							tabItem.IsSelected = true;
							return;
						}
					}
				}
			}
		}

		// どこにもないなら新たなタブに表示
		if (mainView is null) {
			return;
		}
		// ShowInfoGridTable adds the tab and fills it with the ids, catching its own errors. The
		// last item in Items is then selected as the new tab.
		Instance.ShowInfoGridTable(table, mainView, mainView.Tag.ToString() ?? "", searchedIds);
		int count2 = mainView.MainViewTabablzControl.Items.Count;
		((TabItemEx)mainView.MainViewTabablzControl.Items[count2 - 1]).IsSelected = true;
	}
	#endregion


	#region bulk update view

	/// <summary>
	/// 一括更新ビューの表示
	/// </summary>
	public void ShowBulkUpdateView(IInfoGridModel infoGridModel) {
		// Bulk update windows are not limited in number.
		var view = new BulkUpdateView(new BulkUpdateViewModel(new BulkUpdateMain(infoGridModel)));
		view.Show();
	}

	#endregion

	#region script update view
	public void ShowScriptUpdateView(IInfoGridModel infoGridModel) {
		// Script update windows are not limited in number either.
		var view = new ScriptUpdateView(new ScriptUpdateViewModel(new ScriptUpdateMain(infoGridModel)));
		view.Show();
	}

	#endregion

	#region report view

	/// <summary>
	/// 帳票作成ビューの表示
	/// </summary>
	public void ShowReportView(IInfoGridModel infoGridModel) {
		// The previous report window is closed before a new one is built, unless the user setting
		// allows several at once.
		CloseReportView();
		var view = new ReportView(new ReportViewModel(new ReportMain(infoGridModel)));
		view.Show();
	}

	/// <summary>
	/// アイテム詳細からの帳票作成ビューの表示
	/// </summary>
	public void ShowReportView(InfoInterface info, Table table) {
		CloseReportView();
		// Same as above, but the report starts from a single entity and its table instead of a
		// grid.
		var view = new ReportView(new ReportViewModel(new ReportMain(info, table)));
		view.Show();
	}

	private void CloseReportView() {
		// When multiple report views are allowed, nothing is closed. Otherwise only the first open
		// ReportView found is closed.
		if (_userSettingMain.UserSetting.IsEnabledMultipleReportView) return;
		(Application.Current.Windows.OfType<ReportView>().FirstOrDefault())?.Close();
	}

	#endregion

	#region selector

	/// <summary>
	/// 両方が多対多関係で選択できる画面を表示する
	/// フィールドから挿入する
	/// </summary>
	public void ShowSelectView(
		Table table,
		InfoInterface infoAZ,
		int tableId,
		IInfoGridModel infoGridModel,
		ICombinationMain? combinationMain,
		RelationTypesForAddChild relationTypesForAddChild,
		AddChildInfoProperty addChildInfoProperty
	) {
		// Modal. While it is open, ShowSearchedResult sends matching search results into its grid.
		BothManyManySelectorView selectorView = new(new BothManyManySelectorViewModel(new BothManyManySelectorMain(table, infoAZ, tableId, infoGridModel, combinationMain, relationTypesForAddChild, addChildInfoProperty)));
		selectorView.ShowDialog();
	}

	/// <summary>
	/// 分類選択画面の表示
	/// RelationControlのボタンから呼び出す
	/// </summary>
	/// <param name="info"></param>
	/// <param name="displayTermId"></param>
	/// <param name="context"></param>
	public void ShowCategorySelectorView(InfoInterface info, int displayTermId, PrisarixEntities context) {
		// The model is built before any view. If it reports no success, no dialog is shown.
		var main = new CategorySelectorMain(info, displayTermId, context);
		if (!main.IsSuccess) {
			return;
		}
		CategorySelectorView cView = new CategorySelectorView(new CategorySelectorViewModel(main));
		cView.ShowDialog();
	}

	/// <summary>
	/// エンティティを移動する画面を表示する
	/// </summary>
	public void ShowMovingSelectorView(InfoInterface infoAZ, int tableId, ICombinationMain combinationMain) {
		// Modal, and likewise the first target ShowSearchedResult checks.
		var movingSelector = new MovingSelectorView(new MovingSelectorViewModel(new MovingSelectorMain(infoAZ, tableId, combinationMain)));
		movingSelector.ShowDialog();
	}

	/// <summary>
	/// 参照情報を選択する画面の表示
	/// フィールドから挿入する
	/// </summary>
	public void ShowReferenceInfoSelectorView(InfoInterface infoAZ, int tableId, IInfoGridModel infoGridModel, ICombinationMain? combinationMain) {
		// Modal, and a target for search results whose type matches its grid.
		ReferenceInfoSelectorView selectorView = new(new ReferenceInfoSelectorViewModel(new ReferenceInfoSelectorMain(infoAZ, tableId, infoGridModel, combinationMain)));
		selectorView.ShowDialog();
	}

	#endregion

	#region account config
	/// <summary>
	/// 認証情報を設定するログインビューを表示する
	/// </summary>
	public void ShowLoginView() {
		// Modal, so the caller resumes only after the login dialog closes.
		LoginView view = new(new LoginViewModel(new LoginMain()));
		view.ShowDialog();
	}
	#endregion

	#region license
	/// <summary>
	/// ライセンスビューの表示
	/// </summary>
	public void ShowLicenseView() {
		// Modal license dialog. The false argument is passed straight to LicenseMain.
		LicenseView view = new(new LicenseViewModel(new LicenseMain(false)));
		view.ShowDialog();
	}
	#endregion

	#region 集計

	/// <summary>
	/// Cached window. It is replaced whenever it is null or not loaded, which includes after it has
	/// been closed, since WPF cannot show a closed window again.
	/// </summary>
	private AllocationView? allocationMainViewInstance = null;

	public AllocationView AllocationMainViewInstance {
		get {
			// A window created but not yet shown also reports IsLoaded false, so each read before
			// it is shown builds a fresh one.
			if (allocationMainViewInstance is null || !allocationMainViewInstance.IsLoaded) {
				var model = new AllocationViewModel(new AllocationMain());
				allocationMainViewInstance = new AllocationView(model);
			}
			return allocationMainViewInstance;
		}
	}

	/// <summary>
	/// 集計画面の表示
	/// </summary>
	public void ShowImportView() {
		// The property is read once: a window just shown is not loaded until the dispatcher
		// runs, so a second read would make another window for Activate.
		var view = AllocationMainViewInstance;
		// Show followed by Activate brings an existing window to the front instead of opening a
		// duplicate.
		view.Show();
		view.Activate();
	}

	#endregion

	#region テキスト分析
	private TextParseView? textParseViewInstance = null;
	/// <summary>
	/// Same lazy, rebuild-after-close caching as AllocationMainViewInstance, applied to the text
	/// parse window.
	/// </summary>
	public TextParseView TextParseViewInstance {
		get {
			if (textParseViewInstance is null || !textParseViewInstance.IsLoaded) {
				var model = new TextParseViewModel(new TextParseMain());
				textParseViewInstance = new TextParseView(model);
			}
			return textParseViewInstance;
		}
	}

	/// <summary>
	/// テキスト分析画面の表示
	/// </summary>
	public void ShowTextParseView() {
		// Read once for the same reason as in ShowImportView, so Show and Activate act on the same
		// window.
		var view = TextParseViewInstance;
		view.Show();
		view.Activate();
	}
	#endregion

	#region designed export view
	public void DesignedExportView() {
		// Opens the export designer with no grid or ids; each call opens another window.
		DesignedExportView view = new(new DesignedExportViewModel(new DesignedExportMain()));
		view.Show();
	}

	public void DesignedExportView(IInfoGridModel infoGridModel, List<int> baseIds) {
		// Opens the designer for the given grid and base ids; no open-window check.
		DesignedExportView view = new(new DesignedExportViewModel(new DesignedExportMain(infoGridModel, baseIds)));
		view.Show();
	}
	#endregion
}

/// <summary>
/// Not a singleton. Each instance resolves its own ViewUtils reference when constructed.
/// </summary>
public class ViewController2 : IViewController2 {
	private readonly ViewUtils _viewUtils = DryIoc.Resolver.Resolve<ViewUtils>(ContainerLocator.Container);

	#region サーバー設定ビュー
	/// <summary>
	/// サーバー設定画面の表示
	/// </summary>
	/// <param name="message"></param>
	public void ShowServerConfig((string forTestText, string startMessage, string htmlPath) message) {
		// Returns if the server settings window is already open. Otherwise it blocks in a modal
		// dialog, passing the message tuple and a new SetupDatabase to the model.
		if (_viewUtils.IsShownWindow(typeof(ServerConfigView))) return;
		var view = new ServerConfigView(new ServerConfigViewModel(new ServerConfigMain(new SetupDatabase(), message)));
		view.ShowDialog();
	}
	#endregion
}

#endregion
