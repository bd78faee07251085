using System.Collections.Generic;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Provides data for <see cref="C1FlexGrid.GridSelectionMenuLoading"/>.
    /// </summary>
    public class GridSelectionMenuEventArgs : GridSelectionEventArgs
    {
        /// <summary>
        /// The event cannot be cancelled; the public constructor lets callers build these args too.
        /// </summary>
        public GridSelectionMenuEventArgs(GridSelectionMenu menu, IReadOnlyList<GridCellRange> ranges) : base(false, ranges)
        {
            this.Menu = menu;
        }

        /// <summary>
        /// Gets the <seealso cref="GridSelectionMenu "/>.
        /// </summary>
        public GridSelectionMenu Menu { get; private set; }
    }
}
