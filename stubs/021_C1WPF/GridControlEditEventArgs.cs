// Stand-in for C1.WPF.Grid's GridControlEditEventArgs, which no file of the grid parts holds: an
// edit of a cell range and its editor, as the grid's edit handler raises it through the adapter.
using System.Windows;

namespace C1.WPF.Grid
{
    public class GridControlEditEventArgs : GridControlRangeEventArgs
    {
        public GridControlEditEventArgs(bool cancellable, GridControlRange range, FrameworkElement editor, bool editCancelled = false)
            : base(cancellable, range)
        {
            Editor = editor;
            EditCancelled = editCancelled;
        }

        public FrameworkElement Editor { get; }

        /// <summary>
        /// Whether the edit ends without committing its value.
        /// </summary>
        public bool EditCancelled { get; }
    }
}
