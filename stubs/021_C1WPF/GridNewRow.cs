// Stand-in for C1.WPF.Grid's GridNewRow, which no file of the grid parts holds: the row at the top
// or bottom of a FlexGrid where the user adds an item. It edits the item it is given (a new item
// of the data collection while an add is under way) and shows its placeholder text while it has
// none.
using System.Windows;

namespace C1.WPF.Grid
{
    public class GridNewRow : GridRow
    {
        private object _item;

        /// <summary>
        /// The text shown in the row while no item is being added.
        /// </summary>
        public string Placeholder { get; set; }

        public override object DataItem => _item;

        /// <summary>
        /// Sets the item the row edits; null ends the add.
        /// </summary>
        internal void SetDataItem(object dataItem)
        {
            _item = dataItem;
            OnPropertyChanged(nameof(DataItem));
        }

        internal override bool IsDataRow() => false;

        protected internal override string GetCellText(GridCellType cellType, GridColumn column)
        {
            if (cellType == GridCellType.Cell && _item == null)
                return column.Index == 0 ? Placeholder ?? string.Empty : string.Empty;
            return base.GetCellText(cellType, column);
        }

        protected override Style GetCellStyle() => Grid?.ActualNewRowStyle ?? base.GetCellStyle();
    }
}
