// Stand-in for C1.WPF.Grid's GridDetailVisibilityMode (when the detail rows of FlexGridDetailProvider open), which no file of the grid parts holds;
// the members are those that the grid and the application use, tested through GridDetailVisibilityModeEx.
using System;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridDetailVisibilityMode
    {
        ExpandMultiple = 1,
        Selection = 2
    }
}
