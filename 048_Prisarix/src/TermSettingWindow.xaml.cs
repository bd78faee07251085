/*
 * Lets the user view, edit, reorder, export and import the Term records behind each settings tab.
 * A single PrisarixEntities context is created in the constructor and shared by every handler.
 * Each tab queries its own Terms and passes them to BindList, which wraps them in an
 * ObservableCollection and sets it as the source of termViewSource, the list the grid shows. Edits
 * stay as pending changes in that context until UpdateRecord saves them, or until a tab switch or
 * window close asks whether to save, discard or cancel. Drag handlers animate selected rows while
 * they are dragged and rewrite the 順番 values when the drag ends.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Entity;
using C1.WPF.DataGrid;
using Microsoft.Win32;
using CsvHelper;
using System.Media;

namespace Prisarix
{
    /// <summary>
    /// TermSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class TermSettingWindow : Window
    {

        /// <summary>
        /// One context serves the whole window, so pending edits made on one tab stay tracked until
        /// saved or passed to Utils.RollBack.
        /// </summary>
        PrisarixEntities context;
        /// <summary>
        /// Static, so every instance of this window shares one list. BindList replaces it, and the
        /// drag-completion code reorders it in place.
        /// </summary>
        private static ObservableCollection<Term> _currentItems = new ObservableCollection<Term>();
        /// <summary>
        /// The view source that the grid binds to. It is looked up from the window resources in the
        /// constructor and again in TermsLoad_SetSource.
        /// </summary>
        private System.Windows.Data.CollectionViewSource termViewSource;
        /// <summary>
        /// The drag fields are shared by the three drag handlers. The start point and the flag are
        /// set when a drag starts on a selected cell. The row offset is recomputed on every drag
        /// move and read when the drag completes.
        /// </summary>
        Point _draggingStartPoint;
        bool _draggingSelection = false;
        int _rowsNumberOffset = 0;

        private Type CurrentCategoryType { get; set; }

        /// <summary>
        /// Set only by the cancel button so that Window_Closing skips the unsaved-changes prompt.
        /// </summary>
        private bool Is閉じるだけ { get; set; }
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TermSettingWindow()
        {
            InitializeComponent();

            context = PrisarixEntities.Create();
            termViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("termViewSource")));

            try
            {
                // Loads every Term into the context's local cache. If the load fails, construction
                // still goes on and binds whatever Local holds.
                context.Terms.Load();
            }
            catch (Exception ex)
            {
                var mw = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。\r\n\r\nエラー内容\r\n" + ex, MessageBoxButton.OK, MessageBoxImage.Error);
                mw.ShowDialog();
                // Close is queued on the dispatcher instead of being called directly, so it runs
                // after the constructor has finished and the failure message has been dismissed.
                Dispatcher.BeginInvoke(new Action(Close));
            }

            // The first view lists every Term by 順番, whatever its type, until a tab selection
            // narrows it.
            List<Term> terms = context.Terms.Local.OrderBy(x => x.順番).ToList();
            BindList(terms);
        }

        /// <summary>
        /// 画面が開いた時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 閉じるボタンを押した時の処理
        /// 画面を閉じるだけ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 閉じるButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// 登録ボタンを押した時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 登録Button_Click(object sender, RoutedEventArgs e)
        {
            UpdateRecord();
        }

        /// <summary>
        /// キャンセルボタン押した時の処理
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Is閉じるだけ = true;
            this.Close();
        }

        /// <summary>
        /// 変更がある場合、保存するか確認
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Moving focus away and clearing it lets a cell edit that is still open reach its
            // bound entity before HasChanges is checked.
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            Keyboard.ClearFocus();

            // A close started by the cancel button skips the prompt and leaves pending changes
            // unsaved.
            if (Is閉じるだけ == true)
            {
                return;
            }

            // Yes saves, Cancel keeps the window open, and No closes without saving.
            if (context.ChangeTracker.HasChanges())
            {
                var result = Utils.Context登録確認(this, MessageBoxButton.YesNoCancel);

                if (result == MessageBoxResult.Yes)
                {
                    UpdateRecord();
                    // UpdateRecord returns early and leaves the changes pending when SaveChanges
                    // throws. In that case this check is still true and the close is cancelled, so
                    // a failed save never closes the window.
                    if (context.ChangeTracker.HasChanges())
                    {
                        e.Cancel = true;
                    }
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// データベースを更新
        /// </summary>
        private void UpdateRecord()
        {
            // Pending cell edits are pushed into their entities first, so the HasChanges check
            // below sees them.
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            Keyboard.ClearFocus();

            // The wait cursor stays on until the settings reload below is done, or until a save
            // error is reported.
            Mouse.OverrideCursor = Cursors.Wait;

            if (context.ChangeTracker.HasChanges() == true)
            {
                try
                {
                    // A save failure resets the cursor, shows the exception message and returns,
                    // so the settings reload below is skipped.
                    context.SaveChanges();
                }
                catch (Exception ex)
                {
                    Mouse.OverrideCursor = null;
                    MessageBox.Show("データベースに保存できませんでした。\r\n\r\nエラー内容:\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
                    return;
                }
            }

            //SettingInfoのSetter/Getterも更新
            var category = new Categorys();
            // The category terms and SettingInfo are reloaded even when nothing was saved.
            // Clearing 置換用語 leaves it to be filled again from the reloaded data.
            category.LoadTerms();
            SettingInfo.GetInstance.データをSettingInfoに読み込む();
            SettingInfo.GetInstance.置換用語 = null;


            //ボタンを押せるように戻す
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// 行選択したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void termDataGrid_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {


            var select = termDataGrid.SelectedItem;
            if (select == null)
            {
                return;
            }

            // The option panel is enabled only for a term whose 表示 text is not empty. Clearing the
            // selection leaves the panel as it was.
            if (string.IsNullOrEmpty(((Term)select).表示) == true)
            {
                propertyOptionStackPanel.IsEnabled = false;
            }
            else
            {
                propertyOptionStackPanel.IsEnabled = true;
            }
            
        }

        private void TabablzControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void termDataGrid2_AutoGeneratingColumn(object sender, C1.WPF.DataGrid.DataGridAutoGeneratingColumnEventArgs e)
        {

        }

        /// <summary>
        /// 団体項目か基本項目かで右側オプション設定の昔のテキストボックス型部分の表示非表示を切り替え
        /// </summary>
        /// <param name="visi"></param>
        private void ChangeColumnsVisible基本とそれ以外(System.Windows.Visibility visi)
        {
            // Hides or shows grid columns 4 through 9 as a group. SelectTab collapses them on the
            // 基本項目 tab and shows them on every other tab.
            this.termDataGrid.Columns[4].Visibility = visi;
            this.termDataGrid.Columns[5].Visibility = visi;
            this.termDataGrid.Columns[6].Visibility = visi;
            this.termDataGrid.Columns[7].Visibility = visi;
            this.termDataGrid.Columns[8].Visibility = visi;
            this.termDataGrid.Columns[9].Visibility = visi;
        }

        /// <summary>
        /// 基本項目かそれ以外かで右側オプション設定の作成設定の表示非表示を切り替え
        /// </summary>
        /// <param name="visi"></param>
        private void ChangeColumnsVisible(System.Windows.Visibility visi)
        {
            // Shows or hides grid columns 10 through 16 as one group.
            this.termDataGrid.Columns[10].Visibility = visi;
            this.termDataGrid.Columns[11].Visibility = visi;
            this.termDataGrid.Columns[12].Visibility = visi;
            this.termDataGrid.Columns[13].Visibility = visi;
            this.termDataGrid.Columns[14].Visibility = visi;
            this.termDataGrid.Columns[15].Visibility = visi;
            this.termDataGrid.Columns[16].Visibility = visi;
        }


        /// <summary>
        /// タブを選択した時に該当部分のリスト表示に変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // This guard handles a SelectionChanged that fires before the constructor has created
            // the context.
            if (this.context == null)
            {
                return;
            }

            var item = (sender as TabControl).SelectedItem as TabItem;

            var name = item.Name;
            SelectTab(name);
        }

        /// <summary>
        /// タブ選択から画面を更新
        /// 変更されていた場合保存するか確認
        /// </summary>
        /// <param name="tabItem">タブの名前</param>
        private void SelectTab(string tabItem)
        {
            // Switching tabs first resolves any pending changes. Yes saves, Cancel keeps the
            // current list and returns before anything is rebound, and No passes the context to
            // Utils.RollBack before the new tab is loaded.
            if (this.context.Terms == null)
            {
                return;
            }

            if (this.context.ChangeTracker.HasChanges())
            {
                var result = Utils.Context登録確認(this, MessageBoxButton.YesNoCancel);

                if (MessageBoxResult.Yes == result)
                {
                    UpdateRecord();
                }
                else if (MessageBoxResult.Cancel == result)
                {
                    return;
                }
                else
                {
                    // This runs when the dialog answers No.
                    Utils.RollBack(this.context);
                }
            }

            switch (tabItem)
            {
                case "TabItem基本項目":
                    // Each case queries the database for one Type value, ordered by 順番. The first
                    // two tabs also set the visibility of columns 4 to 9 and of the option panel.
                    var list1 = this.context.Terms.Where(x => x.Type == 10).OrderBy(x => x.順番).ToList();
                    BindList(list1);
                    ChangeColumnsVisible基本とそれ以外(Visibility.Collapsed);
                    // On the first two tabs the option panel is hidden but keeps its layout space.
                    // The other tabs make it visible.
                    propertyOptionStackPanel.Visibility = Visibility.Hidden;
                    break;
                case "TabItem特有項目":
                    var list2 = this.context.Terms.Where(x => x.Type == 20).OrderBy(x => x.順番).ToList();
                    BindList(list2);
                    ChangeColumnsVisible基本とそれ以外(Visibility.Visible);
                    propertyOptionStackPanel.Visibility = Visibility.Hidden;
                    break;
                case "TabItem団体項目":
                    var list3 = this.context.Terms.Where(x => x.Type == 2).OrderBy(x => x.順番).ToList();
                    BindList(list3);
                    ChangeColumnsVisible基本とそれ以外(Visibility.Visible);
                    propertyOptionStackPanel.Visibility = System.Windows.Visibility.Visible;
                    break;
                case "TabItem団体履歴項目":
                    // The last four tabs also filter SubType by the display setting that
                    // SettingInfo currently holds, so changing that setting changes which rows the
                    // tab shows.
                    var list4 = this.context.Terms.Where(x => x.Type == 3 && x.SubType == (int)SettingInfo.GetInstance.団体履歴表示).OrderBy(x => x.順番).ToList();
                    BindList(list4);
                    ChangeColumnsVisible基本とそれ以外(Visibility.Visible);
                    propertyOptionStackPanel.Visibility = System.Windows.Visibility.Visible;
                    break;
                case "TabItem個人項目":
                    var list5 = this.context.Terms.Where(x => x.Type == 4 && x.SubType == (int)SettingInfo.GetInstance.個人表示).OrderBy(x => x.順番).ToList();
                    BindList(list5);
                    ChangeColumnsVisible基本とそれ以外(Visibility.Visible);
                    propertyOptionStackPanel.Visibility = System.Windows.Visibility.Visible;
                    break;
                case "TabItem情報A項目":
                    var list6 = this.context.Terms.Where(x => x.Type == 5 && x.SubType == (int)SettingInfo.GetInstance.情報A表示).OrderBy(x => x.順番).ToList();
                    BindList(list6);
                    ChangeColumnsVisible基本とそれ以外(Visibility.Visible);
                    propertyOptionStackPanel.Visibility = System.Windows.Visibility.Visible;
                    break;
                case "TabItem情報B項目":
                    var list7 = this.context.Terms.Where(x => x.Type == 6 && x.SubType == (int)SettingInfo.GetInstance.情報B表示).OrderBy(x => x.順番).ToList();
                    BindList(list7);
                    ChangeColumnsVisible基本とそれ以外(Visibility.Visible);
                    propertyOptionStackPanel.Visibility = System.Windows.Visibility.Visible;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 単語を一時的に保持し作成項目がそれを選択に持った時に呼ばれても大丈夫なようにする
        /// </summary>
        /// <param name="list">表示項目のリスト</param>
        private void BindList(List<Term> list)
        {
            
            // A new collection replaces the old one instead of being refilled. Code that still
            // holds the previous _currentItems keeps the old list.
            _currentItems = new ObservableCollection<Term>(list);
            termViewSource.Source = _currentItems;
        }

        /// <summary>
        /// 用語をCSVファイルに書き出す（削除しても復元できるように）
        /// </summary>
        private void 出力Button_Click(object sender, RoutedEventArgs e)
        {

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dialog.FileName = "用語リスト.csv";
            dialog.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            dialog.FilterIndex = 2;
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            var fileName = dialog.FileName;

            // Reloads so that the export covers every Term in the database, not only those of the
            // current tab.
            context.Terms.Load();

            // Each OrderBy re-sorts the whole sequence, but the sort is stable, so the last key
            // wins and the earlier keys break ties. The result is ordered by Type, then SubType,
            // then 順番. For example, (Type 2, SubType 1, 順番 5) comes before (Type 2, SubType 1, 順番
            // 7), and both come before any Type 3 row. Local reflects the values the context holds
            // now, including unsaved edits.
            var ordered = context.Terms.Local
                .OrderBy(x => x.順番)
                .OrderBy(x => x.SubType)
                .OrderBy(x => x.Type);
    
            try
            {
                using (StreamWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
                using (CsvWriter csv = new CsvWriter(writer))
                {
                    // The file has a header row, every field is quoted, and columns are mapped by
                    // TermMapper. The import reads it back with the same header and map.
                    csv.Configuration.HasHeaderRecord = true;
                    csv.Configuration.QuoteAllFields = true;
                    csv.Configuration.RegisterClassMap<TermMapper>();

                    csv.WriteRecords(ordered);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ファイルを保存することができませんでした。\r\n\r\nエラー内容:\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// CSVファイルから用語を読み込んで既存の用語を削除して、復元し、Settinginfoを更新し、画面表示を変える
        /// </summary>
        private void 読込Btn_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ope = new OpenFileDialog();
            ope.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ope.Filter = "すべてのファイル|*.*|CSV ファイル|*.csv";
            ope.FilterIndex = 2;
            if (ope.ShowDialog() != true)
            {
                return;
            }
            var path = ope.FileName;

            //削除する前に最大のIDを取っておく
            int? maxID = context.Terms.Max(x => (int?)x.ID);

            DateTime ymdhms = Utils.GetDateTimeNowShort();

            //ファイルを読み込んで既存のDBに復元
            var added = new List<Term>();
            // maxID was taken before any imported record is added. Afterwards, IDs up to maxID
            // identify exactly the rows that existed before the import, and those are the rows
            // deleted later. An empty table gives null.
            try
            {
            using (StreamReader reader = new StreamReader(path))
            using (CsvReader csv = new CsvReader(reader))
            {
                csv.Configuration.HasHeaderRecord = true;
                csv.Configuration.RegisterClassMap<TermMapper>();

                // Records are added as they are read. If the file cannot be read or parsed, the
                // entities added so far are detached from the context.
                foreach (var record in csv.GetRecords<Term>())
                {
                    // Every imported record gets the same timestamp and the fixed Admin creator
                    // and updater, whatever the file contains for those fields.
                    record.CreatedAt = ymdhms;
                    record.UpdatedAt = ymdhms;
                    record.CreatedBy = "Admin";
                    record.UpdatedBy = "Admin";
                    context.Terms.Add(record);
                    added.Add(record);
                }
            }
            }
            catch (Exception ex)
            {
                // Detaching the partly read records keeps them out of any later SaveChanges. The
                // old rows have not been marked for deletion yet, so the context is left as it was
                // before the import.
                foreach (var r in added)
                {
                    context.Entry(r).State = EntityState.Detached;
                }
                MessageBox.Show("ファイルを読み込むことができませんでした。\r\n\r\nエラー内容:\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
                return;
            }

            //削除
            if (maxID != null)
            {
                // When the table was empty, maxID is null and nothing is removed. Otherwise every
                // pre-existing row is deleted, and the imported rows replace them in the same
                // SaveChanges.
                context.Terms.RemoveRange(context.Terms.Where(x => x.ID <= maxID));
            }

            //保存
            try
            {
                // If this save fails, the message is shown but the method continues. The added and
                // removed entities stay pending in the context, so the close and tab-switch
                // prompts will see them as changes.
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                MessageBox.Show("読み込んだデータをデータベースに保存できませんでした。\r\n\r\nエラー内容:\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
            }

            //読み込みなおし        
            TermsLoad_SetSource();


            //画面更新
            if (this.TabItem基本項目.IsSelected == false)
            {
                // Selecting the tab fires TabControl_SelectionChanged, which calls SelectTab. When
                // the tab is already selected, no event fires, so SelectTab is called directly.
                TabItem基本項目.IsSelected = true;
            }
            else
            {
                SelectTab("TabItem基本項目");
            }
            
        }

        private void TermsLoad_SetSource()
        {
            // Points the view source at the context's full local cache of Terms. The SelectTab
            // call that follows the import then rebinds it to one tab's list.
            context.Terms.Load();
            termViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("termViewSource")));
            termViewSource.Source = context.Terms.Local;
        }

        #region DataGridを行の移動

        //ドラッグしはじめたとき
        private void grid_SelectionDragStarted(object sender, DataGridSelectionDragStartedEventArgs e)
        {
            // The drag counts as a row move only when it starts on a cell that is already
            // selected. Cancelling the event stops the grid from extending the selection, so the
            // delta and completion handlers do the moving.
            _draggingStartPoint = e.GetPosition(null);
            C1.WPF.DataGrid.DataGridCell cell = this.termDataGrid.GetCellFromPoint(_draggingStartPoint);
            if (cell != null && this.termDataGrid.Selection.SelectedCells.Contains(cell))
            {
                _draggingSelection = true;
                e.Cancel = true;
            }
        }

        //選択したセルをドラッグしたとき
        private void grid_SelectionDragDelta(object sender, DataGridSelectionDragEventArgs e)
        {
            if (_draggingSelection)
            {
                var currentPosition = e.GetPosition(null);
                // A positive offset means a drag downward. The rows after the last selected row
                // are scanned top to bottom, or the rows before the first selected row bottom to
                // top.
                double offset = currentPosition.Y - _draggingStartPoint.Y;
                double actualHeight = 0;
                int start, end, step;
                if (offset > 0)
                {
                    start = this.termDataGrid.Selection.SelectedRows.Max(r => r.Index) + 1;
                    end = this.termDataGrid.Rows.Count - 1;
                    step = 1;
                }
                else
                {
                    start = this.termDataGrid.Selection.SelectedRows.Min(r => r.Index) - 1;
                    end = 0;
                    step = -1;
                }
                _rowsNumberOffset = 0;
                // Each row's height is signed by the direction and subtracted from the remaining
                // offset while it still fits. For example, with 30px rows and a downward drag of
                // 70px, two rows fit (70 → 40 → 10), so _rowsNumberOffset is 2 and actualHeight is
                // 60. The same drag upward gives -2 and -60.
                for (int i = start; (step > 0 && i <= end) || (step < 0 && i >= end); i += step)
                {
                    var ah = this.termDataGrid.Rows[i].ActualHeight * step;
                    if ((step > 0 && ah < offset) || (step < 0 && ah > offset))
                    {
                        actualHeight += ah;
                        offset -= ah;
                        _rowsNumberOffset += step;
                    }
                    else
                    {
                        break;
                    }
                }

                // The combined height of the selection is how far each row that is passed over
                // shifts the other way to fill the gap.
                double totalActualHeight = 0;
                foreach (var row in this.termDataGrid.Selection.SelectedRows)
                {
                    totalActualHeight += row.ActualHeight;
                }

                // Only rows in the viewport are animated. Selected rows slide by actualHeight and
                // are drawn on top. The rows passed over, from start across _rowsNumberOffset
                // rows, slide opposite by the selection's height. All other rows return to 0.
                foreach (var row in this.termDataGrid.Viewport.Rows)
                {
                    double newPosition = 0;
                    if (this.termDataGrid.Selection.SelectedRows.Contains(row))
                    {
                        newPosition = actualHeight;
                        Panel.SetZIndex(row.Presenter, 1);
                        Panel.SetZIndex(row.HeaderPresenter, 1);
                    }
                    else
                    {
                        if ((step > 0 && row.Index >= start && row.Index < start + _rowsNumberOffset) ||
                          (step < 0 && row.Index <= start && row.Index > start + _rowsNumberOffset))
                        {
                            newPosition = -totalActualHeight * step;
                        }
                        Panel.SetZIndex(row.Presenter, 0);
                        Panel.SetZIndex(row.HeaderPresenter, 0);
                    }

                    // This relies on the Storyboard and TranslateTransform attached by the
                    // LoadedRowPresenter handlers. A storyboard is restarted only when its target
                    // position changes.
                    Storyboard storyboard = row.Presenter.Tag as Storyboard;
                    DoubleAnimation animation = storyboard.Children[0] as DoubleAnimation;
                    if (animation.To != newPosition)
                    {
                        animation.To = newPosition;
                        storyboard.Begin();
                    }
                    storyboard = row.HeaderPresenter.Tag as Storyboard;
                    animation = storyboard.Children[0] as DoubleAnimation;
                    if (animation.To != newPosition)
                    {
                        animation.To = newPosition;
                        storyboard.Begin();
                    }
                }
            }
        }

        //表の行を入れ替えるとき
        private void grid_SelectionDragCompleted(object sender, DataGridSelectionDragEventArgs e)
        {
            if (_draggingSelection)
            {
                // Every row's animation is stopped and its translation reset, so the grid shows
                // the real data order again before the list is changed.
                foreach (var row in this.termDataGrid.Viewport.Rows)
                {
                    (row.Presenter.Tag as Storyboard).Stop();
                    (row.Presenter.RenderTransform as TranslateTransform).Y = 0;
                    (row.HeaderPresenter.Tag as Storyboard).Stop();
                    (row.HeaderPresenter.RenderTransform as TranslateTransform).Y = 0;
                }

                _draggingSelection = false;

                var items = new List<Term>();
                var selectedItems = this.termDataGrid.Selection.SelectedRows.Select(r => r.DataItem);
                foreach (var it in selectedItems)
                {
                    items.Add((Term)it);
                }

                // start and end are the positions of the first and last selected rows in
                // _currentItems. For example, a selection on rows 2 and 3 gives start 2, end 3,
                // itemsNumber 2.
                var start = _currentItems.IndexOf((Term)this.termDataGrid.Rows[this.termDataGrid.Selection.SelectedRows.Min(r => r.Index)].DataItem); // 選択した最初を取ってる
                var end = _currentItems.IndexOf((Term)this.termDataGrid.Rows[this.termDataGrid.Selection.SelectedRows.Max(r => r.Index)].DataItem); // 選択した最後を取ってる
                var itemsNumber = end - start + 1; // 選択数

                var max = items.Max(x => x.順番);
                var absRowsNumberOffset = Math.Abs(_rowsNumberOffset);
                int? target = null;
                var isPlus = true; // そのまま上から下に送ってるときがTrue、下から上に送ってるときがFalse

                // One neighbouring item is moved across the selection for each row of offset. For
                // a downward move, the item just below the selection is moved to index start,
                // above it. For an upward move, the item just above the selection is moved to
                // index end, below it. With the selection at 2–3 and an offset of 2, items 4 then
                // 5 are moved, giving 0,1,4,5,2,3.
                for (int count = 0; count < Math.Abs(_rowsNumberOffset); count++)
                {
                    //下から上に送るとき
                    if (_rowsNumberOffset > 0)
                    {
                        // The bound check gives the same answer on every pass, so either no items
                        // move or all of them do. On return the selection's 順番 values stay
                        // unchanged.
                        if (end + _rowsNumberOffset > _currentItems.Count - 1)
                        {
                            return;
                        }
                        else
                        {
                            var lowerEnd = _currentItems[end + _rowsNumberOffset];
                            target = target == null ? lowerEnd.順番 : target;
                            lowerEnd.順番 -= itemsNumber;
                            _currentItems.Remove(lowerEnd);
                            _currentItems.Insert(start, lowerEnd);
                        }
                    }
                    //上から下に送るとき
                    else
                    {
                        if (start + _rowsNumberOffset < 0)
                        {
                            return;
                        }
                        else
                        {
                            isPlus = false;
                            var upperStart = _currentItems[start + _rowsNumberOffset];
                            upperStart.順番 += itemsNumber;
                            _currentItems.Remove(upperStart);
                            _currentItems.Insert(end, upperStart);
                        }
                    }
                }

                // Shifts the selected items' 順番 by the offset. The renumbering loop below
                // overwrites these values, like those of the moved neighbours.
                foreach (var it in items)
                {
                    if (isPlus) { it.順番 += absRowsNumberOffset; }
                    else { it.順番 -= absRowsNumberOffset; }
                }

                //並べ替えた行の選択状態を復元
                this.termDataGrid.Selection.BeginUpdate();
                // The moved items are selected again by data item, because their row indexes have
                // changed.
                this.termDataGrid.Selection.Clear();
                foreach (var it in items)
                {
                    var row = this.termDataGrid.Rows[it];
                    this.termDataGrid.Selection.Add(row, row);
                }
                this.termDataGrid.Selection.EndUpdate();

                //並び替えた行の列0を整理
                int rowIndex = 1;

                // Gives 順番 1, 2, 3… to every row that has a data item, in the grid's current row
                // order. This marks the entities as changed, so a later save or prompt picks up
                // the new order.
                foreach (C1.WPF.DataGrid.DataGridRow row in this.termDataGrid.Rows)
                {
                    var item = row.DataItem;
                    if (item != null)
                    {
                        ((Term)item).順番 = rowIndex;
                        rowIndex++;
                    }
                }
                // Refreshes the grid so the rows show their new 順番 values.
                this.termDataGrid.Refresh(false, true, true, true, true);
            }
        }

        //行を移動した時のアニメーションと動き始めの準備
        private void grid_LoadedRowPresenter(object sender, C1.WPF.DataGrid.DataGridRowEventArgs e)
        {
            // Each row presenter gets a 200 ms animation of its TranslateTransform.Y, stored in
            // Tag. The drag handlers read it back by casting Tag and RenderTransform.
            var storyboard = new Storyboard();
            var animation = new DoubleAnimation { Duration = TimeSpan.FromMilliseconds(200) };
            Storyboard.SetTarget(animation, e.Row.Presenter);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
            storyboard.Children.Add(animation);
            e.Row.Presenter.Tag = storyboard;
            e.Row.Presenter.RenderTransform = new TranslateTransform();
        }

        //移動する最初動作の準備
        private void grid_LoadedRowHeaderPresenter(object sender, C1.WPF.DataGrid.DataGridRowEventArgs e)
        {
            // Gives the row header the same 200 ms animation setup as the row body, so the header
            // and the row move together during a drag.
            var storyboard = new Storyboard();
            var animation = new DoubleAnimation { Duration = TimeSpan.FromMilliseconds(200) };
            Storyboard.SetTarget(animation, e.Row.HeaderPresenter);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
            storyboard.Children.Add(animation);
            e.Row.HeaderPresenter.Tag = storyboard;
            e.Row.HeaderPresenter.RenderTransform = new TranslateTransform();
        }
        #endregion


    }
}
