// Stand-in for C1.WPF.Grid's GridSortIconPosition (where a column header shows its sort icon), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridSortIconPosition
    {
        Inline,
        Left,
        Right
    }
}
