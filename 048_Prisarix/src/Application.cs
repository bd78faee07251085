using Prisarix.Splash;
using System;
using System.IO;
using System.Runtime;

namespace Prisarix
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class Application : System.Windows.Application
    {
        /// <summary>
        /// アプリケーションで処理される最初のハンドル
        /// Mainを使うにはGanges.csprojの<ApplicationDefinition>行を消す
        /// 起動時は可能な限り処理を行わない
        /// </summary>
        [STAThread]
        private static void Main()
        {
            //.NETのAssemblyの再最適化を防ぐ
            string optDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Prisarix", "Optimization");
            // SetProfileRoot needs an existing folder, so it is created first; CreateDirectory
            // also builds the parent Prisarix folder.
            if (!Directory.Exists(optDir))
            {
                Directory.CreateDirectory(optDir);
            }
            // The profile root must be set before StartProfile, otherwise no profile is recorded
            // or reused.
            ProfileOptimization.SetProfileRoot(optDir);
            ProfileOptimization.StartProfile("Prisarix_App.profile");

            //スプラッシュスクリーンウィンドウ
            MessageListener.Instance.ReceiveMessage("開始しています。");
            // The splash is shown before the Application is built so it appears during the slowest
            // part of startup.
            Splasher.Splash = new SplashScreen();
            Splasher.ShowSplash();
            //Mainウィンドウ
            var app = new Application() { StartupUri = new Uri("MainWindow.xaml", UriKind.Relative) };
            // InitializeComponent is called by hand because this Main replaces the generated entry
            // point.
            app.InitializeComponent();
            app.Run();
        }
    }
}
