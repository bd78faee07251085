/*
 * Edits one group memo record in a window. Window_Loaded either loads the record for CurrentID
 * into a CollectionViewSource or shows 追加検索用レコード as a single search-add row. The buttons route
 * into Update, RemoveGroupMemo and MoveRecord, which all save through the one PrisarixEntities
 * context the window holds; UpdateRecord copies the memo's date and category flag into its Hist
 * before SaveChanges. Window_Closing offers to save pending changes and unhooks button handlers,
 * and Window_Closed notifies add-ins and tells the parent GroupDetail or Home page to reload
 * history, unless Is閉じるだけ was set after a load or save error. InitilizePeriodType rebuilds the
 * Category500 table from a tab-separated Shift_JIS resource, with one PostgreSQL path over Npgsql
 * and one SQL Server path using DBCC CHECKIDENT.
 */
using C1.WPF.DataGrid;
using Prisarix.SelectorList;
using Prisarix.TextSelector;
using Prisarix.Utilities;
using Prisarix.Utility;
using Prisarix.Validation;
using Npgsql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Markup;

namespace Prisarix
{
    /// <summary>
    /// GroupMemoWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class GroupMemoWindow : Window, IComponentConnector
    {
        /// <summary>
        /// XAML resource fetched in the constructor; Window_Loaded, AddRecord and CallAddin each
        /// replace its Source, so bound controls show whichever list was set last.
        /// </summary>
        public CollectionViewSource groupMemoViewSource;

        /// <summary>
        /// One context lives for the whole window, and its change tracker decides whether Update,
        /// closing and lock toggling save anything; AddRecord disposes it and swaps in a fresh one
        /// after saving.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();

        /// <summary>
        /// -1 means there is no record to load, so Window_Loaded skips the query; the value is also
        /// passed to GroupDetail after closing.
        /// </summary>
        public int CurrentID { get; set; } = -1;

        /// <summary>
        /// When set, Window_Closed activates it and inspects pageGroupOrHome, whose GetType is
        /// called without a null check, so both must be set together.
        /// </summary>
        public MainWindow parenetWindow;
        public System.Windows.Controls.Page pageGroupOrHome;
        /// <summary>
        /// The memo being edited; Update, UpdateRecord, MoveRecord and RemoveGroupMemo all act on
        /// it, and the last two dereference it without checking for null.
        /// </summary>
        public GroupMemo currentItem;
        List<GroupMemo> CurrentList表示中;

        /// <summary>
        /// Holds the group ID when the memo's Grp entity was Modified at save time, so GroupDetail
        /// can refresh that group after close; otherwise it stays -1.
        /// </summary>
        private int grpIDModified = -1;
        /// <summary>
        /// Last result of SetRegisterButtonColor; once it is true, Window_GotFocus stops
        /// recomputing it.
        /// </summary>
        private bool hasChanges;

        /// <summary>
        /// Grid that holds the action buttons; all FindName lookups for buttons search here, and it
        /// falls back to rootGrid when the caller supplies none.
        /// </summary>
        public Grid tgtGrid { get; set; }

        /// <summary>
        /// Set when loading or saving fails or the record is gone; Window_Closing then skips the
        /// save prompt and unhooking, and Window_Closed skips add-ins and the parent refresh.
        /// </summary>
        bool Is閉じるだけ { get; set; }

        /// <summary>
        /// When true, Update and the delete, move, duplicate and selector buttons return without
        /// doing anything.
        /// </summary>
        public bool IsSampleWindow { get; set; }
        /// <summary>
        /// In search-add mode the window shows only this record and CallAddin does nothing;
        /// Is追加検索実行 tells the caller which button closed it: true from 閉じるButton (labelled 追加),
        /// false from 登録Button (labelled キャンセル).
        /// </summary>
        public GroupMemo 追加検索用レコード { get; set; }
        public bool Is追加検索実行 { get; set; }

        public GroupMemoWindow()
        {
            InitializeComponent();

            // FindResource throws if the XAML does not define this key.
            groupMemoViewSource = (System.Windows.Data.CollectionViewSource)FindResource("groupMemoViewSource");

            // ToString is called directly on the resource, so a missing 団体名称 entry throws here.
            Title = Application.Current.Resources["団体名称"].ToString() + "履歴";
            // Kept hidden until Window_Loaded has positioned the window, so it does not first
            // flash at the screen centre.
            Visibility = Visibility.Hidden;

            WindowStartupLocation = WindowStartupLocation.CenterScreen;

        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Switching to Manual lets the location set by SetWindowLocationAndSizeOnLoopCount
            // stick.
            WindowStartupLocation = WindowStartupLocation.Manual;
            var scr = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowLocationAndSizeOnLoopCount(this, scr.WorkingArea);

            Visibility = Visibility.Visible;
            if (CurrentID != -1)
            {
                // The query is deferred, so connection errors surface at ToList inside the try
                // block.
                var list = context.GroupMemoes.Where(x => x.ID == CurrentID);
                try
                {
                    CurrentList表示中 = list.ToList();
                }
                catch (Exception ex)
                {
                    var msgex = new MessageBoxEx();
                    msgex.Message = "エラーが発生しました。サーバーに接続されていない可能性があります。\r\n\r\nエラー内容" + ex;
                    msgex.Button = MessageBoxButton.OK;
                    msgex.Image = MessageBoxImage.Error;
                    msgex.Owner = this;
                    msgex.ShowDialog();
                    // Flagged before Close so the closing handlers skip the save prompt, add-ins
                    // and parent refresh.
                    Is閉じるだけ = true;
                    Close();
                    return;
                }

                // No row for the ID means the record was deleted elsewhere after the caller picked
                // it.
                if (CurrentList表示中.Count == 0)
                {
                    MessageBox.Show("この記録は既に削除されているようです。", "確認", MessageBoxButton.OK);
                    Is閉じるだけ = true;
                    Close();
                    return;
                }

                groupMemoViewSource.Source = CurrentList表示中;
                // The first loaded row becomes the edited entity, tracked by this window's
                // context.
                currentItem = CurrentList表示中.First();
            }

            // Without a caller-supplied grid the window uses its own rootGrid and fills the
            // Category400 combobox there; this runs after loading because ShowCombobox reads
            // currentItem.
            if (tgtGrid == null)
            {
                tgtGrid = rootGrid;
                ShowCombobox();
            }

            // Search-add mode replaces any list loaded above with an ObservableCollection holding
            // only the given record, then relabels the buttons and hides delete.
            if (追加検索用レコード != null)
            {
                List<GroupMemo> gmemolist = new List<GroupMemo>();
                gmemolist.Add(追加検索用レコード);
                groupMemoViewSource.Source = new System.Collections.ObjectModel.ObservableCollection<GroupMemo>(gmemolist);

                (tgtGrid.FindName("閉じるButton") as Button).Content = "追加";
                (tgtGrid.FindName("登録Button") as Button).Content = "キャンセル";
                (tgtGrid.FindName("削除Button") as Button).Visibility = Visibility.Hidden;

                // The null-conditional keeps a missing 情報A名称 resource from throwing; the title
                // then starts with " : ".
                Title = Application.Current.Resources["情報A名称"]?.ToString() + " : 記録追加";
            }

            // The Memo_Loaded add-in hook fires only when a stored record was loaded, never for a
            // search-add row alone.
            if (currentItem != null)
            {
                CallAddin("Memo_Loaded", currentItem, currentItem.Grp);
            }
        }

        public void 閉じるButton_Click(object sender, RoutedEventArgs e)
        {
            CloseInfo();
        }

        /// <summary>
        /// In search-add mode marks Is追加検索実行 true before closing, which is how the caller learns
        /// that the button labelled 追加 was used.
        /// </summary>
        void CloseInfo()
        {
            if (追加検索用レコード != null)
            {
                Is追加検索実行 = true;
            }

            Close();
        }

        /// <summary>
        /// Saves, then closes only if IsEnabledCloseAfterUpdate is on and the window is not in
        /// search-add mode, where Update has already closed it.
        /// </summary>
        public void 登録Button_Click(object sender, RoutedEventArgs e)
        {
            Update();

            if (SettingInfo.GetInstance.IsEnabledCloseAfterUpdate && 追加検索用レコード == null)
            {
                CloseInfo();
            }
        }
        void Update()
        {
            // Moving focus and then clearing it makes the focused editor push its value into the
            // bound entity before HasChanges is checked.
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            Keyboard.ClearFocus();

            if (IsSampleWindow)
            {
                return;
            }

            // In search-add mode this button is labelled キャンセル, so the window closes with Is追加検索実行
            // false and nothing is saved.
            if (追加検索用レコード != null)
            {
                Is追加検索実行 = false;
                Close();
                return;
            }

            // Read-only (閲覧) accounts never reach a save.
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }

            if (currentItem != null)
            {
                Grp grp = currentItem.Grp;
                // The add-in runs before the change check so edits it makes to the memo are saved
                // too; CallAddin also rebinds the view source.
                CallAddin("Memo_Updating", currentItem, grp);
            }

            // UpdateRecord runs only with tracked changes; an untouched form is neither stamped
            // with UpdatedAt nor saved.
            if (context.ChangeTracker.HasChanges()) UpdateRecord();
        }
        public void 削除Button_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }
            if (IsSampleWindow)
            {
                return;
            }

            // Any result other than Cancel goes on to delete.
            var msgbox = new MessageBoxEx()
            {
                Message = "削除しますか？",
                Button = MessageBoxButton.OKCancel,
                Image = MessageBoxImage.Question,
                Owner = GetWindow(this),
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            msgbox.ShowDialog();
            if (MessageBoxResult.Cancel == msgbox.Result)
            {
                return;
            }
            RemoveGroupMemo();
        }

        public void MoveButton_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }
            if (IsSampleWindow)
            {
                return;
            }

            MoveRecord();
        }
        public void DuplicateButton_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }
            if (IsSampleWindow)
            {
                return;
            }
        }
        public void CategorySelectorButton_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }
            if (IsSampleWindow)
            {
                return;
            }

            // The button's Tag must hold the ComboBox that the category selector fills.
            ViewController.ShowCategorySelectorView(new Prisarix.CategorySelector.CategorySelectorMain((ComboBox)((Button)sender).Tag));
        }

        public void TextSelectorButton_Click(object sender, RoutedEventArgs e)
        {
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }
            if (IsSampleWindow)
            {
                return;
            }

            // The text selector needs the memo's group, so nothing opens without a loaded record.
            if (currentItem == null)
            {
                return;
            }

            // The button's Tag must hold the TextBox that receives the selected text.
            ViewController.ShowTextSelector((TextBox)((Button)sender).Tag, currentItem.Grp);
        }

        /// <summary>
        /// Creates a memo and its Hist through GetNewGroupMemo, saves them, then reloads the new
        /// row by ID into a fresh context so the window edits a freshly tracked copy; a save error
        /// shows a message and closes the window with Is閉じるだけ set.
        /// </summary>
        public void AddRecord(int tgtGroupID, string 名前, string addText)
        {
            var newItem = GetNewGroupMemo(context, tgtGroupID, 名前, addText);
            try
            {
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                var msgbox = new MessageBoxEx("エラーが発生しました。サーバーに接続されていないか、記録が既に編集・削除されている可能性があります。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error, this);
                msgbox.ShowDialog();
                Is閉じるだけ = true;
                Close();
                return;
            }
            // Disposing drops everything the old context tracked; currentItem is reloaded below
            // from the new context so later saves go through it.
            context.Dispose();
            context = PrisarixEntities.Create();

            // newItem.ID was filled in by SaveChanges, so the new row can be queried back.
            var list = context.GroupMemoes.Where(x => x.ID == newItem.ID);
            CurrentList表示中 = list.ToList();

            currentItem = CurrentList表示中.First();

            CurrentID = currentItem.ID;

            groupMemoViewSource.Source = CurrentList表示中;

            CallAddin("Memo_Added", currentItem, currentItem.Grp);

            // When the controls live in an outer grid, its DataContext is pointed at the new list
            // directly.
            if (tgtGrid != rootGrid)
            {
                tgtGrid.DataContext = groupMemoViewSource.Source;
            }
        }

        /// <summary>
        /// Static so callers can add a memo to any context; it builds a Hist linked through the
        /// navigation property and adds only the memo, letting Entity Framework add the Hist with
        /// it. The caller must call SaveChanges.
        /// </summary>
        public static GroupMemo GetNewGroupMemo(PrisarixEntities context, int tgtGroupID, string 名前, string addText)
        {
            // One timestamp is shared by every audit field, so created, updated and 修正日時 values
            // are identical on a new record.
            var regtime = DateTime.Now;
            bool isHideFromHist = false;
            var newhist = new Hist()
            {
                GroupID = tgtGroupID,
                IsGroup = true,
                修正者 = LoginUser.Name,
                Date = regtime,
                Is履歴表示除外 = isHideFromHist,
                UpdatedBy = LoginUser.Name,
                UpdatedAt = regtime,
                CreatedBy = LoginUser.Name,
                CreatedAt = regtime,
                修正日時 = regtime,
            };
            var newitem = new GroupMemo()
            {
                Hist = newhist,
                GroupID = tgtGroupID,
                団体メモ日付1 = SettingInfo.GetInstance.Is団体メモ日付追記 == false ? (DateTime?)null : regtime,
                団体メモテキスト1 = addText,
                団体メモ名前 = 名前,
                Category400ID = 1,
                UpdatedBy = LoginUser.Name,
                UpdatedAt = regtime,
                CreatedBy = LoginUser.Name,
                CreatedAt = regtime,
            };
            context.GroupMemoes.Add(newitem);

            return newitem;
        }

        /// <summary>
        /// SelectorMain returns -1 in MovedGrp when no group was picked; otherwise the memo and its
        /// Hist are both pointed at the chosen Grp and saved through Update, subject to its guards.
        /// </summary>
        public void MoveRecord()
        {
            var sel = new SelectorMain();
            sel.ShowDialog();
            if (sel.MovedGrp == -1) return;

            var grp = context.Grps.Where(x => x.ID == sel.MovedGrp).FirstOrDefault();
            currentItem.Grp = grp;
            currentItem.Hist.Grp = grp;
            if (sel.IsChangeName)
            {
                // With IsChangeName the memo's name is replaced by one chosen from the new group.
                currentItem.団体メモ名前 = Prisarix.Utilities.Utils.名前を選択(grp);
            }
            Update();
        }

        /// <summary>
        /// Stamps the memo, syncs its Hist with the memo's date and category, saves, and refreshes
        /// the view; on a failure it sets Is閉じるだけ and closes the window.
        /// </summary>
        void UpdateRecord()
        {
            var regtime = DateTime.Now;

            var item = currentItem;
            item.UpdatedBy = LoginUser.Name;
            item.UpdatedAt = regtime;

            try
            {
                // Hist.Date mirrors the memo date, or falls back to CreatedAt with Is日付未設定 set;
                // for example, a memo with no date created at 10:00 gives Hist.Date 10:00 and
                // Is日付未設定 true.
                if (item.団体メモ日付1.HasValue)
                {
                    item.Hist.Date = item.団体メモ日付1;
                    item.Hist.Is日付未設定 = false;
                }
                else
                {
                    item.Hist.Date = item.CreatedAt;
                    item.Hist.Is日付未設定 = true;
                }
            }
            catch (Exception ex)
            {
                var msgbox = new MessageBoxEx("エラーが発生しました。 サーバーに接続されていないか、記録が既に編集・削除されている可能性があります。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error, this);
                msgbox.ShowDialog();
                Is閉じるだけ = true;
            }

            // Stops before saving when the block above failed or the flag was already set.
            if (Is閉じるだけ)
            {
                try
                {
                    // Close throws InvalidOperationException when the window is already closing,
                    // as when this runs from Window_Closing; that case is swallowed.
                    Close();
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }


            // The Hist's hidden-from-history flag is recopied from the memo's category on every
            // save, so changing the category changes the flag.
            bool b_hide = item.Category400.Is履歴表示除外;
            item.Hist.Is履歴表示除外 = b_hide;
            item.Hist.UpdatedAt = regtime;
            item.Hist.UpdatedBy = LoginUser.Name;

            item.Hist.修正者 = LoginUser.Name;

            // 登録
            try
            {
                // The Grp entry must be read before SaveChanges, which resets it to Unchanged.
                if (context.Entry(currentItem.Grp).State == EntityState.Modified)
                {
                    grpIDModified = currentItem.Grp.ID;
                }
                context.SaveChanges();
                hasChanges = Utils.SetRegisterButtonColor(context, rootGrid);
            }
            catch (DbEntityValidationException e)
            {
                // A validation error leaves the changes pending and the window open;
                // Window_Closing then sees HasChanges and cancels the close.
                Utils.ShowValidationError(e);
            }
            catch (Exception ex)
            {
                MessageBoxEx msgbox = new MessageBoxEx("エラーが発生しました。 サーバーに接続されていないか、記録が既に編集・削除されている可能性があります。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error, this);
                msgbox.ShowDialog();
                Is閉じるだけ = true;
            }

            if (Is閉じるだけ)
            {
                try
                {
                    Close();
                }
                catch (InvalidOperationException)
                {
                }
                return;
            }

            // Refreshing the view makes bound controls show the saved values.
            groupMemoViewSource.View.Refresh();
        }
        /// <summary>
        /// Marks the memo and its Hist for deletion, saves, and closes the window whether or not
        /// the save succeeded.
        /// </summary>
        void RemoveGroupMemo()
        {
            var grp = currentItem.Grp;

            // On PostgreSQL the Hist is loaded from the database and removed only if found.
            if (Prisarix.Properties.Settings.Default.IsPostgreSQL)
            {
                var hist = context.Hists.Where(x => x.ID == currentItem.HistID).FirstOrDefault();
                if (hist != null)
                {
                    context.Hists.Remove(hist);
                }
                context.GroupMemoes.Remove(currentItem);
            }
            else
            {
                // The other path looks only in the local cache and, when the Hist is not loaded,
                // attaches a stub with just its ID so it can be deleted without a query; checking
                // Local first avoids attaching a second instance with a key already tracked.
                var hist = context.Hists.Local.FirstOrDefault(x => x.ID == currentItem.HistID);
                if (hist == null)
                {
                    hist = new Hist() { ID = currentItem.HistID };
                    context.Hists.Attach(hist);
                }
                context.Hists.Remove(hist);
                context.GroupMemoes.Remove(currentItem);
            }

            // The add-in receives a null memo because the memo is already marked for deletion.
            CallAddin("Memo_Removing", null, grp);

            try
            {
                if (context.Entry(grp).State == EntityState.Modified)
                {
                    grpIDModified = grp.ID;
                }
                context.SaveChanges();
            }
            catch (Exception ex)
            {
                // The flag makes Window_Closing skip the save prompt for the failed deletion and
                // Window_Closed skip add-ins and the parent refresh.
                Is閉じるだけ = true;
                Prisarix.MessageEx.ShowDialog("データ削除中にエラーが発生しました。\r\nすでに編集・削除されている可能性があります。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error, this);
            }
            Close();

        }


        /// <summary>
        /// Runs add-ins only when they are enabled and the window is not in search-add mode;
        /// afterward the source is rebuilt around currentItem so any changes an add-in made show in
        /// the bindings.
        /// </summary>
        void CallAddin(string invokeName, GroupMemo memo, Grp grp)
        {
            if (SettingInfo.GetInstance.IsAvailableAddin && 追加検索用レコード == null)
            {
                MainWindow.SetAddinMainCurrent();
                MainWindow.AddinMainCurrent.ExecuteMemo(invokeName, "", memo, grp);
                groupMemoViewSource.Source = new System.Collections.ObjectModel.ObservableCollection<GroupMemo>(new List<GroupMemo>() { currentItem });
            }
        }

        /// <summary>
        /// Fills the Category400 combobox inside tgtGrid, selecting the current memo's category, or
        /// passing null when no record is loaded.
        /// </summary>
        public void ShowCombobox()
        {
            string 名前 = "Category400";

            int? c_index = null;
            if (currentItem != null)
            {
                c_index = currentItem.Category400ID;
            }

            Utils.SetCategory(名前, c_index, tgtGrid);
        }

        /// <summary>
        /// When the DatePicker cannot parse the typed text, the text is replaced with the result of
        /// DigitDateToDateConvert so a digit-only entry can still become a date.
        /// </summary>
        public void DatePicker_DateValidationError(object sender, DatePickerDateValidationErrorEventArgs e)
        {
            ((DatePicker)sender).Text = Prisarix.Utilities.Utils2.DigitDateToDateConvert(e.Text);
        }


        /// <summary>
        /// Offers to save pending changes, may cancel the close, then unhooks the handlers this
        /// window attached to the buttons and date pickers.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Commits the focused editor's value before HasChanges is checked.
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                Keyboard.ClearFocus();
                // Search-add and error closes return here, before the prompt and before any
                // handler is unhooked.
                if (追加検索用レコード != null)
                {
                    return;
                }
                if (Is閉じるだけ)
                {
                    return;
                }

                if (context.ChangeTracker.HasChanges())
                {
                    // Yes saves, No falls through and discards by closing, Cancel keeps the window
                    // open.
                    var msgboxr = Utils.Context登録確認(this, MessageBoxButton.YesNoCancel);
                    if (msgboxr == MessageBoxResult.Yes)
                    {
                        if (currentItem != null)
                        {
                            #region アドイン ： 履歴 更新直前
                            CallAddin("Memo_Updating", currentItem, currentItem.Grp);
                            #endregion
                        }
                        UpdateRecord();
                        // If saving left changes pending, for example after a validation error,
                        // the close is cancelled so the user can correct them; an error close is
                        // let through.
                        if (!Is閉じるだけ && context.ChangeTracker.HasChanges())
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (msgboxr == MessageBoxResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // tgtGrid may come from the caller, so its buttons are detached from this window's
                // handlers; the results are dereferenced without null checks, so these buttons
                // must exist.
                var buttonClose = tgtGrid.FindName("閉じるButton") as Button;
                var buttonRegister = tgtGrid.FindName("登録Button") as Button;
                var buttonRemove = tgtGrid.FindName("削除Button") as Button;
                buttonClose.Click -= this.閉じるButton_Click;
                buttonRegister.Click -= this.登録Button_Click;
                buttonRemove.Click -= this.削除Button_Click;
                if (SettingInfo.GetInstance.IsShowMoveButton)
                {
                    (tgtGrid.FindName(Global.MoveButtonName) as Button).Click -= this.MoveButton_Click;
                }
                if (SettingInfo.GetInstance.IsShowDuplicateButton)
                {
                    (tgtGrid.FindName(Global.DuplicateButtonName) as Button).Click -= this.DuplicateButton_Click;
                }

                // Walks this window's children; exact type comparison means subclasses of
                // DatePicker or Button are not unhooked.
                foreach (var dpc in Prisarix.Utilities.Utils2.GetChildren(this, true))
                {
                    if (dpc.GetType() == typeof(DatePicker))
                    {
                        (dpc as DatePicker).DateValidationError -= this.DatePicker_DateValidationError;
                    }
                    else if (dpc.GetType() == typeof(Button))
                    {
                        (dpc as Button).Click -= this.CategorySelectorButton_Click;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown and the close still proceeds.
                MessageEx.ShowDialog("履歴をClosingした時にエラーが発生しました。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Unless the window closed after an error, fires the Memo_Closed add-in and has the parent
        /// page reload its history.
        /// </summary>
        void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                if (Is閉じるだけ)
                {
                    return;
                }
                #region アドイン ： 履歴 クローズ
                if (currentItem != null && currentItem.Grp != null)
                {
                    CallAddin("Memo_Closed", currentItem, currentItem.Grp);
                }
                #endregion

                // GroupDetail receives CurrentID and grpIDModified before reloading history; Home
                // only reloads.
                if (parenetWindow != null)
                {
                    parenetWindow.Activate();
                    if (pageGroupOrHome.GetType() == typeof(GroupDetail))
                    {
                        (pageGroupOrHome as GroupDetail).GroupMemoDetail閉じた後(CurrentID, grpIDModified);
                        (pageGroupOrHome as GroupDetail).LoadHist();
                    }
                    else if (pageGroupOrHome.GetType() == typeof(Home))
                    {
                        (pageGroupOrHome as Home).LoadHist();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("履歴をClosedした時にエラーが発生しました。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// After toggling, a change to the locked state saves any pending edits immediately,
        /// without the Memo_Updating add-in call that Update makes.
        /// </summary>
        public void ToggleLock_Click(object sender, RoutedEventArgs e)
        {
            LockChange.ToggleLock();
            if (Locking.IsLock && context.ChangeTracker.HasChanges()) UpdateRecord();
        }

        /// <summary>
        /// Recomputes the register button colour on each focus until it reports changes.
        /// </summary>
        private void Window_GotFocus(object sender, RoutedEventArgs e)
        {
            if (hasChanges) return;

            hasChanges = Utils.SetRegisterButtonColor(context, rootGrid);
        }
    }

    /// <summary>
    /// Loads category rows from the PeriodType.txt resource and rewrites the Category500 table from
    /// them, using its own short-lived contexts.
    /// </summary>
    class InitilizePeriodType
    {
        PrisarixEntities context = PrisarixEntities.Create();

        public void New()
        {

        }

        public void InitilizePeriods()
        {
            var resourceInfo = System.Windows.Application.GetResourceStream(new Uri("/Resources/PeriodType.txt", UriKind.Relative));

            string readstr = "";
            System.Collections.ArrayList arylPeriod = new System.Collections.ArrayList();

            using (var sr = new System.IO.StreamReader(resourceInfo.Stream, System.Text.Encoding.GetEncoding("Shift_JIS")))
            {
                // The first line of the resource is skipped.
                sr.ReadLine();
                while ((readstr = sr.ReadLine()) != null)
                {
                    arylPeriod.Add(readstr);
                }

                // Only the PostgreSQL writer is called from here.
                Postgres_SetSQL_Category(arylPeriod);

            }
        }

        // ストアドプロジージャが使用できなかったので、それらを使用しないSETSQLCategoryをPG用に用意
        void Postgres_SetSQL_Category(System.Collections.ArrayList al)
        {
            // Empties Category500, restarts its ID sequence at 1 so the loaded rows get IDs 1, 2,
            // 3 and so on, inserts one row per valid line, then restarts the sequence at 1000 and
            // commits.
            using (var context = PrisarixEntities.Create())
            {
                using (var transaction = context.Database.BeginTransaction())
                {

                    using (var npgconnection = new NpgsqlConnection(Connection.GetConnectionString()))
                    {
                        npgconnection.Open();

                        using (var npgsqlcommand = new NpgsqlCommand())
                        {
                            npgsqlcommand.Connection = npgconnection;

                            // Every inserted row gets the same fixed timestamp and "Admin" as
                            // author.
                            DateTime now = new DateTime(2018, 6, 20);

                            // テーブル削除
                            npgsqlcommand.CommandText = "DELETE FROM \"Category500\"";
                            npgsqlcommand.ExecuteNonQuery();

                            // 自動採番リセット
                            npgsqlcommand.CommandText = "ALTER SEQUENCE \"Category500_ID_seq\" RESTART WITH 1";
                            npgsqlcommand.ExecuteNonQuery();

                            foreach (object strdata in al)
                            {
                                string[] days = strdata.ToString().Split('\t');
                                // Lines whose first field is not an integer are skipped; each
                                // valid line needs at least eight tab-separated fields, and field
                                // 1 must be an integer or Convert throws. For example
                                // "5\t10\tA\tB\t1\t0\t0\ttrue" gives 順番 10, IsEnableFilter true,
                                // IsEnableYear false, IsDefault false, IsLocked true.
                                if (int.TryParse(days[0], out int n))
                                {
                                    npgsqlcommand.CommandText =
                                        "INSERT INTO \"Category500\" (\"UpdatedAt\", \"UpdatedBy\", \"CreatedAt\", \"CreatedBy\", 順番, 名前, ふりがな,説明, \"IsDefault\", \"IsEnableFilter\", \"IsEnableYear\", \"Color\", \"Style\", \"IsLocked\") VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14)";
                                    npgsqlcommand.Parameters.AddWithValue("p1", now);
                                    npgsqlcommand.Parameters.AddWithValue("p2", "Admin");
                                    npgsqlcommand.Parameters.AddWithValue("p3", now);
                                    npgsqlcommand.Parameters.AddWithValue("p4", "Admin");
                                    npgsqlcommand.Parameters.AddWithValue("p5", Convert.ToInt32(days[1]));
                                    npgsqlcommand.Parameters.AddWithValue("p6", days[2]);
                                    npgsqlcommand.Parameters.AddWithValue("p7", "");
                                    npgsqlcommand.Parameters.AddWithValue("p8", days[3]);
                                    npgsqlcommand.Parameters.AddWithValue("p9", GetBool(days[6]));
                                    npgsqlcommand.Parameters.AddWithValue("p10", GetBool(days[4]));
                                    npgsqlcommand.Parameters.AddWithValue("p11", GetBool(days[5]));
                                    npgsqlcommand.Parameters.AddWithValue("p12", "");
                                    npgsqlcommand.Parameters.AddWithValue("p13", "");
                                    npgsqlcommand.Parameters.AddWithValue("p14", GetBool(days[7]));
                                    npgsqlcommand.ExecuteNonQuery();

                                    // The per-row parameters are removed after each insert so the
                                    // next row can add them again.
                                    npgsqlcommand.Parameters.Remove("p5");
                                    npgsqlcommand.Parameters.Remove("p6");
                                    npgsqlcommand.Parameters.Remove("p7");
                                    npgsqlcommand.Parameters.Remove("p8");
                                    npgsqlcommand.Parameters.Remove("p9");
                                    npgsqlcommand.Parameters.Remove("p10");
                                    npgsqlcommand.Parameters.Remove("p11");
                                    npgsqlcommand.Parameters.Remove("p12");
                                    npgsqlcommand.Parameters.Remove("p13");
                                    npgsqlcommand.Parameters.Remove("p14");
                                }
                            }
                            // ID1000にお知らせのぶんを残したいので1000から
                            npgsqlcommand.CommandText = "ALTER SEQUENCE \"Category500_ID_seq\" RESTART WITH 1000";
                            npgsqlcommand.ExecuteNonQuery();
                            context.SaveChanges();
                            transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SQL Server variant: inserts a dummy row, deletes all rows, reseeds the identity to 0 so
        /// the next row gets ID 1, inserts one row per valid line, then reseeds to 999 so later
        /// inserts start at 1000.
        /// </summary>
        void SetSQL_Category(System.Collections.ArrayList al)
        {
            // The VALUES list has no column list, so it must match the table's column order, with
            // DEFAULT filling the last column.
            string insertSql =
                " Values(@順番, @名前, @ふりがな, @説明, @IsDefault, @IsEnableFilter, @IsEnableYear, @Color, @Style, @IsLocked, @UpdatedAt, @UpdatedBy, @CreatedAt, @CreatedBy, DEFAULT)";

            using (var context = PrisarixEntities.Create())
            {
                using (var transaction = context.Database.BeginTransaction())
                {
                    DateTime now = new DateTime(2018, 6, 20);
                    string tablename = "[dbo].[Category500]";
                    // The dummy insert ensures the table has held a row, because RESEED 0 on a
                    // table that never had rows makes the first new ID 0 instead of 1.
                    context.Database.ExecuteSqlCommand("Insert into " + tablename + insertSql,
                        new SqlParameter("順番", 999),
                        new SqlParameter("名前", "ダミー"),
                        new SqlParameter("ふりがな", ""),
                        new SqlParameter("説明", ""),
                        new SqlParameter("IsDefault", GetBool("0")),
                        new SqlParameter("IsEnableFilter", GetBool("0")),
                        new SqlParameter("IsEnableYear", GetBool("0")),
                        new SqlParameter("Color", ""),
                        new SqlParameter("Style", ""),
                        new SqlParameter("IsLocked", GetBool("0")),
                        new SqlParameter("UpdatedAt", now),
                        new SqlParameter("UpdatedBy", "Admin"),
                        new SqlParameter("CreatedAt", now),
                        new SqlParameter("CreatedBy", "Admin")
                        );

                    context.Database.ExecuteSqlCommand("DELETE FROM " + tablename);
                    context.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('" + tablename + "', RESEED, 0)");

                    context.SaveChanges();

                    foreach (object strdata in al)
                    {
                        string[] days = strdata.ToString().Split('\t');
                        if (int.TryParse(days[0], out int n))
                        {
                            context.Database.ExecuteSqlCommand("Insert into " + tablename + insertSql,
                                new SqlParameter("順番", Convert.ToInt32(days[1])),
                                new SqlParameter("名前", days[2]),
                                new SqlParameter("ふりがな", ""),
                                new SqlParameter("説明", days[3]),
                                new SqlParameter("IsDefault", GetBool(days[6])),
                                new SqlParameter("IsEnableFilter", GetBool(days[4])),
                                new SqlParameter("IsEnableYear", GetBool(days[5])),
                                new SqlParameter("Color", ""),
                                new SqlParameter("Style", ""),
                                new SqlParameter("IsLocked", GetBool(days[7])),
                                new SqlParameter("UpdatedAt", now),
                                new SqlParameter("UpdatedBy", "Admin"),
                                new SqlParameter("CreatedAt", now),
                                new SqlParameter("CreatedBy", "Admin")
                                );
                        }
                    }

                    context.SaveChanges();

                    context.Database.ExecuteSqlCommand("DBCC CHECKIDENT ('" + tablename + "', RESEED, 999)");
                    context.SaveChanges();

                    transaction.Commit();
                }
            }
        }

        bool GetBool(string st)
        {
            // Only "1" or "true" in any letter case give true; "0", an empty string and any other
            // text give false, and null throws at ToLower.
            if (st == "1" || st.ToLower() == "true") return true;
            return false;
        }
    }
}
