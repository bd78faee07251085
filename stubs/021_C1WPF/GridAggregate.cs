// Stand-in for C1.WPF.Grid's GridAggregate (the aggregate a column shows in its group and footer rows), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridAggregate
    {
        None,
        Sum,
        Count,
        Average,
        Maximum,
        Minimum,
        Range,
        Std,
        Var,
        StdPop,
        VarPop,
        Custom
    }
}
