/*
 * Handles the end of a row drag in the category grid. It stops the slide animations on each row
 * and row header, then moves the dragged block of items in _currentItems by _rowsNumberOffset
 * positions. It then reselects the moved items, renumbers 順番 for every row in display order and
 * refreshes the grid. _isDragging stays true while this runs and is reset before each return. Data
 * items are used through dynamic, so each one must expose a writable numeric 順番.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using MaterialDesignThemes.Wpf;
using C1.WPF.Excel;
using C1.WPF.DataGrid;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media.Animation;
using C1.WPF.DataGrid.Summaries;

namespace Prisarix
{
    /// <summary>
    /// CateSettingWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CateSettingWindow : Window
    {
        private void grid_SelectionDragCompleted(object sender, DataGridSelectionDragEventArgs e)
        {
            _isDragging = true;
            // Only a drag that began on a selection does any work; otherwise the handler just
            // toggles _isDragging.
            if (_draggingSelection)
            {
                // stop running "slide" storyboards
                foreach (var row in categoryDataGrid.Viewport.Rows)
                {
                    // row layer
                    var sb = row.Presenter.Tag as Storyboard;
                    // Each presenter's Tag is expected to hold its slide Storyboard and its
                    // RenderTransform a TranslateTransform, so a missing one throws here.
                    sb.Stop();

                    // Resetting Y removes the visual offset left by the animation, so rows sit at
                    // their real positions before the data is reordered.
                    var transform = row.Presenter.RenderTransform as TranslateTransform;
                    transform.Y = 0;

                    // row header layer
                    sb = row.HeaderPresenter.Tag as Storyboard;
                    sb.Stop();

                    transform = row.HeaderPresenter.RenderTransform as TranslateTransform;
                    transform.Y = 0;
                }
                _draggingSelection = false;

                // move data items
                var dataItemsToMove = new List<object>();
                // The selected items are copied out first because reordering _currentItems and
                // clearing the selection would otherwise lose track of them.
                foreach (var dataItem in categoryDataGrid.Selection.SelectedRows.Select(r => r.DataItem))
                {
                    dataItemsToMove.Add(dataItem);
                }
                // The block bounds come from the lowest and highest selected grid rows, mapped
                // back to positions in _currentItems.
                var firstDataItemIndex = _currentItems.IndexOf(categoryDataGrid.Rows[categoryDataGrid.Selection.SelectedRows.Min(r => r.Index)].DataItem);
                var lastDataItemIndex = _currentItems.IndexOf(categoryDataGrid.Rows[categoryDataGrid.Selection.SelectedRows.Max(r => r.Index)].DataItem);
                var selectedDataItemsNumber = lastDataItemIndex - firstDataItemIndex + 1;

                // _rowsNumberOffset == 0 is the case mouse down => mouse up (with possibly a horizontal move in between => just ignore this case)
                var rowsNumberOffset = Math.Abs(_rowsNumberOffset);
                int? destinationNumber = null;
                bool dataItemsMovedUp = true;
                // Each pass moves one neighbouring item to the other side of the block. For
                // example, with the block at 2..3 and an offset of +2, the item at 5 and then the
                // item now at 5 (originally 4) are each inserted at index 2, so the block ends up
                // at 4..5.
                for (var rowIndex = 0; rowIndex < Math.Abs(_rowsNumberOffset); rowIndex++)
                {
                    if (_rowsNumberOffset > 0)
                    {
                        // Downward bounds are checked against the last index, matching the
                        // indexer below.
                        if (lastDataItemIndex + _rowsNumberOffset > _currentItems.Count - 1)
                        {
                            // last item cannot be moved down
                            _isDragging = false;
                            return;
                        }

                        // data items are moved down, other data items are moved up
                        dynamic otherDataItem = _currentItems[lastDataItemIndex + _rowsNumberOffset];

                        destinationNumber = destinationNumber ?? otherDataItem.順番;

                        // The neighbour jumps over the whole block, so its order drops by the
                        // block size.
                        otherDataItem.順番 -= selectedDataItemsNumber;

                        _currentItems.Remove(otherDataItem);
                        _currentItems.Insert(firstDataItemIndex, otherDataItem);
                    }
                    else
                    {
                        // Moving up past the first item stops the whole drop, leaving the list
                        // untouched.
                        if (firstDataItemIndex + _rowsNumberOffset < 0)
                        {
                            // first item cannot be moved up
                            _isDragging = false;
                            return;
                        }

                        // For an upward move the selected items' 順番 is later decreased instead of
                        // increased.
                        dataItemsMovedUp = false;

                        // data items are moved up, other data items are moved down
                        dynamic otherDataItem = _currentItems[firstDataItemIndex + _rowsNumberOffset];
                        otherDataItem.順番 += selectedDataItemsNumber;

                        _currentItems.Remove(otherDataItem);
                        _currentItems.Insert(lastDataItemIndex, otherDataItem);
                    }
                }

                // Each dragged item shifts by the number of rows it travelled, in the direction
                // chosen above.
                foreach (dynamic dataItem in dataItemsToMove)
                {
                    if (dataItemsMovedUp)
                    {
                        dataItem.順番 += rowsNumberOffset;
                    }
                    else
                    {
                        dataItem.順番 -= rowsNumberOffset;
                    }
                }

                // update selection
                categoryDataGrid.Selection.BeginUpdate();
                // The selection is rebuilt between BeginUpdate and EndUpdate, so the grid handles
                // it as one change.
                categoryDataGrid.Selection.Clear();
                foreach (var dataItem in dataItemsToMove)
                {
                    // Rows are looked up by data item because their indexes changed during the
                    // move.
                    var row = categoryDataGrid.Rows[dataItem];

                    categoryDataGrid.Selection.Add(row, row);
                }
                categoryDataGrid.Selection.EndUpdate();

                // The final numbering comes from the grid's row order and runs from 1 upward. Rows
                // without a data item are skipped and get no number.
                var curIndex = 1;
                foreach (var it in categoryDataGrid.Rows)
                {
                    var io = it.DataItem;
                    if (io != null)
                    {
                        ((dynamic)io).順番 = curIndex;
                        curIndex++;
                    }
                }
                // The refresh makes the grid show the reordered items and their new 順番 values.
                categoryDataGrid.Refresh(false, true, true, true, true);
            }
            _isDragging = false;
        }
    }
}
