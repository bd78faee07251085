/*
 * Code-behind for a settings window that binds its injected view model as DataContext, tags itself
 * with the dialog service's window GUID, and disposes the view model once the window has closed.
 */
using System;
using System.Windows;

namespace Prisarix.Config.PeriodConfig;

/// <summary>
/// PeriodConfigView.xaml の相互作用ロジック
/// </summary>
public partial class PeriodConfigView : Window
{
    private readonly PeriodConfigViewModel vm;

    public PeriodConfigView(PeriodConfigViewModel viewModel)
    {
        InitializeComponent();
        vm = viewModel;
        Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;
    }

    private void ButtonClose_Click(object sender, RoutedEventArgs e) => Close();

    private void Window_Closed(object sender, EventArgs e) => vm.Dispose();
}
