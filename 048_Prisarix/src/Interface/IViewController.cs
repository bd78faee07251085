using Prisarix.Core.Entity;
using Prisarix.Core.Interface;

using System.Collections.Generic;

namespace Prisarix.Interface
{
    /// <summary>
    /// Opens the app's views and windows. The Show methods open something, while the Instance
    /// properties expose a window object.
    /// </summary>
    public interface IViewController
    {

        #region MainView
        /// <summary>
        /// ブランクビューを表示
        /// </summary>
        /// <param name="mainView"></param>
        void ShowBlankView(MainView mainView);

        /// <summary>
        /// カレンダービューを表示
        /// </summary>
        /// <param name="mainView"></param>
        void ShowCalendarView(MainView mainView);
        /// <summary>
        /// インフォグリッドテーブルを表示
        /// </summary>
        /// <param name="table"></param>
        /// <param name="mainView"></param>
        /// <param name="ownerWindowGuid"></param>
        void ShowInfoGridTable(Table table, MainView mainView, string ownerWindowGuid);

        /// <summary>
        /// Same as the overload above, with an extra list of ids.
        /// </summary>
        void ShowInfoGridTable(Table table, MainView mainView, string ownerWindowGuid, List<int> ids);

        /// <summary>
        /// 　表示設定ウィンドウを表示
        /// </summary>
        void ShowDisplaySetConfigView();


        #region 横断検索
        /// <summary>
        /// Takes both the grid model and a display set id. The two overloads below each take only
        /// one of them.
        /// </summary>
        void ShowDisplayTermView(IInfoGridModel infoGridModel, int displaySetId);


        /// <summary>
        ///  表示項目を表示
        /// </summary>
        /// <param name="displaySetId"></param>
        void ShowDisplayTermView(int displaySetId);

        /// <summary>
        ///  表示項目を表示
        /// </summary>
        /// <param name="infoGridModel"></param>
        void ShowDisplayTermView(IInfoGridModel infoGridModel);


        #endregion
        /// <summary>
        /// 一般設定ビューを表示
        /// </summary>
        void ShowGeneralConfig();


        #endregion

        #region WorkSpaceView
        /// <summary>
        /// テーブル名一覧を表示
        /// </summary>
        void ExeShowTableList();

        /// <summary>
        /// ワークスペースのテーブル設定を表示
        /// </summary>
        /// <param name="table"></param>
        void ShowTableConfig(Table table);

        /// <summary>
        /// ワークスペースの横断検索設定を表示
        /// </summary>
        /// <param name="infoGridModel"></param>
        void ShowTotalConfig(IInfoGridModel infoGridModel);

        /// <summary>
        /// ワークスペースのカテゴリ設定を表示
        /// </summary>
        void ShowCategoryConfig();

        /// <summary>
        /// ワークスペースの口座設定を表示
        /// </summary>
        void ShowAccountConfig();

        /// <summary>
        /// ワークスペースのカレンダー設定を表示
        /// </summary>
        void ShowCalendarConfig();

        /// <summary>
        /// ワークスペースの期設定を表示
        /// </summary>
        void ShowPeriodConfig();

        /// <summary>
        /// ワークスペースのタブアイテム設定を表示
        /// </summary>
        void ShowTabItemConfig();
        #endregion

        #region SubWindow
        /// <summary>
        /// 組合せウィンドウを表示
        /// </summary>
        /// <param name="infoAZ"></param>
        /// <param name="infoGridModel"></param>
        /// <param name="ownerGuid"></param>
        void ShowComb(InfoInterface infoAZ, IInfoGridModel infoGridModel, string ownerGuid = "");

        /// <summary>
        /// 子情報を作成するための詳細ビューを表示
        /// </summary>
        /// <param name="infoGridModel"></param>
        /// <param name="table"></param>
        InfoInterface ShowDetailForAddChildren(IInfoGridModel infoGridModel, Table table);

