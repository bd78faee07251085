// Stand-in for C1.WPF.Grid's GridSelectionMode (how the grid selects), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridSelectionMode
    {
        None,
        Cell,
        CellRange,
        Column,
        ColumnRange,
        Row,
        RowRange,
        MultiRange,
        ListBox,
        MultiColumns
    }
}
