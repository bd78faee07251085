// Stand-in for C1.WPF.Grid's GridTreeExpandMode (how the nodes of a FlexGrid tree open), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridTreeExpandMode
    {
        Expanded,
        HierarchyClick,
        OnDemand
    }
}
