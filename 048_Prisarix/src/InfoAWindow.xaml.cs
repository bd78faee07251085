/*
 * Shows one InfoA record in a WPF window, lets the user edit, move, add or delete it, and saves
 * the changes through a context that the window owns. Window_Loaded runs the query for CurrentID
 * and binds the result to infoAViewSource. In add-search mode it binds 追加検索用レコード instead and
 * changes the button labels. Saving goes through UpdateInfoARecord, which runs
 * CommonUpdate.UpdateInfoA1, then UpdateInfoA2, then SaveChanges. Addin hooks run on load, update,
 * add, remove and close. Closing offers to save pending changes, detaches the button handlers and
 * tells the calling page what changed. A load or save error sets Is閉じるだけ, and then the closing
 * steps are skipped.
 */
using Prisarix.CategorySelector;
using Prisarix.SelectorList;
using Prisarix.Utilities;
using Prisarix.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prisarix
{
    public partial class InfoAWindow : Window
    {
        #region [Public Variable]

        /// <summary>
        /// Taken from the window resources. Its Source is replaced with a one-item list or
        /// ObservableCollection each time the shown record changes or an addin runs.
        /// </summary>
        public System.Windows.Data.CollectionViewSource infoAViewSource;

        /// <summary>
        /// Window_Closed activates this window. SetIsNeedReloadIfTypeListPage sets its reload flag.
        /// When it is null, Window_Closed skips all caller notification.
        /// </summary>
        public MainWindow parenetWindow;

        /// <summary>
        /// The runtime type of this page decides which refresh Window_Closed calls.
        /// SetIsNeedReloadIfTypeListPage calls GetType on it without a null check, so it must be
        /// set before any save or delete.
        /// </summary>
        public Page page呼び出し元 { get; set; }

        /// <summary>
        /// Holds the named buttons and category combo boxes. If the caller leaves it null,
        /// Window_Loaded uses rootGrid and fills the combo boxes itself. If it is a different grid,
        /// AddRecord sets its DataContext directly.
        /// </summary>
        public Grid tgtGrid { get; set; }

        /// <summary>
        /// Set after a load or save error. Closing then skips the save prompt, and Closed skips the
        /// addin call and the caller notification.
        /// </summary>
        private bool Is閉じるだけ { get; set; }

        /// <summary>
        /// When true, Update and the delete, move and selector buttons return before touching the
        /// database.
        /// </summary>
        public bool IsSampleWindow { get; set; }

        /// <summary>
        /// When non-null the window is in add-search mode. This record is shown instead of a stored
        /// one, Update saves nothing, CallAddin does nothing and Closing skips its checks.
        /// </summary>
        public InfoA 追加検索用レコード { get; set; }

        /// <summary>
        /// The outcome of add-search mode. CloseInfo, reached from the close button relabelled 追加,
        /// sets it true. Update, reached from the button relabelled キャンセル, sets it false.
        /// </summary>
        public bool Is追加検索実行 { get; set; }

        #endregion

        #region [Private Variable]

        /// <summary>
        /// The result of the ID query. UpdateInfoARecord saves its first element, so it must not be
        /// empty when a save runs.
        /// </summary>
        private List<InfoA> InfoAList表示中;

        /// <summary>
        /// The record being edited. Addin calls, move, delete and the text selector read it. It
        /// stays null until a record is loaded or added.
        /// </summary>
        private InfoA currentItem;

        /// <summary>
        /// Owned by this window. Its change tracker decides whether Update, ToggleLock_Click and
        /// Closing save. AddRecord disposes it and replaces it after an insert.
        /// </summary>
        private PrisarixEntities context = PrisarixEntities.Create();

        /// <summary>
        /// Stays -1 unless a save or delete finds the record's Grp entity in the Modified state.
        /// Window_Closed passes it to a GroupDetail caller.
        /// </summary>
        private int grpIDModified = -1;

        #endregion

        #region [Property]

        /// <summary>
        /// The ID of the record to load. -1 means there is no stored record, so Window_Loaded skips
        /// the query. AddRecord sets it to the new ID, and Window_Closed passes it to the caller.
        /// </summary>
        public int CurrentID { get; set; } = -1;

        #endregion

        public InfoAWindow()
        {
            this.InitializeComponent();
            this.infoAViewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource("infoAViewSource")));
            this.Title = Application.Current.Resources["情報A名称"]?.ToString() + "詳細";
            // The window starts collapsed. Window_Loaded makes it visible only after placing it on
            // the working area of its screen.
            this.Visibility = Visibility.Collapsed;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The location is set by hand from here on, so the startup location must be Manual
            // before WindowsUtils places the window.
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowLocationAndSizeOnLoopCount(this, screen.WorkingArea, double.NaN, double.NaN);
            this.Visibility = Visibility.Visible;

            if (this.CurrentID != -1)
            {
                // The query is deferred. It only runs at ToList inside the try, so a connection
                // failure shows the error message and the window closes.
                var IQueryableInfoAs = context.InfoAs.Where(x => x.ID == CurrentID);
                try
                {
                    this.InfoAList表示中 = IQueryableInfoAs.ToList();
                }
                catch (Exception exception)
                {
                    MessageBoxEx messageBox = new MessageBoxEx(
                        "エラーが発生しました。サーバーに接続されていない可能性があります。",
                        exception.ToString(),
                        MessageBoxButton.OK,
                        MessageBoxImage.Error,
                        this);
                    messageBox.ShowDialog();

                    this.Is閉じるだけ = true;
                    this.Close();
                    return;
                }

                // An empty result means no row has this ID. The window closes with Is閉じるだけ set, so
                // Closing does not prompt and Closed does not notify.
                if (this.InfoAList表示中.Count == 0)
                {
                    MessageBoxEx messageBox = new MessageBoxEx(
                        "この記録は既に削除されているようです。",
                        this);
                    messageBox.ShowDialog();

                    this.Is閉じるだけ = true;
                    this.Close();
                    return;
                }

                this.infoAViewSource.Source = this.InfoAList表示中;
                this.currentItem = InfoAList表示中.First();
            }

            // With no external grid the window shows its own rootGrid, so it fills the category
            // combo boxes here from currentItem.
            if (this.tgtGrid == null)
            {
                this.tgtGrid = this.rootGrid;
                this.ShowCombobox();
            }

            // In add-search mode the bound record is replaced by 追加検索用レコード with the current year
            // set. Delete is hidden, and the close and register buttons are relabelled 追加 and
            // キャンセル.
            if (this.追加検索用レコード != null)
            {
                this.追加検索用レコード.該当年 = Utils.年度Get(DateTime.Now);
                var reInfoA = new List<InfoA> { this.追加検索用レコード };
                this.infoAViewSource.Source = new ObservableCollection<InfoA>(reInfoA);
                

                (this.tgtGrid.FindName("閉じるButton") as Button).Content = "追加";
                (this.tgtGrid.FindName("登録Button") as Button).Content = "キャンセル";
                (this.tgtGrid.FindName("削除Button") as Button).Visibility = Visibility.Collapsed;

                this.Title = Application.Current.Resources["情報A名称"]?.ToString() + " : 記録追加";
            }

            // The addin runs after the binding is in place. CallAddin then binds the view source
            // to currentItem again.
            if (currentItem != null)
            {
                CallAddin("InfoA_Loaded", this.currentItem, this.currentItem.Grp);
            }
        }

        /// <summary>
        /// Outside add-search mode this saves without checking the change tracker, and then closes
        /// either way.
        /// </summary>
        private void ConfirmBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.追加検索用レコード == null)
            {
                this.UpdateInfoARecord();
            }
            Close();
        }

        /// <summary>
        /// Inserts a new record into group 1 with an empty name.
        /// </summary>
        private void Add_Fee未確定_Click(object sender, RoutedEventArgs e)
        {
            this.AddRecord(1, "");
        }

        public void 閉じるButton_Click(object sender, RoutedEventArgs e)
        {
            this.CloseInfo();
        }

        private void CloseInfo()
        {
            if (this.追加検索用レコード != null)
            {
                this.Is追加検索実行 = true;
            }
            this.Close();
        }

        /// <summary>
        /// In add-search mode Update already closes the window, so the optional close-after-update
        /// setting applies only to normal editing.
        /// </summary>
        public void 登録Button_Click(object sender, RoutedEventArgs e)
        {
            this.Update();

            if (SettingInfo.GetInstance.IsEnabledCloseAfterUpdate && this.追加検索用レコード == null)
            {
                this.CloseInfo();
            }
        }

        private void Update()
        {
            //ターゲットのフォーカスを外して、情報Aの内容が漏れなく保存されるようにする
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));

            //ツールチップ抑止
            Keyboard.ClearFocus();

            // Sample windows stop here, after the focus has been moved, so nothing is written.
            if (this.IsSampleWindow)
            {
                return;
            }

            if (this.追加検索用レコード != null)
            {
                this.Is追加検索実行 = false;
                this.Close();
                return;
            }

            //閲覧アカウントの場合更新しない
            if (LoginUser.Type == AccountType.閲覧) return;

            // The addin runs before the HasChanges check, so any edits it makes are saved with the
            // user's edits.
            if (this.currentItem != null)
            {
                CallAddin("InfoA_Updating", this.currentItem, this.currentItem.Grp);
            }

            if (this.context.ChangeTracker.HasChanges())
            {
                this.UpdateInfoARecord();
                SetIsNeedReloadIfTypeListPage();
            }
        }

        public void 削除Button_Click(object sender, RoutedEventArgs e)
        {
            //閲覧アカウントの場合実施しない
            if (LoginUser.Type == AccountType.閲覧) return;

            if (this.IsSampleWindow)
            {
                return;
            }

            var confirm = new MessageBoxEx
            {
                Message = "削除しますか？",
                Button = MessageBoxButton.OKCancel,
                Image = MessageBoxImage.Question,
                Owner = Window.GetWindow(this),
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
            };
            confirm.ShowDialog();

            // Any result other than Cancel goes on to RemoveInfoA.
            if (System.Windows.MessageBoxResult.Cancel == confirm.Result)
            {
                return;
            }

            RemoveInfoA();
        }

        public void MoveButton_Click(object sender, RoutedEventArgs e)
        {
            //閲覧アカウントの場合実施しない
            if (LoginUser.Type == AccountType.閲覧) return;

            if (this.IsSampleWindow)
            {
                return;
            }

            this.MoveRecord();
        }

        public void DuplicateButton_Click(object sender, RoutedEventArgs e)
        {
            //閲覧アカウントの場合実施しない
            if (LoginUser.Type == AccountType.閲覧) return;
        }

        public void CategorySelectorButton_Click(object sender, RoutedEventArgs e)
        {
            //閲覧アカウントの場合実施しない
            if (LoginUser.Type == AccountType.閲覧) return;

            if (this.IsSampleWindow)
            {
                return;
            }

            // The button's Tag must hold the ComboBox that the category selector fills.
            var comboBox = (ComboBox)((Button)sender).Tag;
            ViewController.ShowCategorySelectorView(new CategorySelectorMain(comboBox));
        }

        public void TextSelectorButton_Click(object sender, RoutedEventArgs e)
        {
            //閲覧アカウントの場合実施しない
            if (LoginUser.Type == AccountType.閲覧) return;

            if (this.IsSampleWindow)
            {
                return;
            }

            // The text selector needs the current record's Grp, so it is not shown until a record
            // is loaded.
            if (this.currentItem == null)
            {
                return;
            }

            var textBox = (TextBox)((Button)sender).Tag;
            ViewController.ShowTextSelector(textBox, this.currentItem.Grp);
        }

        /// <summary>
        /// Builds a Hist and an InfoA that share one timestamp and user, saves them, and then
        /// reloads the new row through a fresh context. The setting Is情報A日付追記 decides both date
        /// fields. When it is false, 情報A日付1 is null and Is日付未設定 is true on both entities. When it
        /// is true, 情報A日付1 is the registration time and Is日付未設定 is false.
        /// </summary>
        public void AddRecord(int tgtGroupID, string name)
        {

            //■情報の作成
            //情報Aの初期値と整合性を合わせる
            var registDateTime = DateTime.Now;
            bool isHistToHide = false;
            var newHist = new Hist
            {
                GroupID = tgtGroupID,
                IsInfoA = true,
                修正者 = LoginUser.Name,
                Date = registDateTime,
                Is履歴表示除外 = isHistToHide,
                Is日付未設定 = !SettingInfo.GetInstance.Is情報A日付追記,
                UpdatedBy = LoginUser.Name,
                UpdatedAt = registDateTime,
                CreatedBy = LoginUser.Name,
                CreatedAt = registDateTime,
                修正日時 = registDateTime
            };

            var newInfoA = new InfoA
            {
                Hist = newHist,
                GroupID = tgtGroupID,
                Category200ID = 1,
                Category210ID = 1,
                Category220ID = 1,
                Category230ID = 1,
                Category240ID = 1,
                情報Aテキスト1 = "",
                情報Aテキスト2 = "",
                情報Aテキスト3 = "",
                情報Aテキスト4 = "",
                情報Aテキスト5 = "",
                情報Aテキスト6 = "",
                情報A日付1 = SettingInfo.GetInstance.Is情報A日付追記 ? registDateTime : (DateTime?)null,
                情報A日付2 = null,
                情報A日付3 = null,
                情報A日付4 = null,
                情報A数値2 = null,
                情報A数値3 = null,
                情報A数値4 = null,
                情報Aチェック1 = false,
                情報Aチェック2 = false,
                情報Aチェック3 = false,
                情報Aチェック4 = false,
                情報A名前 = name,
                該当年 = Utils.年度Get(DateTime.Now),
                Is日付未設定 = !SettingInfo.GetInstance.Is情報A日付追記,
                UpdatedBy = LoginUser.Name,
                UpdatedAt = registDateTime,
                CreatedBy = LoginUser.Name,
                CreatedAt = registDateTime,
            };

            //■情報の登録
            this.context.InfoAs.Add(newInfoA);
            // If the insert fails, the window closes with Is閉じるだけ set, and nothing after this
            // point runs.
            try
            {
                this.context.SaveChanges();
            }
            catch (Exception exception)
            {
                MessageBoxEx messageBox = new MessageBoxEx(
                    "エラーが発生しました。サーバーに接続されていないか、記録が既に削除されている可能性があります。",
                    exception.ToString(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error,
                    this);
                messageBox.ShowDialog();

                this.Is閉じるだけ = true;
                this.Close();
                return;
            }

            //対象IDのみのリストを取得する
            this.context.Dispose();
            this.context = PrisarixEntities.Create();
            var IQueryableItemToAdded = context.InfoAs.Where(item => item.ID == newInfoA.ID);
            this.InfoAList表示中 = IQueryableItemToAdded.ToList();
            this.currentItem = this.InfoAList表示中.First();
            this.CurrentID = newInfoA.ID;

            this.infoAViewSource.Source = this.InfoAList表示中;

            //Addin
            this.CallAddin("InfoA_Added", this.currentItem, this.currentItem.Grp);

            //詳細ページ開いているとき用
            if (this.tgtGrid != this.rootGrid)
            {
                // An external grid does not use this window's view source, so it gets the new list
                // as its DataContext directly.
                this.tgtGrid.DataContext = this.infoAViewSource.Source;
            }
        }

        /// <summary>
        /// SelectorMain reports -1 in MovedGrp when no group was chosen. Otherwise the group is set
        /// on both the record and its Hist, the name is optionally reset from the group, and Update
        /// saves, subject to its sample, add-search and read-only checks. currentItem must be
        /// non-null.
        /// </summary>
        public void MoveRecord()
        {
            var selectorWindow = new SelectorMain();
            selectorWindow.ShowDialog();

            if (selectorWindow.MovedGrp == -1)
            {
                return;
            }

            var grp = context.Grps.Where(x => x.ID == selectorWindow.MovedGrp).FirstOrDefault();
            this.currentItem.Grp = grp;
            this.currentItem.Hist.Grp = grp;

            if (selectorWindow.IsChangeName == true)
            {
                this.currentItem.情報A名前 = Utils.名前を選択(grp);
            }

            Update();
        }


        /// <summary>
        /// Saves in two steps around UpdateInfoA1. If UpdateInfoA1 throws, the window closes and
        /// UpdateInfoA2 and SaveChanges are skipped. Otherwise UpdateInfoA2 runs, then SaveChanges,
        /// then the register button colour and hasChanges are refreshed, and the view is refreshed
        /// last.
        /// </summary>
        private void UpdateInfoARecord()
        {
            var updateDateTime = DateTime.Now;
            var infoA = InfoAList表示中.First();
            try
            {
                CommonUpdate.UpdateInfoA1(updateDateTime, infoA);
            }
            catch (Exception exception)
            {
                MessageEx.ShowDialog("エラーが発生しました。サーバーに接続されていないか、記録が既に編集・削除されている可能性があります。", exception.ToString(), MessageBoxButton.OK, MessageBoxImage.Error, this);
                this.Is閉じるだけ = true;
            }

            // This method can run from Window_Closing, and WPF throws InvalidOperationException
            // when Close is called during Closing. That is why the exception is caught here.
            if (Is閉じるだけ)
            {
                try
                {
                    this.Close();
                }
                catch (System.InvalidOperationException)
                {
                    //おそらく、Closing中に編集された。想定されるケースかつ未解明のため一時的に握りつぶし。
                }
                return;
            }

            CommonUpdate.UpdateInfoA2(updateDateTime, infoA);

            //変更のあったグループIDを記録しておく
            try
            {
                // The Grp state is checked before SaveChanges because saving resets tracked
                // entities to Unchanged, and the modification would then no longer show.
                if (this.context.Entry(this.currentItem.Grp).State == System.Data.Entity.EntityState.Modified)
                {
                    this.grpIDModified = this.currentItem.Grp.ID;
                }

                this.context.SaveChanges();
                this.hasChanges = Utils.SetRegisterButtonColor(this.context, this.rootGrid);
            }
            catch (DbEntityValidationException exception)
            {
                // A validation error shows the errors but leaves Is閉じるだけ false, so the window
                // stays open with the changes still pending.
                Utils.ShowValidationError(exception);
            }
            catch (Exception exception)
            {
                MessageBoxEx messageBox = new MessageBoxEx(
                    "エラーが発生しました。サーバーに接続されていないか、記録が既に編集・削除されている可能性があります。",
                    exception.ToString(),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error,
                    this);
                messageBox.ShowDialog();

                this.Is閉じるだけ = true;
            }

            if (Is閉じるだけ)
            {
                try
                {
                    this.Close();
                }
                catch (System.InvalidOperationException)
                {
                    //おそらく、Closing中に編集された。想定されるケースかつ未解明のため一時的に握りつぶし。
                }
                return;
            }

            this.infoAViewSource.View.Refresh();
        }

        /// <summary>
        /// Deletes the record and its Hist row in one SaveChanges. Grp is captured first because
        /// the addin gets null in place of the removed record. The window always closes afterwards.
        /// After an error Is閉じるだけ is set, so Closed skips notification.
        /// </summary>
        private void RemoveInfoA()
        {
            //情報A削除
            //データが溜まってしまうから、履歴も同時に削除する
            var grpForAddin = currentItem.Grp;
            // The PostgreSQL branch loads the Hist before removing it. The other branch attaches a
            // stub Hist carrying only the ID and removes that, so no query is run.
            if (Prisarix.Properties.Settings.Default.IsPostgreSQL)
            {
                var item2 = context.Hists.Where(x => x.ID == currentItem.HistID).FirstOrDefault();
                if (item2 != null)
                {
                    context.Hists.Remove(item2);
                }
                context.InfoAs.Remove(currentItem);
            }
            else //oracleにクエリを投げた時にクエリが入れ替わる処理へ対応するための修正
            {
                var item2 = new Hist { ID = currentItem.HistID };
                context.Hists.Attach(item2);
                context.Hists.Remove(item2);
                context.InfoAs.Remove(currentItem);
            }

            //Addin
            CallAddin("InfoA_Removing", null, grpForAddin);

            try
            {
                //変更のあったグループIDを記録しておく
                if (this.context.Entry(grpForAddin).State == System.Data.Entity.EntityState.Modified)
                {
                    this.grpIDModified = grpForAddin.ID;
                }

                context.SaveChanges();
            }
            catch (Exception exception)
            {
                this.Is閉じるだけ = true;
                MessageEx.ShowDialog("データ削除中にエラーが発生しました。" +
                    "\r\nすでに編集・削除されている可能性があります。", exception.Message,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }

            SetIsNeedReloadIfTypeListPage();
            Close();
        }

        /// <summary>
        /// Runs only when addins are enabled and the window is not in add-search mode. Afterwards
        /// the source is always reset to a collection holding currentItem, not the infoA argument.
        /// </summary>
        private void CallAddin(string invokeName, InfoA infoA, Prisarix.Grp grp)
        {
            if (SettingInfo.GetInstance.IsAvailableAddin && this.追加検索用レコード == null)
            {
                MainWindow.SetAddinMainCurrent();
                MainWindow.AddinMainCurrent.ExecuteInfoA(invokeName, "", infoA, grp);

                //AddinでCollectionViewSourceをいじっている可能性があるため，復帰させておく
                this.infoAViewSource.Source = new System.Collections.ObjectModel.ObservableCollection<InfoA> { currentItem };
            }
        }

        /// <summary>
        /// currentItem may be null when no CurrentID was given, and then null IDs are passed to
        /// Utils.SetCategory. Category500 is filled from 該当年.
        /// </summary>
        public void ShowCombobox()
        {
            Utils.SetCategory("Category200", this.currentItem?.Category200ID, this.tgtGrid);
            Utils.SetCategory("Category210", this.currentItem?.Category210ID, this.tgtGrid);
            Utils.SetCategory("Category220", this.currentItem?.Category220ID, this.tgtGrid);
            Utils.SetCategory("Category230", this.currentItem?.Category230ID, this.tgtGrid);
            Utils.SetCategory("Category240", this.currentItem?.Category240ID, this.tgtGrid);
            Utils.SetCategory("Category500", this.currentItem?.該当年, this.tgtGrid);
        }

        /// <summary>
        /// Replaces invalid typed text with the result of Utils2.DigitDateToDateConvert on that
        /// text.
        /// </summary>
        public void DatePicker_DateValidationError(object sender, DatePickerDateValidationErrorEventArgs e)
        {
            ((DatePicker)sender).Text = Utilities.Utils2.DigitDateToDateConvert(e.Text);
        }

        /// <summary>
        /// First moves the focus so bound edits reach the entity. Add-search and close-only windows
        /// skip the rest. If there are pending changes, Yes saves and No closes without saving. The
        /// close is cancelled on Cancel, or when a save leaves changes pending without setting
        /// Is閉じるだけ. Any close that goes ahead detaches the handlers from the tgtGrid buttons and
        /// from the DatePickers and Buttons under this window.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                //ターゲットのフォーカスを外して、情報Aの内容が漏れなく保存されるようにする
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));

                //ツールチップ抑止
                Keyboard.ClearFocus();

                if (this.追加検索用レコード != null)
                {
                    return;
                }

                if (this.Is閉じるだけ)
                {
                    return;
                }

                if (this.context.ChangeTracker.HasChanges())
                {
                    var result = Utils.Context登録確認(this, MessageBoxButton.YesNoCancel);
                    if (result == MessageBoxResult.Yes)
                    {
                        if (this.currentItem != null)
                        {
                            CallAddin("InfoA_Updating", this.currentItem, this.currentItem.Grp);
                        }
                        this.UpdateInfoARecord();
                        SetIsNeedReloadIfTypeListPage();
                        // Changes still pending after a successful save mean the save did not
                        // apply them, so the window stays open rather than losing them.
                        if (!this.Is閉じるだけ && this.context.ChangeTracker.HasChanges())
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (result == MessageBoxResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // These handlers are removed here so tgtGrid's buttons no longer call into this
                // window. An external grid may outlive the window.
                var closeButton = this.tgtGrid.FindName("閉じるButton") as Button;
                var registButton = this.tgtGrid.FindName("登録Button") as Button;
                var deleteButton = this.tgtGrid.FindName("削除Button") as Button;
                closeButton.Click -= 閉じるButton_Click;
                registButton.Click -= 登録Button_Click;
                deleteButton.Click -= 削除Button_Click;

                if (SettingInfo.GetInstance.IsShowMoveButton)
                {
                    var moveButton = this.tgtGrid.FindName(Global.MoveButtonName) as Button;
                    moveButton.Click -= MoveButton_Click;
                }

                if (SettingInfo.GetInstance.IsShowDuplicateButton)
                {
                    var duplicateButton = this.tgtGrid.FindName(Global.DuplicateButtonName) as Button;
                    duplicateButton.Click -= DuplicateButton_Click;
                }

                foreach (var item in Utilities.Utils2.GetChildren(this, true))
                {
                    if (item.GetType() == typeof(DatePicker))
                    {
                        ((DatePicker)item).DateValidationError -= DatePicker_DateValidationError;
                    }
                    else if (item.GetType() == typeof(Button))
                    {
                        ((Button)item).Click -= CategorySelectorButton_Click;
                    }
                }
            }
            catch (Exception exception)
            {
                MessageEx.ShowDialog("情報AをClosingした時にエラーが発生しました。", exception.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs the close addin, then tells the caller what changed. The caller is matched by exact
        /// type, so a subclass of GroupDetail, InfoAList or Home gets no notification.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                if (this.Is閉じるだけ)
                {
                    return;
                }

                if (this.currentItem != null && this.currentItem.Grp != null)
                {
                    CallAddin("InfoA_Closed", this.currentItem, this.currentItem.Grp);
                }

                if (this.parenetWindow != null)
                {
                    this.parenetWindow.Activate();
                    if (this.page呼び出し元.GetType() == typeof(GroupDetail))
                    {
                        ((GroupDetail)this.page呼び出し元).InfoADetail閉じた後(CurrentID, this.grpIDModified);
                        ((GroupDetail)this.page呼び出し元).LoadHist();
                    }
                    else if (this.page呼び出し元.GetType() == typeof(InfoAList))
                    {
                        ((InfoAList)this.page呼び出し元).InfoADetail閉じた後(CurrentID);
                    }
                    else if (this.page呼び出し元.GetType() == typeof(Home))
                    {
                        ((Home)this.page呼び出し元).LoadHist();
                    }
                }
            }
            catch (Exception exception)
            {
                MessageEx.ShowDialog("情報AをClosedした時にエラーが発生しました。", exception.ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void testButton_Click(object sender, RoutedEventArgs e)
        {
            this.infoAViewSource.Source = this.InfoAList表示中;
        }

        /// <summary>
        /// When the toggle leaves the lock on, pending changes are saved at once.
        /// </summary>
        public void ToggleLock_Click(object sender, RoutedEventArgs e)
        {
            LockChange.ToggleLock();
            if (Locking.IsLock)
            {
                if (this.context.ChangeTracker.HasChanges())
                {
                    this.UpdateInfoARecord();
                    SetIsNeedReloadIfTypeListPage();
                }
            }
        }

        /// <summary>
        /// Only an InfoAList caller gets the reload flag on its parent window.
        /// </summary>
        private void SetIsNeedReloadIfTypeListPage()
        {
            if (this.page呼び出し元.GetType() == typeof(InfoAList))
            {
                this.parenetWindow.IsNeedReloadGroupRecord = true;
            }
        }

        /// <summary>
        /// Once this is true, focus events stop calling SetRegisterButtonColor. Only the call in
        /// UpdateInfoARecord sets it again after a save.
        /// </summary>
        bool hasChanges;
        private void Window_GotFocus(object sender, RoutedEventArgs e)
        {
            if (this.hasChanges) { return; }
            this.hasChanges = Utils.SetRegisterButtonColor(this.context, this.rootGrid);
        }
    }
}
