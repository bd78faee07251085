// Stand-in for C1.WPF.Grid's GridMouseOverMode (what FlexGrid marks under the mouse), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridMouseOverMode
    {
        None,
        Cell,
        Row,
        Column,
        Selection
    }
}
