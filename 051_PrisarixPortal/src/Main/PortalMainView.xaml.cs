/*
 * Code-behind for the settings window. It binds the injected view model as DataContext and stores
 * the dialog service's WindowGuid in Tag. The buttons commit pending edits before saving or close
 * the window. The closing and closed events forward to the view model, and after the window closes
 * the view model is disposed.
 */
using Prisarix.Core.Service;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prisarix.Portal.Main
{
    public partial class PortalMainView : Window
    {
        private readonly PortalMainViewModel vm;
        public PortalMainView(PortalMainViewModel viewModel)
        {
            InitializeComponent();
        
            vm = viewModel;

            this.Tag = vm.Model.DialogService.WindowGuid;
            this.DataContext = vm;
            NavigationListBox.SelectedIndex = 0;
        }

        private void ButtonSave_Click(object sender, RoutedEventArgs e)
        {
            MoveFocus(new TraversalRequest(FocusNavigationDirection.Next)); // フォーカスを移動してバインドを更新させる
            Keyboard.ClearFocus();
            vm.Save();
        }
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        //フォーム終了時の処理
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            vm.Closing();
        }
        private void Window_Closed(object sender, System.EventArgs e)
        {
            vm.Dispose();
            // Cleared after disposal so the bindings let go of the view model and its commands.
            this.DataContext = null;
        }
    }
}
