// Stand-in for C1.WPF.Grid's GridClipboardCopyMode (what a copy to the clipboard takes), which no file of the grid parts holds;
// the members are those that the grid and the application use, combined through GridClipboardCopyModeEx.Has.
using System;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridClipboardCopyMode
    {
        None = 0,
        Default = 1,
        DataAndColumnHeaders = 2,
        DataAndRowHeaders = 4
    }
}
