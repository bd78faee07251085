using System;
using System.Threading;
using System.Windows;

namespace Prisarix.Portal
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        private const string SemaphoreName = "9E0B1DBF-B613-42A6-8A89-8CC971217743 Prisarix Portal";
        private NotifyIconWrapper notifyIcon;
        private PostgresHelper PsgsHelper { get; set; } = new PostgresHelper();

        public static Semaphore SemaphoreInstance { get; set; }

        protected override void OnStartup(StartupEventArgs e)
        {
            SemaphoreInstance = new Semaphore(1, 1, SemaphoreName, out var isCreateNew);

            if (isCreateNew == false)
            {
                Application.Current.Shutdown();
                return;
            }
            base.OnStartup(e);
            this.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            this.notifyIcon = new NotifyIconWrapper(PsgsHelper);

        }
        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);

            try
            {
                this.notifyIcon?.Dispose();
            }
            catch (Exception)
            {

            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            PsgsHelper.CloseApplication();
        }
    }
}
