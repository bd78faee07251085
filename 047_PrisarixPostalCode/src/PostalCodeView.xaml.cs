/*
 * Window code-behind for the postal code dialog: it binds the view model as DataContext, tags
 * itself with the dialog service's window id and lets the view model close it through CloseAction.
 * Closing forwards to the view model's Closing. Closed disposes the window, which clears
 * CloseAction, disposes the view model and drops the DataContext.
 */
using System;
using System.Windows;
using Prisarix.Core.Utils;

namespace Prisarix.PostalCode
{
    /// <summary>
    /// 郵便番号検索ビュークラス
    /// </summary>
    public partial class PostalCodeView : Window, IDisposable
    {
        /// <summary>
        /// 郵便番号検索ビューモデルのインスタンス
        /// </summary>
        private readonly PostalCodeViewModel vm;

        /// <summary>
        /// 郵便番号検索ビュークラスのコンストラクタ
        /// </summary>
        /// <param name="viewModel">郵便番号検索ビューモデル</param>
        public PostalCodeView(PostalCodeViewModel viewModel)
        {
            InitializeComponent();

            vm = viewModel;
            // Reads through vm.Model.DialogService, so the model must have resolved its service
            // before the window is built.
            Tag = vm.Model.DialogService.WindowGuid;

            DataContext = vm;

            // ??= keeps a CloseAction the caller already assigned and only falls back to this
            // window's Close when none is set.
            vm.CloseAction ??= Close;
        }

        #region ウインドウ関係
        /// <summary>
        /// コンテンツ描画完了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// ボタンクローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// ウインドウクロージング
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            vm.Closing();
        }

        /// <summary>
        /// ウインドウクローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        #endregion

        #region IDispose実装
        private bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose a no-op, so the view model is not disposed twice.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Cleared before disposing so the view model no longer holds this window's
                    // Close.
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
