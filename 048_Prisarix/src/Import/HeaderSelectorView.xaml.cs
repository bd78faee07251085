/*
 * Hosts a HeaderSelectorViewModel as the window's DataContext, gives it a close action so the view
 * model can close the window, and forwards each activation to it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Import
{
    /// <summary>
    /// HeaderSelectorView.xaml の相互作用ロジック
    /// </summary>
    public partial class HeaderSelectorView : Window
    {
        HeaderSelectorViewModel vm = new HeaderSelectorViewModel();
        public HeaderSelectorView()
        {
            InitializeComponent();

            this.DataContext = vm;

            if (vm.CloseAction == null)
                vm.CloseAction = new Action(() => { this.Close(); });
        }
        private void Window_Activated(object sender, EventArgs e)
        {
            vm.WindowActivated();
        }
    }
}
