/*
 * Shows the replacement-list editor. It stays collapsed until Loaded has centred and sized it on
 * its screen, and its Tag carries the dialog service's WindowGuid. Closing lets the view model run
 * the save prompt, and Closed disposes the window, which disposes the view model and clears
 * DataContext.
 */
using Prisarix.Utilities;
using System;
using System.Windows;

namespace Prisarix.Report;

public partial class ReplacementListView : Window, IDisposable
{
    private readonly ReplacementListViewModel vm;
    public ReplacementListView(ReplacementListViewModel viewModel)
    {
        InitializeComponent();
        vm = viewModel;

        Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;
        // The window is made visible only at the end of Window_Loaded.
        Visibility = Visibility.Collapsed;
    }
    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        // 集計先の設定取得し範囲を選択したスクリーン内に収める
        var window = Prisarix.Utility.WindowsUtils.GetScreenOfWindow(this);
        Prisarix.Utility.WindowsUtils.SetWindowCenterAndModifySize(this, window);
        Visibility = Visibility.Visible;
    }
    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }
    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
        // This runs the model's PreSave, which may ask whether to save.
        vm.Closing();
    }
    private void Window_Closed(object sender, EventArgs e)
    {
        Dispose();
    }
    private void ReportTypeItemListGrid_Loaded(object sender, RoutedEventArgs e)
    {

    }

    #region IDisposable Support
    private bool disposedValue = false;

    /// <summary>
    /// disposedValue makes any later Dispose call do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                vm.Dispose();
                // 手動の紐付け解除
                // ウィンドウのDCが残って強参照になって残ってしまうので
                DataContext = null;
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
