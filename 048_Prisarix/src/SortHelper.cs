/*
 * Keeps per-grid sort settings in static lists and turns them into two forms. One is column and
 * direction pairs applied to a C1DataGrid; the other is comma-joined order-by strings.
 * GridSortItemList holds one list of GridSortItem per grid. SortHelper passes these lists to
 * GridSortParameters, which converts them and keeps the results in its static properties. Field
 * names starting with 分類 are rewritten to a Category path: it ends in .名前 for grid columns and .順番
 * for order-by text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.WPF.DataGrid;

namespace Prisarix
{
    /// <summary>
    /// Selects which sort list is used; in SetOrderBy both person lists use Person, so both get the
    /// Grp.No rewrite.
    /// </summary>
    public enum SortTarget
    {
        Group,
        Memo,
        Person,
        InfoA,
        InfoB
    }
    public static class SortHelper
    {
        /// <summary>
        /// Builds the target's pairs from this grid's columns and applies them in list order
        /// through a single SortBy call.
        /// </summary>
        public static void SetDataGridSort(SortTarget tgt, C1DataGrid referanceDataGrid)
        {
            // A grid with no columns yet cannot be matched to sort items, so nothing is applied.
            if (referanceDataGrid.Columns.Count() == 0)
            {
                return;
            }
            List<KeyValuePair<DataGridColumn, DataGridSortDirection>> sortPatameters = new List<KeyValuePair<DataGridColumn, DataGridSortDirection>>();
            switch (tgt)
            {
                case SortTarget.Group:
                    // Column pairs are built from this grid on every call: a reopened window has a
                    // new grid, and the sort item lists can be replaced.
                    GridSortParameters.GroupSortParameters = GridSortParameters.SetParameters(referanceDataGrid, GridSortItemList.GroupGridSortItemList);
                    sortPatameters = GridSortParameters.GroupSortParameters; break;
                case SortTarget.Memo:
                    GridSortParameters.MemoSortParameters = GridSortParameters.SetParameters(referanceDataGrid, GridSortItemList.MemoGridSortItemList);
                    sortPatameters = GridSortParameters.MemoSortParameters; break;
                case SortTarget.Person:
                    GridSortParameters.PersonSortParameters = GridSortParameters.SetParameters(referanceDataGrid, GridSortItemList.PersonGridSortItemList);
                    sortPatameters = GridSortParameters.PersonSortParameters; break;
                case SortTarget.InfoA:
                    GridSortParameters.InfoASortParameters = GridSortParameters.SetParameters(referanceDataGrid, GridSortItemList.InfoAGridSortItemList);
                    sortPatameters = GridSortParameters.InfoASortParameters; break;
                case SortTarget.InfoB:
                    GridSortParameters.InfoBSortParameters = GridSortParameters.SetParameters(referanceDataGrid, GridSortItemList.InfoBGridSortItemList);
                    sortPatameters = GridSortParameters.InfoBSortParameters; break;
                default:
                    break;
            }
            // An empty result, from an empty list or from no matching columns, leaves the grid's
            // current sort untouched.
            if (sortPatameters.Count == 0)
            {
                return;
            }
            KeyValuePair<DataGridColumn, DataGridSortDirection>[] tgt2DArray = sortPatameters.ToArray();
            referanceDataGrid.SortBy(tgt2DArray);
            return;
        }

        /// <summary>
        /// Rebuilds all six order-by strings from the current lists. The strings are stored rather
        /// than computed on read, so this must be called again after a list changes.
        /// </summary>
        public static void SetOrderBy()
        {
            GridSortParameters.GroupOrderBy = GridSortParameters.SetSortItemJoin(GridSortItemList.GroupGridSortItemList, SortTarget.Group);
            GridSortParameters.MemoOrderBy = GridSortParameters.SetSortItemJoin(GridSortItemList.MemoGridSortItemList, SortTarget.Memo);
            GridSortParameters.PersonOrderBy = GridSortParameters.SetSortItemJoin(GridSortItemList.PersonGridSortItemList, SortTarget.Person);
            GridSortParameters.PersonOrderByOnGrpDetail = GridSortParameters.SetSortItemJoin(GridSortItemList.PersonGridOnGrpDetailSortItemList, SortTarget.Person);
            GridSortParameters.InfoAOrderBy = GridSortParameters.SetSortItemJoin(GridSortItemList.InfoAGridSortItemList, SortTarget.InfoA);
            GridSortParameters.InfoBOrderBy = GridSortParameters.SetSortItemJoin(GridSortItemList.InfoBGridSortItemList, SortTarget.InfoB);
        }
    }
    /// <summary>
    /// Shared mutable lists, one per grid, starting empty; while a list is empty, SetDataGridSort
    /// does nothing for that grid and its order-by string is empty.
    /// </summary>
    public static class GridSortItemList
    {
        public static List<GridSortItem> GroupGridSortItemList = new List<GridSortItem>();
        public static List<GridSortItem> MemoGridSortItemList = new List<GridSortItem>();
        public static List<GridSortItem> PersonGridSortItemList = new List<GridSortItem>();
        public static List<GridSortItem> PersonGridOnGrpDetailSortItemList = new List<GridSortItem>();
        public static List<GridSortItem> InfoAGridSortItemList = new List<GridSortItem>();
        public static List<GridSortItem> InfoBGridSortItemList = new List<GridSortItem>();
    }
    public static class GridSortParameters
    {
        /// <summary>
        /// These start null and are replaced on each SetDataGridSort call for their target.
        /// </summary>
        public static List<KeyValuePair<DataGridColumn, DataGridSortDirection>> GroupSortParameters { get; set; }
        public static List<KeyValuePair<DataGridColumn, DataGridSortDirection>> MemoSortParameters { get; set; }
        public static List<KeyValuePair<DataGridColumn, DataGridSortDirection>> PersonSortParameters { get; set; }
        public static List<KeyValuePair<DataGridColumn, DataGridSortDirection>> InfoASortParameters { get; set; }
        public static List<KeyValuePair<DataGridColumn, DataGridSortDirection>> InfoBSortParameters { get; set; }

        /// <summary>
        /// Order-by strings written by SetOrderBy, in the format produced by SetSortItemJoin.
        /// </summary>
        public static string GroupOrderBy { get; set; }
        public static string MemoOrderBy { get; set; }
        public static string PersonOrderBy { get; set; }
        public static string PersonOrderByOnGrpDetail { get; set; }
        public static string InfoAOrderBy { get; set; }
        public static string InfoBOrderBy { get; set; }
        /// <summary>
        /// Looks up each item's column by name in the grid; items whose lookup yields null are
        /// skipped, so the result can be shorter than the list. For example, 分類2 looks up the
        /// column Category2.名前.
        /// </summary>
        public static List<KeyValuePair<DataGridColumn, DataGridSortDirection>> SetParameters(C1DataGrid tgtDataGrid, List<GridSortItem> gridSortItemList)
        {
            var tgtList = new List<KeyValuePair<DataGridColumn, DataGridSortDirection>>();
            foreach (var item in gridSortItemList)
            {
                // Replace changes every occurrence of 分類 in the name, not only the leading one.
                string tgtName = item.FieldName.StartsWith("分類") ? (item.FieldName.Replace("分類", "Category")) + ".名前" : item.FieldName;
                var tgtColumn = tgtDataGrid.Columns[tgtName];
                if (tgtColumn != null)
                {
                    tgtList.Add(new KeyValuePair<DataGridColumn, DataGridSortDirection>(tgtColumn, item.SortDirection));
                }
            }
            return tgtList;
        }

        /// <summary>
        /// Items [分類1 descending, No ascending] with a target other than Group give "Category1.順番
        /// desc,Grp.No"; ascending items get no suffix, and an empty list gives an empty string.
        /// </summary>
        public static string SetSortItemJoin(List<GridSortItem> gridSortItemList, SortTarget tgt)
        {
            var tgtList = new List<string>();
            foreach (var item in gridSortItemList)
            {
                string tgtName;
                if (item.FieldName.StartsWith("分類"))
                {
                    tgtName = item.FieldName.Replace("分類", "Category") + ".順番";
                }
                else if (item.FieldName == "No" && tgt != SortTarget.Group)
                {
                    tgtName = "Grp.No";
                }
                else
                {
                    tgtName = item.FieldName;
                }
                if (item.SortDirection == DataGridSortDirection.Descending)
                {
                    tgtList.Add(tgtName + " desc");
                }
                else
                {
                    tgtList.Add(tgtName);
                }
            }
            return String.Join(",", tgtList);
        }
    }
    /// <summary>
    /// One sort key: a field or column name and its direction.
    /// </summary>
    public class GridSortItem
    {
        public string FieldName { get; set; }
        public DataGridSortDirection SortDirection { get; set; }
    }

}
