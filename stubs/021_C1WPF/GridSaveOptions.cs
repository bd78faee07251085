// Stand-in for C1.WPF.Grid's GridSaveOptions (what FlexGrid.Save writes), which no file of the grid parts holds;
// the members are those that the grid and the application use, combined through GridSaveOptionsEx.Has.
using System;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridSaveOptions
    {
        None = 0,
        Formatted = 1,
        SaveColumnHeaders = 2,
        SaveRowHeaders = 4,
        SaveHeaders = SaveColumnHeaders | SaveRowHeaders,
        VisibleColumns = 8,
        VisibleRows = 16
    }
}
