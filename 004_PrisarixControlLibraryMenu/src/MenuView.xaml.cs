/*
 * Connects a WPF ribbon menu control to an IMenuViewModel. Clicks, combo box commits and commands
 * are forwarded to the view model, and the hosting Window is passed along where the view model
 * needs it. The view model is set as the DataContext in the constructor and can be swapped later
 * with ChangeViewModel. When a view model is attached through ChangeViewModel, it receives a
 * callback that refreshes the tooltips of the selected ribbon tab. Two flags stop repeated tab
 * additions and re-entrant searches. Dispose and DisposeVM_DataContextnull detach the view model
 * in different ways.
 */
using System;
#pragma warning disable CS1591

namespace Prisarix.ControlLibrary.Menu
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using C1.WPF.Ribbon;
    using DryIoc;

    /// <summary>
    /// MenuView.xaml の相互作用ロジック
    /// </summary>
    public partial class MenuView : UserControl,IDisposable
    {
		/// <summary>
		/// ダイアログ処理を行うダイアログ処理クラスを設定または取得します
		/// </summary>
		public Prisarix.InterfaceLibrary.IDialogService DialogService { get; set; } = Prisarix.Core.Service.ContainerLocator.Container.Resolve<Prisarix.InterfaceLibrary.IDialogService>();

		/// <summary>
		/// The view model currently shown; every forwarding handler and tooltip method reads it,
		/// and ChangeViewModel replaces it.
		/// </summary>
		private IMenuViewModel vm; 
        /// <summary>
        /// The last value committed in the tab menu combo box, used to ignore the same item being
        /// committed twice in a row; null until the first commit.
        /// </summary>
        private int? _lastTabMenuItemListSelectedValue = null;
        /// <summary>
        /// True while ConditionComboBox_SelectionCommitted is running a search, so a commit
        /// arriving during that search is dropped.
        /// </summary>
        private bool _isSearching = false;

        /// <summary>
        /// インスタンスを初期化します
        /// </summary>
        /// <param name="viewModel">メニューViewModel</param>
        public MenuView(IMenuViewModel viewModel)
        {
            this.InitializeComponent();
            // Tab 0 is selected here, and UserControl_Loaded then moves the selection from 0 to 1,
            // so the control opens on tab 1 unless something else selects a tab first.
            this.RibbonMenu.SelectedIndex = 0;

            // The constructor does not install RibbonMenuSelectedIndexAction; only ChangeViewModel
            // wires the tooltip refresh callback.
            vm = viewModel;
            this.DataContext = vm;
        }

        /// <summary>
        /// 表示するViewModelを変更します
        /// </summary>
        /// <param name="viewModel">表示を変更するViewModel</param>
        public void ChangeViewModel(IMenuViewModel viewModel)
        {
            // -1 means there was no previous view model; RibbonMenuSelected then hits its default
            // case and sets no tooltips.
            int idx = -1;
            if (vm!=null)
			{
                // The outgoing view model's tab index is read before the DataContext is cleared,
                // so the new view model can open on the same tab.
                idx = vm.RibbonMenuSelectedIndex.Value;
                // The old callback is detached so the outgoing view model can no longer change
                // tooltips on this view.
                vm.RibbonMenuSelectedIndexAction = null;
                this.DataContext = null;
            }
            vm = viewModel;
            this.DataContext = vm;
            // From here on, each tab change the view model reports calls RibbonMenuSelected and
            // refreshes that tab's tooltips.
            vm.RibbonMenuSelectedIndexAction = (idx) =>
            {
                this.RibbonMenuSelected(idx);
            };
            if (idx != -1)
            {
                // Example: if the old view model was on tab 2, the new one is set to 2 as well, so
                // the ribbon stays on the same tab after the swap.
                vm.RibbonMenuSelectedIndex.Value = idx;
            }

            // Tooltips for the restored tab are set directly, so they do not depend on whether
            // setting the index above triggers the callback.
            this.RibbonMenuSelected(idx);
        }

        
        #region ウィンドウクローズ

        /// <summary>
        ///  ウィンドウを閉じる
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void CloseWindow_Executed(object sender, RoutedEventArgs e)
        {
            // Closes only the window that hosts this control, while Close_Executed leaves the
            // application-level close to the view model.
            Window w = Window.GetWindow(this);
            w.Close();
        }
        
        /// <summary>
        /// アプリケーションを終了する
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void Close_Executed(object sender, RoutedEventArgs e)
        {
            vm.Close_Executed(sender, e);
        }
        
        /// <summary>
        /// リスト表示コマンドの実行処理
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void ShowList_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
		{
        }

        /// <summary>
        /// Any command routed to this handler is always enabled.
        /// </summary>
        private void CommandBinding_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        { e.CanExecute = true; }

        /// <summary>
        /// 画面ロード時の初期処理
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            foreach (var item in InputBindings)
            {
                // WPF input bindings on a UserControl fire only while focus is inside it; copying
                // them to the window makes the shortcuts work anywhere in that window.
                window.InputBindings.Add((System.Windows.Input.InputBinding)item);
            }

            // This moves the initial tab 0 set in the constructor to tab 1; any other tab that is
            // already selected is kept.
            if (RibbonMenu.SelectedIndex == 0)
            {
                RibbonMenu.SelectedIndex = 1;
            }
        }
        #endregion

        #region タブメニュー操作
        /// <summary>
        /// TabMenuItemにClickイベントハンドラー設定
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void TabMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The menu item's Tag holds the tab menu index; a missing or non-int Tag throws,
                // and the catch below shows the error in a dialog.
                MenuItem menu = (MenuItem)e.OriginalSource;
                int idx = (int)menu.Tag;
                AddTabMenu(idx);
            }
            catch (System.Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// RibbonComboBoxにイベントハンドラー設定
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void TabMenuItemListComboBox_SelectionCommitted(object sender, C1.WPF.Core.PropertyChangedEventArgs<object> e)
        {
            var combo = (C1.WPF.Input.C1ComboBox)sender;
            if (combo.SelectedValue == null)
            {
                return;
            }

            // The value is remembered before AddTabMenu runs, so even if adding the tab fails,
            // committing the same item again straight away is still ignored.
            int idx = (int)combo.SelectedValue;
            //選択なしはここで終了
            if ((int)combo.SelectedValue == -1)
            {
                return;
            }

            //連続で同じアイテムが選択された場合は、ここで終了
            if (_lastTabMenuItemListSelectedValue != null 
                && _lastTabMenuItemListSelectedValue.Value == idx)
            {
                return;
            }
            // Example: committing 3 adds a tab, committing 3 again does nothing, and committing 5
            // and then 3 adds both tabs.
            _lastTabMenuItemListSelectedValue = idx;

            try
            {
                AddTabMenu(idx); 
            }
            catch (System.Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void AddTabMenu(int idx)
        {
            var window = Window.GetWindow(this);
            // The hosting window is passed along with the index so the view model can act on the
            // window this control lives in.
            vm.AddTabMenu(idx, window);
        }

        #endregion

        #region 検索操作
       
        /// <summary>
        /// ConditionMenuのMenuItemにイベントハンドラー設定
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void ConditionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MenuItem menu = (MenuItem)e.OriginalSource;
                // As with tab menu items, the condition index comes from the clicked item's Tag;
                // this path has no _isSearching guard.
                int idx = (int)menu.Tag;
                SearchOnSelectedCondition(idx);
            }
            catch (System.Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// RibbonComboBoxにイベントハンドラー設定
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void ConditionComboBox_SelectionCommitted(object sender, C1.WPF.Core.PropertyChangedEventArgs<object> e)
        {
			var combo = (C1.WPF.Input.C1ComboBox)sender;
			if (combo.SelectedValue == null)
			{
				return;
			}

			int idx = (int)combo.SelectedValue;
			//-1はshift+スペースの 「本日」を選択したので無視
			if (idx == -1)
			{
				return;
			}

			//検索処理中ならここで終了
			if (_isSearching)
			{
				return;
			}
			// The flag is set inside the try and cleared in finally, so a failed search still
			// allows the next commit.
			try
			{
				_isSearching = true;
				// If the search causes another SelectionCommitted on this combo box before it
				// returns, that event finds _isSearching true and is ignored.
				SearchOnSelectedCondition((int)combo.SelectedValue);
			}
			catch (System.Exception ex)
			{
				DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
			}
			finally
			{
				_isSearching = false;
			}
        }
		
        /// <summary>
        /// 条件リスト選択時の処理
        /// </summary>
        /// <param name="idx">条件リストインデックス</param>
        private void SearchOnSelectedCondition(int idx)
        {
            var window = Window.GetWindow(this);
            vm.SearchOnSelectedCondition(idx, window);
        }
        #endregion

        /// <summary>
        /// ダイアログサービスに所属するウィンドウを変更します
        /// </summary>
        /// <param name="windowGuid">新しいウィンドウガイド</param>
        public void ChangeDialogServiceWindowGuid(string windowGuid)
        {
            // The view's dialog service and the view model are both switched to the same window,
            // so dialogs from both sides go to one window.
            DialogService.WindowGuid = windowGuid;
			vm.ChangeDialogServiceWindowGuid(windowGuid);
        }

        /// <summary>
        /// ViewModelのDispose処理とデータコンテキストをnullに設定します
        /// </summary>
        public void DisposeVM_DataContextnull()
		{
            // Unlike Dispose, this disposes the view model itself; the null-conditional skips that
            // step when no view model is set.
            vm?.Dispose();
            this.DataContext = null;
        }

        #region リボンタブオーバー選択防止
        /// <summary>
        /// リボンタブのマウスダウン時の処理
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void RibbonTabItem_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// リボンタブが半分選択されても選択をキャンセルするための処理を追加
        /// </summary>
        /// <param name="sender">発生元のオブジェクト</param>
        /// <param name="e">実行イベントデータ</param>
        private void RibbonTabItem_PreviewMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Marking the move as handled while the left button is held over a tab stops drag
            // movement from reaching the tab, so a half-completed drag does not select it.
            if (e.Source is RibbonTabItem
             && e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                e.Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// 選択されたリボンメニュー番号に応じて、各ボタンのツールチップを設定します
        /// </summary>
        private void RibbonMenuSelected(int idx)
        {
            // Indexes 0 to 6 map to one tooltip group each; any other value, including -1 from
            // ChangeViewModel, leaves the tooltips unchanged.
            switch (idx)
            {
                case 0://file menuを選択
                    SetToolTipFileRibbonGroup();
                    break;
                case 1://Menu1を選択
                    SetToolTipHomeRibbonGroup();
                    break;
                case 2://Menu2を選択
                    SetToolTipExportRibbonGroup();
                    break;
                case 3://Menu3を選択
                    SetToolTipListRibbonGroup();
                    break;
                case 4://Menu4を選択
                    SetToolTipToolRibbonGroup();
                    break;
                case 5://マスタを選択
                    SetToolTipConfigRibbonGroup();
                    break;
                case 6://ヘルプを選択
                    SetToolTipHelpRibbonGroup();
                    break;
                default:
                    //なにも選択しない
                    break;
            }
        }

        #region リボンタブツールチップ
        /// <summary>
        /// Does nothing; tooltips for this group are set by SetToolTipFileRibbonGroup when tab 0 is
        /// selected.
        /// </summary>
        private void FileRibbonGroup1_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void SetToolTipFileRibbonGroup()
        {
            // With the null-conditional, the whole Menus chain returns null when vm is null, so
            // each tooltip is then cleared.
            ToolTipService.SetToolTip(Backup, vm?.Menus.BackupIcon.ToolTip);
            ToolTipService.SetToolTip(BackupAs, vm?.Menus.BackupAsIcon.ToolTip);
            ToolTipService.SetToolTip(Restore, vm?.Menus.RestoreIcon.ToolTip);
            ToolTipService.SetToolTip(CloseWindow, vm?.Menus.CloseWindowIcon.ToolTip);
            ToolTipService.SetToolTip(Exit, vm?.Menus.ExitIcon.ToolTip);
        }

        private void HomeRibbonGroup1_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void SetToolTipHomeRibbonGroup()
		{
            // Each button's tooltip is taken from the icon entry of the same name in vm.Menus, so
            // renaming a button means changing both sides.
            ToolTipService.SetToolTip(Undo, vm?.Menus.UndoIcon.ToolTip);
            ToolTipService.SetToolTip(Redo, vm?.Menus.RedoIcon.ToolTip);
            ToolTipService.SetToolTip(Paste, vm?.Menus.PasteIcon.ToolTip);
            ToolTipService.SetToolTip(Cut, vm?.Menus.CutIcon.ToolTip);
            ToolTipService.SetToolTip(Copy, vm?.Menus.CopyIcon.ToolTip);
            ToolTipService.SetToolTip(ShowAll, vm?.Menus.ShowAllIcon.ToolTip);
            ToolTipService.SetToolTip(ShowChecked, vm?.Menus.ShowCheckedIcon.ToolTip);
            ToolTipService.SetToolTip(ShowUnchecked, vm?.Menus.ShowUncheckedIcon.ToolTip);
            ToolTipService.SetToolTip(CheckSelected, vm?.Menus.CheckSelectedIcon.ToolTip);
            ToolTipService.SetToolTip(UncheckSelected, vm?.Menus.UncheckSelectedIcon.ToolTip);
            ToolTipService.SetToolTip(ClearChecks, vm?.Menus.ClearChecksIcon.ToolTip);
            ToolTipService.SetToolTip(AddInfo, vm?.Menus.AddInfoIcon.ToolTip);
            ToolTipService.SetToolTip(SaveInfo, vm?.Menus.SaveInfoIcon.ToolTip);
            ToolTipService.SetToolTip(RemoveChecked, vm?.Menus.RemoveCheckedIcon.ToolTip);
            ToolTipService.SetToolTip(Search, vm?.Menus.SearchIcon.ToolTip);

            //info gridで表示する[詳細表示する子記録、親記録]の情報の表示
            var infogrid = (Prisarix.Core.Interface.IInfoGridModel)vm?.GetInfoGridModel();
            // A null vm, or a view model returning no info grid model, falls back to the static
            // tooltips in vm.Menus.
            if (infogrid!=null)
			{
                // These three tooltips embed the related record titles from the info grid model,
                // so their text changes with the current grid.
                ToolTipService.SetToolTip(ShowChildren, $"チェックしている記録の子となる記録({infogrid.ShowChildOnCheckRelatedTitles})を、それぞれリストで表示します。 ");
                ToolTipService.SetToolTip(ShowParent, $"チェックしている記録の親となる記録({infogrid.ShowParentOnCheckRelatedTitles})を、それぞれリストで表示します。");
                ToolTipService.SetToolTip(AddChildren, $"チェックした記録に、1 - 複 の子の記録({infogrid.AddChildrenOnCheckRelatedTitles})を追加します。");
            }
            else
			{
                ToolTipService.SetToolTip(ShowChildren, vm?.Menus.ShowChildrenIcon.ToolTip);
                ToolTipService.SetToolTip(ShowParent, vm?.Menus.ShowParentIcon.ToolTip);
                ToolTipService.SetToolTip(AddChildren, vm?.Menus.AddChildrenIcon.ToolTip);
            }

        }
        private void ExportRibbonGroup1_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void SetToolTipExportRibbonGroup()
        {
            // Tab 2 group; like the other groups, these tooltips are set only when
            // RibbonMenuSelected gets index 2.
            ToolTipService.SetToolTip(ExportReport, vm?.Menus.ExportReportIcon.ToolTip);
            ToolTipService.SetToolTip(ExportGrid, vm?.Menus.ExportGridIcon.ToolTip);
            ToolTipService.SetToolTip(ExportOneNote, vm?.Menus.ExportOneNoteIcon.ToolTip);
            ToolTipService.SetToolTip(DesignedExport, vm?.Menus.DesignedExportIcon.ToolTip);
        }
        private void ListRibbonGroup1_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void SetToolTipListRibbonGroup()
        {
            // Tab 3 group, covering the three reload buttons.
            ToolTipService.SetToolTip(Reload, vm?.Menus.ReloadIcon.ToolTip);
            ToolTipService.SetToolTip(ReloadAll, vm?.Menus.ReloadAllIcon.ToolTip);
            ToolTipService.SetToolTip(ReloadTotal, vm?.Menus.ReloadTotalIcon.ToolTip);
        }
        private void ToolRibbonGroup1_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void SetToolTipToolRibbonGroup()
        {
            // Tab 4 group; the tooltips come from the same vm.Menus entries as the other groups.
            ToolTipService.SetToolTip(BulkUpdate, vm?.Menus.BulkUpdateIcon.ToolTip);
            ToolTipService.SetToolTip(ScriptUpdate, vm?.Menus.ScriptUpdateIcon.ToolTip);
            ToolTipService.SetToolTip(Import, vm?.Menus.ImportIcon.ToolTip);
            ToolTipService.SetToolTip(TextParse, vm?.Menus.TextParseIcon.ToolTip);
            ToolTipService.SetToolTip(CheckOverlapping, vm?.Menus.CheckOverlappingIcon.ToolTip);
        }
        private void ConfigRibbonGroup1_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void SetToolTipConfigRibbonGroup()
        {
            // Tab 5 group, the longest list; a button added to this tab needs a matching line here
            // to get a tooltip.
            ToolTipService.SetToolTip(GeneralSetting, vm?.Menus.GeneralSettingIcon.ToolTip);
            ToolTipService.SetToolTip(TableList, vm?.Menus.TableListIcon.ToolTip);
            ToolTipService.SetToolTip(DisplaySetConfig, vm?.Menus.DisplaySetConfigIcon.ToolTip);
            ToolTipService.SetToolTip(CategoryConfig, vm?.Menus.CategoryConfigIcon.ToolTip);
            ToolTipService.SetToolTip(CalendarConfig, vm?.Menus.CalendarConfigIcon.ToolTip);
            ToolTipService.SetToolTip(PeriodConfig, vm?.Menus.PeriodConfigIcon.ToolTip);
            ToolTipService.SetToolTip(TabItemConfig, vm?.Menus.TabItemConfigIcon.ToolTip);
            ToolTipService.SetToolTip(EvmetoConfig, vm?.Menus.EvmetoConfigIcon.ToolTip);
            ToolTipService.SetToolTip(TableConfig, vm?.Menus.TableConfigIcon.ToolTip);
            ToolTipService.SetToolTip(TotalConfig, vm?.Menus.TotalConfigIcon.ToolTip);
            ToolTipService.SetToolTip(DisplaySetting, vm?.Menus.DisplaySettingIcon.ToolTip);
            ToolTipService.SetToolTip(AccountConfig, vm?.Menus.AccountConfigIcon.ToolTip);
            ToolTipService.SetToolTip(ServerConfig, vm?.Menus.ServerConfigIcon.ToolTip);
        }
        private void HelpRibbonGroup1_Loaded(object sender, RoutedEventArgs e)
        {
        }
        private void SetToolTipHelpRibbonGroup()
        {
            // Tab 6 group, the last case that RibbonMenuSelected handles.
            ToolTipService.SetToolTip(Help, vm?.Menus.HelpIcon.ToolTip);
            ToolTipService.SetToolTip(Customer, vm?.Menus.CustomerIcon.ToolTip);
            ToolTipService.SetToolTip(Contact, vm?.Menus.ContactIcon.ToolTip);
            ToolTipService.SetToolTip(Support, vm?.Menus.SupportIcon.ToolTip);
            ToolTipService.SetToolTip(About, vm?.Menus.AboutIcon.ToolTip);
            ToolTipService.SetToolTip(Registration, vm?.Menus.RegistrationIcon.ToolTip);
            ToolTipService.SetToolTip(License, vm?.Menus.LicenseIcon.ToolTip);
        }
        #endregion

        #region 終了処理
        /// <summary>
        /// Makes Dispose idempotent: the clean-up below runs only on the first call.
        /// </summary>
        private bool disposedValue;
        /// <summary>
        /// unmanaged/managed終了処理
        /// </summary>
        /// <param name="disposing">disposingフラグ</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only the binding and the tab callback are detached here; the view model
                    // itself is not disposed, which DisposeVM_DataContextnull does.
                    this.DataContext = null;
                    vm.RibbonMenuSelectedIndexAction = null;
                }       
                // The flag is set even when disposing is false, so a later Dispose(true) will not
                // detach the view model.
                disposedValue = true;
            }
        }

        /// <summary>
        /// 終了処理
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            // Standard dispose pattern: tells the garbage collector that no finalizer needs to run
            // for this instance.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
