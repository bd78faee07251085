/*
 * Shows a modal choice between two database kinds and reports the pick through Result and
 * DialogResult. The window starts collapsed and becomes visible only after Window_Loaded has
 * centered and sized it on the screen it is on, so it never appears at its default position first.
 * Each selection button stores its string in Result, sets DialogResult to true and closes the
 * window, while the close button sets DialogResult to false. When the window closes it disposes
 * itself, and disposal only marks it as disposed.
 */
using Prisarix.Core.Utils;
using Prisarix.Utilities;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;

using Prisarix.Utility;

namespace Prisarix.Config.Server;

/// <summary>
/// DatabaseSelectorDialog.xaml の相互作用ロジック
/// </summary>
public partial class DatabaseSelectorDialog : Window, IDisposable
{
    private bool disposedValue;
    /// <summary>
    /// Result defaults to "Standard", so a caller that reads Result after a cancelled dialog still
    /// gets that value; DialogResult is what tells a choice from a cancel.
    /// </summary>
    public string Result { get; private set; } = "Standard";

    public DatabaseSelectorDialog()
    {
        InitializeComponent();
        // The logo path is built from the application base directory, so it resolves the same way
        // whatever the current working directory is.
        aboutLogo.Source = new BitmapImage(new Uri(AppDomain.CurrentDomain.BaseDirectory + "Images/SplashLogo.png", UriKind.Absolute));

        this.Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var cursorScreen = WindowsUtils.GetScreenOfWindow(this);
        // 位置とサイズを調整するメソッドを実行
        WindowsUtils.SetWindowCenterAndModifySize(this, cursorScreen);
        this.Visibility = Visibility.Visible;
    }

    private void SelectStandardButton_Click(object sender, RoutedEventArgs e)
    {
        this.Result = "Standard";
        // DialogResult is set before Close so that the modal caller sees true.
        this.DialogResult = true;
        this.Close();
    }

    private void SelectSalesManagementButton_Click(object sender, RoutedEventArgs e)
    {
        this.Result = "SalesManagement";
        this.DialogResult = true;
        this.Close();
    }

    private void HelpButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            CoreUtil.OpenBrowser("https://docs.vendor.example/customer/help2/database-selector-initialization/");
        }
        catch (Exception ex)
        {
            // If the browser cannot be opened, the failure is shown in an error dialog and does
            // not escape the click handler.
            MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
        }
    }

    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        this.DialogResult = false;
        this.Close();
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {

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
