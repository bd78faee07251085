/*
 * Code-behind for the display-term configuration window, which hands its work to a
 * DisplayTermViewModel. The constructor binds the view model, installs two callbacks that the view
 * model and its model call back into, and keeps the window collapsed until Window_Loaded has
 * positioned it. A property window is built on first use and then reused. Closing goes in two
 * stages: Window_Closing shuts the property window and calls vm.Closing, then Window_Closed calls
 * vm.Closed and disposes this window, which clears both callbacks and disposes the view model.
 */
using Prisarix.Utilities;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using Prisarix.Utility;

namespace Prisarix.Config.DisplayTermConfig
{
    /// <summary>
    /// DisplayTermView.xaml の相互作用ロジック
    /// </summary>
    public partial class DisplayTermView : Window, IDisposable
    {
        /// <summary>
        /// This window owns the view model: Dispose disposes it, and through it the model.
        /// </summary>
        private readonly DisplayTermViewModel vm;

        /// <summary>
        /// Null until ShowPropertyWindow first runs, and set back to null when the window closes.
        /// </summary>
        private Property.PropertyView? propertyView;

        public DisplayTermView(DisplayTermViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;
            // The ??= assignments install this window's callbacks only where none is set, so a
            // callback already present is kept. Dispose sets both back to null, which lets a later
            // window install its own.
            vm.ShowPropertyViewAction ??= () => ShowPropertyView();
            vm.Model.FinishRowEditingAction ??= () => FinishRowEditing();
            // The window is made visible only in Window_Loaded, after it has been centered and
            // sized on its screen.
            Visibility = Visibility.Collapsed;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowCenterAndModifySize(this, screen);
            Visibility = Visibility.Visible;
        }

        private void ShowPropertyWindow()
        {
            // The property window is built once, on a PropertyMain over the same model as this
            // window, and later calls only show it again.
            if (propertyView == null)
            {
                var propertyMain = new Property.PropertyMain(vm.Model);
                var propertyViewModel = new Property.PropertyViewModel(propertyMain);
                propertyView = new Property.PropertyView(propertyViewModel);
            }
            propertyView.Show();
        }

        private void ShowPropertyView()
        {
            try
            {
                ShowPropertyWindow();
            }
            catch (Exception ex)
            {
                // Only the exception message is shown here, while the view model's dialogs show
                // the full ex.ToString().
                vm.Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Focus is moved away before saving. That way a control whose binding updates on
                // lost focus pushes its pending value into the view model before Save reads it.
                ClearFocus();
                vm.Save();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("エラーが発生しました。", ex.Message, this);
            }
        }

        private void ClearFocus()
        {
            // Focus first moves to the next element, then keyboard focus is cleared, so no editor
            // keeps focus.
            _ = MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            Keyboard.ClearFocus();
        }

        private void FinishRowEditing()
        {
            // Ends row editing on both grids. The model reaches this through
            // FinishRowEditingAction.
            TermSourceFlexGrid.FinishRowEditing(false, true);
            DisplayTermFlexGrid.FinishRowEditing(false, true);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // The property window is closed and forgotten first, then the view model's closing
                // step runs.
                propertyView?.CloseWindow();
                propertyView = null;
                vm.Closing();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("ウインドウを閉じようとする際にエラーが発生しました。", ex.Message, this);
            }
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Closed must run before Dispose, because Dispose disposes the view model and the
                // model behind it.
                vm.Closed();
                Dispose();
            }
            catch (Exception ex)
            {
                MessageEx.ShowErrorDialog("ウインドウを閉じる際にエラーが発生しました。", ex.Message, this);
            }
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {

        }

        private void ShowTermPropertyTabItem()
        {
            TermPropertyTabItem.IsSelected = true;
        }

        private void ChangePropertyDataContext()
        {
            var propertyMain = new Property.PropertyMain(vm.Model);
            var propertyViewModel = new Property.PropertyViewModel(propertyMain);
        }

        private void DisplayTermFlexGrid_DragOver(object sender, DragEventArgs e)
        {

        }

        private void DisplayTermFlexGrid_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void ToggleButtonExtraProperty_Click(object sender, RoutedEventArgs e)
        {
            // With no selected term there is nothing to toggle, and the button state is left as it
            // is.
            if (vm.SelectedTerm.Value == null)
            {
                return;            
            }

            /// 削除がキャンセルされたか
            var isCanceled = false;
            // When the term already has an Ex value, the user must confirm that every extended
            // property is deleted. Choosing anything other than OK cancels.
            if (vm.SelectedTerm.Value.Ex != null)
            {
                /// 表示内容を編集しない場合は前の状態に戻る
                if (MessageEx.ShowQuestionOKCancelCustomCaptionDialog("全ての拡張プロパティが削除されます。削除しますか？", "", "すべて削除する", "キャンセル", this) != MessageBoxResult.OK)
                {
                    isCanceled = true;
                }
            }

            // On confirmation, or when there was nothing to delete, the toggle goes through. On
            // cancel the button is set back to checked.
            if (!isCanceled)
            {
                vm.ToggleExtraProperty();
                return;
            }

            /// キャンセルしたのでToggleButtonの値を戻す
            ((ToggleButton)sender).IsChecked = true;

        }

        private void OtherMenuButton_Click(object sender, RoutedEventArgs e)
        {
            // Opens the secondary menu popup.
            OtherMenuPopup.IsOpen = true;
        }

        #region IDisposable Support

        private bool disposedValue = false;
        /// <summary>
        /// disposedValue makes repeat calls no-ops. Window_Closed calls Dispose, so a later call
        /// does nothing more.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Both callbacks are cleared before the view model is disposed, so neither
                    // object keeps pointing at this window.
                    vm.ShowPropertyViewAction = null;
                    vm.Model.FinishRowEditingAction = null;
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
