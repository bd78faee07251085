/*
 * Runs the portal as one instance per machine, using a named semaphore. A later launch passes
 * "StartPrisarix" to the running portal and exits. The first launch sets up logging and the DryIoc
 * container, optionally starts and waits for a local PostgreSQL server, then adds an H.NotifyIcon
 * tray icon and the pipe server before StartupHelper.Start. OnExplicitShutdown keeps the process
 * alive with no window open, so every exit is an explicit Shutdown, after which OnExit stops the
 * pipe and disposes the icon.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using DryIoc;
using H.NotifyIcon;
using Prisarix.Config.Utils;
using Prisarix.Core.Utils;
using Prisarix.Portal.Main;
using Prisarix.Portal.Properties;

namespace Prisarix.Portal
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// The Portal's start: one instance at a time (a second launch asks the running one to show the
    /// main view and exits), the container, the local PostgreSQL, the tray icon, the pipe for later
    /// launches, then StartupHelper.Start.
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// A named semaphore is visible to every process, so each launch that uses this name sees
        /// the same object.
        /// </summary>
        private const string SemaphoreName = "9E0B1DBF-B613-42A6-8A89-8CC971217743 Prisarix Portal";
        private TaskbarIcon? notifyIcon;
        private NotifyIconViewModel? notifyIconViewModel;
        private PostgresHelper? PsgsHelper { get; set; }

        /// <summary>
        /// A static reference keeps the semaphore handle open for the life of the process, so its
        /// name keeps marking the first instance.
        /// </summary>
        public static Semaphore SemaphoreInstance { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            // isCreateNew is false when another process already created a semaphore with this
            // name.
            SemaphoreInstance = new Semaphore(1, 1, SemaphoreName, out var isCreateNew);

            if (isCreateNew == false)
            {
                // 起動中のポータルにメイン画面を開かせる
                ProcessComunication.Instance.StartClientPipeA();
                // The second process only sends the text "StartPrisarix". The return skips the
                // container, database and tray setup below, and base.OnStartup is never called on
                // this path.
                ProcessComunication.Instance.PushMessageFromClient("StartPrisarix");
                Application.Current.Shutdown();
                return;
            }
            base.OnStartup(e);
            // By default WPF ends the application when its last window closes. The portal lives in
            // the tray, so here it ends only on an explicit Shutdown.
            this.ShutdownMode = ShutdownMode.OnExplicitShutdown;

            var logHelper = new LogHelper();
            logHelper.SetLogHelper();
            logHelper.SetLogEnabled(Settings.Default.IsEnabledLog);

            var container = PortalContainer.Create();

            PsgsHelper = container.Resolve<PostgresHelper>();
            PsgsHelper.LoadSettingOrInitializeSetting();
            // The && short-circuits: StartPostgres runs only when IsStartLocalServer is set, and
            // the wait runs only when StartPostgres returns true.
            if (Settings.Default.IsStartLocalServer && PsgsHelper.StartPostgres())
            {
                // StartPostgres only queues initdb and pg_ctl in its cmd: wait, at most a minute, for
                // the server to accept connections before StartupHelper connects.
                var serverUtils = container.Resolve<ServerUtils>();
                var until = DateTime.Now.AddMinutes(1);
                while (DateTime.Now < until)
                {
                    try
                    {
                        // Any call that returns without throwing counts as connected and ends the
                        // wait. The port is passed as text.
                        serverUtils.IsConnectedDatabase_DELETE(PsgsHelper.PortalSetting.PsHost, PsgsHelper.PortalSetting.PsPort.ToString(), "postgres", "postgres", "", "");
                        break;
                    }
                    catch (Exception)
                    {
                        // At 500 ms per failed attempt, the minute allows about 120 attempts. If
                        // none succeeds, the loop ends and startup goes on.
                        Thread.Sleep(500);
                    }
                }
            }

            this.notifyIconViewModel = new NotifyIconViewModel();
            this.notifyIcon = new TaskbarIcon
            {
                ToolTipText = notifyIconViewModel.TaskbarIconToolTipText,
                IconSource = new BitmapImage(new Uri("pack://application:,,,/Prisarix.Portal;component/Resources/tennyo.ico")),
                ContextMenu = CreateMenu(notifyIconViewModel),
                DoubleClickCommand = notifyIconViewModel.StartPrisarixCommand,
            };
            // A TaskbarIcon built in code sits in no window's visual tree, so ForceCreate is what
            // puts it in the tray.
            this.notifyIcon.ForceCreate();

            ProcessComunication.Instance.StartServerA();

            // ログインを取り消した場合は終了する
            if (!container.Resolve<StartupHelper>().Start())
            {
                // The explicit Shutdown is required because OnExplicitShutdown would otherwise
                // leave the process running in the tray.
                Shutdown();
            }
        }

        /// <summary>
        /// The tray menu, bound to NotifyIconViewModel's commands.
        /// </summary>
        private static ContextMenu CreateMenu(NotifyIconViewModel viewModel)
        {
            // Items appear in the order added: two window commands, then the three server
            // commands, then restart, help and exit, with separators between the groups. Only the
            // first item takes its header and icon from the view model.
            var menu = new ContextMenu();
            menu.Items.Add(new MenuItem { Header = viewModel.StartPrisarixCommandText, Command = viewModel.StartPrisarixCommand, Icon = new Image { Source = viewModel.StartPrisarixMenuIcon } });
            menu.Items.Add(new MenuItem { Header = "確認・設定画面を開く", Command = viewModel.ShowWindowCommand });
            menu.Items.Add(new Separator());
            menu.Items.Add(new MenuItem { Header = "データベースサーバーを起動する", Command = viewModel.StartServerCommand });
            menu.Items.Add(new MenuItem { Header = "データベースサーバーを再起動する", Command = viewModel.ReStartServerCommand });
            menu.Items.Add(new MenuItem { Header = "データベースサーバーを停止する", Command = viewModel.StopServerCommand });
            menu.Items.Add(new Separator());
            menu.Items.Add(new MenuItem { Header = "ポータルを再起動する", Command = viewModel.RestartPortalCommand });
            menu.Items.Add(new MenuItem { Header = "ヘルプ", Command = viewModel.HelpCommand });
            menu.Items.Add(new MenuItem { Header = "ガンジスポータルを終了する", Command = viewModel.ExitApplicationCommand });
            return menu;
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);

            // Exceptions during cleanup are swallowed so that exit completes. On a second
            // instance, notifyIcon and notifyIconViewModel were never set, hence the
            // null-conditional calls.
            try
            {
                ProcessComunication.Instance.StopServerA();
                this.notifyIcon?.Dispose();
                this.notifyIconViewModel?.Dispose();
            }
            catch (Exception)
            {

            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // PsgsHelper is still null when a second instance shut down early in OnStartup, so the
            // call is skipped.
            PsgsHelper?.CloseApplication();
        }
    }
}
