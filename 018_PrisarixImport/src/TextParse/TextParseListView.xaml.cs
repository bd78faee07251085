/*
 * Code-behind for the expression list window, bound to a TextParseListViewModel. The window starts
 * collapsed and is shown only after it has loaded and been centered on its screen. Closing is
 * forwarded to the view model, and once closed the window disposes itself, which disposes the view
 * model and clears the binding.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Prisarix.Utilities;
using Prisarix.Utility;

namespace Prisarix.Import.TextParse
{
    public partial class TextParseListView : Window, IDisposable
    {
        private readonly TextParseListViewModel vm;

        private bool disposedValue;

        public TextParseListView(TextParseListViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;

            this.Tag = vm.Model.DialogService.WindowGuid;
            this.DataContext = vm;
            // The window stays hidden until Window_Loaded has placed and sized it, so it is never
            // seen at its initial position.
            this.Visibility = Visibility.Collapsed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            this.Visibility = Visibility.Visible;
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            this.Dispose();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            vm.Closing();
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void TextParseSettingList_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any failure while adjusting the grid's scroll viewer is shown in an error dialog
                // instead of escaping the Loaded event.
                GridUtils.FlexGridScrollViwerModified(sender);
            }
            catch (Exception ex)
            {
                vm.Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // This flag makes a second Dispose call do nothing, so the view model is disposed only
            // once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    vm.Dispose();
                    this.DataContext = null;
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
