/*
 * A window that binds to a HeaderSelectorViewModel, forwards activation to it, and tears it down
 * when it closes. The constructor gives the view model this window's Close as its CloseAction
 * unless one is already set. Closing the window triggers Dispose, which clears that link, disposes
 * the view model and drops the DataContext. The disposedValue flag makes any later Dispose call do
 * nothing.
 */
using Prisarix.Utilities;
using System;
using System.Windows;

namespace Prisarix.Import.Allocation
{
    /// <summary>
    /// HeaderSelectorView.xaml の相互作用ロジック
    /// </summary>
    public partial class HeaderSelectorView : Window, IDisposable
    {
        /// <summary>
        /// ViewModel
        /// </summary>
        private readonly HeaderSelectorViewModel vm;

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        public HeaderSelectorView(HeaderSelectorViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;
            DataContext = vm;
            // ??= keeps any CloseAction the view model already has, so only an unset one is
            // replaced by this window's Close.
            vm.CloseAction ??= Close;
        }

        /// <summary>
        /// Activatedハンドル
        /// </summary>
        /// <param name="sender">イベントの発行元</param>
        /// <param name="e">イベントの呼出状態</param>
        private void Window_Activated(object sender, EventArgs e) => vm.WindowActivated();

        /// <summary>
        /// FlexGridのLoadedイベントです。
        /// スクロール改修を行います。
        /// </summary>
        /// <param name="sender">イベントの発行元</param>
        /// <param name="e">イベントの呼出状態</param>
        private void FlexGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // Adjusts the grid's scroll viewer once the grid has loaded.
            GridUtils.FlexGridScrollViwerModified(sender);
        }

        /// <summary>
        /// Closedハンドル
        /// </summary>
        /// <param name="sender">イベントの発行元</param>
        /// <param name="e">イベントの呼出状態</param>
        private void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Releasing CloseAction here stops the view model from keeping a reference to
                    // this closed window.
                    vm.CloseAction = null;
                    vm.Dispose();
                    DataContext = null;
                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
