// Stand-in for C1.WPF.Grid's GridTreeIndentMode (which cells of a FlexGrid tree are indented), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridTreeIndentMode
    {
        Default,
        ToggleCells,
        AllCells
    }
}
