/*
 * Code-behind for the totals editor window, which forwards user actions to TotalConfigViewModel
 * and takes care of showing and closing the window. The window is created collapsed and becomes
 * visible only after Loaded has centered and sized it on its screen. The label and text box toggle
 * buttons ask for confirmation before a property is removed, and restore the button state if the
 * user cancels. Closing runs the view model's save prompt, and Closed disposes the window together
 * with its view model.
 */
using C1.WPF.PropertyGrid;
using Prisarix.Config.Utils;
using Prisarix.Utilities;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Prisarix.Utility;

namespace Prisarix.Config.TotalConfig
{
    public partial class TotalConfigView : Window, IDisposable
    {
        #region Member
        private readonly TotalConfigViewModel vm;
        #endregion Member

        #region Constructor
        public TotalConfigView(TotalConfigViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;
            // The dialog service's window GUID is stored in Tag so dialogs can be attached to this
            // window.
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;

            // ??= keeps any action already assigned and installs the grid refresh only when none
            // is set.
            vm.UpdateBindingAction ??= () => UpdateBinding();

            // The window stays hidden until Window_Loaded has positioned it.
            Visibility = Visibility.Collapsed;
        }
        #endregion Constructor

        #region Window
        #region Loaded
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = WindowsUtils.GetScreenOfWindow(this);

            WindowsUtils.SetWindowCenterAndModifySize(this, screen);

            Visibility = Visibility.Visible;
        }
        #endregion Loaded
        #endregion Window

        #region Event

        #region OtherMenu
        private void OtherMenuButton_Click(object sender, RoutedEventArgs e)
        {
            OtherMenuPopup.IsOpen = true;
        }
        #endregion OtherMenu

        #region TotalConfigProperty
        /// <summary>
        /// WPF has already flipped IsChecked by the time Click runs. Confirmation is asked only
        /// when a label property exists, that is, only when the click would remove it.
        /// </summary>
        private void ToggleButtonLabelProperty_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.CurrentTotalEntity.Value == null) { return; }

                bool toggleStatusGoBack = false;
                if (vm.CurrentTotalEntity.Value.UIEx?.LabelProperty != null)
                {
                    var md = vm.Model.DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("ラベルプロパティを削除しますか？", "削除する", "キャンセル");
                    if (md != MessageBoxResult.OK)
                    {
                        toggleStatusGoBack = true;
                    }
                }
                // After a cancel the property still exists, so IsChecked is set back to true to
                // match the data.
                if (toggleStatusGoBack)
                {
                    ((ToggleButton)sender).IsChecked = !(vm.CurrentTotalEntity.Value.UIEx.LabelProperty == null);
                }
                else
                {
                    vm.ToggleCreateRemoveProperty("LabelProperty");
                }
            }
            catch (Exception ex)
            {
                vm.Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        /// <summary>
        /// Same flow as the label toggle, applied to TextBoxProperty.
        /// </summary>
        private void ToggleButtonTextBoxProperty_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (vm.CurrentTotalEntity.Value == null) { return; }

                bool toggleStatusGoBack = false;
                if (vm.CurrentTotalEntity.Value.UIEx?.TextBoxProperty != null)
                {
                    var md = vm.Model.DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("テキストボックスプロパティを削除しますか？", "削除する", "キャンセル");
                    if (md != MessageBoxResult.OK)
                    {
                        toggleStatusGoBack = true;
                    }
                }
                if (toggleStatusGoBack)
                {
                    ((ToggleButton)sender).IsChecked = !(vm.CurrentTotalEntity.Value.UIEx.TextBoxProperty == null);
                }
                else
                {
                    vm.ToggleCreateRemoveProperty("TextBoxProperty");
                }
            }
            catch (Exception ex)
            {
                vm.Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        #endregion TotalConfigProperty

        #region UpdateBinding
        /// <summary>
        /// Forces the property grid to read SelectedObject again after the underlying object
        /// changes without a property-changed notification.
        /// </summary>
        private void UpdateBinding()
        {
            PropertyGridTextBox.GetBindingExpression(C1PropertyGrid.SelectedObjectProperty).UpdateTarget();
        }
        #endregion UpdateBinding

        private void C1PropertyGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            PropertyGridUtils.ChangeBrushEditor(e);
        }

        #region ButtonClose
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion ButtonClose
        #endregion Event

        #region closing
        /// <summary>
        /// The save prompt runs here, while the view model and its context are still alive.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            vm.Closing();
        }

        /// <summary>
        /// Disposing here also disposes the view model, so no handler may use vm after the window
        /// has closed.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }
        #endregion closing

        #region Scroll
        private void TotalEntityGrid_Loaded(object sender, RoutedEventArgs e)
        {
            GridUtils.FlexGridScrollViwerModified(sender);
        }
        #endregion Scroll

        #region Dispose
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The refresh action is cleared before the view model is disposed, so nothing
                    // calls back into this closed window.
                    vm.UpdateBindingAction = null;
                    vm.Dispose();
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
        #endregion Dispose
    }
}
