/*
 * Cell factory that paints data cells as selected from a boolean data property when the check-list
 * behavior has a SelectionBinding, instead of from the grid's own selection. Cells in the cursor
 * range get the cursor style and other checked cells get the selection style.
 */
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    internal class CheckListCellFactory : GridLinkedCellFactory
    {
        CheckListBehavior _behavior;

        public CheckListCellFactory(CheckListBehavior behavior)
        {
            _behavior = behavior;
            AllowCustomCells = true;
        }

        /// <inheritdoc/>
        protected internal override void ApplySelectionState(GridCellType cellType, GridCellRange range, GridCellView cell)
        {
            base.ApplySelectionState(cellType, range, cell);

            if (cellType == GridCellType.Cell &&
            !string.IsNullOrWhiteSpace(_behavior.SelectionBinding))
            {
                var row = Grid.Rows[range.Row];
                // The column is looked up using the binding string as its key. A null or
                // non-boolean value counts as unchecked.
                bool isSelected = (Grid.Columns[_behavior.SelectionBinding].GetCellValue(GridCellType.Cell, row) as bool?) ?? false;
                cell.SelectedTimes = isSelected ? 1 : 0;
                if (isSelected)
                {
                    bool isInCursorRange = range.Intersects(Grid.CursorRange);
                    Style style = new Style(typeof(GridCellView));
                    style.Merge(cell.Style);
                    if (isInCursorRange)
                    {
                        style.Merge(Grid.ActualCursorStyle);
                    }
                    else
                    {
                        style.Merge(Grid.ActualSelectionStyle);
                    }

                    cell.SetStyle(style);
                }
            }
        }
    }
}
