/*
 * Code-behind for a search-condition window. It creates its own ConditionMainViewModel as
 * DataContext and forwards window events to it. The window starts collapsed, is placed against its
 * screen's working area and made visible once loaded, and calls Start after rendering. A search
 * key press clears focus before ExecuteSearch, and closing calls OnWindowClosing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Prisarix.AddressSplitter;
using Prisarix.Utility;
using System.Linq;
using System.Windows.Forms;

namespace Prisarix.Search {
    /// <summary>
    /// ConditionMainView.xaml の相互作用ロジック
    /// </summary>
    public partial class ConditionMainView : Window {
        public ConditionMainView() {
            this.InitializeComponent();
            ConditionMainViewModel viewmodel= new ConditionMainViewModel();
            DataContext = viewmodel;
            // An existing callback is kept; otherwise invoking CloseAction closes this window.
            if (viewmodel.CloseAction == null) {
                viewmodel.CloseAction = new Action(() => { Close(); });
            }

            // Stays hidden until Window_Loaded has positioned and sized it.
            this.Visibility = Visibility.Collapsed;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void Window_ContentRendered(object sender, EventArgs e) {
            var viewModel = (ConditionMainViewModel)DataContext;
            viewModel.Start();
        }
        
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        }

        private void ExecuteSearchKey_Down(object sender, RoutedEventArgs e) {
            // Clearing focus first makes a focused TextBox push its LostFocus-bound Text value
            // before ExecuteSearch reads it.
            this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            Keyboard.ClearFocus();

            var viewModel = (ConditionMainViewModel)DataContext;
            viewModel.ExecuteSearch();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            var viewModel = (ConditionMainViewModel)DataContext;
            viewModel.OnWindowClosing();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Manual placement keeps the centred startup position from overriding the location set
            // next.
            this.WindowStartupLocation = WindowStartupLocation.Manual;
            Screen WindowScreen = this.GetScreenOfWindow();
            this.SetWindowLocationAndSizeOnLoopCount(WindowScreen.WorkingArea, double.NaN, double.NaN);
            this.Visibility = Visibility.Visible;
        }
    }
}
