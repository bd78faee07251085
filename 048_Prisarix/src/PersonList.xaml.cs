/*
 * Shows Person records from a database context in a paged, checkable grid, and runs search,
 * show-all, show-checked, delete, bulk update, e-mail, report export and duplicate checks over
 * them. Paging goes through ページ移動. It counts the active query, picks a page index and replaces
 * CurrentItems, which the grid shows through DataContext = this. The active query is CurrentQuery,
 * or a default ordered by the sort settings when CurrentQuery is null. Most commands set
 * CurrentQuery first and then call ページ移動. Check marks live on each tracked Person's チェック property
 * in the shared context, so checked items are found by scanning context.People, and ResetContext
 * would lose unsaved marks unless a caller re-applies them. Page counters and row numbers are
 * published through Application.Current.Resources keys ending in _PersonList, and the context only
 * exists after Page_Loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using C1.WPF.DataGrid;
using Prisarix.Category;
using Prisarix.Import;
using Prisarix.ReportExport;
using Prisarix.Search;
using System.Linq.Dynamic.Core;

namespace Prisarix
{
    /// <summary>
    /// PersonList.xaml の相互作用ロジック
    /// </summary>
    public partial class PersonList : Page, INotifyPropertyChanged
    {
        /// <summary>
        /// Alias for personDataGrid, set in the constructor; column generation, refresh, settings
        /// save/load and bulk checking all go through it, and GenerateGridColumn does nothing while
        /// it is null.
        /// </summary>
        private C1DataGrid TgtListDataGrid { get; set; }

        /// <summary>
        /// Column layout now active (標準 or 全て). ChangeDataGridView uses it to decide whether to
        /// save the outgoing layout, and SaveDataGridSetting and ResetDataGridSetting use it to
        /// choose which stored setting to touch.
        /// </summary>
        private List表示 CurrentList表示 { get; set; }


        #region プロパティ
        /// <summary>
        /// Filtered, ordered query whose pages are shown. Null means ページ移動 builds its default
        /// all-people query. Searches and ID lists set it; ShowAllItems and ShowListOnDataGrid
        /// clear it.
        /// </summary>
        private IOrderedQueryable<Person> CurrentQuery { get; set; }

        /// <summary>
        /// Zero-based offset of the current page's first row in the whole result, e.g. page 3 at 50
        /// rows per page gives 100; Updateレコード行番号 adds it to the selected row index.
        /// </summary>
        private int PageStartIndex { get; set; }

        /// <summary>
        /// One-based page number handed to Utils.GetPageIndex as the base for relative moves; it is
        /// set to 0 when a result is empty.
        /// </summary>
        private int CurrentPageIndex { get; set; } = 1;

        /// <summary>
        /// Search history bound to the combo box; the constructor swaps it for one of the main
        /// window's lists, so with the common-search-box setting on, this page and the home page
        /// share one history.
        /// </summary>
        public ObservableCollection<string> SearchTextList { get; set; } = new ObservableCollection<string>();

        /// <summary>
        /// Rows of the current page only. ページ移動 and ShowListOnDataGrid replace it in one
        /// ReplaceRange call, while deletion and PersonDetail閉じた後 remove single entries.
        /// </summary>
        public WpfObservableRangeCollection<Person> CurrentItems { get; set; } = new WpfObservableRangeCollection<Person>();

        private int _checkedItemsCount;

        /// <summary>
        /// Number of checked people shown to the user; kept either by a full recount in
        /// SetCheckItemsCount or by the +1/-1 steps in CheckBox_Click.
        /// </summary>
        public int CheckedItemsCount
        {
            get { return _checkedItemsCount; }
            // SetField raises PropertyChanged only when the new count differs from the stored one.
            set { SetField(ref _checkedItemsCount, value, nameof(CheckedItemsCount)); }
        }

        private List<Person> groupData = new List<Person>();
        #endregion

        #region 開く時設定
        public PersonList()
        {
            InitializeComponent();

            // Makes the page its own binding source so the XAML can bind SearchTextList,
            // CurrentItems and CheckedItemsCount; no data is loaded here because the context is
            // only created in Page_Loaded.
            DataContext = this;


            // With the common-search-box setting on, this page uses the home search history
            // instead of a person-only one.
            if (SettingInfo.GetInstance.IsSearchBoxCommon)
            {
                this.SearchTextList = MainWindow.StaticMainWindow.SearchTextListHome;
            }
            else
            {
                this.SearchTextList = MainWindow.StaticMainWindow.SearchTextListPerson;
            }


            // Resets the main window's selected-row counter, which personDataGrid_SelectionChanged
            // updates later.
            MainWindow.StaticMainWindow.SelectedItemsCountPerson = 0;
            TgtListDataGrid = personDataGrid;

            // カテゴリの登録
            if (SettingInfo.GetInstance.IsAvailableCategoryColor)
            {
                // The presenter load/unload pair is only hooked when category colours are enabled;
                // the unload handler restores the colour that the load handler may have changed.
                personDataGrid.LoadedCellPresenter += grid_LoadedCellPresenter;
                personDataGrid.UnloadedCellPresenter += grid_UnloadedCellPresenter;
            }
        }

        private PrisarixEntities context;
        private MainWindow parentMain;

        /// <summary>
        /// Creates the context each time the page loads, then builds the first page and the
        /// columns; every method that reads context depends on this having run.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            context = PrisarixEntities.Create();

            var window = Window.GetWindow(this);
            // The cast assumes the hosting window is a MainWindow; any other host makes it throw.
            parentMain = (MainWindow)window;

            GenerateGridColumnOnPageLoaded();
        }


        /// <summary>
        /// Public entry that reruns the load sequence: reloads the first page of CurrentQuery (or
        /// the default query) and rebuilds the standard column layout.
        /// </summary>
        public void ReGenerateGridColumn()
        {
            GenerateGridColumnOnPageLoaded();
        }

        /// <summary>
        /// 列生成
        /// </summary>
        private void GenerateGridColumnOnPageLoaded()
        {
            // Data is paged in before columns are built; ChangeDataGridView(標準) first saves the 全て
            // layout when that layout was active.
            ページ移動(Move方向.First);
            ChangeDataGridView(List表示.標準);
        }


        #endregion

        #region ドキュメント出力
        public void 書類出力()
        {
            // Commits any row being edited so the grid's edits reach the entities before the
            // checked list is read.
            this.personDataGrid.EndEditRow(true);

            // The report gets the checked people, or every person when none is checked.
            var list = GetListOrderedUnOrdered();

            var reportMainView = new Prisarix.ReportExport.ReportMainView { 開いた時の書類出力元 = 書類出力元.PersonList, personDataList = list, Owner = this.parentMain };
            reportMainView.ShowDialog();
        }

        /// <summary>
        /// Gets the checked IDs, then queries the People table again so the list comes back sorted:
        /// by the configured sort expression when custom person sorting is on, otherwise by group
        /// number and then 順番.
        /// </summary>
        private List<Person> GetListOrderedUnOrdered()
        {
            List<int> ids = GetCheckedItemsListUnOrdered().Select(x => x.ID).ToList();

            if (SettingInfo.GetInstance.IsAvailablePersonSort)
            {
                // With no check marks the whole table is used, so exporting with nothing checked
                // outputs every person.
                if (ids.Count() == 0)
                {
                    return context.People.OrderBy(Prisarix.GridSortParameters.PersonOrderBy).ToList();
                }
                else
                {
                    // ids.Contains is turned into an IN list in the SQL query.
                    return context.People.Where(x => ids.Contains(x.ID)).OrderBy(Prisarix.GridSortParameters.PersonOrderBy).ToList();
                }
            }
            else
            {
                if (ids.Count() == 0)
                {
                    return context.People.OrderBy(x => x.Grp.No).ThenBy(x => x.順番).ToList();
                }
                else
                {
                    return context.People.Where(x => ids.Contains(x.ID)).OrderBy(x => x.Grp.No).ThenBy(x => x.順番).ToList();
                }
            }

        }


        private void printMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // The button's Tag must hold a ScaleMode member name; Enum.Parse throws for anything
            // else.
            PrintDataGrid(button.Tag.ToString());
        }

        public void PrintDataGrid(string tag)
        {
            ScaleMode mode = (ScaleMode)Enum.Parse(typeof(ScaleMode), tag);
            // Prints the whole grid under the title 個人リスト with 20-unit margins on all sides.
            this.personDataGrid.Print("個人リスト", mode, new Thickness(20), int.MaxValue);
        }
        #endregion

        #region レコード詳細画面を表示
        private void ShowRecordDetailBtn_Click(object sender, RoutedEventArgs e)
        {
            var result = sender as Button;
            // Each row button's DataContext is the Person of its row.
            var target = result.DataContext as Person;
            Utils.ShowPersonDetail(target.ID, this);

        }

        /// <summary>
        /// Double-clicking a cell opens that person's detail window. A click outside any cell
        /// (header, empty area) does nothing.
        /// </summary>
        private void personDataGrid_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Window window = Window.GetWindow(this);

            C1DataGrid dg = sender as C1DataGrid;
            // Hit-testing uses window coordinates, so the grid's own offset inside the window is
            // accounted for.
            if (dg.GetCellFromPoint(e.GetPosition(window)) == null)
            {
                return;
            }
            C1.WPF.DataGrid.DataGridCell cell = dg.GetCellFromPoint(e.GetPosition(window));
            var person = cell.Row.DataItem as Person;
            // The detail window and the flag are kept so the mouse-up that ends this double-click
            // can bring that window back to the front in personDataGrid_MouseUp.
            activeWindow = Utils.ShowPersonDetail(person.ID, this);
            IsDataGridDoubleclicked = true;
        }

        private bool IsDataGridDoubleclicked;
        private Window activeWindow;

        private void ShowGroupRecordDetailBtn_Click(object sender, RoutedEventArgs e)
        {
            var result = sender as Button;
            var target = result.DataContext as Person;
            var parent = Window.GetWindow(this);
            // Opens the detail of the group the row's person belongs to, owned by this page's
            // window.
            Utils.ShowGroupRecordDetail(target.GroupID, parent);
        }

        private void personDataGrid_MouseUp(object sender, MouseButtonEventArgs e)
        {

            // Acts only on the first mouse-up after a double-click; the flag is cleared so later
            // clicks leave window focus alone.
            if (IsDataGridDoubleclicked)
            {
                ActivateWindow(this.activeWindow);

                IsDataGridDoubleclicked = false;
            }
        }

        private void ActivateWindow(Window activeWindow)
        {
            // ShowPersonDetail may return no window, in which case there is nothing to activate.
            if (activeWindow == null)
            {
                return;
            }

            // Queued at ContextIdle so activation runs after pending input and layout work,
            // instead of being undone by the grid handling the rest of the click.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                activeWindow.Activate();

            }), DispatcherPriority.ContextIdle, null);
        }
        #endregion


        #region 変更したレコード読み込み
        /// <summary>
        /// Disposes the context and creates a new one, dropping every tracked entity and unsaved
        /// change such as check marks; callers that must keep checks capture their IDs first and
        /// re-apply them with CheckOnIDList.
        /// </summary>
        public void ResetContext()
        {
            context.Dispose();
            context = PrisarixEntities.Create();
        }

        public void RefreshDataGrid()
        {
            // Redraws the grid so values changed on the entities become visible.
            TgtListDataGrid.Refresh();
        }
        #endregion

        #region 詳細画面から戻ったら
        /// <summary>
        /// Runs after a detail window closes. If the person still exists, the tracked entity is
        /// reloaded from the database so edits made elsewhere show. If the person was deleted, the
        /// row is removed and the entity detached. The group's representative name is then
        /// recomputed and saved.
        /// </summary>
        public void PersonDetail閉じた後(int cureentID, int tgtGroupID)
        {
            // Any and Single each query the database, so the row's existence is checked against
            // stored data, not the context cache.
            if (context.People.Any(x => x.ID == cureentID))
            {
                Person p = context.People.Single(x => x.ID == cureentID);
                context.Entry(p).Reload();
            }
            else
            {
                // The loop breaks right after Remove, because changing CurrentItems while
                // enumerating it would make the enumerator throw on the next step.
                foreach (var item in CurrentItems)
                {
                    if (item.ID == cureentID)
                    {
                        CurrentItems.Remove(item);
                        // Detaching stops the context from tracking a row that no longer exists in
                        // the database.
                        context.Entry(item).State = EntityState.Detached;
                        break;
                    }
                }
            }

            personDataGrid.EndEditRow(true);


            // 代表姓名再設定
            Utils.Pre代表姓名再設定(context, tgtGroupID);

            // Saves only when tracking shows changes; on failure the error is shown and the grid
            // is not refreshed or recounted.
            if (context.ChangeTracker.HasChanges())
            {
                try
                {
                    context.SaveChanges();
                }
                catch (Exception ex)
                {
                    new MessageBoxEx { Message = "登録しようとしましたが、エラーが発生しました。\r\n\r\n" + ex.Message, Image = MessageBoxImage.Warning }.ShowDialog();
                    return;
                }
            }

            TgtListDataGrid.Refresh();
            SetCheckItemsCount();
        }
        #endregion

        #region チェック済を削除
        private void チェック済を削除Btn_Click(object sender, RoutedEventArgs e)
        {
            選択レコード削除();

        }



        /// <summary>
        /// Deletes the checked people after confirmation in two saves. The first removes the
        /// people. The second saves the representative names recomputed for their groups. A failure
        /// in either save stops the method and leaves the main window's reload flag unset.
        /// </summary>
        public void 選択レコード削除()
        {
            // Commits a pending grid edit so a check being edited counts toward the checked list.
            personDataGrid.EndEditRow(true);

            // Snapshot of the checked people, read from all tracked entities and not only the
            // visible page.
            var tgt = new ObservableCollection<Person>(GetCheckedItems());

            if (tgt.Count == 0)
            {
                new MessageBoxEx { Message = "チェックした記録がありません。", Button = MessageBoxButton.OK, Image = MessageBoxImage.Asterisk, Owner = Window.GetWindow(this), WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog();
                return;
            }

            var confirmBox = new MessageBoxEx { Message = "チェックした記録を削除しますか？", Button = MessageBoxButton.OKCancel, Image = MessageBoxImage.Question, Owner = Window.GetWindow(this), WindowStartupLocation = WindowStartupLocation.CenterOwner };
            confirmBox.ShowDialog();

            if (MessageBoxResult.Cancel == confirmBox.Result)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            // Distinct groups are captured before removal for the add-in; the context tracks one
            // instance per group, so reference equality merges people of the same group.
            List<Grp> grpList = tgt.Select(x => x.Grp).Distinct().ToList();

            // 削除の前にアドインをコール
            context.People.RemoveRange(tgt);
            // The add-in is called after the people are marked Deleted but before SaveChanges, and
            // gets the group list with a null person list.
            CallAddin("PersonList_Removing", null, grpList);

            // Count taken before saving for the final message.
            int Nof = tgt.Count();

            try
            {
                context.SaveChanges();
            }
            catch (Exception saveException)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show("データ削除中にエラーが発生しました。削除を再度行って下さい。\r\n\r\nエラー内容\r\n" + saveException.Message, "エラー", MessageBoxButton.OK);
                return;
            }

            // After the delete is saved, each row leaves the page and its group's representative
            // name is recomputed; three deleted people from one group recompute that group three
            // times.
            foreach (var item in tgt)
            {
                CurrentItems.Remove(item);
                Utils.Pre代表姓名再設定(context, item.GroupID);
            }

            try
            {
                context.SaveChanges();
            }
            catch (Exception saveException)
            {
                Mouse.OverrideCursor = null;
                MessageBox.Show("削除した代表姓名の更新中にエラーが発生しました。\r\n\r\nエラー内容\r\n" + saveException.Message, "エラー", MessageBoxButton.OK);
                return;
            }

            // Tells the main window the group list must reload, since representative names may
            // have changed.
            parentMain.IsNeedReloadGroupRecord = true;

            Mouse.OverrideCursor = null;

            new MessageBoxEx { Message = string.Format("{0}個の記録を削除しました。", Nof), Button = MessageBoxButton.OK, Image = MessageBoxImage.Asterisk, Owner = Window.GetWindow(this), WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog();
            SetCheckItemsCount();
        }

        /// <summary>
        /// Runs the named add-in hook only when add-ins are enabled; the current add-in is set up
        /// before being called.
        /// </summary>
        private void CallAddin(string invokeName, List<Person> personList, List<Grp> grpList)
        {
            if (SettingInfo.GetInstance.IsAvailableAddin)
            {
                MainWindow.SetAddinMainCurrent();
                MainWindow.AddinMainCurrent.ExecutePersonList(invokeName, personList, grpList);
            }
        }

        #endregion


        #region ページャー
        /// <summary>
        /// Each pager button shows a wait cursor, moves the page and recounts check marks; if ページ移動
        /// fails it shows its own message and returns null, leaving the current rows in place.
        /// </summary>
        private void firstBtn_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            ページ移動(Move方向.First);
            SetCheckItemsCount();
            Mouse.OverrideCursor = null;
        }


        private void previousBtn_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            ページ移動(Move方向.Previous);
            SetCheckItemsCount();
            Mouse.OverrideCursor = null;
        }

        private void nextBtn_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            ページ移動(Move方向.Next);
            SetCheckItemsCount();
            Mouse.OverrideCursor = null;
        }


        private void lastBtn_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            ページ移動(Move方向.Last);
            SetCheckItemsCount();
            Mouse.OverrideCursor = null;
        }


        /// <summary>
        /// Updates the row-number display and pushes the grid's selected-row count to the main
        /// window.
        /// </summary>
        private void personDataGrid_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            var DataGrid = sender as C1DataGrid;
            if (DataGrid == null)
            {
                return;
            }
            var index = DataGrid.SelectedIndex;
            Updateレコード行番号(index);

            MainWindow.StaticMainWindow.SelectedItemsCountPerson = DataGrid.SelectedItems.Count();
        }

        /// <summary>
        /// Publishes the absolute row number: PageStartIndex + index + 1, e.g. page 2 at 50 per
        /// page with the third row selected gives 50 + 2 + 1 = 53. With no selection the index is
        /// -1, so the value is PageStartIndex.
        /// </summary>
        private void Updateレコード行番号(int index)
        {
            Application.Current.Resources["対象レコード行番号_PersonList"] = PageStartIndex + index + 1;
            var bindingExpression = 対象レコード行番号_PersonList_label.GetBindingExpression(Label.ContentProperty);
            if (bindingExpression == null)
            {
                return;
            }
            // Makes the label re-read its binding at once after the resource value is replaced.
            bindingExpression.UpdateTarget();
        }

        /// <summary>
        /// ページ移動
        /// </summary>
        private List<Person> ページ移動(Move方向 move)
        {
            // Clears any earlier status message such as "no results".
            StatusLabel.Content = "";

            int itemsPerPage = Utils.GetitemsPerPage();

            IOrderedQueryable<Person> queryable = null;

            // Without an active query, all people with ID >= 1 are shown in one of three orders:
            // the custom sort expression, insertion order (ID) when the group sort type is 追加順, or
            // group number, group ID and 順番.
            if (CurrentQuery == null)
            {
                if (SettingInfo.GetInstance.IsAvailablePersonSort)
                {
                    queryable = context.People.Where(x => x.ID >= 1).OrderBy(Prisarix.GridSortParameters.PersonOrderBy);
                }
                else if (SettingInfo.GetInstance.SortTypeGroup == "追加順")
                {
                    queryable = context.People.Where(x => x.ID >= 1).OrderBy(x => x.ID);
                }
                else
                {
                    queryable = context.People.Where(x => x.ID >= 1).OrderBy(x => x.Grp.No).ThenBy(x => x.Grp.ID).ThenBy(x => x.順番);
                }
            }
            else
            {
                queryable = CurrentQuery;
            }

            int maxCount = 0;
            try
            {
                // The count is the first database round trip; any failure is reported as a
                // possible lost server connection and the method returns null without touching the
                // page.
                maxCount = queryable.Count();
            }
            catch (Exception ex)
            {
                MessageBoxEx mb = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                mb.ShowDialog();
                return null;
            }


            // An empty result zeroes every page counter resource and CurrentPageIndex, clears the
            // rows and says so in the status label.
            if (maxCount == 0)
            {
                Application.Current.Resources["現在ページ番号_PersonList"] = 0;
                Application.Current.Resources["最終ページ番号_PersonList"] = 0;
                Application.Current.Resources["対象レコード行番号_PersonList"] = 0;
                Application.Current.Resources["対象レコード数_PersonList"] = 0;
                CurrentPageIndex = 0;
                CurrentItems.Clear();
                StatusLabel.Content = "検索結果はありませんでした。";
                return null;
            }
            else
            {
                MyEFPagination paging = null;

                try
                {
                    // Paging is built from the total count and the configured page size; errors
                    // from the constructor are shown as a plain message box.
                    paging = new MyEFPagination(maxCount, itemsPerPage);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return null;
                }


                // Turns the move direction into a target page number starting from
                // CurrentPageIndex; the "PersonList" key selects this page's resource set.
                int index = Utils.GetPageIndex(move, paging, CurrentPageIndex, "PersonList");

                List<Person> items = null;

                // The page is cut from the query in the query's own order, then the rows of that
                // page are re-sorted by the same rules used for the default query.
                if (SettingInfo.GetInstance.IsAvailablePersonSort)
                {
                    items = queryable.PagedIndex(paging, index).OrderBy(Prisarix.GridSortParameters.PersonOrderBy).ToList();
                }
                else if (SettingInfo.GetInstance.SortTypeGroup == "追加順")
                {
                    items = queryable.PagedIndex(paging, index).OrderBy(t => t.ID).ToList();
                }
                else
                {
                    items = queryable.PagedIndex(paging, index).OrderBy(x => x.Grp.No).ThenBy(x => x.Grp.ID).ThenBy(x => x.順番).ToList();
                }

                CurrentPageIndex = index;
                // e.g. index 3 at 50 per page gives PageStartIndex 100, so row numbers on that
                // page start at 101.
                PageStartIndex = (index - 1) * itemsPerPage;
                CurrentItems.ReplaceRange(items);

                // Selecting the first row raises SelectionChanged, which refreshes the row-number
                // display for the new page.
                personDataGrid.SelectedIndex = 0;
                return items;
            }
        }
        #endregion


        private void isAvailablePagerCheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void isAvailablePagerCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {

        }


        #region 検索
        /// <summary>
        /// An empty box clears the selected value and searches nothing; otherwise the text goes
        /// into the history before searching.
        /// </summary>
        private void ExeSearchBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.SearchComboBox.Text == "")
                {
                    this.SearchComboBox.SelectedValue = "";
                    return;
                }
                AddSearchCommon(this.SearchComboBox.Text);

                PreExeSearch();
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// Chooses between the condition-based search and the plain text search by setting; both
        /// return the total read back from the record-count resource.
        /// </summary>
        public int PreExeSearch()
        {
            int resultCount = 0;
            if (SettingInfo.GetInstance.IsAvailableConditionOfSearchBox)
            {
                resultCount = ExeSearchOnCondition();
            }
            else
            {
                resultCount = ExeSearch();
            }

            return resultCount;
        }

        /// <summary>
        /// Plain search: a substring match on each person's search index column. The current
        /// context is replaced first, so results reflect stored data and any unsaved check marks
        /// are dropped.
        /// </summary>
        public int ExeSearch()
        {
            // With the conversion setting on, full-width spaces in the query become ASCII spaces,
            // so both space forms match the same indexed text.
            string search = SettingInfo.GetInstance.IsAvailableZenkakuToHankaku ? this.SearchComboBox.Text.Replace("　", " ") : this.SearchComboBox.Text;

            if (search == "")
            {
                return 0;
            }

            ResetContext();


            Mouse.OverrideCursor = Cursors.Wait;


            IOrderedQueryable<Person> queryable = null;

            if (SettingInfo.GetInstance.SortTypeGroup == "追加順")
            {
                // The whole string, spaces included, is matched as one substring; "a b" matches
                // only where the index holds exactly that sequence.
                queryable = context.People.Where(x => x.個人検索インデックス.Contains(search)).OrderBy(x => x.ID);
            }
            else
            {
                queryable = context.People.Where(x => x.個人検索インデックス.Contains(search)).OrderBy(x => x.Grp.No).ThenBy(x => x.順番);
            }

            // Stored so the pager buttons keep moving through these results.
            this.CurrentQuery = queryable;

            ページ移動(Move方向.First);



            Mouse.OverrideCursor = null;


            // The total is read back from the 対象レコード数_PersonList resource, which must hold a
            // number at this point; int.Parse throws otherwise.
            return int.Parse(Application.Current.Resources["対象レコード数_PersonList"].ToString());

        }

        private void OnKeyDownHandler(object sender, KeyEventArgs e)
        {
            try
            {
                StatusLabel.Content = "";

                // Enter runs the search directly, without adding the text to the history.
                if (e.Key == Key.Return)
                {
                    PreExeSearch();
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// Runs the text through the condition-based search module using the person-list default
        /// condition; unlike ExeSearch it leaves the context and CurrentQuery as they are here.
        /// </summary>
        public int ExeSearchOnCondition()
        {
            string search = SettingInfo.GetInstance.IsAvailableZenkakuToHankaku ? this.SearchComboBox.Text.Replace("　", " ") : this.SearchComboBox.Text;

            if (search == "")
            {
                return 0;
            }

            MainWindow.SetCoditionMainCurrent();
            MainWindow.CoditionMainCurrent.ExecuteSearchWithParameter(SystemDefalutCondition.PersonForList, search);

            return int.Parse(Application.Current.Resources["対象レコード数_PersonList"].ToString());


        }



        #endregion


        #region 全て

        private void 全てBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowAllItems();
        }
        #endregion


        #region 全て表示
        /// <summary>
        /// Clears the search box and the active query and shows the first page of all people. With
        /// the remain-check setting on, checked IDs are captured before the context reset and
        /// re-applied to the fresh entities.
        /// </summary>
        private void ShowAllItems()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                List<Person> oldItems = null;
                if (SettingInfo.GetInstance.IsRemainCheckItem)
                {
                    // Must run before ResetContext, because the marks exist only on entities of
                    // the old context.
                    oldItems = GetCheckedItems();
                }


                ResetContext();

                this.SearchComboBox.Text = "";
                this.SearchComboBox.SelectedValue = "";
                StatusLabel.Content = "";

                CurrentQuery = null;

                ページ移動(Move方向.First);

                if (SettingInfo.GetInstance.IsRemainCheckItem)
                {
                    // oldItems is non-null here, since it was filled under the same setting that
                    // guards this line.
                    CheckOnIDList(oldItems.Select(x => x.ID).ToList());
                }

                SetCheckItemsCount();
                Mouse.OverrideCursor = null;
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。", ex.Message);
            }

        }

        #endregion


        #region チェック済を表示
        private void チェック済表示Btn_Click(object sender, RoutedEventArgs e)
        {
            ShowCheckedItems();
        }


        /// <summary>
        /// Finds checked people by loading every Person and testing チェック, then shows just those as
        /// the active query; with none checked only the status label changes.
        /// </summary>
        public void ShowCheckedItems()
        {
            Mouse.OverrideCursor = Cursors.Wait;

            List<int> ids = new List<int>();

            foreach (Person p in context.People)
            {
                if (p.チェック == true)
                {
                    ids.Add(p.ID);
                }
            }

            if (ids.Count == 0)
            {
                StatusLabel.Content = "チェック済はありませんでした。";
                Mouse.OverrideCursor = null;
                return;
            }

            ShowListByIDList(ids);

            SetCheckItemsCount();
            Mouse.OverrideCursor = null;
        }
        #endregion

        #region チェックを解除

        private void チェック解除Btn_Click(object sender, RoutedEventArgs e)
        {
            ClearCheck();
        }

        /// <summary>
        /// Clears every in-memory check mark; nothing is saved here, and the counter is set to 0
        /// directly instead of recounted.
        /// </summary>
        public void ClearCheck()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            foreach (Person p in context.People)
            {
                if (p.チェック == true)
                {
                    p.チェック = false;
                }
            }

            TgtListDataGrid.Refresh();

            CheckedItemsCount = 0;
            Mouse.OverrideCursor = null;
        }
        #endregion






        #region IDのリストに該当するものをチェック
        /// <summary>
        /// Marks the given IDs as checked on entities loaded from the current context; it neither
        /// refreshes the grid nor updates the counter, so callers do that.
        /// </summary>
        public void CheckOnIDList(List<int> tgtIDList)
        {
            foreach (Person p in context.People.Where(x => tgtIDList.Contains(x.ID)).ToList())
            {
                p.チェック = true;
            }
        }
        #endregion




        #region 表示中全てをチェックする
        private void 表示中全てチェックBtn_Click(object sender, RoutedEventArgs e)
        {
            CheckSetAll();
        }

        public void CheckSetAll()
        {
            // Marks the rows shown in the grid through Utils, then recounts from the context.
            Utils.SetDataGridAllCheck(TgtListDataGrid);



            SetCheckItemsCount();
        }


        #endregion

        #region 指定したIDリストを表示
        /// <summary>
        /// Makes the given IDs the active query, sorted like the default list, and shows its first
        /// page; an empty list gives the empty-result path of ページ移動.
        /// </summary>
        public void ShowListByIDList(List<int> ids)
        {
            if (SettingInfo.GetInstance.IsAvailablePersonSort)
            {
                CurrentQuery = context.People.Where(x => ids.Contains(x.ID)).OrderBy(Prisarix.GridSortParameters.PersonOrderBy);
            }
            else
            {
                CurrentQuery = context.People.Where(x => ids.Contains(x.ID)).OrderBy(x => x.Grp.No).ThenBy(x => x.順番);
            }

            ページ移動(Move方向.First);
        }

        /// <summary>
        /// Shows the given IDs, re-applying earlier check marks when the remain-check setting is
        /// on, and recounts.
        /// </summary>
        public void SearchExecuteOnIds(List<int> ids)
        {
            List<Person> oldItems = null;

            if (SettingInfo.GetInstance.IsRemainCheckItem)
            {
                oldItems = GetCheckedItems();
            }

            ShowListByIDList(ids);

            if (SettingInfo.GetInstance.IsRemainCheckItem)
            {
                CheckOnIDList(oldItems.Select(x => x.ID).ToList());
            }


            SetCheckItemsCount();

        }

        /// <summary>
        /// Makes a query built by the caller the active one and shows its first page.
        /// </summary>
        public void ShowListOnPersonIDList(IOrderedQueryable<Person> currentQuery)
        {
            CurrentQuery = currentQuery;
            ページ移動(Move方向.First);
        }

        /// <summary>
        /// Shows an in-memory list as one page with no pager query. CurrentQuery is cleared, so the
        /// next pager move returns to the default all-people list. The counters describe a single
        /// page: page 1 of 1, or all zeros when the list is empty.
        /// </summary>
        public void ShowListOnDataGrid(List<Person> list)
        {
            CurrentItems.ReplaceRange(list);

            this.SearchBox.Text = "";
            this.CurrentQuery = null;

            if (list.Count == 0)
            {
                Application.Current.Resources["現在ページ番号_PersonList"] = 0;
                Application.Current.Resources["最終ページ番号_PersonList"] = 0;
                Application.Current.Resources["対象レコード行番号_PersonList"] = 0;
                Application.Current.Resources["対象レコード数_PersonList"] = 0;
                CurrentPageIndex = 0;
            }
            else
            {
                Application.Current.Resources["対象レコード行番号_PersonList"] = list.Count;
                Application.Current.Resources["現在ページ番号_PersonList"] = 1;
                Application.Current.Resources["最終ページ番号_PersonList"] = 1;
                Application.Current.Resources["対象レコード数_PersonList"] = list.Count;
            }

            // With a single page, row numbers start at 1.
            PageStartIndex = 0;
        }
        #endregion

        #region 団体リストでチェックする

        /// <summary>
        /// Moves from checked people to their groups: the distinct groups are shown as the active
        /// list of the group page, and the main window switches to that page.
        /// </summary>
        public void ShowGrpList()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            var tgtList = GetCheckedItems();

            if (tgtList.Count == 0)
            {
                Mouse.OverrideCursor = null;
                MessageEx.ShowDialog("チェックされた記録がありませんでした。", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Distinct works by reference, which merges people of one group because the context
            // tracks one Grp instance each.
            List<Grp> grpList = tgtList.Select(x => x.Grp).Distinct().ToList();
            GroupList targetPage = Utils.GetGroupListPage(parentMain);
            List<int> IDList = grpList.Select(x => x.ID).ToList();
            targetPage.ShowListByIDList(IDList);

            this.parentMain.Show団体リストPage();

            Mouse.OverrideCursor = null;
        }

        #endregion

        #region その他
        /// <summary>
        /// Public access to the checked people, in the table's query order.
        /// </summary>
        public List<Person> GetCheckedItems()
        {
            return GetCheckedItemsListUnOrdered();
        }

        /// <summary>
        /// Enumerating context.People queries the whole table. Rows the context already tracks keep
        /// their in-memory values, so unsaved check marks are included.
        /// </summary>
        private List<Person> GetCheckedItemsListUnOrdered()
        {
            List<Person> ret = new List<Person>();
            foreach (Person p in context.People)
            {
                if (p.チェック)
                {
                    ret.Add(p);
                }
            }

            return ret;
        }


        /// <summary>
        /// Exposes the live context; ResetContext disposes it, so callers must not keep the
        /// reference past a reset.
        /// </summary>
        public PrisarixEntities GetContext()
        {
            return this.context;
        }

        /// <summary>
        /// Recounts only when the counter is set to be shown; with it hidden CheckedItemsCount is
        /// left as it was.
        /// </summary>
        public void SetCheckItemsCount()
        {
            if (SettingInfo.GetInstance.IsShowCheckedItemsCount == false)
            {
                return;
            }

            CheckedItemsCount = GetCheckedItems().Count;
        }

        /// <summary>
        /// Adjusts the counter by one per click instead of recounting; the checkbox is assumed to
        /// be two-state, since a null IsChecked would throw on .Value.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            var isChecked = ((CheckBox)sender).IsChecked;

            if (isChecked.Value)
            {
                CheckedItemsCount = CheckedItemsCount + 1;
                return;
            }
            else
            {
                CheckedItemsCount = CheckedItemsCount - 1;
            }
        }

        #endregion

        #region 重複チェック
        /// <summary>
        /// Looks for duplicates of each checked person. One predicate is built per configured field
        /// group from that person's values, and the predicates are run together through Utils. A
        /// result with more than one row means the person plus at least one match. All hits are
        /// merged and shown as one page.
        /// </summary>
        public void CheckOverlapping()
        {
            Mouse.OverrideCursor = Cursors.Wait;
            var tgtList = GetCheckedItems();

            if (tgtList.Count == 0)
            {
                Mouse.OverrideCursor = null;
                MessageEx.ShowDialog("重複チェックを行う記録に、チェックをして下さい。", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            List<Person> personList = new List<Person>();

            foreach (var target in tgtList)
            {
                var list = OverlappingCheckList.PersonOverlappingCheckList;
                List<Expression<Func<Person, bool>>> mylist = new List<Expression<Func<Person, bool>>>();
                // Linqクエリを使った場合は、前提条件となる、nullチェックは、上段で行われてるので、ここではnullチェックは行わない。
                // nullをチェックすると、Linqクエリに変換されず、非常に時間がかかる。

                foreach (var item in list)
                {
                    Expression<Func<Person, bool>> q1 = null;
                    // Utils.AddExpression may return null for a field group, and such groups are
                    // left out of the query.
                    q1 = Utils.AddExpression(item.FieldNames, target);
                    if (q1 != null)
                    {
                        mylist.Add(q1);
                    }
                }
                if (mylist.Count != 0)
                {
                    List<Person> result = Utils.GetResultExpression(mylist, this.context);
                    // More than one row is needed because the checked person matches itself.
                    if (result.Count() > 1)
                    {
                        personList.AddRange(result);
                    }
                }
            }
            if (personList.Count() == 0)
            {
                Mouse.OverrideCursor = null;
                MessageEx.ShowDialog("重複する記録はありませんでした。", MessageBoxButton.OKCancel, MessageBoxImage.Asterisk);
                return;
            }
            else
            {
                Mouse.OverrideCursor = null;
                // Removes repeats: if A and B are both checked and match each other, each query
                // returns both, giving four entries that become two.
                personList = personList.Distinct().ToList();
                ShowListOnDataGrid(personList);
                MessageEx.ShowDialog(string.Format("重複する記録がありました。\r\n計:{0}", personList.Count), MessageBoxButton.OKCancel, MessageBoxImage.Asterisk);
            }
        }
        #endregion

        #region グリッド設定
        #region イベント
        private void SaveDataGridSettingBtn_Click(object sender, RoutedEventArgs e)
        {
            SaveDataGridSetting();
        }

        private void ChangeDataGridBtn_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            // The button's Tag holds one of the command names handled by PreChangeDataGridView.
            PreChangeDataGridView(button.Tag.ToString());
        }
        #endregion

        /// <summary>
        /// Maps a command name to a layout action; unknown names are ignored.
        /// </summary>
        public void PreChangeDataGridView(string tag)
        {
            switch (tag)
            {
                case "標準":
                    this.ChangeDataGridView(List表示.標準);
                    break;
                case "全て":
                    this.ChangeDataGridView(List表示.全て);
                    break;
                case "項目順を保存":
                    SaveDataGridSetting();
                    break;
                case "戻す":
                    ResetDataGridSetting();
                    break;
                default:
                    break;
            }
        }

        #region ユーティリティ
        /// <summary>
        /// Switches the column layout. The outgoing layout is saved only when moving between the
        /// two views. The columns are then rebuilt and the stored layout of the target view is
        /// loaded. Re-selecting the current view therefore discards unsaved column changes.
        /// </summary>
        private void ChangeDataGridView(List表示 tgtList表示)
        {
            if (tgtList表示 == List表示.全て)
            {
                if (CurrentList表示 == List表示.標準)
                {
                    SaveDataGridSetting();
                }

                CurrentList表示 = List表示.全て;

                this.GenerateGridColumn(List表示.全て);

                Utils.DataGridSettingLoad(TgtListDataGrid, DataGridSetting対象.PersonList表示全て);

                Utils.DataGridSettingLoad(TgtListDataGrid, DataGridSetting対象.PersonList表示全て);
                this.TgtListDataGrid.Refresh();
            }
            else
            {
                if (CurrentList表示 == List表示.全て)
                {
                    SaveDataGridSetting();
                }

                CurrentList表示 = List表示.標準;

                this.GenerateGridColumn(List表示.標準);

                Utils.DataGridSettingLoad(TgtListDataGrid, DataGridSetting対象.PersonList標準);
                Utils.DataGridSettingLoad(TgtListDataGrid, DataGridSetting対象.PersonList標準);
                this.TgtListDataGrid.Refresh();
            }
        }

        /// <summary>
        /// Stores the grid's column layout under the key of the active view.
        /// </summary>
        public void SaveDataGridSetting()
        {
            if (CurrentList表示 == List表示.標準)
            {
                Utils.SaveDataGridSettings(TgtListDataGrid, DataGridSetting対象.PersonList標準);
            }
            else if (CurrentList表示 == List表示.全て)
            {
                Utils.SaveDataGridSettings(TgtListDataGrid, DataGridSetting対象.PersonList表示全て);
            }
        }

        /// <summary>
        /// Clears the stored layout string of the active view and saves the settings. It then
        /// rebuilds the same view, which skips the save step because source and target match, so
        /// the cleared setting is what gets loaded.
        /// </summary>
        public void ResetDataGridSetting()
        {
            if (CurrentList表示 == List表示.標準)
            {
                Prisarix.Properties.Settings.Default.PersonListDataGridSettings標準 = "";
            }
            else if (CurrentList表示 == List表示.全て)
            {
                Prisarix.Properties.Settings.Default.PersonListDataGridSettings全て = "";
            }
            Prisarix.Properties.Settings.Default.Save();

            this.ChangeDataGridView(CurrentList表示);
        }

        /// <summary>
        /// A presenter being unloaded gets back its column's brush from Tag, or the default text
        /// brush, so a reused presenter does not keep a category colour.
        /// </summary>
        private void grid_UnloadedCellPresenter(object sender, DataGridCellEventArgs e)
        {

            if (e.Cell.Column.Tag != null)
            {
                e.Cell.Presenter.Foreground = (Brush)e.Cell.Column.Tag;
            }
            else
            {
                e.Cell.Presenter.Foreground = Global.ForgroundBrushText;
            }
        }

        private void grid_LoadedCellPresenter(object sender, DataGridCellEventArgs e)
        {
            // Category colouring is done by Utils; any failure is swallowed so a single cell
            // cannot break grid rendering.
            try
            {
                Utils.PersonDataGrid_LoadedCellPresenter(e);
            }
            catch (ObjectDisposedException ex) when (ex.Source == "EntityFramework")
            {
                // 終了時にエラーが発生することがあるため苦肉の策　// 本来はイベントを削除すべきだが、どこのタイミングで削除したら良いかわからないため
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Removes every column and redraws the empty grid before adding the columns of the
        /// requested view.
        /// </summary>
        private void GenerateGridColumn(List表示 type)
        {
            if (TgtListDataGrid == null)
            {
                return;
            }

            TgtListDataGrid.Columns.Clear();

            this.TgtListDataGrid.Refresh();


            var datagrid = TgtListDataGrid;
            AddColumns(type, datagrid);



        }
        /// <summary>
        /// Always starts with a select-button column and a checkbox column bound to チェック, each 30
        /// wide. The remaining columns come from the display-setting dictionary when that option is
        /// on, otherwise from the term list of the requested view.
        /// </summary>
        private void AddColumns(List表示 type, C1DataGrid datagrid)
        {
            Utils.AddColumnSelectButton(datagrid, "", 30, "", "SelectBtn");
            Utils.AddColumnCheckBoxTemplate(datagrid, "", 30, "チェック", "チェック");

            if (SettingInfo.GetInstance.IsAvailableDisplayGridSetting)
            {
                Utils.SetDataGridFromDisplayTermList(datagrid, DisplaySetting.Instance.GetDisplaySetDict(DisplayDataGridTypes.PersonList));
            }
            else
            {
                if (type != List表示.標準)
                {
                    Utils.SetDataGridFromTermList(datagrid, SettingInfo.GetInstance.PersonListTerm全て表示順);
                }
                else
                {
                    Utils.SetDataGridFromTermList(datagrid, SettingInfo.GetInstance.PersonListTerm標準表示順);
                }
            }

        }

        private void personDataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets up the grid's summary once the grid control has loaded.
            Utils.SetSummaryPeople(TgtListDataGrid);
        }

        #endregion

        #endregion

        #region 人の宛先にメールを送る
        /// <summary>
        /// Opens a mail message addressed to every checked person that has an address. People
        /// without one are named in a notice first, and if nobody has one no mail is opened.
        /// </summary>
        public void SendPersonEmails()
        {
            // Focus is moved and cleared first so an editor that still holds focus gives it up
            // before the checked list is read.
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            Keyboard.ClearFocus();

            var list = GetCheckedItems();
            if (list.Count == 0)
            {
                MessageEx.ShowDialog("チェックされたものがありません。", "", MessageBoxButton.OK, MessageBoxImage.Asterisk, Window.GetWindow(this), WindowStartupLocation.CenterOwner);
                return;
            }

            // Only an empty string counts as having no address.
            List<Person> noEmailList = list.Where(x => x.個人Email == "").ToList();

            if (noEmailList.Count == list.Count)
            {
                MessageEx.ShowDialog("チェックした対象者に、メールアドレスはありませんでした。", "", MessageBoxButton.OK, MessageBoxImage.Asterisk, Window.GetWindow(this), WindowStartupLocation.CenterOwner);
                return;
            }
            else if (noEmailList.Count > 0)
            {
                var sb = new StringBuilder();
                foreach (Person item in noEmailList)
                {
                    // Each person without an address is listed as surname and given name, followed
                    // by the representative name of their group.
                    sb.Append(string.Format("{0}{1}(代表:{2})", item.姓, item.名, item.Grp.代表姓名) + "\r\n");
                }
                MessageEx.ShowDialog(string.Format("{0}に、メールアドレスはありません。残りの対象者にメールを送付します。", sb.ToString()), "", MessageBoxButton.OK, MessageBoxImage.Asterisk, Window.GetWindow(this), WindowStartupLocation.CenterOwner);
            }

            // Addresses are joined with semicolons, with one after the last, e.g. two addresses
            // give "a;b;".
            var sb2 = new StringBuilder();
            foreach (Person item in list)
            {
                if (item.個人Email != "")
                {
                    sb2.Append(item.個人Email + ";");
                }
            }

            Utils.SendEmail(sb2);
        }
        #endregion

        #region 一括更新

        /// <summary>
        /// Sets one Person property on every checked person after confirmation. A non-string value
        /// is stored as is, and an empty string clears the field. Any other string is parsed as an
        /// allocation command and applied to each current value. Updated people get the current
        /// time through UpdatePersonRecord. After saving, group representative names and search
        /// indexes are rebuilt and saved again.
        /// </summary>
        public void BulkUpdatePerson(string tgtFieldName, object para)
        {
            var list = GetCheckedItems();

            if (list.Count == 0)
            {
                return;
            }

            if (MessageEx.ShowDialog(string.Format("{0}件の記録の、一括更新を行いますか？", list.Count), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            // The field name must match a public property of Person exactly; otherwise the lookup
            // yields null and SetValue throws.
            var tgtProperty = typeof(Person).GetProperty(tgtFieldName);

            // para must not be null, since its type and text are read here.
            bool paraIsString = para.GetType() == typeof(string);
            string txtValue = para.ToString();

            if (!paraIsString)
            {
                foreach (Person item in list)
                {
                    tgtProperty.SetValue(item, para);

                    UpdatePersonRecord(item);
                }
            }
            else if (paraIsString && string.IsNullOrEmpty(txtValue))
            {
                foreach (Person item in list)
                {
                    tgtProperty.SetValue(item, "");
                    UpdatePersonRecord(item);
                }
            }
            else if (paraIsString)
            {
                foreach (Person item in list)
                {
                    var allocationItemList = new List<AllocationCommandItem>();

                    string nextCommand = "";
                    string nextSeparator = "";
                    string nextSpecifiedLength = "";
                    // The command text is parsed again for every person, each time into a fresh
                    // list.
                    ImportUtil.SplitFieldOnLines(txtValue, ref allocationItemList, true, ref nextCommand, ref nextSeparator, ref nextSpecifiedLength);

                    string currentValue = tgtProperty.GetValue(item).ToString();

                    string locationOfSource = "";
                    string separatorPara = "";
                    string remainLengthOfCurrentPara = "";
                    // Applies the parsed commands to the person's current value; a null result is
                    // stored as an empty string.
                    string newValue = AllocationHeaderFieldItem.GetFieldValue2(-1, allocationItemList, locationOfSource, currentValue, separatorPara, ref remainLengthOfCurrentPara) ?? "";

                    tgtProperty.SetValue(item, newValue);

                    UpdatePersonRecord(item);
                }
            }

            try
            {
                context.SaveChanges();
            }
            catch (Exception saveException)
            {
                Mouse.OverrideCursor = null;
                MessageEx.ShowDialog("データ更新中にエラーが発生しました。\r\n考えられる原因：リストを表示してから、編集するとエラーになります。", saveException.Message, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Runs only after the first save succeeds, because the representative name and the
            // group search index may depend on the updated person fields.
            foreach (Person item in list)
            {
                Utils.Pre代表姓名再設定(context, item.GroupID);

                item.Grp.団体検索インデックス = Utils.Get団体検索インデックス(item.Grp);
            }

            try
            {
                context.SaveChanges();
            }
            catch (Exception saveException)
            {
                MessageEx.ShowDialog("代表姓名の更新中にエラーが発生しました。", saveException.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            TgtListDataGrid.Refresh();
            Mouse.OverrideCursor = null;
        }

        private void UpdatePersonRecord(Person f1)
        {
            // Passes the current time with the person to the shared update routine.
            CommonUpdate.UpdatePerson1(System.DateTime.Now, f1);
        }

        /// <summary>
        /// When set, the next SelectionChanged of the search box is ignored and the flag is
        /// cleared. AddSearchCommon sets it around its own selection change, and arrow keys set it
        /// so browsing the history does not fire a search per step.
        /// </summary>
        private bool isSecondSelectionChange;

        /// <summary>
        /// Adds the text to the history, puts it back in the box and selects index 0 with the flag
        /// raised, so this selection does not trigger a second search; the flag is cleared
        /// afterwards even if no selection change occurred.
        /// </summary>
        private void AddSearchCommon(string txt)
        {
            Utils.AddSearchTextList(txt, this.SearchTextList);

            this.SearchComboBox.Text = txt;
            this.isSecondSelectionChange = true;
            this.SearchComboBox.SelectedIndex = 0;
            this.isSecondSelectionChange = false;
        }

        private void SearchStackPanel_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Down || e.Key == Key.Up)
                {
                    // Every arrow key press re-arms the flag for the selection change it causes.
                    this.isSecondSelectionChange = true;
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。", ex.Message);
            }
        }

        private void SearchComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter clears focus, adds non-empty text to the history and searches; empty text
                // only clears the selected value.
                if (e.Key == Key.Return)
                {
                    this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                    Keyboard.ClearFocus();

                    string tgt = (sender as ComboBox).Text;

                    if (tgt == "")
                    {
                        this.SearchComboBox.SelectedValue = "";
                        return;
                    }

                    AddSearchCommon(tgt);

                    PreExeSearch();
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// Picking a history entry runs a search with it, unless the change was marked as
        /// programmatic or arrow-key driven by isSecondSelectionChange.
        /// </summary>
        private void SearchComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (sender == null)
                {
                    return;
                }

                if (this.isSecondSelectionChange == true)
                {
                    this.isSecondSelectionChange = false;
                    return;
                }

                string tgt = (sender as ComboBox).SelectedItem as string;

                if (string.IsNullOrEmpty(tgt))
                {
                    return;
                }

                AddSearchCommon(tgt);

                PreExeSearch();
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。", ex.Message);
            }
        }

        #endregion


        #region 代表姓を姓に変更する
        /// <summary>
        /// Copies a surname and its reading onto each checked person from the first person of that
        /// person's group by 順番. Only people whose values differ are changed and time-stamped, and
        /// the first person of each group compares equal to itself. All changes go in a single
        /// save.
        /// </summary>
        public void UpdatePersonName()
        {
            var list = GetCheckedItems();

            if (list.Count == 0)
            {
                return;
            }

            if (MessageEx.ShowDialog(string.Format("{0}件の記録の、姓・フリガナを代表姓・姓フリガナに変更しますか？", list.Count), MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }

            Mouse.OverrideCursor = Cursors.Wait;

            foreach (Person item in list)
            {
                // The group's first person by 順番 is the source; an empty group gives null and the
                // person is skipped.
                Person tgtPerson = item.Grp.People.OrderBy(x => x.順番).FirstOrDefault();

                if (tgtPerson != null)
                {
                    string 姓_ = tgtPerson.姓;
                    string 姓フリガナ_ = tgtPerson.姓フリガナ;

                    if (item.姓 != 姓_ || item.姓フリガナ != 姓フリガナ_)
                    {
                        item.姓 = 姓_;
                        item.姓フリガナ = 姓フリガナ_;
                        UpdatePersonRecord(item);
                    }
                }
            }

            try
            {
                context.SaveChanges();
            }
            catch (Exception saveException)
            {
                MessageEx.ShowDialog("データ更新中にエラーが発生しました。", saveException.Message, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            TgtListDataGrid.Refresh();
            Mouse.OverrideCursor = null;
        }
        #endregion

        #region メニューイベント

        /// <summary>
        /// Dispatches context-menu commands by the clicked item's Name; nameof ties each case to a
        /// named menu element, and unknown names do nothing.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem tgt = e.Source as MenuItem;

            switch (tgt.Name)
            {
                case nameof(ShowAllMenuItem):
                    ShowAllItems();
                    break;
                case nameof(CheckShowingItemMenuItem):
                    CheckSetAll();
                    break;
                case nameof(ClearAllCheckMenuItem):
                    ClearCheck();
                    break;
                case nameof(ShowCheckedItemMenuItem):
                    ShowCheckedItems();
                    break;
                case nameof(CheckSelectedRowMenuItem):
                    // Checks or unchecks the selected grid rows, then recounts from the context.
                    Prisarix.Utils.CheckOrUncheckSelectedRows(TgtListDataGrid, true);
                    SetCheckItemsCount();
                    break;
                case nameof(ClearCheckSelectedRowMenuItem):
                    Prisarix.Utils.CheckOrUncheckSelectedRows(TgtListDataGrid, false);
                    SetCheckItemsCount();
                    break;
                case nameof(ShowGrpListMenuItem):
                    ShowGrpList();
                    break;
                case nameof(ExportReportMenuItem):
                    書類出力();
                    break;
                default:
                    break;
            }
        }
        #endregion



        #region INotifyPropertyChanged impliments
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call skips raising when nothing is subscribed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Returns false and raises nothing when the value is unchanged; the property name defaults
        /// to the caller's member name.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }




        #endregion


        #region フィルタ
        private void personDataGrid_FilterLoading(object sender, DataGridColumnEditableValueEventArgs<IDataGridFilter> e)
        {
            // フィルタ項目を絞る
            Utils.FilterLoading(sender, e);
        }

        private void personDataGrid_FilterOpened(object sender, DataGridColumnValueEventArgs<IDataGridFilter> e)
        {
            // フィルタ項目を絞る
            Utils.FilterOpened(sender, e);
        }
        #endregion

        private void isAvailablePagerCheckBox_Loaded(object sender, RoutedEventArgs e)
        {
            // バインドしても、起動時に値が反映されないことがあるので、ここで値更新
            CheckBox target = sender as CheckBox;
            target.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
        }



        /// <summary>
        /// Opens a map for the row's group address. The configured map URL is followed by
        /// prefecture, city and both address lines, joined with no separators or encoding. The
        /// shell opens it, so the system's default handler chooses the program. Any failure,
        /// including a button not inside a cell presenter, ends in the error dialog.
        /// </summary>
        private void ShowMapBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var target = (e.OriginalSource as Button).Parent as DataGridCellPresenter;

                Person person = (Person)target.Row.DataItem;

                string 都道府県 = person.Grp.都道府県;
                string 市区町村 = person.Grp.市区町村;
                string 住所1 = person.Grp.住所1;
                string 住所2 = person.Grp.住所2;
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(SettingInfo.GetInstance.地図URL + 都道府県 + 市区町村 + 住所1 + 住所2) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("エラーが発生しました。\r\n・設定の地図URLが不正の可能性があります。\r\n・インターネットに接続していない可能性があります。", ex.Message);
            }
        }


    }
}
