// Stand-in for C1.WPF.Grid's GridTreeLine (the pieces of tree line drawn in a cell's indent), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridTreeLine
    {
        None,
        Default,
        Vertical,
        HalfVertical,
        Horizontal,
        HalfHorizontal,
        NorthEastElbow,
        WeastSouthElbow,
        Tee,
        End,
        EndElbow,
        EndR1C1,
        MinusR0C1
    }
}
