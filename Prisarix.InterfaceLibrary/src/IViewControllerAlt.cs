/*
 * Declares the calls by which the search, calendar and history screens hand their results back to
 * the main screen.
 */
using System.Collections.Generic;
using Prisarix.Core;
using Prisarix.Core.Interface;

namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// 検索・カレンダー・履歴の画面から、メインの画面を呼び出すためのインターフェース
    /// </summary>
    public interface IViewControllerAlt
    {
        /// <summary>
        /// infoGridModel is nullable, so a caller may pass no grid model.
        /// </summary>
        void ShowSearchedResult(List<int> searchedIds, InfoTypes infoType, IInfoGridModel? infoGridModel, bool isUnchecking, bool isCheckingSearchResults);
        /// <summary>
        /// The history variant also passes the IHistoryMain it comes from, which the calendar
        /// variant below does not.
        /// </summary>
        void ShowCombOnBaseIdFromHistory(int baseId, int tableId, IHistoryMain historyMain);
        void ShowCombOnBaseIdFromCalendar(int baseId, int tableId);
    }
}
