/*
 * Shows the report window for a ReportViewModel. The window starts collapsed and becomes visible
 * only after it has loaded and been fitted to its screen. Clicking a report item's panel exports
 * that item under a wait cursor, and errors are reported through the model's dialog service.
 * Closing is forwarded to the view model, and after the window closes the view model is disposed
 * and the DataContext detached.
 */
using Prisarix.Utilities;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prisarix.Report;

public partial class ReportView : Window
{
    #region フィールド
    private readonly ReportViewModel vm;
    #endregion フィールド

    public ReportView(ReportViewModel viewModel)
    {
        InitializeComponent();
        vm = viewModel;
        Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;
        // Kept hidden until Window_Loaded has centered and resized it, so the window is not seen
        // at its initial position.
        Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var screen = Prisarix.Utility.WindowsUtils.GetScreenOfWindow(this);
        Prisarix.Utility.WindowsUtils.SetWindowCenterAndModifySize(this, screen);
        Visibility = Visibility.Visible;
    }

    private void ReportItemStackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        try
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // The clicked panel carries its ReportItem in Tag. A click on anything else changes
            // only the cursor.
            if (sender is StackPanel stackPanel)
            {
                if (stackPanel.Tag is Prisarix.Core.Entity.ReportItem reportItem)
                {
                    if (reportItem.IsActionable == false)
                    {
                        // Non-actionable items are ignored, and the cursor must be reset before
                        // this early return.
                        Mouse.OverrideCursor = null;
                        return;
                    }

                    vm.ExportReport(reportItem);

                    // Marks the click as handled so it does not bubble further after the export.
                    e.Handled = true;

                }
            }

            // Reached only without an exception; on failure the catch resets the cursor.
            Mouse.OverrideCursor = null;
        }
        catch (System.Exception ex)
        {
            Mouse.OverrideCursor = null;
            vm.Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
        }
    }

    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }


    private void Window_Closing(object sender, CancelEventArgs e)
    {
        vm.Closing();
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        vm.Dispose();
        DataContext = null;
    }
}
