/*
 * Code-behind for a control holding the NuisanceTelDataGrid, with its view model set as
 * DataContext by the constructor and cleared by ExeDispose.
 */
using C1.WPF.DataGrid;
using System;
using Prisarix.CTI.ViewModels;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prisarix.CTI.Views
{
    /// <summary>
    /// NuisanceView.xaml の相互作用ロジック
    /// </summary>
    public partial class NuisanceView : UserControl
    {
        public NuisanceView()
        {
            InitializeComponent();
        }

        public NuisanceView(NuisanceViewModel viewModel) : this()
        {
            DataContext = viewModel;
        }

        /// <summary>
        /// Releases the view model when the main window closes.
        /// </summary>
        public void ExeDispose()
        {
            DataContext = null;
        }

        private void Presenter_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Current row, selected item and selected index are all taken from the clicked row
            // presenter, so a right-click selects the row under the pointer as a left-click would.
            this.NuisanceTelDataGrid.CurrentRow = (sender as DataGridRowPresenter).Row;
            this.NuisanceTelDataGrid.SelectedItem = (sender as DataGridRowPresenter).Row.DataItem;
            this.NuisanceTelDataGrid.SelectedIndex = (sender as DataGridRowPresenter).Row.Index;
        }

    }
}
