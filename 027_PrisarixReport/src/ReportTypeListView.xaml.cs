/*
 * Hosts the report type list window for a ReportTypeListViewModel. It gives the view model a
 * callback that commits the grid's pending row edit and forwards Closing so the model can offer to
 * save. Once the window has closed, it disposes the view model.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Report;

public partial class ReportTypeListView : Window, IDisposable
{
    #region フィールド
    private readonly ReportTypeListViewModel vm;
    private bool disposedValue;
    #endregion フィールド

    public ReportTypeListView(ReportTypeListViewModel viewModel)
    {
        InitializeComponent();
        vm = viewModel;
        Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;

        // Assigned only if the view model has no callback yet.
        vm.FinishRowEditing ??= FinishRowEditing;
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
        // Runs after Closing, so the save prompt has already been answered before the view model
        // is disposed.
        Dispose();
    }

    private void ReportTypeItemListGrid_Loaded(object sender, RoutedEventArgs e)
    {
    }

    private void FinishRowEditing()
    {
        ReportTypeItemListGrid.FinishRowEditing(false, true);
    }

    #region IDisposable

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                vm.Dispose();
                // Detaching the DataContext keeps bindings from pointing at the disposed view
                // model.
                DataContext = null;
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable
}
