using System.ComponentModel;
using System.Windows;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Provides data for the <see cref="C1FlexGrid.CellEditEnding"/>, <see cref="C1FlexGrid.CellEditEnded"/> and <see cref="C1FlexGrid.BeginningEdit"/> events.
    /// </summary>
    public class GridCellEditEventArgs : GridCellRangeEventArgs
    {
        /// <summary>
        /// Editor defaults to null and CancelEdits to false, so callers that pass only the range
        /// get an edit that is neither reverted nor tied to a control.
        /// </summary>
        internal GridCellEditEventArgs(bool cancellable, GridCellType cellType, GridCellRange range, FrameworkElement editor = null, bool cancelEdits = false)
            : base(cancellable, cellType, range)
        {
            // Editor has an internal setter, so the grid may attach the editor after these args
            // are built.
            this.Editor = editor;
            // CancelEdits is fixed at construction; handlers can read it but not change it.
            this.CancelEdits = cancelEdits;
        }

        /// <summary>
        /// Gets a boolean indicating whether the value in the edit control is to be reverted to its original value.
        /// </summary>
        /// <remarks>
        /// This property is used in the <see cref="C1FlexGrid.CellEditEnding"/> event to
        /// specify whether the cell content is to be updated or reverted to its original value.
        /// </remarks>
        public bool CancelEdits { get; private set; }

        /// <summary>
        /// Gets the control used to edit the cell.
        /// </summary>
        public FrameworkElement Editor { get; internal set; }
    }
}
