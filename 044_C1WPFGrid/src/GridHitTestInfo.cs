using System.Windows;

namespace C1.WPF.Grid
{
    /// <summary>
    /// A holder for a user click location information.
    /// </summary>
    public class GridHitTestInfo
    {
        internal protected GridHitTestInfo(FlexGrid grid, C1.WPF.Core.C1InputEventArgs inputEventArgs)
        {
            // When no cell is hit, CellType and CellRange stay null and Row and Column report -1.
            if (grid.TryHitCell(inputEventArgs, out GridCellType cellType, out var cellRange))
            {
                CellType = cellType;
                CellRange = cellRange;
            }
        }
        /// <summary>
        /// Gets the cell range that was clicked, or null if no single cell was clicked over.
        /// </summary>
        public GridCellRange CellRange { set; get; }
        /// <summary>
        /// Gets the cell type that was clicked, or null if no single cell was clicked over.
        /// </summary>
        public GridCellType? CellType { set; get; }

        /// <summary>
        /// Gets the row index of a cell that was clicked.
        /// </summary>
        public int Row
        {
            get
            {
                return CellRange?.Row ?? -1;
            }
        }
        /// <summary>
        /// Gets the column index of a cell that was clicked.
        /// </summary>
        public int Column
        {
            get
            {
                return CellRange?.Column ?? -1;
            }
        }

    }
}
