/*
 * Window code-behind for script update. It sets the view model as DataContext, tags the window
 * with the dialog service's WindowGuid, and disposes the view model when the window closes, which
 * disposes its subscriptions and the model.
 */
using Prisarix.Core;
using Prisarix.Import.ScriptUpdate;
using System;
using System.Windows;

namespace Prisarix.Import.ScriptUpdate;
/// <summary>
/// ScriptUpdateView.xaml の相互作用ロジック
/// </summary>
public partial class ScriptUpdateView : Window, IDisposable
{
    private readonly ScriptUpdateViewModel vm;

    public ScriptUpdateView(ScriptUpdateViewModel viewModel)
    {
        InitializeComponent();

        this.vm = viewModel;
        this.Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;
    }

    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        // Runs however the window closes, so the view model is released once.
        Dispose();
    }

    #region IDisposable Support
    private bool disposedValue = false; // 重複する呼び出しを検出するには

    protected virtual void Dispose(bool disposing)
    {
        // The flag stops the view model from being disposed twice.
        if (!disposedValue)
        {
            if (disposing)
            {
                vm.Dispose();
                // Cleared after disposing, so bindings detach from the disposed properties.
                this.DataContext = null;
            }
            disposedValue = true;
        }
    }

    // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion

}
