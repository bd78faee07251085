/*
 * Window for editing category records of one category type through an Entity Framework 6 context.
 * The constructor creates the context and loads Accounts; if that fails, it shows the error and
 * closes the window once it has loaded. On first render the window selects the first tab and shows
 * a label derived from CurrentCategoryType. The register button commits the grid edit, saves
 * pending changes, reloads Categorys and clears 置換用語, then replaces the context with a fresh one
 * and reselects the tab. New grid rows are built by reflection from CurrentCategoryType with
 * default values.
 */
using System;
using System.Data.Entity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.DataGrid;

namespace Prisarix
{
    /// <summary>
    /// CateSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CateSettingWindow : Window
    {
        /// <summary>
        /// Replaced by a new instance in ReloadRecord after every successful save, so entities from
        /// the old context must not be kept across a reload.
        /// </summary>
        private PrisarixEntities context;
        private CollectionViewSource categoryViewSource;
        private bool _isDragging;
        private System.Windows.Point _draggingStartPoint;
        private bool _draggingSelection;
        private int _rowsNumberOffset;

        private Type CurrentCategoryType { get; set; }
        private bool Is閉じるだけ { get; set; } = false;

        public CateSettingWindow()
        {
            InitializeComponent();
            context = PrisarixEntities.Create();
            // The XAML resource key must equal the field name, since nameof supplies the lookup
            // key.
            categoryViewSource = (CollectionViewSource)FindResource(nameof(categoryViewSource));

            try
            {
                //UserViewSource読込(データバインド)
                context.Accounts.Load();
            }
            catch (Exception ex)
            {
                MessageBoxEx mbe = new MessageBoxEx
                    ("エラーが発生しました。サーバーに接続されていない可能性があります。" + "\r\n" + "\r\n"
                     + "エラー内容" + "\r\n" + ex, MessageBoxButton.OK, MessageBoxImage.Error, null);
                mbe.ShowDialog();
                // If the accounts cannot be loaded, the window closes as soon as it is loaded, and the
                // error shown includes the full exception.
                Loaded += (s, args) => Close();
                return;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            //最初にSelectedItemするTABを指定
            SelectTab(TabItem000.Name);

            // CurrentCategoryType must be set before rendering; a type named FooCategory shows
            // "Foo分類".
            var currentCateName = CurrentCategoryType.Name.Replace("Category", "分類");
            表示中分類Label.Content = currentCateName;

        }

        private void 登録Button_Click(object sender, RoutedEventArgs e)
        {
            // Commits the row being edited so its values reach the change tracker before saving.
            categoryDataGrid.EndEditRow(true);
            try
            {
                UpdateRecord();
            }
            catch (Exception ex)
            {
                MessageBoxEx mbe = new MessageBoxEx
                    ("エラーが発生しました。" + "\r\n" + "\r\n"
                     + "エラー内容" + "\r\n" + ex, MessageBoxButton.OK, MessageBoxImage.Error, null);
                mbe.ShowDialog();
                return;
            }
            // Reached only when the update succeeded; after an error the context and its unsaved
            // changes are kept, so the user can retry.
            ReloadRecord();
        }

        private void ReloadRecord()
        {
            // Disposing discards all tracked entities, so the new context reads fresh data;
            // FooCategory selects the tab named FooTabItem.
            context.Dispose();
            context = PrisarixEntities.Create();
            SelectTab(CurrentCategoryType.Name.Replace("Category", "TabItem"));
        }

        private void UpdateRecord()
        {
            // The finally block restores the cursor even when SaveChanges throws; the exception
            // then reaches 登録Button_Click.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                if (context.ChangeTracker.HasChanges())
                {
                    context.SaveChanges();
                }
                // Runs even when nothing was saved.
                CategorySettings更新();
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// EF6　CategorySettingを更新
        /// </summary>
        private void CategorySettings更新()
        {

            //CategorysのLoadMethod
            var pCategorys = new Categorys();
            pCategorys.LoadCategory();

            SettingInfo.GetInstance.置換用語 = null;
        }

        private void ConfirmRecord()
        {
            if (context.ChangeTracker.HasChanges())
            {
                context.SaveChanges();
            }
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Is閉じるだけ = true;
            Close();
        }

        void CategoryDataGrid_AddingNewItem(object sender, AddingNewItemEventArgs e)
        {
            var dt = Utils.GetDateTimeNowShort();

            // dynamic binding means the type must have every property set below, or a binder
            // exception is thrown at runtime.
            dynamic NewItem = Activator.CreateInstance(CurrentCategoryType);
            NewItem.説明 = "";
            NewItem.ふりがな = "";
            NewItem.名前 = "";
            NewItem.Style = "";
            NewItem.Color = "";
            NewItem.IsEnable = true;
            // The same timestamp fills both the created and updated fields.
            NewItem.UpdatedAt = dt;
            NewItem.UpdatedBy = LoginUser.Name;
            NewItem.CreatedBy = LoginUser.Name;
            NewItem.CreatedAt = dt;
            NewItem.IsUsedCount = 0;
            NewItem.IsAvailable利用 = true;

            e.NewItem = NewItem;
        }
    }
}
