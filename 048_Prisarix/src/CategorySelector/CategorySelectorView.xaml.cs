/*
 * Shows a category picker window placed near a target combo box and passes the chosen
 * CategorySelectorItem to the view model's Select. The constructor binds the view model, gives it
 * a close callback if it has none, and positions the window. Typing in the search box filters the
 * grid, and Up or Down moves focus into the grid. Return in either control, or a double-click on a
 * cell, selects the current row.
 */
namespace Prisarix.CategorySelector
{
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    using Prisarix.CTI;

    using C1.WPF.DataGrid.Filters;
    using Prisarix.Utility.Extension;
    using C1.WPF.DataGrid;
    
    /// <summary>
    /// CategorySelectorView.xaml の相互作用ロジック
    /// </summary>
    public partial class CategorySelectorView : Window
    {
        private CategorySelectorViewModel vm;

        public CategorySelectorView(CategorySelectorViewModel viewModel)
        {
            this.InitializeComponent();

            this.vm = viewModel;
            this.DataContext = this.vm;
            // A CloseAction already set on the view model is kept; only a missing one is replaced
            // with closing this window.
            if(this.vm.CloseAction == null)
            {
                this.vm.CloseAction = new Action(() => this.Close());
            }

            // Offsets from the combo box's top-left screen corner: a combo box at (100, 200) gives
            // Left 130 and Top 228.
            Point position = this.vm.Model.TgtComboBox.PointToScreen(new Point(0.0, 0.0));
            Top = (position.Y + 28.0);
            Left = (position.X + 30.0);
        }

        private void filter_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Every keystroke re-applies the whole search text as the grid's full-text filter.
            C1FullTextSearchBehavior.GetFullTextSearchBehavior(grid).Filter = filter.Text;
        }

        private void grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {

            Window win = GetWindow(this);
            // Double-clicks that do not land on a cell, such as on empty grid space, select
            // nothing.
            if ((sender as C1DataGrid).GetCellFromPoint(e.GetPosition(win)) == null)
            {
                return;
            }

            CategorySelectorItem item = null;
            int rowIndex = grid.CurrentRow.Index;
            for (int i = 0; i < grid.Columns.Count; i++)
            {
                // Every pass reads the data item of the same current row, so the item stays null
                // only when the grid has no columns.
                item = (CategorySelectorItem)grid[rowIndex, i].Row.DataItem;
            }

            vm.Select(item);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.vm.OnWindowClosing();
        }

        private void filter_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                // Return with no current row does nothing.
                if(this.grid.CurrentRow?.DataItem != null)
                {
                    vm.Select((CategorySelectorItem)this.grid.CurrentRow.DataItem);
                }
            }
        }

        private void filter_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch(e.Key)
            {
                // 上下ボタンを押下したときはフォーカスをデータグリッドに移す。
                case Key.Up:
                case Key.Down:
                    this.grid.Focus();
                    break;
                default:
                    break;
            }
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                if(this.grid.CurrentRow?.DataItem != null)
                {
                    vm.Select((CategorySelectorItem)this.grid.CurrentRow.DataItem);
                }
            }
        }

        /// <summary>
        /// 選択行の位置にカレント位置を合わせ、検索欄にフォーカスを移す。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_ContentRendered(object sender, EventArgs e)
        {

            if (this.grid != null)
            {
                CollectionView view = (CollectionView)CollectionViewSource.GetDefaultView(this.grid.ItemsSource);
                int index = this.grid.SelectedIndex;

                if(view != null)
                {
                    // An index of -1, meaning no selected row, moves the current position before
                    // the first item.
                    view.MoveCurrentToPosition(index);
                }
            }
            this.filter.Focus();
        }

        private void grid_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
