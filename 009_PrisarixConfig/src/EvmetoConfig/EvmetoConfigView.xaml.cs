/*
 * Code-behind for the Evmeto settings window. It takes its view model through the constructor,
 * centres and sizes itself on its current screen when loaded, and closes from its close button.
 * Closing the window raises Closed, which calls Dispose. Dispose clears the model's window-top
 * action and disposes the view model, which in turn disposes the model and its data context.
 * Exceptions in the close button and Closed handlers are shown as error dialogs owned by this
 * window instead of being thrown.
 */
using Prisarix.Utilities;
using System;
using System.ComponentModel;
using System.Windows;

#pragma warning disable IDE1006

using Prisarix.Utility;

namespace Prisarix.Config.EvmetoConfig
{
    /// <summary>
    /// EvmetoConfigView.xaml の相互作用ロジック
    /// </summary>
    public partial class EvmetoConfigView : Window, IDisposable
    {
        /// <summary>
        /// ビューモデル
        /// </summary>
        private readonly EvmetoConfigViewModel vm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="viewModel"></param>
        public EvmetoConfigView(EvmetoConfigViewModel viewModel)
        {
            InitializeComponent();
            // The reference is kept so Dispose can release it. It must not be null, because
            // Dispose reads vm.Model without checking.
            vm = viewModel;
        }

        /// <summary>
        /// Loadedのタイミング
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The screen is found first because the centring and size correction are worked out
            // against that screen.
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            // Visibility is set only after positioning, so the window first appears at its final
            // place and size.
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// ウインドウのTOPを変更する
        /// </summary>
        private void SetPropertyWindowTop()
        {
            // Setting Topmost to true and then straight back to false raises the window above the
            // others without leaving it pinned on top.
            Topmost = true;
            Topmost = false;
        }

        /// <summary>
        /// ×ボタン押下時のイベント
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントの内容</param>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close raises Closing and then Closed, and the Closed handler is where Dispose
                // runs.
                Close();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message, this);
            }
        }

        /// <summary>
        /// ウインドウを閉じようとする際の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントの内容</param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("ウインドウを閉じようとする際にエラーが発生しました。", ex.Message, this);
            }
        }

        /// <summary>
        /// ウインドウを閉じる際の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントの内容</param>
        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Disposal is tied to Closed, so the view model, the model and its context are
                // released as soon as the window has closed.
                Dispose();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("ウインドウを閉じる際にエラーが発生しました。", ex.Message, this);
            }
        }

        #region IDisposable Support

        /// <summary>
        /// 重複する呼び出しを検出するには
        /// </summary>
        private bool disposedValue;

        /// <summary>
        /// クラスの終了処理
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue) return;

            if (disposing)
            {
                // The action is cleared before the view model is disposed. The model's own Dispose
                // clears it again, which does no harm.
                vm.Model.SetWindowTopAction = null;
                vm.Dispose();
                // Clearing DataContext lets bindings stop holding the disposed view model.
                DataContext = null;
            }

            disposedValue = true;
        }

        /// <summary>
        /// クラスの終了処理
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
