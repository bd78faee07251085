// Stand-in for C1.WPF.Grid's GridControlInputEventArgs, which no file of the grid parts holds:
// the pointer entering or leaving a cell range, as the grid panel raises it through the adapter
// and C1GridControl reads it for the mouse-over range.
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridControlInputEventArgs : GridControlRangeEventArgs
    {
        public GridControlInputEventArgs(GridControlRange range, C1InputEventArgs e)
            : base(false, range)
        {
            Event = e;
        }

        public C1InputEventArgs Event { get; }
    }
}
