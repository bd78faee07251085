// Stand-in for C1.WPF.Grid's GridNewRowPosition (where FlexGrid shows the row that adds an item), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridNewRowPosition
    {
        None,
        Top,
        Bottom
    }
}
