/*
 * Code-behind for a window that shows a condition configuration view inside a tab and stays hidden
 * until it has been centered on its screen. It shares the given view model's ConditionMain with
 * the embedded config view. On Closing it forwards to the view model's Closing, and on Closed it
 * disposes the child view and the view model.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Prisarix.Utilities;
using Prisarix.Utility;

namespace Prisarix.Search.Base
{
    /// <summary>
    /// ConditionView.xaml の相互作用ロジック
    /// </summary>
    public partial class ConditionView : Window, IDisposable
    {
        private readonly ConditionViewModel vm;
        private ConditionConfigView? conditionConfigView;
        private bool disposedValue;

        public ConditionView(ConditionViewModel viewModel)
        {
            InitializeComponent();

            vm = viewModel;

            // The window is tagged with the dialog service's window GUID, read from the model
            // before DataContext is set.
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;

            LoadConditionConfigView();

            // Stays collapsed until Window_Loaded has sized and centered it on the current screen,
            // so it does not first appear at its initial position.
            Visibility = Visibility.Collapsed;
        }

        void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);

            Visibility = Visibility.Visible;
        }

        void LoadConditionConfigView()
        {
            // The config view model is built on the same ConditionMain this window's view model
            // uses, so both edit one shared model state.
            var viewModel = new ConditionConfigViewModel(new ConditionConfigMain(vm.Model));
            conditionConfigView = new ConditionConfigView(viewModel);
            ListTabItem.Content = conditionConfigView;
        }

        void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        void Window_Closing(object sender, CancelEventArgs e)
        {
            vm.Closing();
        }

        void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        protected virtual void Dispose(bool disposing)
        {
            // The disposedValue guard makes a repeated Dispose call do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    conditionConfigView?.Dispose();
                    conditionConfigView = null;

                    vm.Dispose();
                    // Clearing DataContext detaches the window's bindings from the disposed view
                    // model.
                    DataContext = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
