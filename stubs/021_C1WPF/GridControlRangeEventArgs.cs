// Stand-in for C1.WPF.Grid's GridControlRangeEventArgs, which no file of the grid parts holds:
// the data of a grid-control event about a range (cursor, resizing), cancellable when
// Cancellable is set, as C1GridControl raises it and GridAdapter and FlexGrid read it.
using System.ComponentModel;

namespace C1.WPF.Grid
{
    public class GridControlRangeEventArgs : CancelEventArgs
    {
        public GridControlRangeEventArgs(bool cancellable, GridControlRange range)
        {
            Cancellable = cancellable;
            CellRange = range;
        }

        /// <summary>
        /// Whether a handler may cancel the operation through Cancel.
        /// </summary>
        public bool Cancellable { get; }

        public GridControlRange CellRange { get; }
    }
}
