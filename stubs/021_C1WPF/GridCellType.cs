// Stand-in for C1.WPF.Grid's GridCellType (the bands of cells of a FlexGrid), which no file of the grid parts holds;
// the members are those that the grid and the application use; TopHeader, BottomHeader, TopLeftHeader and
// BottomLeftHeader are the names GridAdapter gives the column header, column footer and corner bands.

namespace C1.WPF.Grid
{
    public enum GridCellType
    {
        Cell,
        ColumnHeader,
        RowHeader,
        TopLeft,
        ColumnFooter,
        BottomLeft,
        TopHeader = ColumnHeader,
        BottomHeader = ColumnFooter,
        TopLeftHeader = TopLeft,
        BottomLeftHeader = BottomLeft
    }
}
