// Stand-in for C1.WPF.Grid's GridAutoSizeMode (which cells size automatic rows and columns), which no file of the grid parts holds;
// the members are those that the grid and the application use.
using System;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridAutoSizeMode
    {
        Cells = 1,
        Headers = 2,
        Both = Cells | Headers
    }
}
