/*
 * Hosts DatabaseSelectorViewModel in a window. The constructor makes the view model the
 * DataContext, tags the window with the dialog service's WindowGuid, and lets the view model close
 * the window through CloseAction. The window stays collapsed until it has been loaded and
 * positioned. Closing runs the view model's closing step, and once closed the window disposes
 * itself, which disposes the view model and, through it, the model.
 */
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using System.ComponentModel;
using System.Windows;

using Prisarix.Utility;

namespace Prisarix.Config.Server;

/// <summary>
/// DatabaseSelectorView.xaml の相互作用ロジック
/// </summary>
public partial class DatabaseSelectorView : Window, IDisposable
{
    private readonly DatabaseSelectorViewModel vm;
    private bool disposedValue;

    public DatabaseSelectorView(DatabaseSelectorViewModel viewModel)
    {
        InitializeComponent();

        vm = viewModel;
        // Tag holds the WindowGuid of the same dialog service that the model uses for its error
        // dialogs.
        this.Tag = vm.Model.DialogService.WindowGuid;

        this.DataContext = this.vm;
        // ??= keeps a CloseAction that was already assigned; only when none is set does a close
        // request from the view model close this window.
        vm.CloseAction ??= this.Close;

        this.Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var cursorScreen = WindowsUtils.GetScreenOfWindow(this);
        // 位置とサイズを調整するメソッドを実行
        WindowsUtils.SetWindowCenterAndModifySize(this, cursorScreen);
        this.Visibility = Visibility.Visible;
    }

    private void SetPropertyWindowTop()
    {
        // Switching Topmost on and then off brings the window to the front without leaving it
        // pinned above other windows.
        this.Topmost = true;
        this.Topmost = false;
    }

    private void ButtonClose_Click(object sender, System.Windows.RoutedEventArgs e)
    {
        this.Close();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
        vm.Closing();
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        try
        {
            this.Dispose();
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog("ウインドウを閉じる際にエラーが発生しました。", ex.Message, this);
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!this.disposedValue)
        {
            if (disposing)
            {
                // CloseAction is cleared before the view model is disposed, so nothing left in the
                // view model can call Close on a window that is already closed.
                vm.CloseAction = null;
                this.vm.Dispose();
                this.DataContext = null;
            }

            this.disposedValue = true;
        }
    }


    // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        this.Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
