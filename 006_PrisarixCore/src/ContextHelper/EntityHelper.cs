/*
 * Each helper is bound to one Info entity set, chosen by the InfoTypes value, and answers queries
 * on it in three forms: the raw set, the set narrowed by the table's filter text, and the change
 * tracker's Local view. Check flags are read and cleared only on Local, so they cover loaded
 * entities, including unsaved checks. Counts and ID lists of the whole set run as database
 * queries. CurrentQueryAZ keeps the last built query; the constructor fills it, and the ID and
 * period methods replace it. Table.Ex is read on every call, so changing Table affects later
 * queries, but CurrentQueryAZ keeps the old filter until it is rebuilt.
 */
using Prisarix.Core.Entity;
using System.ComponentModel;
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;

namespace Prisarix.Core.ContextHelper
{
    /// <summary>
    /// Nothing is cached except CurrentQueryAZ, and the helper never saves, so flag changes made
    /// here persist only when the owning context is saved.
    /// </summary>
    public class EntityHelper
    {
        /// <summary>
        /// Table.Ex must be non-null whenever a filtered or ordered query is built, since Ex is
        /// dereferenced without a null check.
        /// </summary>
        public Table Table { get; set; }
        public InfoTypes Type { get; }
        public PrisarixEntities Context { get; }

        private IQueryable<InfoInterface> queryAZ;

        /// <summary>
        /// The constructor already runs GetQueryableBaseWithFilter. An InfoTypes value outside A–Z,
        /// or a Table with null Ex, fails here rather than at first use.
        /// </summary>
        public EntityHelper(Table table, InfoTypes type, PrisarixEntities context)
        {
            Table = table;
            Type = type;
            Context = context;

            InitilizeCurrentQueryAZ();
        }

