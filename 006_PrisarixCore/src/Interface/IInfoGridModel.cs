/*
 * Contract for a grid of records of one InfoTypes kind: it returns base ids or records, either all
 * of them after the table filter, ordered by the order property, or only the checked ones. It also
 * offers reload, save and removal. Callers can inject actions for column generation and cursor
 * placement, and can reach the owning ICombinationMain.
 */
using System;
using System.Collections.Generic;
using Prisarix.Core.Entity;

namespace Prisarix.Core.Interface {
    public interface IInfoGridModel {
        InfoTypes Type { get; }
        Table Table { get; }
        int DisplaySetId { get; }
        List<int> GetAllItemBaseIdsWithTableFilterAndOrderByOrderProperty();
        List<int> GetCheckedBaseIds();
        List<int> GetCheckedItemBaseIdsOrderByOrderProperty();
        List<InfoInterface> GetCheckedItemInfoInterface();
        List<InfoInterface> GetAllItemWithTableFilterAndOrderByOrderProperty();
        void Reload();
        Action GenerateColumnsAction { get; set; }
        Action<int, string> SetCursor { get; set; }
        string ShowChildOnCheckRelatedTitles { get; set; }
        string ShowParentOnCheckRelatedTitles { get; set; }
        string AddChildrenOnCheckRelatedTitles { get; set; }
        ICombinationMain CombinationMain { get; }
        string OwnerWindowGuid { get; }
        /// <summary>
        /// All three parameters are optional, so a bare Save() is a valid call.
        /// </summary>
        void Save(bool isThrow = false, InfoInterface addedInfo = null, bool isFromCombinationSave = false);
        void ReloadOneItemAndRefresh(InfoInterface item);
        void Remove();
        void RemoveRowFromInfosList(List<int> checkedItemsIds);
        List<int> GetChekBaseManyIds();
        bool IsDisposed { get; }
    }
}
