/*
 * Code-behind for the detail-action bar. It binds the given view model as DataContext and hides
 * the parent button when the record has neither parent id. On click it opens the text-copy and
 * other-menu popups, showing any exception from them with its full text. Disposing disposes the
 * view model and detaches it.
 */
using Prisarix.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TextBox = System.Windows.Controls.TextBox;

namespace Prisarix.SubWindow
{
    public partial class DetailActionView : UserControl, IDisposable
    {
        private readonly DetailActionViewModel vm;

        public DetailActionView(DetailActionViewModel viewModel)
        {
            InitializeComponent();

            vm = viewModel;

            // Checked before DataContext is set, so the view is never bound to a record without
            // InfoAZ.
            if (vm.Model.CombinationMain.InfoAZ is null) throw new Exception("DetailActionViewでnullでした。");

            DataContext = vm;

            // The button is collapsed only when both BaseManyId and BaseOneId are null; either one
            // keeps it visible.
            if (vm.Model.CombinationMain.InfoAZ.BaseManyId is null)
            {
                if (vm.Model.CombinationMain.InfoAZ.BaseOneId is null)
                {
                    ShowParentButton.Visibility = Visibility.Collapsed;
                }
            }

        }

        private void TextCopyButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When text copy is disabled in the table settings, the click does nothing.
                if (vm.Model.CombinationMain.Table.Ex.TextCopySetting.IsEnabledTextCopy == false) return;
                // The view model catches its own errors, so the popup still opens after a failed
                // evaluation.
                vm.ShowTextCopy();
                TextCopyPopup.IsOpen = true;
            }
            catch (Exception ex)
            {
                Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
            }
        }

        private void OtherMenuButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                OtherMenuPopup.IsOpen = true;
            }
            catch (Exception ex)
            {
                Utilities.MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString());
            }
        }

        #region IDisposable Support

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (disposedValue == false)
            {
                if (disposing)
                {
                    vm.Dispose();
                    // Cleared after the view model is disposed, so bindings stop reading from it.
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

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(this);
        }
    }
}
