/*
 * WPF window that shows and edits a single Person through its own database context, either loaded
 * by CurrentID when the window loads or created by AddRecord. The register button checks for
 * duplicates, calls the addin hook, stamps the person through CommonUpdate.UpdatePerson1 and
 * saves. Delete removes the person and closes the window. On closing, unsaved changes trigger a
 * Yes/No/Cancel prompt, and the event handlers wired to tgtGrid's buttons and to DatePickers and
 * Buttons under the window are removed. Once the window is closed, the calling GroupDetail or
 * PersonList page is told the person ID and the modified group ID. After a load or save error the
 * Is閉じるだけ flag is set, and most of this closing work is then skipped.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Prisarix.CategorySelector;
using Prisarix.Utilities;
using Prisarix.Utility;

namespace Prisarix
{
    /// <summary>
    /// PersonWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class PersonWindow : Window
    {
        /// <summary>
        /// Taken from the window resource of the same name in Window_Loaded; AddRecord, CallAddin
        /// and UpdateRecord then set or refresh its Source.
        /// </summary>
        public CollectionViewSource personViewSource;
        public Page page呼び出し元 { get; set; }

        /// <summary>
        /// When null, Window_Closed neither activates a window nor notifies the calling page.
        /// </summary>
        public MainWindow parenetWindow = null;
        /// <summary>
        /// The grid whose buttons are detached on closing; if nothing sets it before load,
        /// Window_Loaded uses rootGrid and fills the category combo boxes.
        /// </summary>
        public Grid tgtGrid { get; set; }

        /// <summary>
        /// Set after a load, save or delete error; it makes Window_Closing skip the save prompt and
        /// handler removal, and makes Window_Closed skip the addin hook and parent notification.
        /// </summary>
        private bool Is閉じるだけ { get; set; }

        public bool IsSampleWindow { get; set; }

        /// <summary>
        /// One context per window holds the tracked person; AddRecord disposes it and creates a new
        /// one after the first save.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();

        /// <summary>
        /// -1 means there is no stored record to load; AddRecord sets it to the new ID, and it is
        /// handed to the calling page on close.
        /// </summary>
        public int CurrentID { get; set; } = -1;
        private Person currentItem;

        public bool IsShowComboBoxExecute { get; set; } = true;
        /// <summary>
        /// Holds just the edited person, as a one-item list bound as the view source.
        /// </summary>
        private List<Person> CurrentList表示中;

        /// <summary>
        /// Last result of Utils.SetRegisterButtonColor; once true, Window_GotFocus stops
        /// recomputing it, and UpdateRecord recomputes it after a save.
        /// </summary>
        private bool hasChanges;

        /// <summary>
        /// 更新対象グループのID
        /// </summary>
        private int grpIDModified = -1;

        public PersonWindow()
        {
            InitializeComponent();

            Title = Application.Current.Resources["個人名称"].ToString() + "詳細";
            // Kept hidden until Window_Loaded has positioned it.
            Visibility = Visibility.Collapsed;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        // 起動時
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Manual placement lets the computed location on the window's current screen take
            // effect instead of centering.
            WindowStartupLocation = WindowStartupLocation.Manual;
            var screen = Prisarix.Utility.WindowsUtils.GetScreenOfWindow(this);
            Prisarix.Utility.WindowsUtils.SetWindowLocationAndSizeOnLoopCount(this, screen.WorkingArea, double.NaN, double.NaN);
            Visibility = Visibility.Visible;

            personViewSource = (CollectionViewSource)FindResource(nameof(personViewSource));

            // 別タブならtgtGrid, プロパティの入れ替え
            if (tgtGrid == null)
            {
                tgtGrid = rootGrid;
                ShowCombobox();
            }

            if (CurrentID != -1)
            {
                // 既存の記録の場合
                var query = context.People.Where(x => x.ID == CurrentID);
                // 作成・修正情報は、ユーザ詳細にも表示するので、都度取得する必要がある
                try
                {
                    // ToList runs the query against the server, so a connection failure surfaces
                    // here.
                    CurrentList表示中 = query.ToList();
                }
                catch (Exception ee)
                {
                    MessageEx.ShowDialog("エラーが発生しました。サーバーに接続されていない可能性があります。",
                        ee.ToString(),
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand,
                        this);
                    Is閉じるだけ = true;
                    Close();
                    return;
                }

                // An empty result means the person was deleted after the caller listed it.
                if(CurrentList表示中.Count == 0)
                {
                    MessageEx.ShowDialog("この記録は既に削除されているようです。", this);
                    Is閉じるだけ = true;
                    Close();
                    return;
                }

                personViewSource.Source = CurrentList表示中;
                currentItem = CurrentList表示中.First();
            }

            if (currentItem != null)
            {
                // The addin receives the loaded person and its group before any editing.
                CallAddin("Person_Loaded", currentItem, currentItem.Grp);
            }
        }

        #region ボタン

        /// <summary>
        /// 閉じるボタンのクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void 閉じるButton_Click(object sender, RoutedEventArgs e)
        {
            CloseInfo();
        }

        private void CloseInfo()
        {
            Close();
        }

        public void 登録Button_Click(object sender, RoutedEventArgs e)
        {
            // Moving and then clearing focus makes the focused editor give up focus, so a binding
            // that updates on lost focus writes its text into the entity before the change tracker
            // is queried.
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            Keyboard.ClearFocus();
            if (IsSampleWindow)
            {
                return;
            }

            // Stops when the user cancels at the duplicate prompt.
            if (!CheckOvarlapping())
            {
                return;
            }

            if (currentItem != null)
            {
                CallAddin("Person_Updating", currentItem, currentItem.Grp);
            }

            // Saving runs only when the tracker reports pending edits; a Person_Updating addin
            // that changed the entity also counts.
            if (context.ChangeTracker.HasChanges())
            {
                UpdateRecord();
                SetIsNeedReloadIfTypeListPage();
            }
            // With the close-after-update setting on, the window closes even when nothing needed
            // saving.
            if (SettingInfo.GetInstance.IsEnabledCloseAfterUpdate)
            {
                CloseInfo();
            }
        }

        public void 削除Button_Click(object sender, RoutedEventArgs e)
        {
            // View-only accounts cannot delete, and neither can a sample window.
            if (LoginUser.Type == AccountType.閲覧)
            {
                return;
            }
            if (IsSampleWindow)
            {
                return;
            }

            MessageBoxEx messageBox = new MessageBoxEx("削除しますか？", MessageBoxButton.OKCancel, MessageBoxImage.Question, this);
            messageBox.ShowDialog();
            if (MessageBoxResult.Cancel == messageBox.Result)
            {
                return;
            }

            RemovePerson();
        }

        // カテゴリ選択ボタン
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
            // The clicked button's Tag carries the ComboBox that the category selector view is
            // opened for.
            ViewController.ShowCategorySelectorView(new CategorySelectorMain((ComboBox)((Button)sender).Tag));
        }

        /// <summary>
        /// 同一データがあるかどうかを調査
        /// </summary>
        /// <returns></returns>
        public bool CheckOvarlapping()
        {
            //重複設定があるとき
            if (!SettingInfo.GetInstance.IsAvailablePersonOverlapping) { return true; }
            // Returns true to let the save continue; false comes only from the user cancelling at
            // the duplicate dialog.
            if (currentItem == null) { return true; }
            var data = context.People;
            var checkItem = OverlappingCheckList.PersonOverlappingCheckList;

            // 重複検索の式のリストを得る
            var exList = new List<System.Linq.Expressions.Expression<Func<Person, bool>>>();
            var count = checkItem.Count();
            foreach (var item in checkItem)
            {
                // Each check entry builds one match expression from its field names and the
                // current person; entries that yield null are skipped.
                System.Linq.Expressions.Expression<Func<Person, bool>> ex
                    = Utils.AddExpression(item.FieldNames, currentItem);

                if (ex != null)
                {
                    exList.Add(ex);
                }
            }
            // Without any usable expression there is nothing to compare, so the save proceeds.
            if (exList.Count == 0) { return true; }

            // 検索式を使って、重複件数を得る
            var result = Utils.GetResultExpression(exList, this.context);
            // The edited person is removed from the matches so that an existing record is not
            // counted as its own duplicate.
            result.Remove(currentItem);
            var cnt = result.Count();
            if (cnt > 0)
            {
                // Each duplicate is listed on its own line with its group number and full name.
                var list1 = string.Join("\r\n", result.Select(x => $"家団体No:{x.Grp.No} 名前:{x.姓} {x.名}"));

                if (MessageEx.ShowDialog($"重複します。登録を続けますか？\r\n重複数：{cnt}\r\n{list1}",
                    MessageBoxButton.OKCancel, MessageBoxImage.Question, null) == MessageBoxResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion ボタン

        #region 個人のデータベースに係る操作

        // 個人削除
        private void RemovePerson()
        {
            // The group is read before removal so the addin hook and the modified-group check
            // below still have it.
            var parentGrp = currentItem.Grp;
            context.People.Remove(currentItem);
            // The person argument is null because the entity has already been marked for removal.
            CallAddin("Person_Removing", null, parentGrp);

            try
            {
                // If the addin changed the group, its ID is remembered so the calling page can
                // reload that group.
                var grpOriginalEntityState = context.Entry(parentGrp).State;
                if (grpOriginalEntityState == System.Data.Entity.EntityState.Modified)
                {
                    grpIDModified = parentGrp.ID;
                }
                context.SaveChanges();
            }
            catch (Exception ee)
            {
                 // After a failed delete the window still closes below, but with the close-only
                 // flag so the closing handlers skip the save prompt and callbacks.
                 Is閉じるだけ = true;
                 MessageBoxEx messageBox = new MessageBoxEx("データ削除中にエラーが発生しました。\r\nすでに編集・削除されている可能性があります。", ee.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand, this);
                 messageBox.ShowDialog();
            }
            SetIsNeedReloadIfTypeListPage();

            Close();
        }

        #region プラグイン
        /// <summary>
        /// Runs the named addin hook when addins are enabled, then rebinds the view source to a new
        /// collection holding currentItem so the form reads the entity again.
        /// </summary>
        private void CallAddin(string invokeName, Person person, Grp grp)
        {
            if (SettingInfo.GetInstance.IsAvailableAddin)
            {
                MainWindow.SetAddinMainCurrent();
                MainWindow.AddinMainCurrent.ExecutePerson(invokeName, "", person, grp);
                personViewSource.Source = new ObservableCollection<Person>() { currentItem };
            }
        }
        #endregion プラグイン

        // 個人追加
        public void AddRecord(int tgtGroupID)
        {
            DateTime dtNow = DateTime.Now;
            // 同世帯の人すべてを検索する
            string prevLnm = "";
            string prevLkana = "";

            // With auto-naming on, the new person inherits the family name and its kana from the
            // group's member with the lowest 順番; for members ordered 3 and 7, the one at 3 is
            // used.
            if (SettingInfo.GetInstance.IsAvailableAutoAddName)
            {
                var query = context.People.Where(x => x.GroupID == tgtGroupID);
                var firstPerson = query.OrderBy(x => x.順番).FirstOrDefault();
                if (firstPerson != null)
                {
                    prevLnm = firstPerson.姓;
                    prevLkana = firstPerson.姓フリガナ;
                }
            }

            // New people start with every category ID at 1, 順番 at 1, empty strings for text and
            // null for dates and numbers.
            Person newItem = new Person
            {
                GroupID = tgtGroupID,
                Category100ID = 1,
                Category110ID = 1,
                Category120ID = 1,
                Category130ID = 1,
                Category140ID = 1,
                順番 = 1,
                姓 = prevLnm,
                名 = "",
                姓フリガナ = prevLkana,
                名フリガナ = "",
                性別 = "",
                個人TEL1 = "",
                個人携帯電話 = "",
                個人Email = "",
                個人URL = "",
                個人テキスト1 = "",
                個人テキスト2 = "",
                個人テキスト3 = "",
                個人テキスト4 = "",
                個人日付1 = null,
                個人日付2 = null,
                個人日付3 = null,
                個人日付4 = null,
                個人チェック1 = false,
                個人チェック2 = false,
                個人チェック3 = false,
                個人チェック4 = false,
                個人数値1 = null,
                個人数値2 = null,
                個人数値3 = null,
                個人数値4 = null,
                個人検索インデックス = "",
                UpdatedBy = LoginUser.Name,
                UpdatedAt = dtNow,
                CreatedBy = LoginUser.Name,
                CreatedAt = dtNow
            };
            context.People.Add(newItem);
            try
            {
                // The first save assigns the database ID that the reload and ordering below depend
                // on.
                context.SaveChanges();
            }
            catch (Exception ee)
            {
                //人数が1人の世帯で、この世帯の人を追加した後、家団体の画面に戻ったら削除されていて、追加ボタンを押す等
                MessageBoxEx messageBox = new MessageBoxEx("エラーが発生しました。サーバーに接続されていないか、記録が既に削除されている可能性があります。", ee.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand, this);
                messageBox.ShowDialog();
                Is閉じるだけ = true;
                Close();
                return;
            }
            // The saved person is read again through a new context by its generated ID, and that
            // copy becomes the edited entity.
            context.Dispose();
            context = PrisarixEntities.Create();

            IQueryable<Person> resultQuery = context.People.Where(x => x.ID == newItem.ID);
            CurrentList表示中 = resultQuery.ToList();
            currentItem = CurrentList表示中.First();
            // 順番 is set to the new ID, so a person with ID 57 gets 順番 57 and sorts after members
            // added earlier with smaller IDs.
            currentItem.順番 = currentItem.ID;
            context.SaveChanges();

            CurrentID = currentItem.ID;
            personViewSource.Source = CurrentList表示中;

            CallAddin("Person_Added", currentItem, currentItem.Grp);

            // When the form is shown inside another grid, that grid's DataContext is pointed at
            // the new source directly.
            if (tgtGrid != rootGrid)
            {
                tgtGrid.DataContext = personViewSource.Source;
            }
        }

        #endregion 個人のデータベースに係る操作

        /// <summary>
        /// Stamps updater, time and derived fields, remembers a modified group, saves, then
        /// recolors the register button; a general save error closes the window, while a validation
        /// error only reports and keeps it open.
        /// </summary>
        private void UpdateRecord()
        {
            DateTime dtNow = DateTime.Now;
            var f1 = currentItem;
            CommonUpdate.UpdatePerson1(dtNow, f1);

            try
            {
                // The group's state has to be read before SaveChanges, because afterwards it would
                // no longer show as Modified.
                var grpOriginalEntityState = context.Entry(currentItem.Grp).State;
                if (grpOriginalEntityState == System.Data.Entity.EntityState.Modified)
                {
                    grpIDModified = currentItem.Grp.ID;
                }

                context.SaveChanges();
                // 他の箇所がEntityUpdated完了後の場合、そのボタンはEventHandlerが発生しないため、更新できないので、
                // できるだけ正確に変更箇所を得るために、各イベント発生後に処理しておく
                hasChanges = Utils.SetRegisterButtonColor(context, rootGrid);
            }

            catch (System.Data.Entity.Validation.DbEntityValidationException ee)
            {
                // Only the validation messages are shown; the close-only flag stays unset, so the
                // window stays open and the view is refreshed below.
                Utils.ShowValidationError(ee);
            }
            catch (Exception ee)
            {
                MessageEx.ShowDialog("エラーが発生しました。サーバーに接続されていないか、記録が既に編集・削除されている可能性があります。"
                    , ee.ToString()
                    , MessageBoxButton.OK, MessageBoxImage.Hand, this);
                Is閉じるだけ = true;
            }
            // The flag may come from this save or from an earlier error.
            if (Is閉じるだけ)
            {
                try
                {
                    Close();
                }
                catch (InvalidOperationException)
                {
                    // ボタンから閉じていない場合、このエラーになることがある。
                    return;
                }
                return;
            }

            // A refresh makes the form show the values stamped during the save, such as updater
            // and update time.
            personViewSource.View.Refresh();
        }

        #region 誕生日表示

        // 作法の入ったボックスから外れたときと、Enterボタン押下で、入力内容から、単項目の日付を作る
        public void DatePicker_DateValidationError(object sender, System.Windows.Controls.DatePickerDateValidationErrorEventArgs e)
        {
            // Text the DatePicker cannot parse is handed to Utils2.DigitDateToDateConvert, and its
            // result becomes the picker's text.
            DatePicker picker = (DatePicker)sender;
            picker.Text = Prisarix.Utilities.Utils2.DigitDateToDateConvert(e.Text);
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Same focus handling as the register button, so edits still in a text box are
                // counted as changes.
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                Keyboard.ClearFocus();
                // After an error the window closes without prompting or detaching handlers.
                if (Is閉じるだけ)
                {
                    return;
                }

                if (context.ChangeTracker.HasChanges())
                {
                    // Yes saves, No falls through and discards by closing, and Cancel keeps the
                    // window open.
                    var result = Utils.Context登録確認(this, MessageBoxButton.YesNoCancel);
                    if (result == MessageBoxResult.Yes)
                    {
                        if (currentItem != null)
                        {
                            CallAddin("Person_Updating", currentItem, currentItem.Grp);
                        }
                        UpdateRecord();
                        if (!Is閉じるだけ && context.ChangeTracker.HasChanges())
                        {
                            // The save did not go through, so the window stays open with the edits.
                            e.Cancel = true;
                            return;
                        }
                        // The calling list page is flagged for reload only after a save that went
                        // through.
                        SetIsNeedReloadIfTypeListPage();
                    }
                    else if (result == MessageBoxResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // Handlers are removed from tgtGrid's three buttons and from the DatePickers and
                // Buttons found under this window, so those controls no longer call into this
                // closed window.
                var b1_1 = tgtGrid.FindName("閉じるButton") as Button;
                var b1_2 = tgtGrid.FindName("登録Button") as Button;
                var b1_3 = tgtGrid.FindName("削除Button") as Button;

                b1_1.Click -= new System.Windows.RoutedEventHandler(this.閉じるButton_Click);
                b1_2.Click -= new System.Windows.RoutedEventHandler(this.登録Button_Click);
                b1_3.Click -= new System.Windows.RoutedEventHandler(this.削除Button_Click);

                foreach (var item in Prisarix.Utilities.Utils2.GetChildren(this, true))      // tgtGrid
                {
                    // The exact-type comparison matches only plain DatePicker and Button
                    // instances, not subclasses.
                    if (item.GetType() == typeof(DatePicker))
                    {
                        ((DatePicker)item).DateValidationError -= new System.EventHandler<System.Windows.Controls.DatePickerDateValidationErrorEventArgs>(DatePicker_DateValidationError);
                    }
                    else if (item.GetType() == typeof(System.Windows.Controls.Button))
                    {
                        ((Button)item).Click -= new System.Windows.RoutedEventHandler(CategorySelectorButton_Click);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("個人をClosingした時にエラーが発生しました。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand, null);
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Nothing is sent to the addin or the calling page after an error close.
                if (Is閉じるだけ)  // エラー後、フォームが表示されていないことを確認しているので
                {
                    return;
                }
                if (currentItem != null && currentItem.Grp != null)
                {
                    CallAddin("Person_Closed", currentItem, currentItem.Grp);
                }
                if (parenetWindow != null)
                {
                    // The parent window is brought forward, then the calling page is notified
                    // according to its exact type; any other page type gets no callback.
                    parenetWindow.Activate();       // 後ろのページを呼び出す
                    // ページの後処理
                    if (page呼び出し元.GetType() == typeof(GroupDetail))
                    {
                        ((GroupDetail)page呼び出し元).Person閉じた後(CurrentID, grpIDModified);
                    }
                    else if (page呼び出し元.GetType() == typeof(PersonList))
                    {
                        ((PersonList)page呼び出し元).PersonDetail閉じた後(CurrentID, currentItem.GroupID);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog("個人をClosedした時にエラーが発生しました。", ex.ToString(), System.Windows.MessageBoxButton.OK, MessageBoxImage.Hand, null);
            }
        }

        #endregion 誕生日表示

        private void SetIsNeedReloadIfTypeListPage()
        {
            // Only a PersonList caller makes the main window reload group records.
            if (page呼び出し元.GetType() == typeof(PersonList))
            {
                parenetWindow.IsNeedReloadGroupRecord = true;
            }
        }

        public void ShowCombobox()
        {
            // Fills the five category combos inside tgtGrid; with no person loaded, each receives
            // a null ID.
            Utils.SetCategory(nameof(Category100), currentItem?.Category100ID, tgtGrid);
            Utils.SetCategory(nameof(Category110), currentItem?.Category110ID, tgtGrid);
            Utils.SetCategory(nameof(Category120), currentItem?.Category120ID, tgtGrid);
            Utils.SetCategory(nameof(Category130), currentItem?.Category130ID, tgtGrid);
            Utils.SetCategory(nameof(Category140), currentItem?.Category140ID, tgtGrid);
        }

        /// <summary>
        /// 読み入力時に、読みを取得して、フリガナボックスに入力する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void YomiTextBox_YomiganaChanged(object sender, RoutedEventArgs e)
        {
            // With the furigana setting off, typing in a name box leaves the kana boxes untouched.
            if (!SettingInfo.GetInstance.IsAvailablePersonFurigana)
            {
                return;
            }
            try
            {
                var box = (Microsoft.International.Windows.Controls.YomiganaWPFTextBox)sender;
                string Yomi = "";
                // On Windows 10 or later the reading is computed from the text and turned into
                // katakana if that setting is on; otherwise the control's captured reading is used
                // and turned into hiragana unless katakana is set, so both paths honor the same
                // setting.
                if (Global.IsOverWindows10)
                {
                    Yomi = Utils.GetYomi(box.Text, false);
                    if (SettingInfo.GetInstance.IsEnableKatakana)
                    {
                        Yomi = CSharp.Japanese.Kanaxs.KanaEx.ToKatakana(Yomi);
                    }
                }
                else
                {
                    Yomi = box.TextCaptured;
                    if (!SettingInfo.GetInstance.IsEnableKatakana)
                    {
                        Yomi = CSharp.Japanese.Kanaxs.KanaEx.ToHiragana(Yomi);
                    }
                }

                // 姓TextBox feeds 姓フリガナTextBox; any other sender feeds 名フリガナTextBox.
                var textBoxName = box.Name == "姓TextBox" ? "姓フリガナTextBox" : "名フリガナTextBox";
                var group = FindName(textBoxName) as TextBox;
                group.Text = Yomi;

                // バインディングの対象がプロパティのときは、Updateが必要
                var t1 = group.GetBindingExpression(TextBox.TextProperty);
                t1.UpdateSource();
            }
            catch (Exception ex)
            {
                MessageEx.ShowDialog(
                    "エラーが発生しました。このエラーが続くようでしたら、フリガナ（ふりがな）自動入力の設定で、機能を無効にし、開発元にご連絡ください。",
                    ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand, null);
            }
        }

        public void ToggleLock_Click(object sender, RoutedEventArgs e)
        {
            // If the toggle leaves the lock on, pending edits are saved right away.
            LockChange.ToggleLock();
            if (Locking.IsLock)
            {
                if (context.ChangeTracker.HasChanges())
                {
                    UpdateRecord();
                    SetIsNeedReloadIfTypeListPage();
                }
            }
        }
        private void Window_GotFocus(object sender, RoutedEventArgs e)
        {
            // Once changes are flagged, focus events no longer rescan the context.
            if (hasChanges) { return; }
            hasChanges = Utils.SetRegisterButtonColor(context, rootGrid);
        }

        private void Window_Activated(object sender, EventArgs e)
        {
        }
    }
}
