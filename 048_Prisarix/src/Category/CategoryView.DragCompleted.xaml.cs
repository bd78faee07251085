/*
 * Handles the end of a selection drag in the category grid. It first clears the rows' slide
 * animations, then moves the neighbouring items across the selected block in _currentItems so that
 * the block shifts by _rowsNumberOffset rows. Afterwards it reselects the moved items, renumbers
 * 順番 from the grid's row order and redraws the grid. It relies on _draggingSelection,
 * _rowsNumberOffset and _currentItems having been set during the drag, and it brackets all of its
 * work with _isDragging.
 */
using C1.WPF.DataGrid;
using Prisarix.CTI;
using VeltaZa;
using Prisarix.Utility;
using Prisarix.ViewModelStore;
using Reactive.Bindings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Management;

namespace Prisarix.Category
{
    /// <summary>
    /// CategoryView.xaml の相互作用ロジック
    /// </summary>
    public partial class CategoryView : Window, INotifyPropertyChanged, IDisposable
    {
        #region Event Methods

        /// <summary>
        /// ドラッグによる選択範囲の移動を実行した際の処理を行います。
        /// </summary>
        private void grid_SelectionDragCompleted(object sender, DataGridSelectionDragEventArgs e)
        {
            // _isDragging stays true for the whole handler and is cleared on every exit, including
            // both early returns.
            _isDragging = true;
            if (_draggingSelection)
            {
                // Each row presenter and header presenter must hold a Storyboard in Tag and a
                // TranslateTransform as RenderTransform. Stopping the storyboard and zeroing Y
                // removes the drag preview offset before the data itself is reordered.
                foreach (DataGridRow r in categoryDataGrid.Viewport.Rows)
                {
                    (((FrameworkElement)r.Presenter).Tag as Storyboard).Stop();
                    (((FrameworkElement)r.Presenter).RenderTransform as TranslateTransform).Y = 0;

                    (((FrameworkElement)r.HeaderPresenter).Tag as Storyboard).Stop();
                    (((FrameworkElement)r.HeaderPresenter).RenderTransform as TranslateTransform).Y = 0;
                }

                _draggingSelection = false;

                // 選択されたアイテムを一時的に格納
                List<object> selectedObjects = new List<object>();
                // The data items are copied out because the selection is cleared and rebuilt
                // further down.
                IEnumerable<object> range = categoryDataGrid.Selection.SelectedRows.Select(r => r.DataItem);
                foreach (var item in range)
                {
                    selectedObjects.Add(item);
                }

                // 現在のリストにおける最小のインデックスを取得
                int minIndex = _currentItems.IndexOf(categoryDataGrid.Rows[categoryDataGrid.Selection.SelectedRows.Min(r => r.Index)].DataItem);
                // 現在のリストにおける最大のインデックスを取得
                int maxIndex = _currentItems.IndexOf(categoryDataGrid.Rows[categoryDataGrid.Selection.SelectedRows.Max(r => r.Index)].DataItem);
                // 選択されている行の個数
                int rowsCount = maxIndex - minIndex + 1;
                // 順番の繰り上げ及び繰り下げを行う個数
                int orderChangeValue = Math.Abs(_rowsNumberOffset);

                int? tmpOrder = null;
                bool direction = true;  // true : Down, false : Up
                // Each pass takes the neighbour just beyond the block and moves it to the other
                // side, so the fixed indices stay valid as the block shifts by one row per pass.
                // For example, with A B C D E, B and C selected (min 1, max 2) and an offset of 2,
                // E moves to index 1 and then D does, giving A D E B C.
                for (int k = 0; k < Math.Abs(_rowsNumberOffset); k++)
                {
                    if (_rowsNumberOffset > 0)
                    {
                        // データにおける下方向への移動
                        if (maxIndex + _rowsNumberOffset > _currentItems.Count - 1)
                        {
                            // A failing bound check fails on the first pass, so nothing has been
                            // reordered yet, although the animations were already reset.
                            _isDragging = false;
                            return;
                        }

                        dynamic tmpItem = _currentItems[maxIndex + _rowsNumberOffset];
                        tmpOrder = tmpOrder ?? tmpItem.順番;
                        // rowsCount is the span maxIndex - minIndex + 1. It equals the number of
                        // selected rows only when the selection is contiguous.
                        tmpItem.順番 -= rowsCount;
                        _currentItems.Remove(tmpItem);
                        _currentItems.Insert(minIndex, tmpItem);
                    }
                    else
                    {
                        // データにおける上方向への移動
                        if (minIndex + _rowsNumberOffset < 0)
                        {
                            _isDragging = false;
                            return;
                        }

                        // direction is changed only here, so a zero offset leaves it true, and the
                        // selected items then shift by zero.
                        direction = false;

                        dynamic tmpItem = _currentItems[minIndex + _rowsNumberOffset];
                        tmpItem.順番 += rowsCount;
                        _currentItems.Remove(tmpItem);
                        _currentItems.Insert(maxIndex, tmpItem);
                    }
                }

                // The selected items shift by the full offset, while each neighbour they passed
                // shifted by rowsCount.
                foreach (dynamic item in selectedObjects)
                {
                    if (direction)
                    {
                        item.順番 += orderChangeValue;
                    }
                    else
                    {
                        item.順番 -= orderChangeValue;
                    }
                }

                // BeginUpdate and EndUpdate batch the reselection, and each item is re-added as a
                // one-row range looked up by its data item.
                categoryDataGrid.Selection.BeginUpdate();
                categoryDataGrid.Selection.Clear();
                foreach (var item in selectedObjects)
                {
                    DataGridRow row = categoryDataGrid.Rows[item];
                    categoryDataGrid.Selection.Add(row, row);
                }
                categoryDataGrid.Selection.EndUpdate();

                // The final 順番 values come from numbering upward from 1 in displayed row order,
                // skipping rows that have no data item.
                int cnt = 1;
                foreach (DataGridRow row in categoryDataGrid.Rows)
                {
                    object tmpItem = row.DataItem;
                    if (tmpItem != null)
                    {
                        ((dynamic)tmpItem).順番 = cnt;

                        cnt++;
                    }
                }

                // データグリッドの再描画
                categoryDataGrid.Refresh(false, true, true, true, true);
            }

            _isDragging = false;
        }
        #endregion
    }
}
