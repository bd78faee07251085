/*
 * Code-behind for a control that lists incoming calls in a C1 DataGrid. The constructor sets its
 * view model as DataContext, and ExeDispose clears it. A right-click on a row makes that row
 * current and selected. As cell presenters load, text is grayed for calls flagged as nuisance, and
 * unloading sets it back to black.
 */
using Prisarix.CTI.Models;
using C1.WPF.DataGrid;
using System;
using Prisarix.CTI.ViewModels;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Prisarix.CTI.Views
{
    /// <summary>
    /// IncomingView.xaml の相互作用ロジック
    /// </summary>
    public partial class IncomingView : UserControl
    {
        public IncomingView()
        {
            InitializeComponent();
        }

        public IncomingView(IncomingViewModel viewModel) : this()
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
            this.IncomingDataGrid.CurrentRow = (sender as DataGridRowPresenter).Row;
            this.IncomingDataGrid.SelectedItem = (sender as DataGridRowPresenter).Row.DataItem;
            this.IncomingDataGrid.SelectedIndex = (sender as DataGridRowPresenter).Row.Index;
        }

        private void IncomingDataGrid_LoadedCellPresenter(object sender, DataGridCellEventArgs e)
        {
            // The row's DataItem is cast to IncomingCall, and non-nuisance calls leave the brush
            // untouched, which is why unloading resets it to black.
            if (((IncomingCall)e.Cell.Row.DataItem).IsNuisanceCall)
            {
                ((Control)e.Cell.Presenter).Foreground = new SolidColorBrush(Colors.Gray);
            }
        }

        private void IncomingDataGrid_UnloadedCellPresenter(object sender, DataGridCellEventArgs e)
        {
            ((Control)e.Cell.Presenter).Foreground = new SolidColorBrush(Colors.Black);
        }
    }
}
