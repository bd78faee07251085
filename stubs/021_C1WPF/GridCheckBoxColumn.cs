// Stand-in for C1.WPF.Grid's GridCheckBoxColumn and GridCellCheckedEventArgs, which no file of
// the grid parts holds: a column of check boxes whose checks are reported (CellChecked) before the
// grid takes the new value; a handler that sets Cancel keeps the grid from taking it, as
// CheckListBehavior and GridCheckListColumn do to use the checks for the selection.
using System;
using System.ComponentModel;
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridCellCheckedEventArgs : CancelEventArgs
    {
        public GridCellCheckedEventArgs(GridCellType cellType, GridCellRange cellRange, bool? isChecked)
        {
            CellType = cellType;
            CellRange = cellRange;
            IsChecked = isChecked;
        }

        public GridCellType CellType { get; }

        public GridCellRange CellRange { get; }

        public bool? IsChecked { get; }
    }

    public class GridCheckBoxColumn : GridColumn
    {
        /// <summary>
        /// Occurs when a check box of the column is checked or unchecked.
        /// </summary>
        public event EventHandler<GridCellCheckedEventArgs> CellChecked;

        protected virtual void OnCellChecked(GridCellCheckedEventArgs e)
        {
            CellChecked?.Invoke(this, e);
        }

        /// <summary>
        /// The check box of the edited cell reports its check first; the value is taken only when
        /// no handler cancels.
        /// </summary>
        protected internal override void OnEditEnded(GridCellRange range, GridRow row, FrameworkElement editor, bool editCancelled)
        {
            if (!editCancelled && editor is C1CheckBox checkBox)
            {
                var e = new GridCellCheckedEventArgs(GridCellType.Cell, range, checkBox.IsChecked);
                OnCellChecked(e);
                if (e.Cancel)
                {
                    base.OnEditEnded(range, row, editor, true);
                    return;
                }
            }
            base.OnEditEnded(range, row, editor, editCancelled);
        }
    }
}
