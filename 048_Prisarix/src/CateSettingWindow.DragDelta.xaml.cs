/*
 * Animates selected rows of the category grid during a selection drag so that they follow the
 * pointer in whole-row steps. It measures the vertical drag distance from _draggingStartPoint,
 * counts how many fully passed rows lie beyond the selection, and slides the selection by their
 * height. It slides those passed rows the opposite way by the selection's height to open space.
 * The count is kept in _rowsNumberOffset, and each row presenter's Tag must hold a Storyboard
 * whose first child is a DoubleAnimation.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Prisarix
{
    /// <summary>
    /// CateSettingWindow.xaml 的互動邏輯
    /// </summary>
    public partial class CateSettingWindow : Window
    {
        private void grid_SelectionDragDelta(object sender, C1.WPF.DataGrid.DataGridSelectionDragEventArgs e)
        {
            if (_draggingSelection)
            {
                Point dragEndPoint = e.GetPosition(null);
                // A positive deltaY means a downward drag, so rows below the selection are
                // scanned; otherwise k becomes -1 and rows above are scanned toward index 0.
                double deltaY = dragEndPoint.Y - _draggingStartPoint.Y;
                double scrollDelta = 0;
                int startRowsIndex, endRowsIndex, k = 1;
                if (deltaY > 0)
                {
                    startRowsIndex = categoryDataGrid.Selection.SelectedRows.Max(r => r.Index) + 1;
                    endRowsIndex = categoryDataGrid.Rows.Count - 1;
                }
                else
                {
                    startRowsIndex = categoryDataGrid.Selection.SelectedRows.Min(r => r.Index) - 1;
                    endRowsIndex = 0;
                    k = -1;
                }
                _rowsNumberOffset = 0;
                // Only whole rows count. With 30-high rows and deltaY 70, two rows pass
                // (scrollDelta 60, offset 2) and the remaining 10 stops the loop. An upward drag
                // works the same way with negated heights.
                for (int i = startRowsIndex; k > 0 ? i <= endRowsIndex : i >= endRowsIndex; i += k)
                {
                    double deltaHeight = categoryDataGrid.Rows[i].ActualHeight * k;
                    if (k > 0 ? deltaHeight >= deltaY : deltaHeight <= deltaY)
                        break;
                    scrollDelta += deltaHeight;
                    deltaY -= deltaHeight;
                    _rowsNumberOffset += k;
                }

                double selectionHeight = 0;
                foreach (C1.WPF.DataGrid.DataGridRow r in categoryDataGrid.Selection.SelectedRows)
                {
                    selectionHeight += r.ActualHeight;
                }

                foreach (C1.WPF.DataGrid.DataGridRow r in categoryDataGrid.Viewport.Rows)
                {
                    double targetOffset = 0;
                    if (categoryDataGrid.Selection.SelectedRows.Contains(r))
                    {
                        targetOffset = scrollDelta;
                        // A higher Z index draws the dragged rows over the rows they slide past.
                        Panel.SetZIndex(r.Presenter, 1);
                        Panel.SetZIndex(r.HeaderPresenter, 1);
                    }
                    else
                    {
                        // These are the rows the selection has passed over, from startRowsIndex
                        // through _rowsNumberOffset rows in the drag direction.
                        if (k > 0 ? r.Index >= startRowsIndex && r.Index < startRowsIndex + _rowsNumberOffset : r.Index <= startRowsIndex && r.Index > startRowsIndex + _rowsNumberOffset)
                        {
                            targetOffset = -selectionHeight * k;
                        }
                        Panel.SetZIndex(r.Presenter, 0);
                        Panel.SetZIndex(r.HeaderPresenter, 0);
                    }


                    Storyboard presenterStoryboard = r.Presenter.Tag as Storyboard;
                    DoubleAnimation animationY = presenterStoryboard.Children[0] as DoubleAnimation;
                    // Restarting only when the target changes keeps repeated drag events from
                    // restarting an animation that is already running.
                    if (animationY.To != targetOffset)
                    {
                        animationY.To = targetOffset;
                        presenterStoryboard.Begin();
                    }

                    Storyboard headerStoryboard = r.HeaderPresenter.Tag as Storyboard;
                    DoubleAnimation headerAnimationY = headerStoryboard.Children[0] as DoubleAnimation;
                    if (headerAnimationY.To != targetOffset)
                    {
                        headerAnimationY.To = targetOffset;
                        headerStoryboard.Begin();
                    }
                }
            }
        }
    }
}
