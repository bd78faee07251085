// Stand-in for C1.WPF.Grid.Excel's ExcelGroup, which no file of the part holds: a group row of the
// grid as the exporter writes it, with its caption, the sheet rows of its items and whether it
// starts collapsed.
using System.Collections.Generic;

namespace C1.WPF.Grid
{
    internal class ExcelGroup
    {
        public string GroupName { get; set; }

        public List<int> GroupedIndexes { get; set; }

        public bool IsCollapsed { get; set; }
    }
}
