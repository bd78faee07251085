/*
 * Code-behind for the text parse window. It creates a TextParseViewModel as its DataContext, gives
 * the view model a way to close the window, keeps the window collapsed until loading has placed it
 * on its screen, and forwards closing to the view model.
 */
using Prisarix.Utility;
using MaterialDesignThemes.Wpf;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Import
{
    /// <summary>
    /// TextParseView.xaml の相互作用ロジック
    /// </summary>
    public partial class TextParseView : Window
    {
        public TextParseView()
        {
            InitializeComponent();

            var viewModel = new TextParseViewModel();
            DataContext = viewModel;
            // Lets the view model close this window without referencing it. An action the view
            // model already has is kept.
            if (viewModel.CloseAction == null)
            {
                viewModel.CloseAction = () => this.Close();
            }
            Visibility = Visibility.Collapsed;

            // ウィンドウ位置
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            (this.DataContext as TextParseViewModel).OnWindowClosing();
        }

        private void Sample2_DialogHost_OnDialogClosing(object sender, DialogClosingEventArgs eventArgs)
        {
            Console.WriteLine("SAMPLE 2: Closing dialog with parameter: " + (eventArgs.Parameter ?? ""));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Switched to Manual so the position set by SetWindowLocationAndSizeOnLoopCount is
            // used instead of centering.
            WindowStartupLocation = WindowStartupLocation.Manual;
            System.Windows.Forms.Screen screen = WindowsUtils.GetScreenOfWindow(this);
            WindowsUtils.SetWindowLocationAndSizeOnLoopCount(this, screen.WorkingArea);
            // ウィンドウの表示
            Visibility = Visibility.Visible;
        }
    }
}
