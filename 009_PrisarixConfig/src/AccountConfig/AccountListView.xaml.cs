/*
 * Code-behind for the account list window: it takes its view model from the constructor, uses it
 * as DataContext and tags itself with the dialog service's window GUID. The window starts
 * collapsed and becomes visible only after Loaded has centred and sized it on its current screen.
 * Closing lets the view model run the save prompt, and Closed disposes the view model, which in
 * turn disposes the model and its database context.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Grid;

using Entity = Prisarix.Core.Entity;
using Service = Prisarix.Core.Service;
using Setting = Prisarix.Core.Setting;
using Prisarix.Utilities;

using Prisarix.Utility;

namespace Prisarix.Config.AccountConfig
{
    /// <summary>
    /// アカウント一覧を表示するウィンドウ
    /// </summary>
    public partial class AccountListView : Window, IDisposable
    {
        public AccountListView(AccountListViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;

            // インターフェースサービス用のウィンドウGuidを設定
            this.Tag = vm.Model.DialogService.WindowGuid;

            // DataContext
            DataContext = vm;

            // 半透明表示になり初期位置も調整できていないのでLoadedで表示
            Visibility = Visibility.Collapsed;
        }

        #region IDisposable

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Disposes the view model, and with it AccountListMain and its context;
                    // clearing DataContext detaches the bindings from the disposed objects.
                    vm.Dispose();
                    DataContext = null;
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // このコードを変更しないでください
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 表示位置調整、サイズ調整してから表示
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            // Pairs with the Collapsed state set in the constructor, so the window only appears
            // once placed.
            Visibility = Visibility.Visible;
        }
        private readonly AccountListViewModel vm;
        /// <summary>
        /// Closed fires after Closing, so the save prompt has already run before the model is
        /// disposed.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e) => Dispose();
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The cancel argument is never set, so the window closes whichever answer is given in
            // the save prompt.
            vm.Closing();
        }
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #region ロード時処理

        /// <summary>
        /// アカウント一覧テーブルをロードした時のイベント
        /// </summary>
        private void TableListGrid_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #endregion
    }
}
