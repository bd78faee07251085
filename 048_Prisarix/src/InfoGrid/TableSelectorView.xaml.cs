using Prisarix.Utilities;
using Prisarix.Utility;
using C1.WPF.Grid;

using Prisarix.Utilities;

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.InfoGrid
{
    /// <summary>
    /// TableSelectorView.xaml の相互作用ロジック
    /// </summary>
    public partial class TableSelectorView : Window, IDisposable
    {
        private readonly TableSelectorViewModel vm;
        public TableSelectorView(TableSelectorViewModel viewModel)
        {
            this.InitializeComponent();
            this.vm = viewModel;
            // Tags the window with the dialog service's WindowGuid. Model and its DialogService
            // must already be set on the view model.
            this.Tag = vm.Model.DialogService.WindowGuid;
            this.DataContext = this.vm;
            //Close処理をViewに渡してWindowの制御をVM側で行うことができるようにする
            this.vm.CloseAction ??= this.Close;

            // Kept hidden until Window_Loaded has centred and resized it on its screen, so it
            // never appears at the wrong place or size.
            this.Visibility = Visibility.Collapsed;
        }


        #region Method
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            this.Visibility = Visibility.Visible;
        }

        private void TableListGrid_Loaded(object sender, RoutedEventArgs e)
        {
            GridUtils.FlexGridScrollViwerModified(sender);
        }

        /// <summary>
        /// Cancelボタンが押された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Forces the cancelled state whatever happened before.
            this.vm.Model.IsCancelled = true;
            this.Close();
        }

        /// <summary>
        /// ButtonCloseがクリックされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing without a Select leaves IsCancelled at its initial true.
            this.Close();
        }


        private void Window_Closing(object sender, CancelEventArgs e)
        {

        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Disposal cascades from the view to the view model and then to TableSelectorMain, so
            // the window cannot be reused after it closes.
            Dispose();
        }
        #endregion

        #region Dispose
        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // CloseAction is cleared first so nothing can call Close on a closed window.
                    this.vm.CloseAction = null;
                    this.vm.Dispose();
                    this.DataContext = null;
                }

                disposedValue = true;
            }
        }

        // Code added to implement the Dispose method of the disposable pattern correctly.
        public void Dispose()
        {
            // Do not change this code. Put the cleaning code in Dispose (bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
