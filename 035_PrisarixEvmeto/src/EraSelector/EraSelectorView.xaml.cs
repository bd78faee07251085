/*
 * Code-behind for the era selection window. It binds to the EraSelectorViewModel it is given and
 * lets that view model close the window through CloseAction. When the window closes, it tears the
 * view model down. The window starts collapsed and becomes visible only after Loaded has centred
 * and sized it on its screen.
 */
using Prisarix.InterfaceLibrary;
using Prisarix.Core.Service;
using Prisarix.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Grid;
using DryIoc;

namespace Prisarix.Evmeto.EraSelector
{
    /// <summary>
    /// 元号選択Window定義クラス View部
    /// </summary>
    public partial class EraSelectorView : System.Windows.Window, IDisposable
    {
        /// <summary>
        /// ViewModel
        /// </summary>
        private readonly EraSelectorViewModel vm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="viewModel"></param>
        public EraSelectorView(EraSelectorViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;

            // Tag carries the WindowGuid of the model's DialogService.
            Tag = vm.Model.DialogService.WindowGuid;
            this.DataContext = vm;
            // ??= keeps any CloseAction the view model already has. Close is assigned only when it
            // is null, which lets SetAndClose shut this window.
            vm.CloseAction ??= new(this.Close);
            if (vm.Model.EraTgt == "Birthday")
            {
                // Hidden, unlike Collapsed, keeps the checkboxes' layout space, so the birthday
                // window keeps its shape while the unknown flags cannot be set.
                UnknownCheckBoxs.Visibility = Visibility.Hidden;
            }
            // The window stays collapsed until Window_Loaded has placed it on the screen it
            // belongs to.
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// 暗転減らし処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = Prisarix.Utility.WindowsUtils.GetScreenOfWindow(this);
            Prisarix.Utility.WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// 時代区分グリッドのLoadedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PeriodFilterListGrid_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Closeボタンのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Close raises Closed, which disposes this view and, through it, the view model and
            // the model's context.
            Close();
        }

        /// <summary>
        /// Closedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {

            // Disposing here ties the lifetime of the view model and its database context to the
            // window.
            this.Dispose();
        }

        #region IDisposable Support
        /// <summary>
        /// このインスタンスが既に破棄されているか否か
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // CloseAction is cleared before vm.Dispose, so nothing can call Close on this
                    // window afterwards. Clearing DataContext last detaches the bindings from the
                    // disposed view model.
                    vm.CloseAction = null;
                    vm.Dispose();
                    this.DataContext = null;
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Disposeメソッド
        /// </summary>
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion //IDisposable Support

    }
}
