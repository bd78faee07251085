using System.Windows;

namespace Prisarix
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    class App : Application
    {
        /// <summary>
        /// Adds nothing to the Application defaults.
        /// </summary>
        public App()
        {
        }
    }

}
