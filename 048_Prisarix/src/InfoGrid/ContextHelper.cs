/*
 * Wraps an EntityHelper built for one table, info type and Entity Framework context, and exposes
 * its queries and checked-item state to the info grid. Most members forward straight to it. The
 * class itself adds counting and paging over the current query, and routines that mark rows for
 * deletion or unlinking. Those routines pick one of the A–Z entity sets by Type. None of these
 * routines calls SaveChanges, so every removal stays pending in the change tracker until the
 * context is saved. The constructor initialises CurrentQueryAZ before any query member can run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ContextHelper;
using Prisarix.Core.Entity;
using Prisarix.Utilities;
using Microsoft.EntityFrameworkCore;

namespace Prisarix.InfoGrid;

/// <summary>
/// One instance serves one grid: _entityHelper is assigned only in the constructor, so the table,
/// type and context passed in stay fixed for the instance's lifetime.
/// </summary>
public class ContextHelper
{

    #region プロパティ

    /// <summary>
    /// Holds the query, check-state and reload logic; nearly every public member here forwards to
    /// it without adding behaviour.
    /// </summary>
    private EntityHelper _entityHelper;

    /// <summary>
    /// The query GetQueryResult pages over; it is refreshed from CurrentQueryAZ on each call when
    /// that is non-null, otherwise the value left from an earlier call is used.
    /// </summary>
    private IQueryable<InfoInterface> queryAZ;

    /// <summary>
    /// Table, Type and Context are read through EntityHelper on each access rather than stored
    /// here.
    /// </summary>
    public Table Table => _entityHelper.Table;

    public InfoTypes Type => _entityHelper.Type;

    /// <summary>
    /// The same context instance EntityHelper uses, so rows marked for removal through it here and
    /// changes made by EntityHelper share one change tracker.
    /// </summary>
    public PrisarixEntities Context => _entityHelper.Context;

    #endregion

    #region ctor

    /// <summary>
    /// EntityHelper must be built first because the following initialisation delegates to it; after
    /// this, CurrentQueryAZ has been set up by EntityHelper before any query member can be called.
    /// </summary>
    public ContextHelper(Table table, InfoTypes type, PrisarixEntities context)
    {
        this._entityHelper = new (table, type, context);
        InitilizeCurrentQueryAZ();
    }

    #endregion

    #region メソッド
    /// <summary>
    /// DBからすべてListを取得する
    /// </summary>
    /// <returns>InfoInterface型のList</returns>
    private IQueryable<InfoInterface> GetQueryableBase()
    {
        return _entityHelper.GetQueryableBase();
    }

    /// <summary>
    /// フィルタを適用したIQueryableを返す
    /// </summary>
    /// <returns></returns>
    private IQueryable<InfoInterface> GetQueryableBaseWithFilter()
    {
        return _entityHelper.GetQueryableBaseWithFilter();
    }


    /// <summary>
    /// ローカルから取得
    /// </summary>
    /// <returns></returns>
    private IEnumerable<InfoInterface> GetEnumerableBaseLocal()
    {
        return _entityHelper.GetEnumerableBaseLocal();
    }

    /// <summary>
    /// ローカルから全件数取得
    /// </summary>
    /// <returns></returns>
    public int GetAllItemsCount()
    {
        return _entityHelper.GetAllItemsCount();
    }

    /// <summary>
    /// The checked-state members from here on pass straight through to EntityHelper; ContextHelper
    /// keeps no copy of the check state and adds no filtering of its own.
    /// </summary>
    public int GetCheckedItemsCount()
    {
        return _entityHelper.GetCheckedItemsCount();
    }

    public List<int> GetCheckedItemIds()
    {
        return _entityHelper.GetCheckedItemIds();
    }

    public List<int> GetCheckedItemBaseIds()
    {
        return _entityHelper.GetCheckedItemBaseIds();
    }

    public List<int> GetCheckedItemBaseManyIds()
    {
        return _entityHelper.GetCheckedItemBaseManyIds();
    }

    public List<int> GetCheckedItemBaseIdsOrderByOrderProperty()
    {
        return _entityHelper.GetCheckedItemBaseIdsOrderByOrderProperty();
    }

    public List<int> GetUnCheckedItemIDs()
    {
        return _entityHelper.GetUnCheckedItemIDs();
    }

    public void SetCheckedItemIds(List<int> ids)
    {
        _entityHelper.SetCheckedItemIds(ids);
    }

    public void UnCheckedAllItems()
    {
        _entityHelper.UnCheckedAllItems();
    }

    public List<InfoInterface> GetCheckedItemInfoInterface()
    {
        return _entityHelper.GetCheckedItemInfoInterface();
    }

    public List<InfoInterface> GetItemOnIds(List<int> ids)
    {
        return _entityHelper.GetItemOnIds(ids);
    }

    /// <summary>
    /// Query Function: アイテムを再取得する
    /// </summary>
    /// <param name="item"></param>
    public void ReloadContextItem(InfoInterface item)
    {
        _entityHelper.ReloadContextItem(item);
    }

    public List<InfoInterface> GetAllItemWithTableFilterAndOrderByOrderProperty()
    {
        return _entityHelper.GetAllItemWithTableFilterAndOrderByOrderProperty();
    }

    public List<int> GetAllItemBaseIdsWithTableFilterAndOrderByOrderProperty()
    {
        return _entityHelper.GetAllItemBaseIdsWithTableFilterAndOrderByOrderProperty();
    }

    /// <summary>
    /// Not cached: each read asks EntityHelper, so GetQueryCount and GetQueryResult work on
    /// whatever query it holds at the moment they run.
    /// </summary>
    public IQueryable<InfoInterface> CurrentQueryAZ => _entityHelper.CurrentQueryAZ;

    /// <summary>
    /// Private and called only from the constructor; after construction the public members that act
    /// on the current query are ResetCurrentQuery and SetCurrentQueryOnIdsWithTableFilter.
    /// </summary>
    private void InitilizeCurrentQueryAZ() => _entityHelper.InitilizeCurrentQueryAZ();
    public void ResetCurrentQuery()=> _entityHelper.ResetCurrentQuery()  ;

    public void SetCurrentQueryOnIdsWithTableFilter(List<int> ids)
    {
        _entityHelper.SetCurrentQueryOnIdsWithTableFilter(ids);
    }


    /// <summary>
    /// Both years are forwarded unchanged; no check of minYear against maxYear is made here.
    /// </summary>
    public List<int> SelectedPeriod(int minYear, int maxYear)
    {
        return _entityHelper.SelectedPeriod(minYear, maxYear);
    }

    public List<int> SelectedUnsetPeriod()
    {
        return _entityHelper.SelectedUnsetPeriod();
    }

    #endregion

    #region クエリ

    /// <summary>
    /// Total row count of the current query, independent of paging; Count executes the query at
    /// call time, so the figure reflects the data when called rather than when the query was built.
    /// </summary>
    public int GetQueryCount()
    {
        // Gives a named error in place of the ArgumentNullException that Count would raise on a
        // null source.
        if (CurrentQueryAZ == null)
        {
            throw new NullReferenceException("CurrentQueryAZがnullです。");
        }

        return CurrentQueryAZ.Count();
    }

    /// <summary>
    /// Returns one page of the current query as entities: ContextHelper2 builds the ordered page
    /// query from pagination, pageIndex and table, ToList materialises it, and each item's
    /// Base.Table is then set to the table argument on the loaded objects.
    /// </summary>
    public List<InfoInterface> GetQueryResult(MyEFPagination pagination, int pageIndex, Table table)
    {
        var entityList = new List<InfoInterface>();

        // queryAZ keeps the last non-null current query, so a null CurrentQueryAZ makes this call
        // reuse the previous one.
        if (CurrentQueryAZ != null)
        {
            queryAZ = CurrentQueryAZ;
        }


        // ToList runs the query here, so the returned list does not change if CurrentQueryAZ is
        // replaced later.
        entityList = ContextHelper2.GetQueryableOrderByInfoInterface(pagination, pageIndex, queryAZ, table)
            .ToList();


        var displaySet = TermMain.Instance.DisplaySetDict[table.GridDisplaySetId];
        
        // TypesのおおもとのデータはTable情報を持たないので、ここで補完しておく

        entityList.ForEach(e => e.Base.Table = table);
        

        return entityList;
    }

    #endregion

    #region 未使用メソッド
    public List<InfoInterface> GetUnCheckedItems()
    {
        return null;
    }



    /// <summary>
    /// Main Function: 削除用のListを作りつつWindowを開く
    /// </summary>
    /// <param name="ListIds"></param>
    public bool Remove_GetList_DELETE2(List<int> ListIds)
    {
        // Base rows of the items listed in ListIds, loaded through the entity set for Type; these
        // Base rows, not the Info rows, are what the final RemoveRange deletes.
        List<Base> bases = null;
        // The cases differ only in the entity set queried; ListIds.Contains becomes an IN filter
        // on Id, so an empty ListIds yields an empty bases list, no children, and just the plain
        // confirmation.
        switch (Type)
        {

            case InfoTypes.A:
                bases = Context.InfoAs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.B:
                bases = Context.InfoBs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.C:
                bases = Context.InfoCs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.D:
                bases = Context.InfoDs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.E:
                bases = Context.InfoEs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.F:
                bases = Context.InfoFs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.G:
                bases = Context.InfoGs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.H:
                bases = Context.InfoHs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.I:
                bases = Context.InfoIs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.J:
                bases = Context.InfoJs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.K:
                bases = Context.InfoKs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.L:
                bases = Context.InfoLs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.M:
                bases = Context.InfoMs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.N:
                bases = Context.InfoNs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.O:
                bases = Context.InfoOs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.P:
                bases = Context.InfoPs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.Q:
                bases = Context.InfoQs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.R:
                bases = Context.InfoRs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.S:
                bases = Context.InfoSs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.T:
                bases = Context.InfoTs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.U:
                bases = Context.InfoUs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.V:
                bases = Context.InfoVs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.W:
                bases = Context.InfoWs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.X:
                bases = Context.InfoXs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.Y:
                bases = Context.InfoYs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            case InfoTypes.Z:
                bases = Context.InfoZs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                break;

            // Any Type outside A–Z stops the method before a dialog is shown or anything is
            // marked.
            default:
                throw new InvalidOperationException();
        }

        // Example: Type B with ListIds [5, 7] loads two Base rows, say Ids 40 and 41, giving
        // removeBasesIds [40, 41].
        var removeBasesIds = bases.Select(x => x.Id).ToList();

        // Children are looked up in all 26 entity sets whatever the Type: a row counts when its
        // BaseOneId or BaseManyId is in removeBasesIds, e.g. an InfoD with BaseOneId 40. The null
        // checks guard the int casts, and a row matching both columns is still listed once.
        var infoAsToRemove = Context.InfoAs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoBsToRemove = Context.InfoBs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoCsToRemove = Context.InfoCs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoDsToRemove = Context.InfoDs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoEsToRemove = Context.InfoEs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoFsToRemove = Context.InfoFs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoGsToRemove = Context.InfoGs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoHsToRemove = Context.InfoHs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoIsToRemove = Context.InfoIs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoJsToRemove = Context.InfoJs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoKsToRemove = Context.InfoKs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoLsToRemove = Context.InfoLs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoMsToRemove = Context.InfoMs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoNsToRemove = Context.InfoNs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoOsToRemove = Context.InfoOs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoPsToRemove = Context.InfoPs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoQsToRemove = Context.InfoQs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoRsToRemove = Context.InfoRs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoSsToRemove = Context.InfoSs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoTsToRemove = Context.InfoTs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoUsToRemove = Context.InfoUs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoVsToRemove = Context.InfoVs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoWsToRemove = Context.InfoWs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoXsToRemove = Context.InfoXs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoYsToRemove = Context.InfoYs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();
        var infoZsToRemove = Context.InfoZs.Where(x => (x.BaseOneId != null && removeBasesIds.Contains((int)x.BaseOneId)) || (x.BaseManyId != null && removeBasesIds.Contains((int)x.BaseManyId))).ToList();


        //****************ここから下は共通処理

        var removeChildCount =
            infoAsToRemove.Count +
            infoBsToRemove.Count +
            infoCsToRemove.Count +
            infoDsToRemove.Count +
            infoEsToRemove.Count +
            infoFsToRemove.Count +
            infoGsToRemove.Count +
            infoHsToRemove.Count +
            infoIsToRemove.Count +
            infoJsToRemove.Count +
            infoKsToRemove.Count +
            infoLsToRemove.Count +
            infoMsToRemove.Count +
            infoNsToRemove.Count +
            infoOsToRemove.Count +
            infoPsToRemove.Count +
            infoQsToRemove.Count +
            infoRsToRemove.Count +
            infoSsToRemove.Count +
            infoTsToRemove.Count +
            infoUsToRemove.Count +
            infoVsToRemove.Count +
            infoWsToRemove.Count +
            infoXsToRemove.Count +
            infoYsToRemove.Count +
            infoZsToRemove.Count;


        // With no children a plain OK/Cancel confirmation suffices; any result other than OK
        // returns false with nothing marked.
        if (removeChildCount == 0)
        {
            if (Utilities.MessageEx.ShowQuestionOKCancelDialog("削除しますか？") != MessageBoxResult.OK)
                return false;
        }
        else
        {
            // Children exist, so the user chooses: Yes marks children and bases, No marks only the
            // bases, Cancel aborts. The message shows removeChildCount, e.g. 3 when three rows
            // point at Base 40 or 41.
            var msg = new MessageBoxEx("", "", "", MessageBoxButton.YesNoCancel, MessageBoxImage.Question, null)
            {
                YesCaption = "子の記録も削除",
                NoCaption = "この記録だけ削除",
                CancelCaption = "キャンセル",
                Button = MessageBoxButton.YesNoCancel,
                Message = $"子の記録が{removeChildCount}件があります。子の記録も削除しますか？"
            };

            // ShowDialog blocks until the box is closed; Result is read only afterwards.
            msg.ShowDialog();

            // Cancel returns before any RemoveRange, leaving the change tracker untouched.
            if (msg.Result == MessageBoxResult.Cancel)
                return false;


            // Children are marked only on Yes; on No the loaded child lists are dropped and those
            // rows stay in the context unchanged.
            if (msg.Result == MessageBoxResult.Yes)
            {
                Context.InfoAs.RemoveRange(infoAsToRemove);
                Context.InfoBs.RemoveRange(infoBsToRemove);
                Context.InfoCs.RemoveRange(infoCsToRemove);
                Context.InfoDs.RemoveRange(infoDsToRemove);
                Context.InfoEs.RemoveRange(infoEsToRemove);
                Context.InfoFs.RemoveRange(infoFsToRemove);
                Context.InfoGs.RemoveRange(infoGsToRemove);
                Context.InfoHs.RemoveRange(infoHsToRemove);
                Context.InfoIs.RemoveRange(infoIsToRemove);
                Context.InfoJs.RemoveRange(infoJsToRemove);
                Context.InfoKs.RemoveRange(infoKsToRemove);
                Context.InfoLs.RemoveRange(infoLsToRemove);
                Context.InfoMs.RemoveRange(infoMsToRemove);
                Context.InfoNs.RemoveRange(infoNsToRemove);
                Context.InfoOs.RemoveRange(infoOsToRemove);
                Context.InfoPs.RemoveRange(infoPsToRemove);
                Context.InfoQs.RemoveRange(infoQsToRemove);
                Context.InfoRs.RemoveRange(infoRsToRemove);
                Context.InfoSs.RemoveRange(infoSsToRemove);
                Context.InfoTs.RemoveRange(infoTsToRemove);
                Context.InfoUs.RemoveRange(infoUsToRemove);
                Context.InfoVs.RemoveRange(infoVsToRemove);
                Context.InfoWs.RemoveRange(infoWsToRemove);
                Context.InfoXs.RemoveRange(infoXsToRemove);
                Context.InfoYs.RemoveRange(infoYsToRemove);
                Context.InfoZs.RemoveRange(infoZsToRemove);
            }
        }

        // Reached on OK, Yes and No. RemoveRange only marks the bases Deleted in the change
        // tracker; nothing is written until SaveChanges runs on the context, which this method
        // does not call.
        Context.Bases.RemoveRange(bases);

        // true means the user confirmed and removals were marked, not that they were saved.
        return true;
    }


    /// <summary>
    /// Unlinks checked items from one parent: it collects the BaseBase link rows joining each
    /// checked item's Base to parentBaseId, marks them for removal, leaves items and bases in
    /// place, and returns the checked item Ids.
    /// </summary>
    public List<int> ReleaseManyManyItem(int parentBaseId)
    {
        var ListIds = new List<int>();

        List<BaseBase> removeBaseBases = null;

        // Only types A, B and C are handled; for any other Type ListIds stays empty,
        // removeBaseBases stays null and nothing is marked.
        switch (Type)
        {
            case InfoTypes.A:
                // Check is read from Local, so only entities already tracked by the context count;
                // checked rows never loaded into it are ignored.
                var checkA = Context.InfoAs.Local.Where(x => x.Check);
                ListIds = checkA.Select(x => x.Id).ToList();
                // Example: parentBaseId 10, checked InfoA Ids [3, 4] whose bases have right-side
                // links with BaseLId 10 and 12; only the links with BaseLId 10 are collected.
                removeBaseBases = Context.InfoAs.Include(x => x.Base.BaseBaseRights).Where(x => ListIds.Contains(x.Id)).SelectMany(x => x.Base.BaseBaseRights).Where(b => b.BaseLId == parentBaseId).ToList();
                break;
            case InfoTypes.B:
                var checkB = Context.InfoBs.Local.Where(x => x.Check);
                ListIds = checkB.Select(x => x.Id).ToList();
                removeBaseBases = Context.InfoBs.Include(x => x.Base.BaseBaseRights).Where(x => ListIds.Contains(x.Id)).SelectMany(x => x.Base.BaseBaseRights).Where(b => b.BaseLId == parentBaseId).ToList();
                break;
            case InfoTypes.C:
                var checkC = Context.InfoCs.Local.Where(x => x.Check);
                ListIds = checkC.Select(x => x.Id).ToList();
                removeBaseBases = Context.InfoCs.Include(x => x.Base.BaseBaseRights).Where(x => ListIds.Contains(x.Id)).SelectMany(x => x.Base.BaseBaseRights).Where(b => b.BaseLId == parentBaseId).ToList();
                break;
        }


        // The null guard covers the unhandled types; as elsewhere RemoveRange only marks rows
        // Deleted until the context is saved.
        if (removeBaseBases != null)
            Context.BaseBases.RemoveRange(removeBaseBases);

        // Returned even when no link matched, so for types A–C the caller gets every checked Id.
        return ListIds;
    }


    /// <summary>
    /// Main Function: 削除用のListを作る
    /// </summary>
    public List<int> Remove_GetList_DELETE()
    {
        // Marks the Base of every checked item for deletion and returns the checked item Ids; any
        // Type other than A and B returns an empty list and marks nothing.
        var ListIds = new List<int>();

        InfoTypes type = Type;

        switch (type)
        {
            case InfoTypes.A:
                // checkA is a deferred filter over Local, so it is evaluated twice: once for the
                // Id list and again by the foreach.
                var checkA = Context.InfoAs.Local.Where(x => x.Check);
                ListIds = checkA.Select(x => x.Id).ToList();
                foreach (InfoA item in checkA)
                {
                    // Reads each tracked InfoA's Base through InfoBase and removes it directly,
                    // with no database query, unlike the B branch.
                    Context.Bases.Remove(((InfoBase)item).Base);
                }
                break;
            case InfoTypes.B:
                var checkB = Context.InfoBs.Local.Where(x => x.Check);
                ListIds = checkB.Select(x => x.Id).ToList();
                // Type B loads the Bases from the database by the checked Ids instead of reading
                // them from the tracked entities.
                var bBases = Context.InfoBs.Where(x => ListIds.Contains(x.Id)).Select(x => x.Base).ToList();
                Context.Bases.RemoveRange(bBases);
                break;
        }

        // Removals are only marked on the context; the returned Ids let the caller act on the same
        // items.
        return ListIds;
    }
    #endregion



}
