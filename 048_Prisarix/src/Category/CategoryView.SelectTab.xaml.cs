/*
 * Handles switching the category editor between its tabs. It first prompts about pending changes,
 * then reloads the chosen list from the Entity Framework context into a grid. Each list is read in
 * display order, and every entry gets a usage count from the table that refers to it, which
 * decides whether it may be deleted. The method leaves its results in window state shared with
 * other members: context, _currentItems, List500, CurrentCategoryType and headerSub. Lists 000 to
 * 400 go to categoryDataGrid, while list 500 goes to category500DataGrid.
 */
using C1.WPF.DataGrid;
using C1.WPF.DataGrid.Filters;
using Prisarix.Utility;
using System;
using System.Collections.ObjectModel;
using System.Data.Entity;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Category
{
    public partial class CategoryView : Window
    {
        /// <summary>
        /// Offers to save or discard pending edits, then loads the list for the tab code into its
        /// grid. Returns false only from the Cancel branch, and true on every other path, including
        /// an unknown code.
        /// </summary>
        private bool SelectTab(string tabItem)
        {
            // The change tracker spans the whole context, not just the visible list. Edits made on
            // the previous tab are caught here before its grid is replaced.
            if (context.ChangeTracker.HasChanges())
            {
                // The prompt is shown only when the context reports changes, so switching tabs
                // with nothing edited reloads silently. Of the three buttons, Yes saves, Cancel
                // stops the switch, and any other result, which here is No, discards.
                var result = MessageBox.Show("入力したデータが登録されていません。登録しますか？", "確認", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {
                    // Saving happens before the new list is queried, so the usage counts below are
                    // computed against the stored state.
                    UpdateRecord();
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    // Nothing has been loaded or reassigned yet at this point, so a false return
                    // leaves the grid, its pending edits and CurrentCategoryType exactly as they
                    // were.
                    return false;
                }
                else
                {
                    // Rolling back before the reload matters because Entity Framework returns
                    // already tracked instances from a query. Without it, discarded edits would
                    // still show in the freshly loaded list.
                    Utils.RollBack(context);
                }
            }
            // The first digit of the code picks the table that refers to the list. 0 is Grps, 1 is
            // People, 2 is InfoAs, 3 is InfoBs, 4 is GroupMemoes, and 5 is a list with its own
            // grid.
            switch (tabItem)
            {
                // Codes are matched as exact strings, so "0", "00" or a code with surrounding
                // spaces falls to default and loads nothing.
                case "000":
                    {
                        // Sorting by 順番 makes the grid show entries in their saved display order
                        // rather than storage order.
                        var items = context.Category000.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            // The ID is copied into a local so the query captures a plain value
                            // rather than the loop item.
                            var checkID = item.ID;
                            // Each entry costs one count query against the database. A list of 12
                            // entries runs 1 list query plus 12 count queries every time the tab
                            // is selected.
                            item.IsUsedCount = context.Grps.Where(x => x.Category000ID == checkID).Count();
                            // An entry counts as available only when no record uses it. Deleting
                            // is allowed only for unused entries, so a count of 3 disables
                            // deletion and 0 enables it.
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        // The collection is typed as object so this one field can hold any of the
                        // category types. The grid is rebound to a new collection on every switch.
                        _currentItems = new ObservableCollection<object>(items);
                        // The grid is given the tracked entities themselves, not copies, so an
                        // edit that reaches an entity property becomes a change that HasChanges
                        // reports on the next switch.
                        categoryDataGrid.ItemsSource = _currentItems;
                        // Other handlers read this to know which entity type the grid currently
                        // holds.
                        CurrentCategoryType = typeof(Category000);
                        // The caption comes from application resources. If the key is missing the
                        // lookup yields null and ToString throws.
                        headerSub = Application.Current.Resources["団体名称"].ToString();
                    }
                    break;
                // Cases 010 to 050 repeat the 000 steps. Only the category set, the Grps column
                // that is counted and the recorded type differ, and all of them use the 団体名称
                // caption.
                case "010":
                    {
                        // 順番 is the only sort key, so entries with 順番 3, 1 and 2 appear as 1, 2,
                        // 3, while entries that share a 順番 come back in whatever order the
                        // database returns them.
                        var items = context.Category010.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            // The counted column must be the one that refers to Category010.
                            // Counting another list's column would report 0 for an entry that
                            // groups still use, and that entry could then be deleted.
                            item.IsUsedCount = context.Grps.Where(x => x.Category010ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        // Because _currentItems is typed as object, this value is the only record
                        // of which entity type the grid rows are, and it must be set in step with
                        // the collection.
                        CurrentCategoryType = typeof(Category010);
                        headerSub = Application.Current.Resources["団体名称"].ToString();
                    }
                    break;
                case "020":
                    {
                        // ToList finishes the list query before the loop starts, so each count
                        // query runs on its own rather than while the list is still being read
                        // from an open data reader.
                        var items = context.Category020.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            // Where followed by Count becomes a single COUNT query on the server,
                            // so no Grps rows are loaded into or tracked by the context.
                            item.IsUsedCount = context.Grps.Where(x => x.Category020ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category020);
                        headerSub = Application.Current.Resources["団体名称"].ToString();
                    }
                    break;
                // Adding another 0x0 list needs its own case with the matching set, Grps column
                // and type. Without one, its code falls to default and the grid keeps the previous
                // list.
                case "030":
                    {
                        var items = context.Category030.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.Grps.Where(x => x.Category030ID == checkID).Count();
                            // For an entry referenced by 1 group, IsUsedCount is 1 and
                            // IsAvailable利用 is false; only a count of exactly 0 makes it
                            // deletable.
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category030);
                        headerSub = Application.Current.Resources["団体名称"].ToString();
                    }
                    break;
                case "040":
                    {
                        var items = context.Category040.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.Grps.Where(x => x.Category040ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category040);
                        // The caption key is read from application resources on every switch, so a
                        // changed resource value shows the next time any 0xx tab is selected.
                        headerSub = Application.Current.Resources["団体名称"].ToString();
                    }
                    break;
                case "050":
                    {
                        // Category050 is counted through Grps.Category050ID; with 8 entries, this
                        // tab costs 9 queries per selection.
                        var items = context.Category050.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.Grps.Where(x => x.Category050ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category050);
                        headerSub = Application.Current.Resources["団体名称"].ToString();
                    }
                    break;

                // From this case on, each hundred of codes changes the table counted and the
                // caption key, while the load, count, bind and type steps stay identical to 000.
                case "100":
                    {
                        var items = context.Category100.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            // Lists 100 to 140 are counted against People, not Grps.
                            item.IsUsedCount = context.People.Where(x => x.Category100ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category100);
                        // The 1xx lists share the individual caption.
                        headerSub = Application.Current.Resources["個人名称"].ToString();
                    }
                    break;
                // An entry of Category110 referenced by 5 people gets IsUsedCount 5, so
                // IsAvailable利用 is false and the entry cannot be deleted until all 5 references
                // are gone.
                case "110":
                    {
                        var items = context.Category110.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.People.Where(x => x.Category110ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        // The new collection holds the same tracked instances as items, so a later
                        // rollback or save through context acts on what this grid shows.
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category110);
                        headerSub = Application.Current.Resources["個人名称"].ToString();
                    }
                    break;
                // The 120 case differs from 110 only in the set read, the People column counted
                // and the recorded type.
                case "120":
                    {
                        var items = context.Category120.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.People.Where(x => x.Category120ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        // The grid is rebound even when the list is empty; an empty Category120
                        // set yields an empty grid and runs no count queries.
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category120);
                        headerSub = Application.Current.Resources["個人名称"].ToString();
                    }
                    break;
                case "130":
                    {
                        // Each 1xx case reads its own set and counts its own People column, so
                        // adding a list means changing the set, the column and the type together.
                        var items = context.Category130.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.People.Where(x => x.Category130ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category130);
                        headerSub = Application.Current.Resources["個人名称"].ToString();
                    }
                    break;
                // 140 is the last People-backed list; a 150 code has no case and falls to default.
                case "140":
                    {
                        var items = context.Category140.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.People.Where(x => x.Category140ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category140);
                        headerSub = Application.Current.Resources["個人名称"].ToString();
                    }
                    break;

                // Cases 200 to 240 share the 情報A名称 caption and differ among themselves only in the
                // set, the counted column and the recorded type.
                case "200":
                    {
                        var items = context.Category200.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            // Lists 200 to 240 are counted against InfoAs.
                            item.IsUsedCount = context.InfoAs.Where(x => x.Category200ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category200);
                        headerSub = Application.Current.Resources["情報A名称"].ToString();
                    }
                    break;
                case "210":
                    {
                        var items = context.Category210.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            // If no InfoAs row refers to an entry, the count query returns 0
                            // rather than failing. A list whose entries are all unused therefore
                            // shows every entry as deletable.
                            item.IsUsedCount = context.InfoAs.Where(x => x.Category210ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category210);
                        headerSub = Application.Current.Resources["情報A名称"].ToString();
                    }
                    break;
                case "220":
                    {
                        var items = context.Category220.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.InfoAs.Where(x => x.Category220ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category220);
                        headerSub = Application.Current.Resources["情報A名称"].ToString();
                    }
                    break;
                case "230":
                    {
                        // Category230 counts use only InfoAs.Category230ID, so an entry referenced
                        // only by other tables still shows as deletable.
                        var items = context.Category230.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.InfoAs.Where(x => x.Category230ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category230);
                        headerSub = Application.Current.Resources["情報A名称"].ToString();
                    }
                    break;
                // 240 closes the InfoAs-backed range; 250 and above fall to default.
                case "240":
                    {
                        var items = context.Category240.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.InfoAs.Where(x => x.Category240ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category240);
                        headerSub = Application.Current.Resources["情報A名称"].ToString();
                    }
                    break;

                // Cases 300 to 340 share the 情報B名称 caption and differ only in the set, the InfoBs
                // column counted and the recorded type.
                case "300":
                    {
                        var items = context.Category300.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            // Lists 300 to 340 are counted against InfoBs.
                            item.IsUsedCount = context.InfoBs.Where(x => x.Category300ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category300);
                        headerSub = Application.Current.Resources["情報B名称"].ToString();
                        // In cases 300 to 330 the break sits inside the braces instead of after
                        // them, and control leaves the switch at the same point either way.
                        break;
                    }
                case "310":
                    {
                        // Category310 is counted through InfoBs.Category310ID, one query per
                        // entry.
                        var items = context.Category310.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.InfoBs.Where(x => x.Category310ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category310);
                        headerSub = Application.Current.Resources["情報B名称"].ToString();
                        break;
                    }
                case "320":
                    {
                        var items = context.Category320.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            // Example: three Category320 entries used by 0, 2 and 0 InfoBs rows
                            // show as deletable, locked and deletable.
                            item.IsUsedCount = context.InfoBs.Where(x => x.Category320ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category320);
                        headerSub = Application.Current.Resources["情報B名称"].ToString();
                        break;
                    }
                case "330":
                    {
                        // A Category330 entry used by even one InfoBs row is locked. IsAvailable利用
                        // becomes true again only when the count is back to 0 on a later switch.
                        var items = context.Category330.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.InfoBs.Where(x => x.Category330ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category330);
                        headerSub = Application.Current.Resources["情報B名称"].ToString();
                        break;
                    }
                case "340":
                    {
                        // 340 is the last InfoBs-backed list, and its break follows the braces
                        // like the cases before 300.
                        var items = context.Category340.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            item.IsUsedCount = context.InfoBs.Where(x => x.Category340ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category340);
                        headerSub = Application.Current.Resources["情報B名称"].ToString();
                    }
                    break;
                // 400 is the only list in its hundred; any other 4xx code falls to default.
                case "400":
                    {
                        var items = context.Category400.OrderBy(x => x.順番).ToList();
                        foreach (var item in items)
                        {
                            var checkID = item.ID;
                            // List 400 is counted against GroupMemoes.
                            item.IsUsedCount = context.GroupMemoes.Where(x => x.Category400ID == checkID).Count();
                            item.IsAvailable利用 = item.IsUsedCount == 0;
                        }
                        _currentItems = new ObservableCollection<object>(items);
                        categoryDataGrid.ItemsSource = _currentItems;
                        CurrentCategoryType = typeof(Category400);
                        // No other case uses the 団体メモ caption key.
                        headerSub = Application.Current.Resources["団体メモ"].ToString();
                    }
                    break;
                case "500":
                    {
                        // Load pulls every row of this set into the context before the ordered
                        // query runs. That query goes to the database again and returns the same
                        // tracked instances.
                        context.Category500.Load();
                        var items = context.Category500.OrderBy(x => x.順番).ToList();
                        // List 500 uses its own typed collection and a separate grid. No usage
                        // count is computed and headerSub is not set, so the caption from the
                        // previous tab stays in place.
                        List500 = new ObservableCollection<Category500>(items);
                        // Only category500DataGrid is rebound; categoryDataGrid and _currentItems
                        // keep the list of the last other tab that was loaded.
                        category500DataGrid.ItemsSource = List500;
                        // CurrentCategoryType now names Category500 while _currentItems still
                        // holds entities of another type, so code reading both must not assume
                        // they agree after this case.
                        CurrentCategoryType = typeof(Category500);
                        break;
                    }
                // An unrecognised code leaves the grid, the current type and the caption as they
                // were, yet the method still returns true.
                default:
                    break;
            }
            // Every path that reaches here returns true: Yes after UpdateRecord, No after the
            // rollback, no prompt at all, and the default case.
            return true;
        }

        private void CategoryDataGrid_CellEditEnding(object sender, System.Windows.Controls.DataGridCellEditEndingEventArgs e)
        {

        }
    }



}
