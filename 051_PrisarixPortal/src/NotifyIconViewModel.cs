/*
 * Backs the system tray menu: the constructor binds each ReactiveCommand to a private handler and
 * collects the subscriptions in Disposable, which Dispose releases. The handlers open or restore
 * the portal window, relaunch the portal through a separate executable, start, restart or stop the
 * PostgreSQL server through PostgresHelper, open the main application through StartupHelper, open
 * help, or exit after an optional backup. The four services are resolved from ContainerLocator
 * when the object is created, so the container must already hold them. Most handlers catch
 * exceptions and show them in an error dialog instead of letting them reach the command.
 */
using System.Diagnostics;
using System.IO;
using System.Reactive.Disposables;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Portal.Main;
using Prisarix.Utilities;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using MessageBox = System.Windows.MessageBox;

namespace Prisarix.Portal;

public class NotifyIconViewModel : NotifyBase, IDisposable
{
    private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();
    private readonly StartupHelper _startupHelper = ContainerLocator.Container.Resolve<StartupHelper>();
    private readonly PostgresHelper _postgresHelper = ContainerLocator.Container.Resolve<PostgresHelper>();
    private readonly IServerManagerFactory _serverManagerFactory = ContainerLocator.Container.Resolve<IServerManagerFactory>();

    public string TaskbarIconToolTipText { get; set; }
    public string StartPrisarixCommandText { get; set; }
    public ImageSource StartPrisarixMenuIcon { get; set; }
    public ReactiveCommand ShowWindowCommand { get; } = new();
    public ReactiveCommand RestartPortalCommand { get; } = new();
    public ReactiveCommand StartServerCommand { get; set; } = new();
    public ReactiveCommand ReStartServerCommand { get; set; } = new();
    public ReactiveCommand StopServerCommand { get; set; } = new();
    public ReactiveCommand StartPrisarixCommand { get; set; } = new();
    public ReactiveCommand HelpCommand { get; set; } = new();
    public ReactiveCommand ExitApplicationCommand { get; } = new();
    public ReactiveCommand GarbageCollectorCommand { get; } = new(); // デバッグ時使用のため、削除しない。

    /// <summary>
    /// Holds every command subscription made in the constructor, so disposing it ends them all
    /// together.
    /// </summary>
    private CompositeDisposable Disposable { get; } = [];

    public NotifyIconViewModel()
    {
        // メニューを押した時の処理を登録
        // メニュー：ガンジスポータルを開く
        ShowWindowCommand.Subscribe(_ => { ShowWindow(); }).AddTo(Disposable);
        // メニュー：ポータルを再起動する
        RestartPortalCommand.Subscribe(_ => { Restart(); }).AddTo(Disposable);
        // メニュー：データベースサーバーを起動する
        StartServerCommand.Subscribe(_ => { StartServer(); }).AddTo(Disposable);
        // メニュー：データベースサーバーを再起動する
        ReStartServerCommand.Subscribe(_ => { ReStartServer(); }).AddTo(Disposable);
        // メニュー：データベースサーバーを停止する
        StopServerCommand.Subscribe(_ => { StopServer(); }).AddTo(Disposable);
        // メニュー：ガンジスを起動する
        StartPrisarixCommand.Subscribe(_ => { StartPrisarix(); }).AddTo(Disposable);
        // メニュー：ヘルプを開く
        HelpCommand.Subscribe(_ => { Help(); }).AddTo(Disposable);
        // メニュー：アプリケーションを終了する
        ExitApplicationCommand.Subscribe(_ => { ExitApplication(); }).AddTo(Disposable);
        // メニュー：ガーベッジコレクターを実行する
        GarbageCollectorCommand.Subscribe(_ => { GarbageCollector(); }).AddTo(Disposable);
        // メニュー：システムトレイアイコンにカーソルを重ねた時のツールチップ
        TaskbarIconToolTipText = Globals.ApplicationTitle;
        // メニュー：ガンジスを開く
        StartPrisarixCommandText = Globals.ApplicationTitle + "を開く";
        // メニュー：ガンジスアイコン
#pragma warning disable CS0618
        StartPrisarixMenuIcon = new BitmapImage(new("pack://application:,,,/Prisarix.Portal;component/Resources/tennyo.ico"));
#pragma warning restore CS0618
    }