        /// <summary>
        /// 組合せウィンドウを表示
        /// </summary>
        /// <param name="baseId"></param>
        /// <param name="tableId"></param>
        /// <param name="historyMain"></param>
        ICombinationMain ShowComb(int baseId, int tableId, InterfaceLibrary.IHistoryMain historyMain = null);

        #endregion

        #region Search
        void ShowSearchView();
        /// <summary>
        /// isUnchecking and isCheckingSearchResults are separate flags, so callers pass both.
        /// </summary>
        void ShowSearchedResult(List<int> searchedIds, Table table, IInfoGridModel infoGridModel, bool isUnchecking, bool isCheckingSearchResults);
        #endregion

        #region BulkUpdate
        /// <summary>
        /// 一括更新ウィンドウを表示
        /// </summary>
        /// <param name="infoGridModel"></param>
        void ShowBulkUpdateView(IInfoGridModel infoGridModel);
        #endregion

        #region ScriptUpdate
        void ShowScriptUpdateView(IInfoGridModel infoGridModel);
        #endregion
        #region Report
        /// <summary>
        /// レポートウィンドウを表示
        /// </summary>
        /// <param name="infoGridModel"></param>
        void ShowReportView(IInfoGridModel infoGridModel);

        #endregion

        #region InfoGridOnTabItemSubWindow
        /// <summary>
        /// 選択ウィンドウを表示
        /// </summary>
        /// <param name="table"></param>
        /// <param name="infoAZ"></param>
        /// <param name="tableId"></param>
        /// <param name="infoGridModel"></param>
        /// <param name="combinationMain"></param>
        /// <param name="relationTypesForAddChild"></param>
        /// <param name="addChildInfoProperty"></param>
        void ShowSelectView(Table table, InfoInterface infoAZ, int tableId, IInfoGridModel infoGridModel, ICombinationMain combinationMain, SubWindow.RelationTypesForAddChild relationTypesForAddChild, SubWindow.AddChildInfoProperty addChildInfoProperty);

        /// <summary>
        /// カテゴリセレクタウィンドウを表示
        /// </summary>
        /// <param name="info"></param>
        /// <param name="displayTermId"></param>
        /// <param name="context"></param>
        void ShowCategorySelectorView(InfoInterface info, int displayTermId, Core.PrisarixEntities context);

        /// <summary>
        /// 移動先テーブルビューを表示
        /// </summary>
        /// <param name="infoAZ"></param>
        /// <param name="tableId"></param>
        void ShowMovingSelectorView(InfoInterface infoAZ, int tableId, ICombinationMain combinationMain);

        /// <summary>
        /// 横断検索参照ビューを表示
        /// </summary>
        /// <param name="infoAZ"></param>
        /// <param name="tableId"></param>
        /// <param name="infoGridModel"></param>
        void ShowReferenceInfoSelectorView(InfoInterface infoAZ, int tableId, IInfoGridModel infoGridModel, ICombinationMain combinationMain);

        #endregion

        #region Application
        /// <summary>
        /// ログインウィンドウを表示
        /// </summary>
        void ShowLoginView();
        /// <summary>
        /// ライセンスウィンドウを表示
        /// </summary>
        void ShowLicenseView();

        /// <summary>
        /// Exposes the window instance itself rather than opening it.
        /// </summary>
        Import.Allocation.AllocationView AllocationMainViewInstance { get; }

        #endregion

        #region Import
        /// <summary>
        /// インポートウィンドウを表示
        /// </summary>
        void ShowImportView();

        /// <summary>
        /// Exposes the window instance. ShowTextParseView is the method that opens it.
        /// </summary>
        Import.TextParse.TextParseView TextParseViewInstance { get; }
        /// <summary>
        /// インポートウィンドウを表示
        /// </summary>
        void ShowTextParseView();
        #endregion

        #region Export
        /// <summary>
        /// Parameterless overload. The one below takes a grid model and base ids.
        /// </summary>
        void DesignedExportView();
        /// <summary>
        /// エクスポートウィンドウを表示
        /// </summary>
        void DesignedExportView(IInfoGridModel infoGridModel, List<int> baseIds);
        #endregion

    }
}
