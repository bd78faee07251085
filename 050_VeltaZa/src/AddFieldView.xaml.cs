/*
 * Code-behind for the add-field window. It binds the given view model as DataContext and stays
 * hidden until Loaded has centered and sized it on its current screen. Closing the window disposes
 * it, which disposes the view model and drops the binding.
 */
using Prisarix.Utilities;
using Prisarix.Utility;
using System.Windows;

namespace VeltaZa
{
    /// <summary>
    /// フィールド追加ウィンドウ
    /// </summary>
    public partial class AddFieldView : Window, IDisposable
    {
        /// <summary>
        /// ビューモデル
        /// </summary>
        private readonly AddFieldViewModel vm;

        /// <summary>
        /// 作成
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        public AddFieldView(AddFieldViewModel viewModel)
        {
            InitializeComponent();

            vm = viewModel;
            this.Tag = vm.Model.DialogService.WindowGuid;
            this.DataContext = vm;

            // Kept hidden here; Window_Loaded shows it only after centering and sizing it on its
            // screen.
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// グリッドが読み込まれた際の処理
        /// </summary>
        private void TermSourceFlexGrid_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// ウィンドウの読み込みが完了した際の処理
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);

            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// ウィンドウが閉じられた際の処理
        /// </summary>
        private void Window_Closed(object? sender, EventArgs e)
        {
            // Closing disposes the window, which releases the view model's subscriptions.
            Dispose();
        }

        /// <summary>
        /// ウィンドウが閉じられる時の処理
        /// </summary>
        private void Window_Closing(object? sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// 閉じるを押した際の処理
        /// </summary>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Dispose
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes later calls no-ops, for example an explicit Dispose after Closed has
            // already run.
            if (!disposedValue)
            {
                if (disposing)
                {
                    vm.Dispose();
                    // Cleared after the view model is disposed so bindings stop reading its
                    // disposed properties.
                    DataContext = null;
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
