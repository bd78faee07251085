/*
 * Shows the category list of CategorySelectorViewModel and turns a double click or Enter on the
 * grid into a selection. The window stays collapsed until Window_Loaded centers and sizes it on
 * its screen. Focus goes to the filter box once the content is rendered, and Up or Down there
 * moves focus to the grid. A selection is handed to the view model, whose CloseAction is this
 * window's Close unless one was set before. Closing disposes the view model and clears the
 * DataContext.
 */
using Prisarix.Utility;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prisarix.Utilities;

namespace Prisarix.Selector;

/// <summary>
/// Interaction logic for CategorySelectorView.xaml
/// </summary>
public partial class CategorySelectorView : Window
{
    private readonly CategorySelectorViewModel vm;

    public CategorySelectorView(CategorySelectorViewModel viewModel)
    {
        InitializeComponent();

        vm = viewModel;
        DataContext = vm;

        // ??= keeps any CloseAction assigned before construction and otherwise uses Close.
        vm.CloseAction ??= Close;
        Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var screen = WindowsUtils.GetScreenOfWindow(this);
        WindowsUtils.SetWindowCenterAndModifySize(this, screen);
        Visibility = Visibility.Visible;
    }

    private void Window_ContentRendered(object sender, EventArgs e)
    {
        filter.Focus();
    }

    private void CategoryGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        SelectCategoryItem(sender);
    }

    private void CategoryGrid_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key is Key.Enter)
        {
            SelectCategoryItem(sender);
            // Marking Enter as handled keeps the grid from also acting on the key after the
            // selection.
            e.Handled = true;
        }
    }

    private void SelectCategoryItem(object sender)
    {
        // With no selection, a double click or Enter does nothing.
        if (((C1.WPF.Grid.C1GridControl)sender).Selection == null)
        {
            return;
        }
        var targetRow = ((C1.WPF.Grid.C1GridControl)sender).Selection.Rows.First();

        // The first selected row index minus one picks the item from CategoryGrid.Rows; for
        // example, selected row index 3 reads Rows[2].
        var selectedCategory = (CategorySelectorItem)CategoryGrid.Rows[targetRow - 1].DataItem;
        vm.SelectCategorySelectorItem(selectedCategory);
    }

    private void Filter_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        switch (e.Key)
        {
            // Only Up and Down move focus; other keys stay with the filter box.
            case Key.Up:
            case Key.Down:
                CategoryGrid.Focus();
                break;
        }
    }

    // Close
    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        // This window does not implement IDisposable, so Window_Closed is where the view model is
        // disposed.
        vm.Dispose();
        DataContext = null;
    }

}
