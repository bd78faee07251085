using System.Collections.Generic;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Provides data for the <see cref="C1FlexGrid.SelectionChanging"/> and <see cref="C1FlexGrid.SelectionChanged"/> events.
    /// </summary>
    public class GridSelectionEventArgs : GridCellRangeEventArgs
    {
        /// <summary>
        /// CellRange takes the first range, or null when the list is null or empty; handlers must
        /// check CellRange for null.
        /// </summary>
        internal GridSelectionEventArgs(bool cancellable, IReadOnlyList<GridCellRange> ranges) :
            base(cancellable, GridCellType.Cell, ((ranges != null && ranges.Count > 0) ? ranges[0] : null))
        {
            // The list is kept as passed, not copied.
            this.CellRanges = ranges;
        }
        /// <summary>
        /// Gets the the selected cell ranges.
        /// </summary>
        public IReadOnlyList<GridCellRange> CellRanges { get; private set; }

        /// <summary>
        /// Gets an <seealso cref="IEnumerable{GridCellRange}" /> of all cells included in the selection.
        /// </summary>
        public IReadOnlyList<GridCellRange> Cells
        {
            get
            {
                // A fresh list is built on every read, so callers should cache the result instead
                // of reading Cells in a loop.
                var cells = new List<GridCellRange>();
                // Throws if CellRanges is null, even though the constructor allows null.
                foreach (var range in this.CellRanges)
                {
                    foreach (var cell in range.Cells)
                    {
                        // Overlapping ranges would repeat cells; Contains drops duplicates,
                        // keeping first-seen order, at quadratic cost in the cell count.
                        if (!cells.Contains(cell))
                        {
                            cells.Add(cell);
                        }
                    }
                }
                return cells;
            }
        }
    }
}
