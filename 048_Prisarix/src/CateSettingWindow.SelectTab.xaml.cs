/*
 * Loads the category table that belongs to the selected tab into the window's data grid, after
 * first dealing with any unsaved edits in the shared `context`. SelectTab asks whether to save,
 * keep or discard pending changes. For most tabs it then reads the table in 順番 order, stamps each
 * row with how many records in a related table point at it, and wraps the rows in `_currentItems`
 * as the ItemsSource of `categoryDataGrid`. The Category500 tab instead binds the context's local
 * set through `categoryViewSource` and shows `category500DataGrid`. Each matched tab also records
 * the entity type on screen in `CurrentCategoryType`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using C1.WPF.DataGrid;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Transactions;
using C1.WPF.FlexReport;
namespace Prisarix
{
    /// <summary>
    /// CatSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CateSettingWindow : Window
    {
        #region Feilds
        /// <summary>
        /// 選択されていたタブアイテムによってデータグリッドにロードされるデータをセットするメソッド
        /// </summary>
        /// <param name="tabItem">選択されたタブアイテムの名前</param>
        private bool SelectTab(string tabItem)
        {
            // The pending-change check runs before anything is loaded. If the user cancels, the
            // method returns false and nothing below runs, so the grid contents, the grid
            // visibility and `CurrentCategoryType` all stay as they were. Every other path reaches
            // the load step.
            if (context.ChangeTracker.HasChanges())
            {
                // The dialog text asks whether unsaved input should be registered, with Yes, No
                // and Cancel choices.
                MessageBoxResult result = MessageBox.Show("入力したデータが登録されていません。登録しますか？", "確認",
                                MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                // A Yes answer saves through UpdateRecord, Cancel keeps the current tab, and No
                // rolls the context back, so discarded edits are not carried into the next tab's
                // data and are not saved by a later update.
                if (MessageBoxResult.Yes == result)
                    UpdateRecord();
                else if (MessageBoxResult.Cancel == result)
                    return false;
                else
                    Utils.RollBack(context);
            }
            //選択されたタブアイテム毎にロードするデータをセット
            categoryDataGrid.Visibility = System.Windows.Visibility.Visible;
            // Both grids are reset to the usual layout before the switch, with `categoryDataGrid`
            // shown and `category500DataGrid` hidden. Only the TabItem500 case flips them back, so
            // leaving that tab restores the normal grid without extra code in each case.
            category500DataGrid.Visibility = System.Windows.Visibility.Collapsed;

            // The tab name must match a case exactly. An unmatched name loads nothing and leaves
            // the previous ItemsSource and `CurrentCategoryType` in place, but the grid visibility
            // reset above still applies and the method still returns true.
            switch (tabItem)
            {
                case "TabItem000":
                    // `ToList` runs the query here, so the rows are entities tracked by `context`,
                    // sorted by their 順番 value. An empty table gives an empty list, and the grid
                    // is then bound to an empty collection.
                    var data000 = context.Category000.OrderBy(x => x.順番).ToList();//リスト型へ。この時点でコンテキストから取得したDBの値が格納される。
                    foreach (var row in data000)
                    {
                        //各IDのレコードの利用数を含浸指せる
                        int checkID = row.ID;
                        // One count query runs against Grps for each row, matching `Category000ID`
                        // to the row's ID, so a table of 20 rows costs 21 queries in all. For
                        // example, if two Grps records have `Category000ID` 3, the row with ID 3
                        // gets `IsUsedCount` 2 and `IsAvailable利用` false. A row with no references
                        // gets 0 and true.
                        row.IsUsedCount = context.Grps.Where(x => x.Category000ID == checkID).Count();
                        //利用数が一つも無ければtrue
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    // The ObservableCollection copies the list's items into a new collection. Rows
                    // added to or removed from the grid therefore change only `_currentItems`, not
                    // the `Category000` DbSet.
                    _currentItems = new ObservableCollection<object>(data000);//取得したobj型のリストを
                    // The grid receives the same `_currentItems` instance that the field holds, so
                    // the field and the grid stay in step until the next tab switch replaces both.
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;//データグリッドのソースとする
                    // `CurrentCategoryType` is set only after the grid is bound, and it names the
                    // entity type behind the rows now shown.
                    CurrentCategoryType = typeof(Category000);//カテゴリータイプも格納しとく
                    break;
                // Tabs 000 through 040 all count their usage against Grps, each through its own
                // foreign key column (`Category010ID` here).
                case "TabItem010":
                    var data010 = context.Category010.OrderBy(x => x.順番).ToList();
                    foreach (var row in data010)
                    {
                        int checkID = row.ID;
                        // The ID is copied into the local `checkID` and used as the comparison
                        // value in the count query, as in every case.
                        row.IsUsedCount = context.Grps.Where(x => x.Category010ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data010);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category010);
                    break;
                case "TabItem020":
                    var data020 = context.Category020.OrderBy(x => x.順番).ToList();
                    foreach (var row in data020)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.Grps.Where(x => x.Category020ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data020);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category020);
                    break;
                case "TabItem030":
                    var data030 = context.Category030.OrderBy(x => x.順番).ToList();
                    foreach (var row in data030)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.Grps.Where(x => x.Category030ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data030);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category030);
                    break;
                case "TabItem040":
                    var data040 = context.Category040.OrderBy(x => x.順番).ToList();
                    foreach (var row in data040)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.Grps.Where(x => x.Category040ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data040);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category040);
                    break;
                // Tabs 100 through 140 count their usage against the People table rather than
                // Grps, through that table's `Category1x0ID` columns.
                case "TabItem100":
                    var data100 = context.Category100.OrderBy(x => x.順番).ToList();
                    foreach (var row in data100)
                    {
                        int checkID = row.ID;
                        // For this tab, `IsUsedCount` is the number of People records whose
                        // `Category100ID` equals the row's ID.
                        row.IsUsedCount = context.People.Where(x => x.Category100ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data100);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category100);
                    break;
                // Apart from the table and key names, the same four steps repeat here: load in
                // order, count references, wrap in `_currentItems`, set the type.
                case "TabItem110":
                    var data110 = context.Category110.OrderBy(x => x.順番).ToList();
                    foreach (var row in data110)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.People.Where(x => x.Category110ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data110);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category110);
                    break;
                case "TabItem120":
                    var data120 = context.Category120.OrderBy(x => x.順番).ToList();
                    foreach (var row in data120)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.People.Where(x => x.Category120ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data120);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category120);
                    break;
                case "TabItem130":
                    var data130 = context.Category130.OrderBy(x => x.順番).ToList();
                    foreach (var row in data130)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.People.Where(x => x.Category130ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data130);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category130);
                    break;
                case "TabItem140":
                    var data140 = context.Category140.OrderBy(x => x.順番).ToList();
                    foreach (var row in data140)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.People.Where(x => x.Category140ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data140);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category140);
                    break;
                // Tabs 200 through 240 take their usage counts from the InfoAs table.
                case "TabItem200":
                    var data200 = context.Category200.OrderBy(x => x.順番).ToList();
                    foreach (var row in data200)
                    {
                        int checkID = row.ID;
                        // This count filters InfoAs on `Category200ID`, so a Category200 row is
                        // available only when no InfoAs record refers to it.
                        row.IsUsedCount = context.InfoAs.Where(x => x.Category200ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data200);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category200);
                    break;
                case "TabItem210":
                    var data210 = context.Category210.OrderBy(x => x.順番).ToList();
                    foreach (var row in data210)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.InfoAs.Where(x => x.Category210ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data210);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category210);
                    break;
                case "TabItem220":
                    var data220 = context.Category220.OrderBy(x => x.順番).ToList();
                    foreach (var row in data220)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.InfoAs.Where(x => x.Category220ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data220);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category220);
                    break;
                case "TabItem230":
                    var data230 = context.Category230.OrderBy(x => x.順番).ToList();
                    foreach (var row in data230)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.InfoAs.Where(x => x.Category230ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data230);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category230);
                    break;
                case "TabItem240":
                    var data240 = context.Category240.OrderBy(x => x.順番).ToList();
                    foreach (var row in data240)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.InfoAs.Where(x => x.Category240ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data240);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category240);
                    break;
                // Tabs 300 through 340 take their usage counts from the InfoBs table.
                case "TabItem300":
                    var data300 = context.Category300.OrderBy(x => x.順番).ToList();
                    foreach (var row in data300)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.InfoBs.Where(x => x.Category300ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data300);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category300);
                    break;
                case "TabItem310":
                    // As in the other cases, the 順番 ordering decides the order in which rows
                    // appear, because `_currentItems` keeps the list order.
                    var data310 = context.Category310.OrderBy(x => x.順番).ToList();
                    //利用しているかどうかのフラグ値も書き換える
                    foreach (var row in data310)
                    {
                        int checkID = row.ID;
                        // The usage flag is recomputed from the database on every visit to this
                        // tab, so it reflects references saved since the last load.
                        row.IsUsedCount = context.InfoBs.Where(x => x.Category310ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data310);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category310);
                    break;
                case "TabItem320":
                    var data320 = context.Category320.OrderBy(x => x.順番).ToList();
                    foreach (var row in data320)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.InfoBs.Where(x => x.Category320ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data320);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category320);
                    break;
                case "TabItem330":
                    var data330 = context.Category330.OrderBy(x => x.順番).ToList();
                    foreach (var row in data330)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.InfoBs.Where(x => x.Category330ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data330);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category330);
                    break;
                // The InfoBs group ends with Category340, checked through `Category340ID`.
                case "TabItem340":
                    var data340 = context.Category340.OrderBy(x => x.順番).ToList();
                    foreach (var row in data340)
                    {
                        int checkID = row.ID;
                        row.IsUsedCount = context.InfoBs.Where(x => x.Category340ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data340);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category340);
                    break;
                // Category400 is the only table whose usage is counted against GroupMemoes.
                case "TabItem400":
                    var data400 = context.Category400.OrderBy(x => x.順番).ToList();
                    foreach (var row in data400)
                    {
                        int checkID = row.ID;
                        // The count for each Category400 row is the number of GroupMemoes records
                        // with a matching `Category400ID`.
                        row.IsUsedCount = context.GroupMemoes.Where(x => x.Category400ID == checkID).Count();
                        row.IsAvailable利用 = row.IsUsedCount == 0 ? true : false;
                    }
                    _currentItems = new ObservableCollection<object>(data400);
                    categoryDataGrid.ItemsSource = (IEnumerable)_currentItems;
                    CurrentCategoryType = typeof(Category400);
                    break;
                // Category500 takes a different path from every other tab. It is not sorted by 順番,
                // gets no usage counts, and does not touch `_currentItems` or
                // `categoryDataGrid.ItemsSource`.
                case "TabItem500":
                    // `Load` brings all Category500 rows into the context's tracked set, so that
                    // `Local` below holds them.
                    context.Category500.Load();
                    // `DbSet.Local` is an observable collection kept in step with the context.
                    // Rows added or removed through this binding are added to or removed from the
                    // context itself, unlike the copied `_currentItems` used by the other tabs.
                    categoryViewSource.Source = context.Category500.Local;
                    // `CurrentCategoryType` becomes `Category500` even though `_currentItems`
                    // still holds whatever the previous tab loaded.
                    CurrentCategoryType = typeof(Category500);
                    //データグリッドタブもカテゴリー等と切り替える
                    categoryDataGrid.Visibility = System.Windows.Visibility.Collapsed;
                    // This reverses the default set before the switch, so only
                    // `category500DataGrid` is visible while this tab is selected.
                    category500DataGrid.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
            //変更があった・変更があったけど保存した、どちらもTrueを返す
            return true;
        }
        #endregion

        #region Tab制御
        /// <summary>
        /// データグリッドをソートするメソッド
        /// </summary>
        public static void SortDataGrid(System.Windows.Controls.DataGrid dataGrid, int columnIndex = 0, System.ComponentModel.ListSortDirection sortDirection = System.ComponentModel.ListSortDirection.Ascending)
        {
         
        }
        #endregion


        #region Eventメソッド

        # region データグリッドキーイベント
        private void categoryDataGrid_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
           
        }
        #endregion
        #endregion
    }
}
