/*
 * Window for the account editor: it takes the view model as its DataContext, lets the model close
 * it through CloseAction, and tears down the whole chain when it closes. Closing forwards to the
 * view model. Closed disposes this window, which clears CloseAction and disposes the view model
 * and, through it, the model and its database context.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Prisarix.Config.AccountConfig
{
    public partial class AccountConfigView : Window, IDisposable
    {
        private readonly AccountConfigViewModel vm;

        public AccountConfigView(AccountConfigViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;
            // The ??= operator keeps any CloseAction that a caller set before this window was
            // built.
            vm.CloseAction ??= Close;
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            vm.Closing();
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        #region IDisposable Support
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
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