        /// <summary>
        /// Each of the 26 letters maps to the DbSet of the same letter. The set comes back as an
        /// unexecuted query, so callers can compose Where or OrderBy before it reaches the
        /// database.
        /// </summary>
        public IQueryable<InfoInterface> GetQueryableBase()
        {
            switch (Type)
            {
                case InfoTypes.A:
                    return Context.InfoAs;

                case InfoTypes.B:
                    return Context.InfoBs;

                case InfoTypes.C:
                    return Context.InfoCs;

                case InfoTypes.D:
                    return Context.InfoDs;

                case InfoTypes.E:
                    return Context.InfoEs;

                case InfoTypes.F:
                    return Context.InfoFs;

                case InfoTypes.G:
                    return Context.InfoGs;

                case InfoTypes.H:
                    return Context.InfoHs;

                case InfoTypes.I:
                    return Context.InfoIs;

                case InfoTypes.J:
                    return Context.InfoJs;

                case InfoTypes.K:
                    return Context.InfoKs;

                case InfoTypes.L:
                    return Context.InfoLs;

                case InfoTypes.M:
                    return Context.InfoMs;

                case InfoTypes.N:
                    return Context.InfoNs;

                case InfoTypes.O:
                    return Context.InfoOs;

                case InfoTypes.P:
                    return Context.InfoPs;

                case InfoTypes.Q:
                    return Context.InfoQs;

                case InfoTypes.R:
                    return Context.InfoRs;

                case InfoTypes.S:
                    return Context.InfoSs;

                case InfoTypes.T:
                    return Context.InfoTs;

                case InfoTypes.U:
                    return Context.InfoUs;

                case InfoTypes.V:
                    return Context.InfoVs;

                case InfoTypes.W:
                    return Context.InfoWs;

                case InfoTypes.X:
                    return Context.InfoXs;

                case InfoTypes.Y:
                    return Context.InfoYs;

                case InfoTypes.Z:
                    return Context.InfoZs;

                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        //フィルタを適用したテーブルを返す。
        public IQueryable<InfoInterface> GetQueryableBaseWithFilter()
        {
            //まずはベースを返して
            var items = GetQueryableBase();
            // The table is read once into a local, so the filter comes from the Table assigned at
            // the time of the call.
            var table = Table;

            //フィルタがある場合はフィルタをかけて返す。
            string? tableFilterText = table.Ex.FilterSetting?.FilterExpression;
            // A null FilterSetting, null expression or empty text all leave the base query
            // unfiltered.
            if (!string.IsNullOrEmpty(tableFilterText))
            {
                // System.Linq.Dynamic.Core parses the text against the entity's properties at this
                // call. Text that does not parse throws here, not when the query runs.
                items = items.Where(tableFilterText);
            }
            return items;
        }

        /// <summary>
        /// Local holds only entities this context already tracks, with no database round trip. Rows
        /// that were never loaded are absent, so results depend on what earlier queries have
        /// loaded.
        /// </summary>
        public IEnumerable<InfoInterface> GetEnumerableBaseLocal()
        {
            switch (Type)
            {
                case InfoTypes.A:
                    return Context.InfoAs.Local;

                case InfoTypes.B:
                    return Context.InfoBs.Local;

                case InfoTypes.C:
                    return Context.InfoCs.Local;

                case InfoTypes.D:
                    return Context.InfoDs.Local;

                case InfoTypes.E:
                    return Context.InfoEs.Local;

                case InfoTypes.F:
                    return Context.InfoFs.Local;

                case InfoTypes.G:
                    return Context.InfoGs.Local;

                case InfoTypes.H:
                    return Context.InfoHs.Local;

                case InfoTypes.I:
                    return Context.InfoIs.Local;

                case InfoTypes.J:
                    return Context.InfoJs.Local;

                case InfoTypes.K:
                    return Context.InfoKs.Local;

                case InfoTypes.L:
                    return Context.InfoLs.Local;

                case InfoTypes.M:
                    return Context.InfoMs.Local;

                case InfoTypes.N:
                    return Context.InfoNs.Local;

                case InfoTypes.O:
                    return Context.InfoOs.Local;

                case InfoTypes.P:
                    return Context.InfoPs.Local;

                case InfoTypes.Q:
                    return Context.InfoQs.Local;

                case InfoTypes.R:
                    return Context.InfoRs.Local;

                case InfoTypes.S:
                    return Context.InfoSs.Local;

                case InfoTypes.T:
                    return Context.InfoTs.Local;

                case InfoTypes.U:
                    return Context.InfoUs.Local;

                case InfoTypes.V:
                    return Context.InfoVs.Local;

                case InfoTypes.W:
                    return Context.InfoWs.Local;

                case InfoTypes.X:
                    return Context.InfoXs.Local;

                case InfoTypes.Y:
                    return Context.InfoYs.Local;

                case InfoTypes.Z:
                    return Context.InfoZs.Local;

                default:
                    throw new InvalidEnumArgumentException();
            }
        }

        /// <summary>
        /// The count runs in the database over the filtered set, so it ignores unsaved additions
        /// that exist only in Local.
        /// </summary>
        public int GetAllItemsCount()
        {
            return GetQueryableBaseWithFilter().Count();
        }

        /// <summary>
        /// Check is read in memory on tracked entities, so flags set by SetCheckedItemIds count
        /// before any save.
        /// </summary>
        public int GetCheckedItemsCount()
        {
            return GetEnumerableBaseLocal().Where(x => x.Check).Count();
        }

        public List<int> GetCheckedItemIds()
        {
            return GetEnumerableBaseLocal().Where(x => x.Check).Select(x => x.Id).ToList();
        }

        public List<int> GetCheckedItemBaseIds()
        {
            return GetEnumerableBaseLocal().Where(x => x.Check).Select(x => x.BaseId).ToList();
        }

        public List<int> GetCheckedItemBaseManyIds()
        {
            // Checked items whose BaseManyId is null are dropped, so this list can be shorter than
            // the checked count.
            return GetEnumerableBaseLocal().Where(x => x.Check).Where(x => x.BaseManyId.HasValue).Select(x => x.BaseManyId!.Value).ToList();
        }

        //表示順設定に基づいた並びから行われる日付選択用。表示順のスクリプトの結果と設定したスクリプトの結果が違うと思わぬ結果になる可能性がある。期間表示以外の場面では注意。
        public List<int> GetCheckedItemBaseIdsOrderByOrderProperty()
        {
            // The checked BaseIds come from Local. The database is then queried for rows with
            // those BaseIds, sorted by the table's order string. The table filter is not applied,
            // and OrderPropertySet must be non-null.
            var baseIds = GetCheckedItemBaseIds();

            return GetQueryableBase()
                .Where(x => baseIds.Contains(x.BaseId))
                .OrderBy(Table.Ex.OrderPropertySet!.OrderString) //表示順を適用
                .Select(x => x.BaseId)
                .ToList();
        }

        /// <summary>
        /// Returns the IDs in the filtered set that are not checked.
        /// </summary>
        public List<int> GetUnCheckedItemIDs()
        {
            var idsChecked = GetCheckedItemIds();
            // All filtered IDs are loaded, and the Local checked IDs are removed in memory. Except
            // also removes duplicates, so filtered IDs 1,2,3 with checked 2 give 1,3.
            return GetQueryableBaseWithFilter().Select(x => x.Id).ToList().Except(idsChecked).ToList();
        }

        public void SetCheckedItemIds(List<int> ids)
        {
            // An empty list returns without querying the database.
            if (ids.Count == 0) return;

            // The matching rows are loaded from the database, which also puts them into Local, and
            // only then flagged. IDs with no row are ignored.
            foreach (var item in GetQueryableBase()
                .Where(x => ids.Contains(x.Id))
                .ToList())
            {
                item.Check = true;
            }
        }

        /// <summary>
        /// Only tracked entities are cleared. The checked items are copied to a list first and then
        /// cleared one by one.
        /// </summary>
        public void UnCheckedAllItems()
        {
            foreach (var item in GetEnumerableBaseLocal()
                .Where(x => x.Check)
                .ToList())
            {
                item.Check = false;
            }
        }

        public List<InfoInterface> GetCheckedItemInfoInterface()
        {
            return GetEnumerableBaseLocal().Where(x => x.Check).ToList();
        }

        public List<InfoInterface> GetItemOnIds(List<int> ids)
        {
            // Loads the requested rows with their Base navigation. No OrderBy is applied, so the
            // order follows the database, and missing IDs are simply absent. ConvertAll builds a
            // new list holding the same entity references.
            return GetQueryableBase().Where(x => ids.Contains(x.Id)).Include(x => x.Base).ToList().ConvertAll(x => x);
        }

        //内部の値をリロードする。保存はできないのでご注意ください。
        public void ReloadContextItem(InfoInterface item)
        {
            // A null item is ignored.
            if (item == null) return;
            // EF Core's Reload overwrites the item's current values with the database values, so
            // unsaved edits on that item are discarded.
            Context.Entry(item).Reload();
        }

        /// <summary>
        /// Filters the table, includes Base, then sorts by the order string before loading the
        /// rows. OrderPropertySet must be non-null.
        /// </summary>
        public List<InfoInterface> GetAllItemWithTableFilterAndOrderByOrderProperty()
        {
            var query = GetQueryableBaseWithFilter().Include(x => x.Base); 
 
            //並べ替えを行う
            return query.OrderBy(Table.Ex.OrderPropertySet!.OrderString).ToList().ConvertAll(x => x);
        }

        /// <summary>
        /// Same filter and order, but only BaseIds are sent back, with no Include.
        /// </summary>
        public List<int> GetAllItemBaseIdsWithTableFilterAndOrderByOrderProperty()
        {
            var query = GetQueryableBaseWithFilter();

            //並べ替えを行う
            return query.OrderBy(Table.Ex.OrderPropertySet!.OrderString).Select(x => x.BaseId).ToList();
        }

        //直前に実行したクエリーを保持する。 このリストに対して行う処理を優先。

        public IQueryable<InfoInterface> CurrentQueryAZ { get; set; }

        /// <summary>
        /// Rebuilds CurrentQueryAZ from the table filter. Any earlier ID narrowing is lost.
        /// </summary>
        public void InitilizeCurrentQueryAZ()
        {
            CurrentQueryAZ = GetQueryableBaseWithFilter();
        }

        /// <summary>
        /// Has the same effect as InitilizeCurrentQueryAZ.
        /// </summary>
        public void ResetCurrentQuery()
        {
            this.InitilizeCurrentQueryAZ();
        }

        //AZタブから行われるIDで絞り込みのためのクエリー
        public void SetCurrentQueryOnIdsWithTableFilter(List<int> ids)
        {
            // The table filter is reapplied, so the ID narrowing never bypasses it.
            var items = GetQueryableBaseWithFilter();
            // The query is deferred. The ids list is read when CurrentQueryAZ executes, so later
            // changes to that list change its results.
            CurrentQueryAZ = items.Where(x => ids.Contains(x.Id));
        }

        //期間によるクエリー
        public List<int> SelectedPeriod(int minYear, int maxYear)
        {
            //フィルタリングされてないので。
            InitilizeCurrentQueryAZ();
            // The range includes both ends. With 2000 and 2010, Period1 values 2000 and 2010
            // match, and rows with null Period1 never match. CurrentQueryAZ is left as the plain
            // filtered query, not narrowed by period.
            return CurrentQueryAZ
                .Where(x => minYear <= x.Period1 & x.Period1 <= maxYear)
                .Select(x => x.Id)
                .ToList();
        }

        //期間が未設定のアイテムのIDを取得
        public List<int> SelectedUnsetPeriod()
        {
            //フィルタリングされてないので。
            InitilizeCurrentQueryAZ();
            // Uses the same reset as SelectedPeriod, so only rows that pass the table filter and
            // have no Period1 are returned.
            return CurrentQueryAZ
                .Where(x => x.Period1 == null)
                .Select(x => x.Id)
                .ToList();
        }

        //現在のクエリの件数を返す。
        public int GetQueryCount()
        {
            // Throws only if the property was set to null after construction, because the
            // constructor always assigns it.
            if (CurrentQueryAZ == null)
                throw new NullReferenceException("CurrentQueryAZがnullです。");
            // The count runs the current query in the database each time it is called.
            return CurrentQueryAZ.Count();
        }
    }
}
