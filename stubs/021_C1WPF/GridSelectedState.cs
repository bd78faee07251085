// Stand-in for C1.WPF.Grid's GridSelectedState (the selected state of a range), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridSelectedState
    {
        None,
        Selected
    }
}
