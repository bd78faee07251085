// Stand-in for C1.WPF.Grid's GridHeadersVisibility (which headers the grid shows), which no file of the grid parts holds;
// the members are those that the grid and the application use, combined through GridHeadersVisibilityEx.Has.
using System;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridHeadersVisibility
    {
        None = 0,
        Column = 1,
        Row = 2,
        All = Column | Row
    }
}
