/*
 * Hosts the condition configuration screen: it binds the injected view model as DataContext, pads
 * the grid's scroll area once the grid has loaded, and disposes the view model when the control is
 * disposed.
 */
using Prisarix.Search.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Search.Base
{
    public partial class ConditionConfigView : UserControl, IDisposable
    {
        private readonly ConditionConfigViewModel vm;

        private bool disposedValue;

        public ConditionConfigView(ConditionConfigViewModel viewModel)
        {
            this.InitializeComponent();

            this.vm = viewModel;

            this.DataContext = this.vm;
        }

        #region ConditionRootListGrid
        private void ConditionRootListGrid_Loaded(object sender, RoutedEventArgs e)
        {
            // The sender must be a FlexGrid. Its inner panel gets a right and bottom margin of 20
            // if the template has a ScrollViewer part.
            SearchUtils.FlexGridScrollViwerModified(sender);
        }
        #endregion

        #region UserControl_Loaded
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region Protected
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call a no-op, so the view model is disposed at most
            // once.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // Disposing the view model releases its command subscriptions. Clearing
                    // DataContext afterwards detaches the bindings from it.
                    this.vm.Dispose();
                    this.DataContext = null;
                }

                this.disposedValue = true;
            }
        }
        #endregion

        #region Public
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
