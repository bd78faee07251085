// Stand-in for C1.WPF.Grid's GridTreeLinesMode (how the lines of a FlexGrid tree are drawn), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridTreeLinesMode
    {
        Default,
        None,
        Connected
    }
}
