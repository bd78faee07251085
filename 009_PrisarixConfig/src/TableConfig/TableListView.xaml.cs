/*
 * Code-behind for the table list window that binds the view model, supplies its grid refresh
 * callback, centres and sizes the window on its screen before showing it, and pushes grid cell
 * selections into the view model's SelectedTable. Closing lets the model offer to save pending
 * changes, and Closed disposes the view model.
 */
using System;
using System.Windows;
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.Utilities;
using Microsoft.Win32;
using Screen = System.Windows.Forms.Screen;
using Prisarix.InterfaceLibrary;

using Prisarix.Utility;

namespace Prisarix.Config.TableConfig;

public partial class TableListView : IDisposable
{
    private readonly TableListViewModel vm;

    private bool disposedValue;

    public TableListView(TableListViewModel viewModel)
    {
        InitializeComponent();
        vm = viewModel;
        // Tag carries the dialog service's WindowGuid for this window.
        Tag = vm.Model.DialogService.WindowGuid;
        DataContext = vm;
        // The ??= operator keeps any callback the view model already has.
        vm.RefreshGrid ??= RefreshGrid;
        // The window stays collapsed until Loaded has sized and centred it, so it never appears at
        // its initial position.
        Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
        var screen = WindowsUtils.GetScreenOfWindow(this);
        WindowsUtils.SetWindowCenterAndModifySize(this, screen);
        Visibility = Visibility.Visible;
    }

    private void Window_Closed(object sender, EventArgs e)
    {
        Dispose();
    }

    private void Window_Closing(object sender, global::System.ComponentModel.CancelEventArgs e)
    {
        vm.Closing();
    }

    private void ButtonClose_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }

    private void TableListGrid_Loaded(object sender, RoutedEventArgs e)
    {

    }

    private void TableListGrid_SelectionChanged(object sender, C1.WPF.Grid.GridSelectionEventArgs e)
    {
        try
        {
            // Only cell selections are handled; other cell types are ignored.
            if (e.CellType == C1.WPF.Grid.GridCellType.Cell)
            {
                if (e.CellRange == null)
                {
                    // With no range, SelectedTable is set to null and back to the same table so
                    // that change notifications fire even though the selection is unchanged.
                    var tmpTable = vm.SelectedTable.Value;
                    vm.SelectedTable.Value = null;
                    vm.SelectedTable.Value = tmpTable;
                    return;
                }
                // The range's row index picks the grid row, whose DataItem is the bound Table.
                var gridRow = ((C1.WPF.Grid.FlexGrid)sender).Rows[e.CellRange.Row];
                if (gridRow != null)
                {                    
                  vm.SelectedTable.Value = (Prisarix.Core.Entity.Table)gridRow.DataItem;
                }

            }
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString(), this);
        }
    }

    private void RefreshGrid()
    {
        TableListGrid.Refresh();
    }

    private void OtherMenuButton_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            OtherMenuPopup.IsOpen = true;
        }
        catch (Exception ex)
        {
            MessageEx.ShowErrorDialog("エラーが発生しました。", ex.ToString(), this);
        }
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                // Detaches the refresh callback before disposing the view model, and clears
                // DataContext so the bindings release it.
                vm.RefreshGrid = null!;
                vm.Dispose();
                DataContext = null;
            }

            disposedValue = true;
        }
    }

    public void Dispose()
    {
        // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}
