// Stand-in for C1.WPF.Grid's GridAllowResizing (what the user may resize), which no file of the grid parts holds;
// the members are those that the grid and the application use, combined through GridAllowResizingEx.Has.
using System;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridAllowResizing
    {
        Columns = 1,
        Rows = 2,
        Both = Columns | Rows
    }
}
