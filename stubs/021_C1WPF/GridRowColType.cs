// Stand-in for C1.WPF.Grid's GridRowColType (the kinds of row and column of a FlexGrid), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridRowColType
    {
        Cell,
        Header,
        Footer,
        RowHeader
    }
}
