// Stand-in for C1.WPF.DataGrid.4.6.2 (old-generation C1DataGrid): the grid, its rows, row
// presenters and cell events that Prisarix.CTI's views name. A plain items control: it lists its
// items and keeps the current row and selection that the views set; it draws no grid.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.DataGrid")]

namespace C1.WPF.DataGrid
{
    public class C1DataGrid : ItemsControl
    {
        public Style RowStyle { get; set; }
        public DataGridRow CurrentRow { get; set; }
        public object SelectedItem { get; set; }
        public int SelectedIndex { get; set; } = -1;

        public event EventHandler<DataGridCellEventArgs> LoadedCellPresenter;
        public event EventHandler<DataGridCellEventArgs> UnloadedCellPresenter;
    }

    public class DataGridRow
    {
        public object DataItem { get; set; }
        public int Index { get; set; }
    }

    public class DataGridRowPresenter : Control
    {
        public DataGridRow Row { get; set; }
    }

    public class DataGridCellPresenter : Control
    {
    }

    public class DataGridCell
    {
        public DataGridRow Row { get; set; }
        public DataGridCellPresenter Presenter { get; set; }
    }

    public class DataGridCellEventArgs : EventArgs
    {
        public DataGridCell Cell { get; set; }
    }
}