    // ガンジスポータルを開く
    // ガンジスポータル起動中の場合は前面に表示する
    // ガンジスポータル起動中でない場合は起動する
    private static void ShowWindow()
    {
        try
        {
            // Only the first PortalMainView found is used: it is set back to Normal, so a
            // minimised window is restored before Activate brings it forward.
            foreach (Window window in Application.Current.Windows)
            {
                if (window is PortalMainView porTalMainView)
                {
                    window.WindowState = WindowState.Normal;
                    window.Activate();
                    return;
                }
            }
            // Reached only when no portal window is open, so a new one is created and shown.
            new PortalMainView(new(new())).Show();
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog("ガンジスポータルを表示する時に、エラーが発生しました。", $"{ex}");
        }
    }

    // ガンジスポータルを再起動する
    private void Restart()
    {
        try
        {
            // The restart executable is looked up beside this assembly; if the directory is null,
            // only the bare file name is passed to Process.Start. ExitApplication is reached only
            // when Process.Start does not throw, so a failed launch leaves this instance running.
            Process.Start(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "", "Prisarix.Restart.exe"));
            // 自身を終了する
            ExitApplication();
        }
        catch (Exception ex)
        {
            Utilities.MessageEx.ShowErrorDialog("ガンジスポータルを再起動する時に、エラーが発生しました。", $"{ex}");
        }
    }

    private void StartServer()
    {
        try
        {
            // The dialog gets the whole exception text from ToString, including its stack trace.
            _postgresHelper.StartPostgres();
        }
        catch (Exception ex)
        {
            Utilities.MessageEx.ShowErrorDialog("データベースサーバーを起動する時に、エラーが発生しました。", $"{ex}");
        }
    }

    /// <summary>
    /// Like the start and stop commands, a failure here is shown in the error dialog.
    /// </summary>
    private void ReStartServer()
    {
        try
        {
            // If ClosePostgres throws, StartPostgres is not attempted.
            _postgresHelper.ClosePostgres(true);
            _postgresHelper.StartPostgres();
        }
        catch (Exception ex)
        {
            Utilities.MessageEx.ShowErrorDialog("データベースサーバーを再起動する時に、エラーが発生しました。", $"{ex}");
        }
    }

    private void StopServer()
    {
        try
        {
            _postgresHelper.ClosePostgres(true);
        }
        catch (Exception ex)
        {
            Utilities.MessageEx.ShowErrorDialog("データベースサーバーを停止する時に、エラーが発生しました。", $"{ex}");
        }
    }

    // ガンジスを開く
    private void StartPrisarix()
    {
        try
        {
            // StartupHelper ignores this call until its IsLoaded is set, and also while another
            // start is still running.
            _startupHelper.StartPrisarix();
        }
        catch (Exception ex)
        {
            Utilities.MessageEx.ShowErrorDialog(Globals.ApplicationTitle + "を開く時に、エラーが発生しました。", $"{ex}");
        }
    }

    // ヘルプ画面を開く
    private static void Help()
    {
        const string url = "https://support.example/customer/help2/prisarix-portal/";
        // Help has no try/catch, so a failure in OpenBrowser is not caught here.
        CoreUtil.OpenBrowser(url);
    }

    // ガンジスポータル（自アプレケーション）を終了する
    private void ExitApplication()
    {
        // Backup runs before Shutdown, and with isWaitForExit true, so it can finish while the
        // database server is still running.
        if (_userSettingMain.UserSetting.IsBackupOnClose)
        {
            // バックアップする
            _serverManagerFactory.Create().PreBackup(isBackupAs: false, isWaitForExit: true);
        }

        // Prisarix.Portal が終了してもGanges.MainView が動いている？ようなのでShutdownする
        Application.Current.Shutdown();
    }

    // ガーベッジコレクター
    public static void GarbageCollector()
    {
        // Collects, waits for pending finalizers, then collects again, so objects released by
        // those finalizers are reclaimed as well.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        GC.WaitForFullGCComplete();
        GC.Collect();
    }

    private static void HideWindow_DELETE()
    {
        if (Application.Current.MainWindow == null) return;
        Application.Current.MainWindow.Close();
    }

    #region IDisposable Support
    private bool disposedValue;

    protected virtual void Dispose(bool disposing)
    {
        // disposedValue makes a second Dispose call do nothing; the subscriptions are released
        // only on the disposing path.
        if (!disposedValue)
        {
            if (disposing)
            {
                Disposable.Dispose();
            }
            disposedValue = true;
        }
    }

    // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
        Dispose(true);
        // Stops the finalizer of any derived class that defines one from running after this.
        GC.SuppressFinalize(this);
    }
    #endregion
}
