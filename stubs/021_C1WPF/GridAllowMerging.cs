// Stand-in for C1.WPF.Grid's GridAllowMerging (which cells of a FlexGrid merge), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridAllowMerging
    {
        None,
        Cells,
        ColumnHeaders,
        RowHeaders,
        AllHeaders,
        ColumnFooters,
        All
    }
}
