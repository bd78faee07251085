// Stand-in for C1.WPF.Grid's GridLinesVisibility (the grid lines drawn in a cell band), which no file of the grid parts holds;
// the members are those that the grid and the application use, combined through GridLinesVisibilityEx.Has.
using System;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridLinesVisibility
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Bottom = 4,
        All = Horizontal | Vertical | Bottom
    }
}
