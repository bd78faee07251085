/*
 * Hosts a ListTotalViewModel as its data context. The control is not IDisposable, so ExeDispose
 * must be called explicitly to dispose the view model and clear the list source and data context.
 */
using Prisarix.Core;

using System.Windows.Controls;

namespace Prisarix.InfoGrid
{
    /// <summary>
    /// ListTotalView.xaml の相互作用ロジック
    /// </summary>
    public partial class ListTotalView : UserControl
    {
        private readonly ListTotalViewModel vm;
        public ListTotalView(ListTotalViewModel viewModel)
        {
            this.InitializeComponent();
            this.vm = viewModel;
            this.DataContext = this.vm;
        }

        public void ExeDispose()
        {
            this.vm.Dispose();
            this.TotalItemListView.ItemsSource = null;
            this.DataContext = null;
        }
    }
}
