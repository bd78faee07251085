/*
 * Code-behind for a WPF window that lists allocation header field rows in a C1 DataGrid, bound to
 * an AllocationViewModel created with the window. Most of the code lets the user drag a block of
 * already selected rows up or down. Drag start flags the move, and each drag delta counts the
 * whole rows passed and animates rows with storyboards that the loaded-row handlers keep in each
 * presenter's Tag. Drag completion then moves the items in the model list, restores the selection
 * and renumbers Order. The window starts collapsed and is only placed and shown once loaded, while
 * the other handlers forward clicks, check changes and closing to the view model.
 */
using C1.WPF.DataGrid;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Prisarix.Import
{
    /// <summary>
    /// AllocationView.xaml の相互作用ロジック
    /// </summary>
    public partial class AllocationView : Window
    {
        /// <summary>
        /// The window's view model; it becomes the DataContext in the constructor and is used by
        /// the remove, reorder, checkbox, stop and closing handlers.
        /// </summary>
        private AllocationViewModel vm = new AllocationViewModel();
        /// <summary>
        /// Position where a drag over selected cells began; DragDelta measures the vertical offset
        /// from it.
        /// </summary>
        private Point _draggingStartPoint;
        /// <summary>
        /// Set when a drag starts on an already selected cell and cleared in DragCompleted; while
        /// it is set, delta and completion run the row-move logic.
        /// </summary>
        private bool _draggingSelection;
        /// <summary>
        /// Signed count of whole rows the selection has passed, written by DragDelta and read by
        /// DragCompleted: positive downward, negative upward.
        /// </summary>
        private int _rowsNumberOffset;

        public AllocationView()
        {
            InitializeComponent();
            this.DataContext = vm;

            // Each action is assigned only while it is still null, so one already set on the view
            // model is kept.
            if(vm.CloseAction == null)
            {
                vm.CloseAction = () => Close();
            }
            if(vm.WindowActivateAction == null)
            {
                vm.WindowActivateAction = () => Activate();
            }

            // Stays hidden until Window_Loaded has placed the window and set it Visible.
            Visibility = Visibility.Collapsed;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void Presenter_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Makes the right-clicked row the current row, the selected item and the selected
            // index, so later commands see that row.
            AllocationHeaderFieldListDataGrid.CurrentRow = (sender as DataGridRowPresenter).Row;

            //20220105---ソートしてた時に右クリックしたら選択行を元に戻さないdgさんへの対応 
            AllocationHeaderFieldListDataGrid.SelectedItem = (sender as DataGridRowPresenter).Row.DataItem;
            AllocationHeaderFieldListDataGrid.SelectedIndex = (sender as DataGridRowPresenter).Row.Index;
        }

        private void IncomingDataGrid_LoadedCellPresenter(object sender, DataGridCellEventArgs e)
        {
            var item = (AllocationHeaderFieldItemViewModel)e.Cell.Row.DataItem;
        }

        private void IncomingDataGrid_UnloadedCellPresenter(object sender, DataGridCellEventArgs e)
        {
            // Sets the foreground back to black as the cell presenter unloads.
            e.Cell.Presenter.Foreground = new SolidColorBrush(Colors.Black);

        }

        private void RemoveRow_Click(object sender, RoutedEventArgs e)
        {

            // Finds the cell that holds the clicked button, so that its row's data item can be
            // passed to RemoveRow.
            DataGridCell cell = AllocationHeaderFieldListDataGrid.GetCellFromFrameworkElement(sender as Button);
            vm.RemoveRow((AllocationHeaderFieldItemViewModel)cell.Row.DataItem);

        }

        private void grid_SelectionDragStarted(object sender, DataGridSelectionDragStartedEventArgs e)
        {
            _draggingStartPoint = e.GetPosition(null);
            var cell = AllocationHeaderFieldListDataGrid.GetCellFromPoint(_draggingStartPoint);
            // Only a drag that begins on a cell already in the selection becomes a row move;
            // cancelling the event keeps the grid from starting a new drag selection there.
            if (cell != null && AllocationHeaderFieldListDataGrid.Selection.SelectedCells.Contains(cell))
            {
                _draggingSelection = true;
                e.Cancel = true;
            }
        }

        private void grid_SelectionDragDelta(object sender, DataGridSelectionDragEventArgs e)
        {
            if (_draggingSelection)
            {
                var position = e.GetPosition(null);
                // Positive when the pointer has moved down, negative when it has moved up.
                var offset = position.Y - _draggingStartPoint.Y;
                double delta = 0;

                int rangeFrom, rangeTo, increment = 1;
                // Downward, the scan runs from the row after the last selected row to the end;
                // upward, it runs from the row before the first selected row to row 0.
                if (offset > 0)
                {
                    rangeFrom = AllocationHeaderFieldListDataGrid.Selection.SelectedRows.Max(r => r.Index) + 1;
                    rangeTo = AllocationHeaderFieldListDataGrid.Rows.Count - 1;
                }
                else
                {
                    rangeFrom = AllocationHeaderFieldListDataGrid.Selection.SelectedRows.Min(r => r.Index) - 1;
                    rangeTo = 0;
                    increment = -1;
                }

                // Counts only rows the pointer has fully passed. With 30-pixel rows and an offset
                // of 70, two rows pass (70 leaves 40, then 10), the third stops the loop, delta is
                // 60 and the count is 2.
                _rowsNumberOffset = 0;
                for (int i = rangeFrom; increment > 0 ? i <= rangeTo : i >= rangeTo; i += increment)
                {
                    // Multiplying by increment gives heights the same sign as offset, so upward an
                    // offset of -70 passes rows of -30 the same way and yields a count of -2.
                    var height = AllocationHeaderFieldListDataGrid.Rows[i].ActualHeight * increment;
                    if (increment > 0 ? height >= offset : height <= offset)
                    {
                        break;
                    }
                    delta += height;
                    offset -= height;
                    _rowsNumberOffset += increment;
                }

                // Total height of the selection; the rows it passes over are shifted the other way
                // by this amount.
                double selectedRowsHeight = 0;
                foreach (var r in AllocationHeaderFieldListDataGrid.Selection.SelectedRows)
                {
                    selectedRowsHeight += r.ActualHeight;
                }

                foreach (var r in AllocationHeaderFieldListDataGrid.Viewport.Rows)
                {
                    double to = 0;
                    if (AllocationHeaderFieldListDataGrid.Selection.SelectedRows.Contains(r))
                    {
                        to = delta;
                        // Z-index 1 draws the selected rows over the rows they slide across.
                        Panel.SetZIndex(r.Presenter, 1);
                        Panel.SetZIndex(r.HeaderPresenter, 1);
                    }
                    else if (increment > 0 ? r.Index >= rangeFrom && r.Index < rangeFrom + _rowsNumberOffset : r.Index <= rangeFrom && r.Index > rangeFrom + _rowsNumberOffset)
                    {
                        // Passed rows slide opposite to the drag by the selection's height,
                        // opening the gap where it will land; two 30-pixel rows moving down shift
                        // each passed row up by 60.
                        to = -selectedRowsHeight * increment;
                        Panel.SetZIndex(r.Presenter, 0);
                        Panel.SetZIndex(r.HeaderPresenter, 0);
                    }
                    else
                    {
                        Panel.SetZIndex(r.Presenter, 0);
                        Panel.SetZIndex(r.HeaderPresenter, 0);
                    }
                    // Tag holds the storyboard built in grid_LoadedRowPresenter, and its first
                    // child is the Y animation; these casts depend on that setup.
                    Storyboard storyboard = (Storyboard)((FrameworkElement)r.Presenter).Tag;
                    DoubleAnimation animation = (DoubleAnimation)storyboard.Children[0];
                    // Restarting only when the target changes keeps a running animation from
                    // restarting on every mouse move.
                    if (animation.To != to)
                    {
                        animation.To = to;
                        storyboard.Begin();
                    }



                    // The header presenter gets the same target as its row, so headers move along
                    // with the cells.
                    Storyboard storyboardHeader = (Storyboard)((FrameworkElement)r.HeaderPresenter).Tag;
                    DoubleAnimation animationHeader = (DoubleAnimation)storyboardHeader.Children[0];
                    if (animationHeader.To != to)
                    {
                        animationHeader.To = to;
                        storyboardHeader.Begin();
                    }
                }
            }
        }

        private void grid_SelectionDragCompleted(object sender, DataGridSelectionDragEventArgs e)
        {
            var items = vm.Model.AllocationHeaderFieldList;
            if (_draggingSelection)
            {
                // Stops every row animation and zeroes its translation so rows are drawn at their
                // real positions before the list changes.
                foreach (var r in AllocationHeaderFieldListDataGrid.Viewport.Rows)
                {
                    ((Storyboard)((FrameworkElement)r.Presenter).Tag).Stop();
                    ((TranslateTransform)r.Presenter.RenderTransform).Y = 0;

                    ((Storyboard)((FrameworkElement)r.HeaderPresenter).Tag).Stop();
                    ((TranslateTransform)r.HeaderPresenter.RenderTransform).Y = 0;
                }
                _draggingSelection = false;

                var rangeItems = new List<AllocationHeaderFieldItemViewModel>();
                // vms is taken from the current selection before Selection.Clear, so the restore
                // loop further down reselects the same items.
                var vms = AllocationHeaderFieldListDataGrid.Selection.SelectedRows.Select(r => r.DataItem).ToList();

                foreach (var v in vms)
                {
                    rangeItems.Add((AllocationHeaderFieldItemViewModel)v);
                }

                // begin and end are the model-list positions of the items in the first and last
                // selected rows.
                var begin = items.IndexOf(((AllocationHeaderFieldItemViewModel)AllocationHeaderFieldListDataGrid.Rows[AllocationHeaderFieldListDataGrid.Selection.SelectedRows.Min(r => r.Index)].DataItem).Model);
                var end = items.IndexOf(((AllocationHeaderFieldItemViewModel)AllocationHeaderFieldListDataGrid.Rows[AllocationHeaderFieldListDataGrid.Selection.SelectedRows.Max(r => r.Index)].DataItem).Model);

                // The span includes any unselected rows between them; begin 1 and end 2 give 2.
                var rangeCount = end - begin + 1;

                // 末尾・先頭行に表示する
                for (int j = 0; j < Math.Abs(_rowsNumberOffset); j++)
                {
                    // The bound checks below do not depend on j, so they either return on the
                    // first pass or never.
                    if (_rowsNumberOffset > 0)
                    {
                        int minus = rangeCount == 1 ? 1 : 0;

                        // Returns when the moved block would run into the fixed bottom rows; a
                        // single-row selection is allowed one position further. A return skips the
                        // selection restore, the renumbering, the refresh and ResetOrder.
                        if ((begin + _rowsNumberOffset) > items.Count - 1 - AllocationHeaderFieldListDataGrid.Rows.BottomRows.Count + minus)
                        {

                            return;
                        }

                        if (AllocationHeaderFieldListDataGrid.Rows.BottomRows.Count > 0)
                        {
                            if ((end + _rowsNumberOffset) >= items.Count)
                            {

                                return;
                            }
                        }




                        // Each pass moves the item just below the range up to begin. With A B C D
                        // E, B and C selected and a count of 2, E and then D move to position 1,
                        // giving A D E B C.
                        var item = items[end + _rowsNumberOffset];
                        items.Remove(item);
                        items.Insert(begin, item);
                    }
                    else
                    {
                        // 一つ下に移動
                        if(begin + _rowsNumberOffset < 0)
                        {
                            return;
                        }

                        // Each pass moves the item just above the range down to end. With A B C D
                        // E, C and D selected and a count of -2, A and then B move to position 3,
                        // giving C D A B E.
                        var item = items[begin + _rowsNumberOffset];
                        items.Remove(item);
                        items.Insert(end, item);
                    }
                }

                // The selection is rebuilt by data item from vms, so the same items end up
                // selected at their new rows; BeginUpdate and EndUpdate batch the changes.
                AllocationHeaderFieldListDataGrid.Selection.BeginUpdate();
                AllocationHeaderFieldListDataGrid.Selection.Clear();
                foreach (var v in vms)
                {
                    if (v != null)
                    {
                        var row = AllocationHeaderFieldListDataGrid.Rows[v];
                        AllocationHeaderFieldListDataGrid.Selection.Add(row, row);
                    }
                }
                AllocationHeaderFieldListDataGrid.Selection.EndUpdate();

                // Renumbers Order from 1 in grid row order, skipping rows without a data item, and
                // writes only values that differ.
                int i = 1;
                foreach (var r in AllocationHeaderFieldListDataGrid.Rows)
                {
                    var item = r.DataItem;
                    if (item != null)
                    {
                        var ahf = (AllocationHeaderFieldItemViewModel)item;
                        if(ahf.Order.Value != i)
                        {
                            ahf.Order.Value = i;
                        }
                        i++;
                    }
                }

                AllocationHeaderFieldListDataGrid.Refresh(false, true, true, true, true);

                vm.ResetOrder();

            }
        }

        private void grid_LoadedRowPresenter(object sender, DataGridRowEventArgs e)
        {

            // Each row presenter gets its own storyboard with one 200 ms animation of
            // TranslateTransform.Y, stored in Tag; DragDelta sets its To and starts it, and
            // DragCompleted stops it.
            var storyboard = new Storyboard();
            var animation = new DoubleAnimation() { Duration = TimeSpan.FromMilliseconds(200) };
            Storyboard.SetTarget(animation, e.Row.Presenter);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
            storyboard.Children.Add(animation);
            ((FrameworkElement)e.Row.Presenter).Tag = storyboard;
            // A new TranslateTransform gives the property path and the casts in the drag handlers
            // their target.
            e.Row.Presenter.RenderTransform = new TranslateTransform();


        }

        private void grid_LoadedRowHeaderPresenter(object sender, DataGridRowEventArgs e)
        {

            // The header presenter gets the same setup, which DragDelta and DragCompleted also
            // read.
            var storyboard = new Storyboard();
            var animation = new DoubleAnimation() { Duration = TimeSpan.FromMilliseconds(200) };
            Storyboard.SetTarget(animation, e.Row.HeaderPresenter);
            Storyboard.SetTargetProperty(animation, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.Y)"));
            storyboard.Children.Add(animation);
            ((FrameworkElement)e.Row.HeaderPresenter).Tag = storyboard;
            e.Row.HeaderPresenter.RenderTransform = new TranslateTransform();


        }

        /// <summary>
        /// ウィンドウを閉じる前の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            vm.OnWindowClosing();
        }

        /// <summary>
        /// 表題行はコードのチェックボックスが変更されたら発火
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Checked and Unchecked both call ToggleHeaderNoChanged, so a change in either
            // direction reaches the view model.
            vm.ToggleHeaderNoChanged();
        }

        /// <summary>
        /// 表題行はコードのチェックボックスが変更されたら発火
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            vm.ToggleHeaderNoChanged();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Only sets the model's IsStoppedImport flag; nothing in this window reads it.
            vm.Model.IsStoppedImport = true;
        }

        private void TextBoxField_GotFocus(object sender, RoutedEventArgs e)
        {
            var textbox = (TextBox)sender;
            // A focused field grows to 400 by 200; LostFocus shrinks it back to 140 by 60.
            textbox.Width = 400;
            textbox.Height = 200;
        }

        private void TextBoxField_LostFocus(object sender, RoutedEventArgs e)
        {
            var textbox = (TextBox)sender;
            textbox.Width = 140;
            textbox.Height = 60;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Switching to Manual lets the location set below take effect instead of the
            // center-screen start.
            this.WindowStartupLocation = WindowStartupLocation.Manual;
            // The window's location and size are set from the working area of the screen it is on.
            var screen = Utility.WindowsUtils.GetScreenOfWindow(this);

            Utility.WindowsUtils.SetWindowLocationAndSizeOnLoopCount(this, screen.WorkingArea);

            // The window becomes visible only after it has been placed.
            Visibility = Visibility.Visible;
        }
    }
}
