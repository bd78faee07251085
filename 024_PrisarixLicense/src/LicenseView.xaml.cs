/*
 * Code-behind for the license window. It takes a LicenseViewModel, sets it as DataContext, and
 * stores the model dialog service's WindowGuid in Tag. Dropped files go to the view model's
 * SaveLicense. Closing forwards to the view model, and Closed disposes it. Exceptions in the drag
 * handlers are shown in an error dialog owned by this window.
 */
using Prisarix.Utilities;
using Prisarix.Validation;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.License
{
    /// <summary>
    /// LicenseView.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseView : Window
    {
        private readonly LicenseViewModel vm;

        public LicenseView(LicenseViewModel viewModel)
        {
            InitializeComponent();

            vm = viewModel;

            this.Tag = vm.Model.DialogService.WindowGuid;

            //ViewModelのフィールドをセット
            this.DataContext = vm;
        }

        #region Window、コントロールメソッド

        private void Grid_DragOver(object sender, DragEventArgs e)
        {
            try
            {
                // Only file drops are accepted; anything else shows the no-drop cursor. Handled
                // stops further processing of the event.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    e.Effects = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll;
                }
                else
                {
                    e.Effects = DragDropEffects.None;
                }

                e.Handled = true;
            }
            catch (Exception ex)
            {

                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString(), this);
            }
        }

        private void Grid_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var filePaths = (string[])e.Data.GetData(DataFormats.FileDrop);
                    // Only the first dropped file is used; the view model checks its name before
                    // anything is saved.
                    var fullFilePath = filePaths[0];
                    var filename = System.IO.Path.GetFileName(fullFilePath);

                    vm.SaveLicense(fullFilePath);
                }
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString(), this);
            }
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Forwards to the model's Closing through the view model; the close is not cancelled
            // here.
            vm.Closing();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Disposes every subscription of the view model before DataContext is cleared, so no
            // command can run after the window has closed.
            vm.Dispose();

            //MemoryLeak低減のため、DataContextをクリア
            this.DataContext = null;
        }
        #endregion
    }
}
