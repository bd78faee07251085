// Stand-in for C1.WPF.Grid's GridControlSelectionEventArgs, which no file of the grid parts
// holds: a change of the selected ranges, as the grid's selection handler raises it through the
// adapter.
using System.Collections.Generic;

namespace C1.WPF.Grid
{
    public class GridControlSelectionEventArgs : GridControlRangeEventArgs
    {
        public GridControlSelectionEventArgs(bool cancellable, IReadOnlyList<GridControlRange> ranges)
            : base(cancellable, ranges != null && ranges.Count > 0 ? ranges[ranges.Count - 1] : null)
        {
            SelectedRanges = ranges;
        }

        public IReadOnlyList<GridControlRange> SelectedRanges { get; }
    }
}
