// Stand-in for the grid option enums of C1.WPF.Grid (component suite, not in any file), with the
// values that the code uses. The flag enums combine through the Has extensions of C1.WPF.Grid.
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

    [Flags]
    public enum GridHeadersVisibility
    {
        None = 0,
        Column = 1,
        Row = 2,
        All = Column | Row
    }

    [Flags]
    public enum GridAllowResizing
    {
        Columns = 1,
        Rows = 2,
        Both = Columns | Rows
    }

    public enum GridSelectionMode
    {
        None,
        Cell,
        CellRange,
        Column,
        ColumnRange,
        Row,
        RowRange,
        MultiRange,
        ListBox,
        MultiColumns
    }
}
