/*
 * Hosts the text-parse window for a TextParseViewModel. It binds the view model and stays
 * collapsed until Loaded has centred and sized it on its screen. When the window closes it
 * disposes the view model and clears the binding.
 */
using Prisarix.InterfaceLibrary;
using System.Windows;
using Prisarix.Utilities;
using Prisarix.Utility;
using C1.WPF.Grid;
using System.ComponentModel;

namespace Prisarix.Import.TextParse;

/// <summary>
/// TextParseView.xaml の相互作用ロジック
/// </summary>
public partial class TextParseView : Window, System.IDisposable
{
    private readonly TextParseViewModel vm;
    private bool disposedValue;

    public TextParseView(TextParseViewModel viewModel)
    {
        InitializeComponent();

        vm = viewModel;
        Tag = vm.Model.DialogService.WindowGuid;

        DataContext = vm;

        Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var windows = WindowsUtils.GetScreenOfWindow(this);
        WindowsUtils.SetWindowCenterAndModifySize(this, windows);

        Visibility = Visibility.Visible;
    }

    private void Window_Closed(object sender, System.EventArgs e)
    {
        Dispose();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {
    }

    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    protected virtual void Dispose(bool disposing)
    {
        // disposedValue turns a second Dispose into a no-op, so the view model is disposed once
        // even if Closed fires after a manual Dispose.
        if (!disposedValue)
        {
            if (disposing)
            {
                vm.Dispose();
                DataContext = null;

            }
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        Dispose(disposing: true);
        System.GC.SuppressFinalize(this);
    }

}
