/*
 * Shows a conversion window bound to a new ConvertViewModel, gives the view model a close callback
 * and the window's Closing event, and starts it after the first render.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.DataConvert
{
    /// <summary>
    /// ConvertView.xaml の相互作用ロジック
    /// </summary>
    public partial class ConvertView : Window
    {
        public ConvertView()
        {
            this.InitializeComponent();
            var viewmodel = new ConvertViewModel();
            this.DataContext = viewmodel;

            // Keeps any close callback the view model already has; otherwise the callback closes
            // this window.
            if (viewmodel.CloseAction == null)
            {
                viewmodel.CloseAction = () => { this.Close(); };
            }

            this.Closing += viewmodel.OnWindowClosing;
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            var vm = this.DataContext as ConvertViewModel;
            vm.Start();
        }
    }
}
