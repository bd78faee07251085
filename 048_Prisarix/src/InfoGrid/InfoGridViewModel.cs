/*
 * View model for a WPF grid of info records that connects the view to an InfoGridModel. The
 * constructor links each ReactiveCommand to a private handler. It also creates two-way
 * synchronized ReactivePropertySlim values over model properties. All of these go into one
 * CompositeDisposable, so Dispose tears them down together. Most handlers forward to the model
 * inside a try/catch that shows an error dialog through the model's DialogService, and many also
 * set a wait cursor. Panel visibility and list editability are decided once at construction from
 * the display set, the model configuration and the login account's role.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Utilities;
using Prisarix.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.InfoGrid
{
    /// <summary>
    /// Implements IDisposable because every subscription and synchronized property is held in
    /// Disposable and the model is disposed along with them; calling Dispose releases all of it.
    /// </summary>
    public class InfoGridViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// Expects a non-null model whose DisplaySet.Ex is set, since the body reads
        /// Model.DisplaySet.Ex directly. Model is assigned first because every synchronized
        /// property created below reads from it.
        /// </summary>
        public InfoGridViewModel(InfoGridModel model)
        {
            Model = model;
            // Field initializers run before this body, so _userSettingMain has already been
            // resolved from the container here; UserSetting keeps the reference taken at
            // construction.
            UserSetting = _userSettingMain.UserSetting;
            // Each command subscription is added to Disposable so Dispose detaches it. The
            // commands emit their parameter, which most of these handlers ignore.
            CheckSelectedRowCommand.Subscribe(_ => CheckSelectedRow()).AddTo(Disposable);
            ClearSelectedRowCommand.Subscribe(_ => ClearSelectedRow()).AddTo(Disposable);
            ShowCheckedItemsCommand.Subscribe(_ => ShowCheckedItems()).AddTo(Disposable);
            CheckShowingItemCommand.Subscribe(_ => CheckShownItems()).AddTo(Disposable);
            CheckSelectedItemsCommand.Subscribe(_ => CheckSelectedItems()).AddTo(Disposable);
            UnCheckSelectedItemsCommand.Subscribe(_ => UnCheckSelectedItems()).AddTo(Disposable);
            ShowUnCheckedItemsCommand.Subscribe(_ => ShowUnCheckedItems()).AddTo(Disposable);
            ClearCheckCommand.Subscribe(_ => UnCheckItems()).AddTo(Disposable);
            // The bool emitted by this command is passed straight on to ChangeCheckItemsCount.
            ChangeCheckItemsCountCommand.Subscribe(x => ChangeCheckItemsCount(x)).AddTo(Disposable);
            ShowAllCommand.Subscribe(_ => ShowAll()).AddTo(Disposable);
            ButtonAdd.Subscribe(_ => Add()).AddTo(Disposable);
            ButtonRemove.Subscribe(_ => Remove()).AddTo(Disposable);
            ButtonSave.Subscribe(_ => Save()).AddTo(Disposable);
            ShowChildOnCheckCommand.Subscribe(_ => ShowChildOnCheck()).AddTo(Disposable);
            // ToReactivePropertySlimAsSynchronized binds both ways: a change notification from the
            // model updates the reactive property, and a write from the view flows back to the
            // model property.
            ShowChildOnCheckHeader = Model.ToReactivePropertySlimAsSynchronized(x => x.ShowChildOnCheckHeader).AddTo(Disposable);
            ShowParentOnCheckCommand.Subscribe(_ => ShowParentOnCheck()).AddTo(Disposable);
            ShowParentOnCheckHeader = Model.ToReactivePropertySlimAsSynchronized(x => x.ShowParentOnCheckHeader).AddTo(Disposable);
            AddChildrenOnCheckCommand.Subscribe(_ => AddChildrenOnCheck()).AddTo(Disposable);
            AddChildrenOnCheckHeader = Model.ToReactivePropertySlimAsSynchronized(x => x.AddChildrenOnCheckHeader).AddTo(Disposable);
            // The counts, status label and navigation values mirror the model and change whenever
            // the model raises change notifications for them.
            AllItemsCount = Model.ToReactivePropertySlimAsSynchronized(x => x.AllItemsCount).AddTo(Disposable);
            CheckedItemsCount = Model.ToReactivePropertySlimAsSynchronized(x => x.CheckedItemsCount).AddTo(Disposable);
            ShownItemsCount = Model.ToReactivePropertySlimAsSynchronized(x => x.ShownItemsCount).AddTo(Disposable);
            StatusLabel = Model.ToReactivePropertySlimAsSynchronized(x => x.StatusLabel).AddTo(Disposable);
            NavigationVisibility = Model.ToReactivePropertySlimAsSynchronized(x => x.NavigationVisibility).AddTo(Disposable);
            IsEnabledSelectButton = Model.ToReactivePropertySlimAsSynchronized(x => x.IsEnabledSelectButton).AddTo(Disposable);
            // ButtonShow, ButtonShowParent and ButtonShowRelated emit the row entity, which their
            // handlers hand on to the model or the view helpers.
            ButtonShow.Subscribe((x) => ShowDetail(x)).AddTo(Disposable);
            ButtonShowParent.Subscribe((x) => ShowParent(x)).AddTo(Disposable);
            ButtonShowRelated.Subscribe((x) => ShowRelated(x)).AddTo(Disposable);
            ButtonCommand.Subscribe((x) => ButtonClickCommand(x)).AddTo(Disposable);
            SelectedIndex = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedIndex).AddTo(Disposable);
            // ReactivePropertySlim publishes its current value on Subscribe, so
            // SelectedIndexChanged runs once here during construction and again on each later
            // change of the selected row.
            SelectedIndex.Subscribe((x) => SelectedIndexChanged()).AddTo(Disposable);
            ButtonReload.Subscribe(_ => Reload()).AddTo(Disposable);
            // Subscribing pushes the initial false at once and makes IsReadOnly true. After that,
            // every write keeps IsReadOnly the inverse of IsEditableList.
            IsEditableList.Subscribe(x => IsReadOnly.Value = !x).AddTo(Disposable);
            IsEditableList.Value = true;
            ComboBoxFocus.Subscribe(x => ComboBoxFocus_ChangeItems(x)).AddTo(Disposable);
            BeginningRowEdit.Subscribe(x => BeginningRowEdit_ChangeItems(x)).AddTo(Disposable);
            // The final editability comes from the display set. With IsEnabledEditableListPanel
            // true, IsEditableList becomes false and IsReadOnly true; with it false, the list is
            // editable and IsReadOnly is false.
            IsEditableList.Value = !Model.DisplaySet.Ex.IsEnabledEditableListPanel;
            SelectButtonForeground = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectButtonForeground).AddTo(Disposable);
            ShowParentButtonForeground = Model.ToReactivePropertySlimAsSynchronized(x => x.ShowParentButtonForeground).AddTo(Disposable);
            ButtonReloadTotal.Subscribe(_ => ReloadTotal()).AddTo(Disposable);
            PanelTotalVisibility = Model.ToReactivePropertySlimAsSynchronized(x => x.PanelTotalVisibility).AddTo(Disposable);
            SelectedPeriod = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedPeriod).AddTo(Disposable);
            // Like SelectedIndex, this subscription fires immediately with the current period, so
            // Model.ChangedSelectedPeriod runs once at construction.
            SelectedPeriod.Subscribe(x => ChangedSelectedPeriod()).AddTo(Disposable);
            ExportReportCommand.Subscribe(x => ExportReport()).AddTo(Disposable);
            // The non-generic command emits object, so the parameter is cast to string. A null
            // parameter passes through and is ignored by ExeSearch, but a non-string parameter
            // throws here before ExeSearch's error handling is reached.
            ButtonExeSearch.Subscribe(x => ExeSearch((string)x!)).AddTo(Disposable);
            ButtonSettingDisplayTerm.Subscribe(_ => SettingDisplayTerm()).AddTo(Disposable);
            // The visibility steps run in order and later ones win. Configuration may set
            // CUDPanelVisibility, then a non-null CombinationMain collapses it, and a login
            // without Input rights collapses it too; a configured Visible therefore still ends
            // Collapsed when CombinationMain is set.
            if (Model.InfoGridModelConfiguration != null)
            {
                if (Model.InfoGridModelConfiguration.IsSetCUDPanelVisibility)
                {
                    CUDPanelVisibility.Value = Model.InfoGridModelConfiguration.CUDPanelVisibility;
                }
            }
            if (Model.CombinationMain != null)
            {
                // The tool menu becomes visible only when the grid has a CombinationMain and the
                // display set enables the list menu; otherwise it keeps its default false.
                if (Model.DisplaySet.Ex.IsEnabledMenuOfList)
                {
                    IsVisibleToolMenuOnInfoGrid.Value = true;
                }

                CUDPanelVisibility.Value = Visibility.Collapsed;
            };
            // Hiding the panel only affects the view. Add, Remove and Save repeat this Input check
            // themselves before touching the model.
            if (AccountMainInstance.LoginAccount.Role.Securables.Input == false)
            {
                CUDPanelVisibility.Value = Visibility.Collapsed;
            }
            // Called after Model is set because the pager properties are synchronized from it;
            // they stay null until this runs.
            InitilizePager();
            ShowPagerLimitConfigCommand.Subscribe(x => ShowPagerLimitConfig()).AddTo(Disposable);
            // The A and B child buttons share one handler and differ only in the InfoTypes value
            // they pass.
            ButtonAddInfoAChild.Subscribe(x => AddInfoChild(InfoTypes.A)).AddTo(Disposable);
            ButtonAddInfoBChild.Subscribe(x => AddInfoChild(InfoTypes.B)).AddTo(Disposable);
            ButtonAddOneChild.Subscribe(x => AddOneChild()).AddTo(Disposable);
            ButtonReleaseManyManyItem.Subscribe(x => ReleaseManyManyItem()).AddTo(Disposable);
            ButtonSetInfoAChild.Subscribe(x => SetInfoAChild()).AddTo(Disposable);
        }

        /// <summary>
        /// Resolved from the global DryIoc container when the instance is created, before the
        /// constructor body runs.
        /// </summary>
        private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();
        private readonly ViewUtils _viewUtils = ContainerLocator.Container.Resolve<ViewUtils>();

        #region 

        public ReactiveCommand ButtonMoveFirst { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonMovePrevious { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonMoveNext { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonMoveLast { get; } = new ReactiveCommand();
        /// <summary>
        /// Assigned in InitilizePager from the model and null before that call.
        /// </summary>
        public ReactivePropertySlim<int> 現在ページ番号 { get; set; }
        public ReactivePropertySlim<int> 最終ページ番号 { get; set; }
        public ReactivePropertySlim<int> 対象レコード行番号 { get; set; }
        public ReactivePropertySlim<int> 対象レコード数 { get; set; }
        public ReactiveCommand ShowPagerLimitConfigCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// Links the four move buttons to the paging handlers and synchronizes the page and record
        /// position values with the model.
        /// </summary>
        private void InitilizePager()
        {
            ButtonMoveFirst.Subscribe(x => MoveFirst()).AddTo(Disposable);
            ButtonMovePrevious.Subscribe(x => MovePrevious()).AddTo(Disposable);
            ButtonMoveNext.Subscribe(x => MoveNext()).AddTo(Disposable);
            ButtonMoveLast.Subscribe(x => MoveLast()).AddTo(Disposable);
            現在ページ番号 = Model.ToReactivePropertySlimAsSynchronized(x => x.現在ページ番号).AddTo(Disposable);
            最終ページ番号 = Model.ToReactivePropertySlimAsSynchronized(x => x.最終ページ番号).AddTo(Disposable);
            対象レコード行番号 = Model.ToReactivePropertySlimAsSynchronized(x => x.対象レコード行番号).AddTo(Disposable);
            対象レコード数 = Model.ToReactivePropertySlimAsSynchronized(x => x.対象レコード数).AddTo(Disposable);
        }

        #endregion

        /// <summary>
        /// Passes the flag unchanged and shows no wait cursor, unlike most of the list handlers.
        /// </summary>
        private void ChangeCheckItemsCount(bool isChecked)
        {
            try
            {
                Model.ChangeCheckItemsCount(isChecked);
            }
            catch (Exception ex)
            {
                // Every handler shows the same kind of dialog: a fixed heading plus ex.Message.
                // The exception does not propagate back into the command pipeline.
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void CheckSelectedRow()
        {
        }
        private void ClearSelectedRow()
        {
        }

        /// <summary>
        /// Follows the shared pattern of the check and filter handlers: a wait cursor scope around
        /// the model call, with any exception turned into the error dialog.
        /// </summary>
        private void ShowCheckedItems()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.ShowCheckedItems();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        private void CheckShownItems()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.CheckShownItems();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        private void CheckSelectedItems()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.CheckSelectedItems();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        private void UnCheckSelectedItems()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.UnCheckSelectedItems();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        private void ShowUnCheckedItems()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.ShowUnCheckedItems();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        /// <summary>
        /// Bound to ClearCheckCommand, not to a command with its own name; it clears checks through
        /// the model.
        /// </summary>
        private void UnCheckItems()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.UncheckAllItemsAndSetCount();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }


        private void ShowAll()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.ShowAll();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }
        /// <summary>
        /// Runs in two phases. The guard checks come first and each returns silently. The add
        /// itself then runs under a wait cursor. An exception in the guards, including one from the
        /// confirmation dialog, shows the generic error and stops; an exception from Model.Add
        /// shows a separate cannot-add message.
        /// </summary>
        private void Add()
        {
            try
            {
                if (AccountMainInstance.LoginAccount.Role.Securables.Input == false)
                {
                    return;
                }
                // Adding can be turned off per table through the grid display set.
                if (Model.Table.GetGridDisplaySet.Ex.IsEnabledAddInfo == false)
                {
                    return;
                }
                // When confirmation is enabled, any result other than OK, such as Cancel, cancels
                // the add.
                if (Model.Table.Ex.InputSetting.IsConfirmAddingOnMain)
                {
                    if (Model.DialogService.ShowQuestionOKCancelDialogOnWindow("「" + Model.Table.Title + "」を追加しますか？") != MessageBoxResult.OK)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                return;
            }
            // The using declaration keeps the wait cursor scope until the method returns, so it
            // covers Model.Add and its error dialog but not the earlier confirmation.
            using var cursor = new OverrideCursor(Cursors.Wait);
            try
            {
                Model.Add();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("追加できませんでした。", ex.Message);
            }
        }

        /// <summary>
        /// 行削除します。
        /// </summary>
        private void Remove()
        {

            // Only the Input securable is checked; no confirmation is asked here before
            // Model.Remove.
            try
            {
                if (AccountMainInstance.LoginAccount.Role.Securables.Input == false)
                {
                    return;
                }
                Model.Remove();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// 行保存します。
        /// </summary>
        private void Save()
        {
            try
            {
                // Saving uses the same Input check as Add and Remove and runs without a wait
                // cursor.
                if (AccountMainInstance.LoginAccount.Role.Securables.Input == false)
                {
                    return;
                }
                Model.Save(false, null, false);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// Reached through the SelectedPeriod subscription, including the immediate call made
        /// during construction.
        /// </summary>
        private void ChangedSelectedPeriod()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.ChangedSelectedPeriod();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        private void ShowPagerLimitConfig()
        {
        }

        /// <summary>
        /// The pager handlers only forward to the model. The page numbers in the view update
        /// through the synchronized properties and are not set here.
        /// </summary>
        private void MoveFirst()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.MoveFirst();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }
        private void MovePrevious()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.MovePrevious();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }
        private void MoveNext()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.MoveNext();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }
        private void MoveLast()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    Model.MoveLast();
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        /// <summary>
        /// 明細表示（親画面行ダブルクリック時）
        /// </summary>
        /// <param name="infoAZ"></param>
        private void ShowDetail(InfoInterface infoAZ)
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    // Opens the combination view for the row, passing this grid's model and an
                    // empty string as the last argument.
                    ViewController.Instance.ShowComb(infoAZ, Model, "");
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        /// <summary>
        /// Public so other code can open a parent view directly; it goes through the shared
        /// ViewUtils instead of the model.
        /// </summary>
        public void ShowParent(InfoInterface infoAZ)
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    _viewUtils.ShowParent(infoAZ);
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }
        /// <summary>
        /// Runs without a wait cursor, unlike ShowDetail and ShowParent.
        /// </summary>
        private void ShowRelated(InfoInterface infoAZ)
        {
            try
            {
                Model.ShowRelated_DELETE(infoAZ);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }
        /// <summary>
        /// Expects a tuple whose Item1 is the clicked Button and whose Item3 is a boxed int display
        /// term id. Any other shape throws InvalidCastException, which this method does not catch.
        /// </summary>
        private void ButtonClickCommand(object parameter)
        {
            var comamndParam = (Tuple<object, object, object>)parameter;
            var window = Window.GetWindow((Button)comamndParam.Item1);
            // The button's DataContext is the row entity that the script receives.
            var info = (InfoInterface)((Button)comamndParam.Item1).DataContext;
            var displayTermId = ((int)comamndParam.Item3);
            var model = Model;
            // Looks the id up in the grid's display set. An unknown id, or a term whose script is
            // not enabled, ends the method silently.
            var displayTerm = Model.DisplaySet.DisplayTerms.Find(x => x.Id == displayTermId);
            if (displayTerm == null)
            {
                return;
            };
            if (displayTerm.IsEnabledScript == false)
            {
                return;
            };
            // Runs the term's compiled script with the row, the term id, the button, the context,
            // the combination and the model, passing DisplayTerm as the timing type.
            UserScripts.RunDetail(displayTerm.CompiledScript, info, displayTerm.Id, ScriptTimingTypes.DisplayTerm, "", (Button)comamndParam.Item1, Model.Context, Model.CombinationMain, model);
        }

        /// <summary>
        /// Entry point for keyboard shortcuts; it behaves the same as a ButtonShow click.
        /// </summary>
        public void ShowDetailOnShortcutKey(InfoInterface info)
        {
            ShowDetail(info);
        }

        private void ExportReport()
        {
            try
            {
                Model.ExportReport();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// 一覧表の行の選択が変更された際に発生します
        /// </summary>
        private void SelectedIndexChanged()
        {
            // Forwards every change of SelectedIndex, including the initial value at construction,
            // to the model.
            try
            {
                Model.DataGridSelectedIndexChanged();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// 子を追加（View → O_Main）
        /// </summary>
        private void AddInfoChild(Core.InfoTypes infoType)
        {
            // Forwards the chosen type to the model; a failure shows the generic error dialog.
            try
            {
                Model.AddInfoChild_Test(infoType);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }
        
        /// <summary>
        /// 子を1つ追加（View → O_Main）
        /// </summary>
        private void AddOneChild()
        {
            try
            {
                Model.AddOneChild_Test();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// 子を削除（View → O_Main）→親子関係削除
        /// </summary>
        private void ReleaseManyManyItem()
        {
            // Forwards to the model without checking the Input securable and without a wait
            // cursor.
            try
            {
                Model.ReleaseManyManyItem();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void SetInfoAChild()
        {
            try
            {
                Model.SetInfoAChild_Test();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// 再表示
        /// </summary>
        private void Reload()
        {
            try
            {
                // Reload and ReloadTotal run without a wait cursor and only forward to the model.
                Model.Reload();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// 再表示
        /// </summary>
        private void ReloadTotal()
        {
            try
            {
                Model.ReloadTotal();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }
        /// <summary>
        /// Handles a focus event routed from the grid. Only a source whose exact type is ComboBox
        /// is acted on, so a subclass of ComboBox is skipped as well.
        /// </summary>
        private void ComboBoxFocus_ChangeItems(object e)
        {
            try
            {
                var r = (RoutedEventArgs)e;
                if (r.OriginalSource.GetType() != typeof(ComboBox))
                {
                    return;
                }
                var info = ((ComboBox)r.OriginalSource).DataContext;
                // The combo box Tag must hold the display term id as text. A missing or
                // non-numeric Tag throws, which shows the error dialog.
                var id = int.Parse(((ComboBox)r.OriginalSource).Tag.ToString());
                // Looks the term up in the model context, not in the display set used by
                // ButtonClickCommand.
                var dispTerm = Model.Context.DisplayTerms.Where(x => x.Id == id).FirstOrDefault();
                var infoInterface = EntityUtils.GetInfoInterfaceOnDisplayTerm((InfoInterface)info, dispTerm);
                // When GetInfoInterfaceOnDisplayTerm returns null, the ?. skips the whole call,
                // including evaluation of its arguments. Every "Category" substring is removed
                // from the term name, so a term named StatusCategory is passed as Status.
                infoInterface?.ChangeItemSourceBinding(dispTerm.TermName.ToString().Replace("Category", ""), Model.Context);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// Public so callers can start a search directly. Null or empty text is ignored, while
        /// whitespace-only text is still passed to the model.
        /// </summary>
        public void ExeSearch(string txt)
        {
            try
            {
                if (string.IsNullOrEmpty(txt))
                {
                    return;
                }
                Model.ExeSearch(txt);
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void BeginningRowEdit_ChangeItems(object e)
        {

        }

        private void SettingDisplayTerm()
        {

        }

        /// <summary>
        /// The initial false is replaced in the constructor, where a subscription keeps IsReadOnly
        /// the inverse of this value.
        /// </summary>
        public ReactivePropertySlim<bool> IsEditableList { get; set; } = new ReactivePropertySlim<bool>(false);
        public ReactivePropertySlim<bool> IsReadOnly { get; set; } = new ReactivePropertySlim<bool>(false);

        /// <summary>
        /// Receives the event args as object. ComboBoxFocus_ChangeItems casts them to
        /// RoutedEventArgs, so any other parameter type throws there and is shown as an error.
        /// </summary>
        public ReactiveCommand<object?> ComboBoxFocus { get; } = new ReactiveCommand<object?>();
        public ReactiveCommand<object?> BeginningRowEdit { get; } = new ReactiveCommand<object?>();

        public ReactivePropertySlim<string?> SelectButtonForeground { get; } = new ReactivePropertySlim<string?>();
        public ReactivePropertySlim<string?> ShowParentButtonForeground { get; } = new ReactivePropertySlim<string?>();


        public ReactiveCommand ButtonReloadTotal { get; } = new ReactiveCommand();
        public ReactivePropertySlim<Visibility> PanelTotalVisibility { get; set; } = new ReactivePropertySlim<Visibility>(Visibility.Visible);

        /// <summary>
        /// Resolved from the container when the instance is created and exposed as a public
        /// property.
        /// </summary>
        public PeriodMain PeriodMainInstance { get; } = ContainerLocator.Container.Resolve<PeriodMain>();
        public ReactivePropertySlim<PeriodFilterItem?> SelectedPeriod { get; set; } = new ReactivePropertySlim<PeriodFilterItem?>();

        public ReactiveCommand ExportReportCommand { get; } = new ReactiveCommand();

        /// <summary>
        /// クイック検索ボタン
        /// </summary>
        public ReactiveCommand ButtonExeSearch { get; } = new ReactiveCommand();
        /// <summary>
        /// 表示項目設定ボタン
        /// </summary>
        public ReactiveCommand ButtonSettingDisplayTerm { get; } = new ReactiveCommand();

        public ReactivePropertySlim<bool> IsVisibleToolMenuOnInfoGrid { get; } = new ReactivePropertySlim<bool>();

        public ReactivePropertySlim<Visibility> NenkiComboBoxVisibility { get; set; } = new ReactivePropertySlim<Visibility>(Visibility.Collapsed);
        public ReactiveCommand ButtonAddInfoAChild { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonAddInfoBChild { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonAddOneChild { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonAddManyManyItem { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonReleaseManyManyItem { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonSetInfoAChild { get; } = new ReactiveCommand();
        /// <summary>
        /// Settable, and set to null by Dispose. Every handler dereferences it, so handlers can
        /// only run while the instance is undisposed.
        /// </summary>
        public InfoGridModel Model { get; set; }
        /// <summary>
        /// Every Input or Config check in this class reads LoginAccount at the time of the check
        /// rather than caching it.
        /// </summary>
        public IAccountMain AccountMainInstance { get; } = ContainerLocator.Container.Resolve<IAccountMain>();
        public UserSetting UserSetting { get; }

        /// <summary>
        /// 選択反転ボタン
        /// </summary>
        public ReactiveCommand CheckSelectedRowCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// 選択解除ボタン
        /// </summary>
        public ReactiveCommand ClearSelectedRowCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// チェック一括表示ボタン
        /// </summary>
        public ReactiveCommand ShowCheckedItemsCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// 画面表示アイテムチェックボタン
        /// </summary>
        public ReactiveCommand CheckShowingItemCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// 選択アイテムチェックボタン
        /// </summary>
        public ReactiveCommand CheckSelectedItemsCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// 選択アイテムチェック解除ボタン
        /// </summary>
        public ReactiveCommand UnCheckSelectedItemsCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// 未チェック抽出ボタン
        /// </summary>
        public ReactiveCommand ShowUnCheckedItemsCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// チェッククリアボタン
        /// </summary>
        public ReactiveCommand ClearCheckCommand { get; } = new ReactiveCommand();
        /// <summary>
        /// チェック数変更コマンド
        /// </summary>
        public ReactiveCommand<bool> ChangeCheckItemsCountCommand { get; } = new ReactiveCommand<bool>();
        /// <summary>
        /// 抽出クリアボタン
        /// </summary>
        public ReactiveCommand ShowAllCommand { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonAdd { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonRemove { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();
        /// <summary>
        /// Starts Visible; the constructor may collapse it based on configuration, CombinationMain
        /// and the account role.
        /// </summary>
        public ReactivePropertySlim<Visibility> CUDPanelVisibility { get; set; } = new ReactivePropertySlim<Visibility>(Visibility.Visible);

        public ReactiveCommand ShowChildOnCheckCommand { get; } = new ReactiveCommand();
        public ReactivePropertySlim<string?> ShowChildOnCheckHeader { get; set; } = new ReactivePropertySlim<string?>();
        /// <summary>
        /// Delegates to the shared ViewUtils with this grid's model; the header text for the
        /// command is synchronized from the model separately.
        /// </summary>
        private void ShowChildOnCheck()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    _viewUtils.ShowChildOnCheck(Model);
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        public ReactiveCommand ShowParentOnCheckCommand { get; } = new ReactiveCommand();
        public ReactivePropertySlim<string?> ShowParentOnCheckHeader { get; set; } = new ReactivePropertySlim<string?>();
        private void ShowParentOnCheck()
        {
            using (new OverrideCursor(Cursors.Wait))
            {
                try
                {
                    _viewUtils.ShowParentOnCheck(Model);
                }
                catch (Exception ex)
                {
                    Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                }
            }
        }

        public ReactiveCommand AddChildrenOnCheckCommand { get; } = new ReactiveCommand();
        public ReactivePropertySlim<string?> AddChildrenOnCheckHeader { get; set; } = new ReactivePropertySlim<string?>();
        
        /// <summary>
        /// Gated by the Config securable rather than Input, and run without a wait cursor.
        /// </summary>
        private void AddChildrenOnCheck()
        {
            try
            {

                if (AccountMainInstance.LoginAccount.Role.Securables.Config == false)
                {
                    return;
                }
                Model.AddChildrenOnCheck();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// These properties are assigned in the constructor from the model and are null until then.
        /// </summary>
        public ReactivePropertySlim<int> AllItemsCount { get; set; }
        public ReactivePropertySlim<int> CheckedItemsCount { get; set; }
        public ReactivePropertySlim<int> ShownItemsCount { get; set; }
        public ReactivePropertySlim<string?> StatusLabel { get; set; }
        public ReactivePropertySlim<Visibility> NavigationVisibility { get; set; }
        public ReactivePropertySlim<bool> IsEnabledSelectButton { get; set; }
        public ReactiveCommand<InfoInterface?> ButtonShow { get; } = new ReactiveCommand<InfoInterface?>();
        public ReactiveCommand<InfoInterface?> ButtonShowParent { get; } = new ReactiveCommand<InfoInterface?>();
        /// <summary>
        /// The tuple parameter is unpacked by ButtonClickCommand, which needs a Button in Item1 and
        /// an int in Item3.
        /// </summary>
        public ReactiveCommand<Tuple<object, object, object>> ButtonCommand { get; } = new ReactiveCommand<Tuple<object, object, object>>();
        public ReactiveCommand<InfoInterface?> ButtonShowRelated { get; } = new ReactiveCommand<InfoInterface?>();
        public ReactivePropertySlim<int> SelectedIndex { get; set; }
        public ReactiveCommand ButtonReload { get; } = new ReactiveCommand();

        /// <summary>
        /// Collects every subscription and synchronized property created in the constructor and
        /// InitilizePager, so a single Dispose detaches them all.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        #region IDisposable Support
        /// <summary>
        /// Guards against running the teardown twice.
        /// </summary>
        private bool disposedValue = false;


        /// <summary>
        /// With disposing true, the subscriptions are disposed first so no command reaches a
        /// handler, then the model is disposed and the reference dropped.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();
                    Model.Dispose();
                    Model = null!;
                }
                // Set even when disposing is false, so a later Dispose(true) would skip the
                // managed cleanup.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Part of the usual dispose pattern, so a finalizer in a derived class does not run
            // after explicit disposal.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
