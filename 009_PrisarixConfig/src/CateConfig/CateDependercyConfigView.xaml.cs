/*
 * Code-behind for the dependency settings window. It takes the view model as DataContext and
 * starts hidden; once Loaded has centered and sized it on its screen, it becomes visible. On
 * Closing, the view model gets a chance to prompt for saving, and Closed then disposes the view
 * model and detaches it.
 */
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;
using C1.WPF.Grid;
using Prisarix.Utilities;

using Prisarix.Utility;

namespace Prisarix.Config.CateConfig;

/// <summary>
/// CateDependercyConfigView.xaml の相互作用ロジック
/// </summary>
public partial class CateDependercyConfigView : Window
{
    readonly CateDependercyConfigViewModel vm;
    private bool disposedValue;

    public CateDependercyConfigView(CateDependercyConfigViewModel viewModel)
    {
        InitializeComponent();
        vm = viewModel;
        // Tag carries the dialog service's WindowGuid for this window.
        Tag = vm.Model.DialogService.WindowGuid;

        this.DataContext = vm;
        // Kept collapsed until Window_Loaded has positioned and sized it.
        Visibility = Visibility.Collapsed;
    }
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var screen = WindowsUtils.GetScreenOfWindow(this);
        WindowsUtils.SetWindowCenterAndModifySize(this, screen);

        Visibility = Visibility.Visible;
    }


    private void Window_Closed(object sender, EventArgs e)
    {
        this.Dispose();
    }
    /// <summary>
    /// Closing runs before Closed, so the save prompt happens while the model's context is still
    /// alive.
    /// </summary>
    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        vm.Closing();
    }
    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }
    //FlexGridのスクロールを調整するために。
    private void FlexGrid_Loaded(object sender, RoutedEventArgs e)
    {
        // The handler expects a FlexGrid sender; the result of the as cast is used without a
        // check.
        var win = sender as FlexGrid;
        var template = win.Template;
        // Looks up the template part named ScrollViewer and returns early if the template has
        // none.
        var scrollViewer = template.FindName("ScrollViewer", win) as C1ScrollViewer;
        if (scrollViewer == null)
        {
            return;
        }

        var panel = scrollViewer.Content as GridControlPanel;
        // Adds 20 units of bottom margin to the grid's inner panel.
        panel.Margin = new Thickness(0, 0, 0, 20);

    }

    //Dispose
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Disposing the view model also disposes the model and its EF context; clearing
                // DataContext then detaches the bindings.
                vm.Dispose();
                DataContext = null;
            }
            disposedValue = true;
        }
    }
    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

}
