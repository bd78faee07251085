/*
 * Code-behind that creates a MainViewModel as the window's DataContext, hands it a CloseAction
 * that closes this window, and forwards the window's Closing event to the view model.
 */
using Prisarix.CTI.ViewModels;
using System.ComponentModel;
using System.Windows;

namespace Prisarix.CTI.Views
{
    /// <summary>
    /// MainView.xaml の相互作用ロジック
    /// </summary>
    public partial class MainView : Window
    {
        public MainView()
        {
            InitializeComponent();

            var vm = new MainViewModel();
            // After this, CloseAction is assigned only if the view model left it null, so an
            // action the view model set itself is kept.
            DataContext = vm;

            //ViewModelからのView操作通知の受取準備
            if (vm.CloseAction == null)
                vm.CloseAction = new System.Action(() => { this.Close(); });
        }

        /// <summary>
        /// コードビハインドで画面の閉じるをViewModelに通知する
        /// 標準でViewModel側に閉じるのボタンは存在しない
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            ((MainViewModel)this.DataContext).Closing();

        }
    }
}
