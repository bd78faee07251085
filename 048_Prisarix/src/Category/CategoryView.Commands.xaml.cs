/*
 * Runs the command side of the category editing window. Each toolbar button is a reactive command,
 * wired in the constructor to a private handler such as Add, Remove, Save or Paste. One entity
 * context is opened at construction and shared by every handler. Save and the closing handler
 * write its tracked changes and refresh the category settings, and Save then replaces the context
 * and re-selects the current tab. The grid selection decides whether removal is allowed, and the
 * tab value "500" turns off adding and removing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prisarix.Category;
using Prisarix.Subwindow;
using Prisarix.Subwindow.Order;
using Prisarix.Validation.WPF;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure.Annotations;
using C1.WPF.DataGrid;
using System.Windows.Automation;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Prisarix.DB;
using System.Data.Entity.Migrations;
using Prisarix.Store;

namespace Prisarix.Category
{
    /// <summary>
    /// CategoryView.xaml の相互作用ロジック
    /// </summary>
    public partial class CategoryView : Window, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Entity context shared by the save, close check and tab selection; ReloadRecord disposes
        /// it and assigns a new instance, so any reference held elsewhere goes stale after a save.
        /// </summary>
        PrisarixEntities context;
        bool _isDragging;
        Point _draggingStartPoint;
        bool _draggingSelection;
        int _rowsNumberOffset;

        public ReactiveCommand<string> ButtonSelectItem { get; } = new ReactiveCommand<string>();
        Type CurrentCategoryType { get; set; }

        //ラジオボタンの選択
        public ReactiveProperty<string> SelectedButton { get; set; } = new ReactiveProperty<string>("000");

        public ReactiveCommand ButtonSave { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonAdd { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonRemove { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonClose { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonHelp { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonExport { get; } = new ReactiveCommand();
        public ReactiveCommand ButtonImport { get; } = new ReactiveCommand();

        public ReactiveCommand ButtonPaste { get; } = new ReactiveCommand();

        /// <summary>
        /// Visibility flag pair, initially showing the general category view and hiding the view
        /// for tab "500".
        /// </summary>
        public ReactiveProperty<bool> IsCategorysVisible { get; set; } = new ReactiveProperty<bool>(true);
        public ReactiveProperty<bool> IsCategory500Visible { get; set; } = new ReactiveProperty<bool>(false);

        /// <summary>
        /// Items of the current category as shown in the grid; Remove deletes from this collection.
        /// </summary>
        public ObservableCollection<object> _currentItems { get; set; } = new ObservableCollection<object>();

        public ObservableCollection<Category500> List500 { get; set; } = new ObservableCollection<Category500>();
        public ReactiveProperty<object> GridSelectedItem { get; set; } = new ReactiveProperty<object>();

        public ReactiveProperty<string> Header { get; set; } = new ReactiveProperty<string>("");
        string headerSub = "";
        /// <summary>
        /// Fed by GridSelectedChanged and used as the can-execute source of ButtonRemove.
        /// </summary>
        public ReactiveProperty<bool> IsAvailableRemove { get; set; } = new ReactiveProperty<bool>(false);

        /// <summary>
        /// Collects every subscription and derived command made in the constructor so they can be
        /// released together.
        /// </summary>
        CompositeDisposable Disposable { get; } = new CompositeDisposable();


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CategoryView()
        {
            InitializeComponent();

            DataContext = this;

            context = PrisarixEntities.Create();
            try
            {
                // Loading accounts doubles as a connection check; on failure the error is shown
                // and closing is queued through the dispatcher, because the window cannot be
                // closed while it is still being constructed.
                context.Accounts.Load();
            }
            catch (Exception e)
            {
                MessageBoxEx exception = new MessageBoxEx("エラーが発生しました。サーバーに接続されていない可能性があります。", e.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand);
                exception.ShowDialog();
                Dispatcher.BeginInvoke(new Action(Close));
            }

            GridSelectedItem.Subscribe(_ =>
            {
                GridSelectedChanged();
            }).AddTo(Disposable);

            // Replaces the initial remove command with one whose can-execute follows
            // IsAvailableRemove, starting enabled until the first value arrives.
            ButtonRemove = IsAvailableRemove.ToReactiveCommand(true).AddTo(Disposable);//削除ボタンの有効・無効制御
            ButtonRemove.Subscribe(_ => 
            {
                Remove();
            }).AddTo(Disposable);

            // Adding is enabled for every tab except "500": SelectedButton "000" gives true, and
            // "500" gives false.
            ButtonAdd = SelectedButton.Select(x => x != "500").ToReactiveCommand(true).AddTo(Disposable);
            ButtonAdd.Subscribe(_ =>
            {
                Add();
            }).AddTo(Disposable);

            ButtonSave.Subscribe(_ => {
                Save();
            }).AddTo(Disposable);

            ButtonClose.Subscribe(_ => { 
                WindowClose(); 
            }).AddTo(Disposable);

            ButtonHelp.Subscribe(_ => {  
                Help(); 
            }).AddTo(Disposable);

            ButtonSelectItem.Subscribe(x => {
                SelectItem(x);
            }).AddTo(Disposable);

            ButtonImport.Subscribe(_ => 
            {
                Import();
            }).AddTo(Disposable);

            ButtonExport.Subscribe(_ => 
            { 
                Export(); 
            }).AddTo(Disposable);

            ButtonPaste.Subscribe(_ => 
            {
                Paste();
            }).AddTo(Disposable);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Selects the default tab only after the first render, so the grid and other named
            // controls already exist.
            SelectItem("000");
        }

        /// <summary>
        /// グリッド選択項目が変更した時
        /// </summary>
        private void GridSelectedChanged()
        {
            // With no selection, removal stays off. A row with IsLocked false and IsUsedCount 0
            // enables it. IsUsedCount 3, or IsLocked true, disables it. The row is read
            // dynamically, so every grid item type must expose both members.
            bool isAvailableRemove = false;
            if (GridSelectedItem.Value != null)
            {
                dynamic selectItem = GridSelectedItem.Value;
                isAvailableRemove = selectItem.IsLocked == false && selectItem.IsUsedCount == 0;
            }

            IsAvailableRemove.Value = isAvailableRemove;
        }

        /// <summary>
        /// 項目の追加
        /// </summary>
        private void Add()
        {
            if (SelectedButton.Value == "500")
            {
                return;
            }

            // Tab "500" is excluded here as well as by the command's can-execute.
            AddNewItem("新規項目");
        }

        /// <summary>
        /// 項目の削除
        /// </summary>
        private void Remove()
        {
            if (SelectedButton.Value == "500")
            {
                return;
            }

            // Remove repeats the null and usage checks, but not the IsLocked check, which only the
            // command's can-execute applies.
            if (GridSelectedItem.Value == null)
            {
                return;
            }

            dynamic selectItem = GridSelectedItem.Value;
            if (selectItem.IsUsedCount > 0)
            {
                return;
            }

            // Only changes the displayed collection; this method does not touch the context
            // itself.
            _currentItems.Remove(GridSelectedItem.Value);
        }

        /// <summary>
        /// ヘルプ表示
        /// </summary>
        private void Help()
        {
            Process.Start(new ProcessStartInfo("https://docs.example/customer/help/setting-category/") { UseShellExecute = true });
        }

        private void SelectItemChanged(string selectedItem)
        {
            // Returns early while there is no context, or when SelectTab reports the tab could not
            // be selected.
            if (context == null) return;

            if (SelectTab(selectedItem) == false)
            {
                return;
            }

            switch (selectedItem)
			{
                case "500":
                    break;

                default:
                    {
                        var objectName = CurrentCategoryType.Name.Replace("Category", "分類");
                    }
                    break;
            }
        }

        /// <summary>
        /// 登録
        /// </summary>
        private void Save()
        {
            // Commits the row still being edited in the grid, so its values are in the context
            // before saving.
            categoryDataGrid.EndEditRow(true);
            try
            {
                UpdateRecord();
            }
            catch (Exception e)
            {
                new MessageBoxEx("エラーが発生しました。", e.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand).ShowDialog();
                // On failure the current context and its pending changes are kept, so the user can
                // correct the data and save again.
                return;
            }
            // After a successful save the context is rebuilt and the current tab is re-selected,
            // so the grid shows freshly read records; the owner window's content frame is then
            // refreshed to pick up the changes.
            ReloadRecord();
            SelectItem(SelectedButton.Value);
            ((MainWindow)Owner).contentFrame2.NavigationService.Refresh();
        }

        /// <summary>
        /// ウィンドウを閉じる
        /// </summary>
        private void WindowClose()
        {
            Close();
        }

        /// <summary>
        /// ウィンドウが閉じた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Moving focus and then clearing it takes focus off the edited control first, so edits
            // committed on lost focus reach the context before HasChanges is checked.
            MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            Keyboard.ClearFocus();

            if (context.ChangeTracker.HasChanges())
            {
                // Yes saves, and a failed save cancels the close. No closes and discards the
                // changes. Cancel keeps the window open.
                var result = Utils.Context登録確認(this, MessageBoxButton.YesNoCancel);
                if (result == MessageBoxResult.Yes)
                {
                    try
                    {
                        UpdateRecord();
                    }
                    catch (Exception ex)
                    {
                        new MessageBoxEx("エラーが発生しました。", ex.ToString(), MessageBoxButton.OK, MessageBoxImage.Hand).ShowDialog();
                        e.Cancel = true;
                    }
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }

        }

        private void ReloadRecord()
        {
            // Disposing drops every tracked entity and pending change; only call this after a
            // successful save.
            context.Dispose();
            context = PrisarixEntities.Create();
        }

        private void UpdateRecord()
        {
            // The wait cursor is cleared in finally even when SaveChanges throws; the exception
            // itself propagates to Save or Window_Closing, which report it.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                if (context.ChangeTracker.HasChanges())
                {
                    context.SaveChanges();
                }
                // Runs even when there was nothing to save, so the category settings are reloaded
                // on every update.
                CategorySettings更新();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        private void CategorySettings更新()
        {
            Categorys categorys = new Categorys();
            categorys.LoadCategory();
            // Cleared so that the next reader of this setting does not get a value based on the
            // old categories.
            SettingInfo.GetInstance.置換用語 = null;

        }

        private void ConfirmRecord()
        {

            // Saves only when the context tracks changes; unlike UpdateRecord it does not reload
            // the category settings.
            if (context.ChangeTracker.HasChanges())
            {
                context.SaveChanges();
            }

        }
    }
}
