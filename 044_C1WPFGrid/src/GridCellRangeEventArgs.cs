using System.ComponentModel;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Provides data for the <see cref="C1FlexGrid.SelectionChanging"/> and <see cref="C1FlexGrid.SelectionChanged"/>, <see cref="C1FlexGrid.OwnerDrawCell"/> events.
    /// </summary>
    public class GridCellRangeEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Cancel starts false; a handler of a cancellable event may set it.
        /// </summary>
        internal GridCellRangeEventArgs(bool cancellable, GridCellType cellType, GridCellRange range) : base(false)
        {
            this.CellType = cellType;
            // The range may be null, as GridSelectionEventArgs passes null when it has no ranges.
            this.CellRange = range;
        }

        /// <summary>
        /// Gets the type of the cell being edited.
        /// </summary>
        public GridCellType CellType { get; private set; }
     
        /// <summary>
        /// Gets the <see cref="GridCellRange"/> being edited.
        /// </summary>
        public GridCellRange CellRange { get; private set; }
    }
}
