// Stand-in for C1.WPF.Grid's GridValidationIndicator (how a cell with an error is marked), which no file of the grid parts holds;
// the members are those that the grid and the application use, combined through GridValidationIndicatorEx.Has.
using System;

namespace C1.WPF.Grid
{
    [Flags]
    public enum GridValidationIndicator
    {
        None = 0,
        Triangle = 1,
        Border = 2,
        Underline = 4
    }
}
