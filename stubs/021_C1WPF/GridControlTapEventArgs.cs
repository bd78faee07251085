// Stand-in for C1.WPF.Grid's GridControlTapEventArgs, which no file of the grid parts holds: a
// tap, double tap or long press on a cell range, with the pointer event behind it, as
// C1GridControl raises it and FlexGrid reads it.
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridControlTapEventArgs : GridControlRangeEventArgs
    {
        public GridControlTapEventArgs(bool cancellable, GridControlRange range, C1TappedEventArgs e)
            : base(cancellable, range)
        {
            Event = e;
        }

        public C1TappedEventArgs Event { get; }
    }
}
