/*
 * The layout settings dialog window, bound to a LayoutSettingViewModel that it receives in its
 * constructor. The window stays collapsed until it has loaded, and is then centred on its screen
 * and shown. When it closes, it first tells the view model, then disposes that view model and
 * clears its binding.
 */
using System.Windows;
using Prisarix.Utilities;
using Prisarix.Utility;
using System;
using System.ComponentModel;

namespace VeltaZa
{
    /// <summary>
    /// Interaction logic for LayoutSettingView.xaml
    /// </summary>
    public partial class LayoutSettingView : Window, IDisposable
    {
        private readonly LayoutSettingViewModel vm;

        public LayoutSettingView(LayoutSettingViewModel viewModel)
        {
            InitializeComponent();

            vm = viewModel;
            // Guidの設定
            Tag = vm.Model.DialogService.WindowGuid;

            DataContext = vm;
            // Kept hidden until Window_Loaded has centred and sized it, so it never appears at its
            // starting position.
            Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Window Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Closed fires after Closing, so vm.Closing runs before the view model is disposed here.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e) => Dispose();

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            vm.Closing();
        }


        private void ButtonClose_Click(object sender, RoutedEventArgs e) => Close();

        #region IDisposable Support
        private bool disposedValue = false;
        /// <summary>
        /// The flag makes repeated calls harmless; the view model is disposed before DataContext is
        /// cleared, which ends its reactive synchronisation with the manager.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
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
