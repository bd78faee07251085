/*
 * Starts the WPF application by hand: Main creates it, loads its XAML, attaches the startup
 * handler and runs it, and the handler then opens a MainManager.
 */
using System;
using VeltaZa.Model;

namespace VeltaZa
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : global::System.Windows.Application
    {
        public static bool IsDesignerAppStarted = false;

        [STAThread]
        public static void Main()
        {
            IsDesignerAppStarted = true;
            App app = new App();
            app.InitializeComponent();
            // This must come before Run, because Run raises Startup.
            app.Startup += new global::System.Windows.StartupEventHandler(App_Startup);
            app.Run();
        }

        static void App_Startup(object sender, global::System.Windows.StartupEventArgs e)
        {
            MainManager main = new MainManager();
            main.Show();
        }
    }
}
