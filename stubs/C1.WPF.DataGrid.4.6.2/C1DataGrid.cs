// Stand-in for C1.WPF.DataGrid.4.6.2 (old-generation C1DataGrid): the grid, its rows, row
// presenters and cell events that Prisarix.CTI's views name. Built on WPF's DataGrid: it generates
// a column per property of its items, selects rows, and shows them read-only (the CTI's lists are
// changed through their commands); its rows are DataGridRowPresenters (so a RowStyle for them
// applies), and it raises LoadedCellPresenter/UnloadedCellPresenter as its cells load and unload.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.DataGrid")]

namespace C1.WPF.DataGrid
{
    public class C1DataGrid : System.Windows.Controls.DataGrid
    {
        public C1DataGrid()
        {
            IsReadOnly = true;
            // a row view keeps its item while it is shown (WPF's grid would hand a recycled one
            // another item, with no Unloaded/Loaded of its cells)
            VirtualizingPanel.SetVirtualizationMode(this, VirtualizationMode.Standard);
            // WPF raises Loaded/Unloaded only on elements that have a handler of their own (a class
            // handler is not one): the cells get theirs from this style's event setters
            CellStyle = new Style(typeof(System.Windows.Controls.DataGridCell))
            {
                Setters =
                {
                    new EventSetter(LoadedEvent, new RoutedEventHandler((sender, e) => RaiseCellEvent((System.Windows.Controls.DataGridCell)sender, true))),
                    new EventSetter(UnloadedEvent, new RoutedEventHandler((sender, e) => RaiseCellEvent((System.Windows.Controls.DataGridCell)sender, false))),
                },
            };
        }

        public DataGridRow CurrentRow
        {
            get => CurrentItem == null ? null : new DataGridRow { DataItem = CurrentItem, Index = Items.IndexOf(CurrentItem) };
            set => CurrentItem = value?.DataItem;
        }

        public event EventHandler<DataGridCellEventArgs> LoadedCellPresenter;
        public event EventHandler<DataGridCellEventArgs> UnloadedCellPresenter;

        protected override DependencyObject GetContainerForItemOverride() => new DataGridRowPresenter();

        private static void RaiseCellEvent(System.Windows.Controls.DataGridCell cell, bool loaded)
        {
            var row = System.Windows.Controls.DataGridRow.GetRowContainingElement(cell) as DataGridRowPresenter;
            if (row == null || ItemsControlFromItemContainer(row) is not C1DataGrid grid) return;
            var e = new DataGridCellEventArgs { Cell = new DataGridCell { Row = row.Row, Presenter = cell } };
            (loaded ? grid.LoadedCellPresenter : grid.UnloadedCellPresenter)?.Invoke(grid, e);
        }
    }

    public class DataGridRow
    {
        public object DataItem { get; set; }
        public int Index { get; set; }
    }

    public class DataGridRowPresenter : System.Windows.Controls.DataGridRow
    {
        public DataGridRow Row => new DataGridRow { DataItem = Item, Index = GetIndex() };
    }

    public class DataGridCell
    {
        public DataGridRow Row { get; set; }
        public Control Presenter { get; set; }
    }

    public class DataGridCellEventArgs : EventArgs
    {
        public DataGridCell Cell { get; set; }
    }
}
