/*
 * A WPF window that edits the tab-view configuration through its view model. It starts collapsed,
 * then centers and sizes itself on its current screen once loaded before becoming visible. The two
 * toggle buttons ask for confirmation before removing a main or combination item property, and
 * either revert the button or forward the toggle to the view model. The view model receives a
 * callback that refreshes both property grids, and closing the window runs the view model's
 * closing logic and then disposes it.
 */
using Prisarix.Config.Utils;
using Prisarix.Utilities;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;

using Prisarix.Utility;

namespace Prisarix.Config.TabViewConfig;
/// <summary>
/// TabViewConfigView.xaml の相互作用ロジック
/// </summary>
public partial class TabViewConfigView : Window, IDisposable
{
    private readonly TabViewConfigViewModel vm;

    public TabViewConfigView(TabViewConfigViewModel viewModel)
    {
        InitializeComponent();
        vm = viewModel;
        // Tag carries the dialog service's window identifier for this window.
        Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;
        // The ??= only assigns when no callback is set yet, so an existing callback is kept.
        vm.UpdateBindingAction ??= () => { UpdateBinding(); };

        // The window stays collapsed until Window_Loaded has positioned it, so it never shows at
        // its initial position first.
        this.Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var screen = WindowsUtils.GetScreenOfWindow(this);
        WindowsUtils.SetWindowCenterAndModifySize(this, screen);

        this.Visibility = Visibility.Visible;
    }

    private void ToggleTabItemPropertyMain_Click(object sender, RoutedEventArgs e)
    {
        var result = false;
        if (vm.Model.SelectedTabItemConfig.TabItemPropertyMain != null)
        {
            // The prompt appears only when the property exists; when it is null, the click goes
            // straight on to create it.
            if (MessageBoxResult.OK != vm.Model.DialogService.ShowQuestionOKCancelDialogOnWindow("メイン画面プロパティを削除しますか？"))
            {
                // Here result true means the user cancelled the removal.
                result = true;
            }
        }

        if (result)
        {
            (sender as ToggleButton).IsChecked = vm.Model.SelectedTabItemConfig.TabItemPropertyMain != null;
        }
        else
        {
            // The property is passed by name, and the view model turns that into a create or
            // remove.
            vm.ToggleCreateRemoveProperty("TabItemPropertyMain");
        }
    }

    private void ToggleTabItemPropertyCombi_Click(object sender, RoutedEventArgs e)
    {
        var result = false;
        if (vm.Model.SelectedTabItemConfig.TabItemPropertyCombination != null)
        {
            // Same flow as the main toggle: cancelling keeps the combination property and re-syncs
            // the button.
            if (MessageBoxResult.OK != vm.Model.DialogService.ShowQuestionOKCancelDialogOnWindow("コンビ画面用プロパティを削除しますか？"))
            {
                result = true;
            }
        }

        if (result)
        {
            (sender as ToggleButton).IsChecked = vm.Model.SelectedTabItemConfig.TabItemPropertyCombination != null;
        }
        else
        {
            vm.ToggleCreateRemoveProperty("TabItemPropertyCombination");
        }
    }


    private void UpdateBinding()
    {
        // UpdateTarget makes each grid re-read SelectedObject from its source, so a created or
        // removed property object shows up after a reload.
        PropertyTabItemMain.GetBindingExpression(C1.WPF.PropertyGrid.C1PropertyGrid.SelectedObjectProperty).UpdateTarget();
        PropertyTabItemCombination.GetBindingExpression(C1.WPF.PropertyGrid.C1PropertyGrid.SelectedObjectProperty).UpdateTarget();
    }

    private void C1PropertyGrid_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        PropertyGridUtils.ChangeBrushEditor(e);
    }

    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        // Closed follows Closing, so the view model's Closing has already run before disposal.
        Dispose();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
        vm.Closing();
    }

    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        // The flag makes repeated Dispose calls do nothing.
        if (!disposedValue)
        {
            if (disposing)
            {
                // The callback is cleared before the view model is disposed, so nothing can still
                // call UpdateBinding on this window.
                vm.UpdateBindingAction = null;
                vm.Dispose();
                DataContext = null;
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
