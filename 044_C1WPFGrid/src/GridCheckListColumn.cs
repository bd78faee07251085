using System.Collections.Generic;
using System.Linq;
#if WPF
using System.Windows;
#endif

namespace C1.WPF.Grid
{
    internal class GridCheckListColumn : GridCheckBoxColumn
    {
        /// <inheritdoc/>
        public override object GetCellValue(GridCellType cellType, GridRow row)
        {
            if (cellType == GridCellType.Cell ||
                cellType == GridCellType.RowHeader)
            {
                return Grid.GetSelectedTimes(row.Index, -1) > 0;
            }
            // select all cell
            return GetSelectAllValue();
        }

        private bool? GetSelectAllValue()
        {
            // selection is empty, no cells are checked but we want to keep the selectAll checkbox unchecked.
            if (Grid.SelectedRanges == null)
            {
                return false;
            }

            List<GridCellRange> selectedCells = new List<GridCellRange>() { Grid.Cells.DisplayRange };

            foreach (var range in Grid.SelectedRanges)
            {
                foreach (var cell in selectedCells.ToArray())
                {
                    selectedCells.Remove(cell);
                    selectedCells.AddRange(cell.RemoveRows(range.Row, range.RowsCount));
                }
            }

            if (selectedCells.Count > 0)
                return null;
            return true;
        }

        /// <inheritdoc/>
        protected override void OnCellChecked(GridCellCheckedEventArgs e)
        {
            if (e.CellType == GridCellType.Cell || e.CellType == GridCellType.RowHeader)
            {
                List<GridCellRange> r = Grid.SelectedRanges?.ToList() ?? new List<GridCellRange>();
                var range = r.FirstOrDefault(r => r.Contains(e.CellRange));

                if (range != null)
                {
                    r.Remove(range);
                    var split = range.RemoveRows(e.CellRange.Row, 1);
                    r.AddRange(split);
                }
                else
                {
                    r.Add(e.CellRange);
                }
                Grid.Select(r, false, false);
            }
            else
            {
                if (GetSelectAllValue() == true)
                    Grid.UnselectAll();
                else
                    Grid.SelectAll();
            }
            e.Cancel = true;

        }

        /// <inheritdoc/>
        protected internal override bool AllowEditing(GridRow row)
        {
            return false;
        }
    }
}
