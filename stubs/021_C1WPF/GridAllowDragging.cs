// Stand-in for C1.WPF.Grid's GridAllowDragging (what the user may drag in a FlexGrid), which no file of the grid parts holds;
// the members are those that the grid and the application use.
using System;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridAllowDragging
    {
        None = 0,
        Columns = 1,
        Rows = 2,
        Both = Columns | Rows
    }
}
