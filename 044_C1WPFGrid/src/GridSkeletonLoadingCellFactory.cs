/*
 * Replaces the data cells of bound rows whose DataItem is still null with GridSkeletonLoadingCell
 * placeholders, and passes every other cell on to the next factory in the chain. The same
 * null-item test in AllowCustomCell and GetCellContentType picks the cells; CreateCellContent
 * builds the placeholder, and Bind and Unbind switch its IsStarted flag on and off.
 */
using System;
using System.Windows;

namespace C1.WPF.Grid
{
    /// <summary>
    /// This class handles creation and binding of skeleton loading cells for rows whose data is not loaded yet.
    /// </summary>
    public class GridSkeletonLoadingCellFactory : GridLinkedCellFactory
    {
        #region Public methods

        /// <inheritdoc />
        public override bool AllowCustomCell(GridCellType cellType, GridCellRange range)
        {
            if (cellType == GridCellType.Cell)
            {
                var row = Grid.Rows[range.Row] as GridBoundRow;
                // Rows that are not GridBoundRow, such as group or detail rows, skip this test and
                // go to the next factory.
                if (row != null && row.DataItem == null)
                {
                    // Returning here without calling Next means no later factory gets to supply a
                    // custom cell for an unloaded row.
                    return false;
                }
            }

            return Next.AllowCustomCell(cellType, range);
        }

        /// <inheritdoc />
        public override object GetCellContentType(GridCellType cellType, GridCellRange range)
        {
            if (cellType == GridCellType.Cell)
            {
                var row = Grid.Rows[range.Row] as GridBoundRow;
                if (row != null && row.DataItem == null)
                {
                    return typeof(GridSkeletonLoadingCell);
                }
            }

            return base.GetCellContentType(cellType, range);
        }

        /// <inheritdoc />
        public override FrameworkElement CreateCellContent(GridCellType cellType, GridCellRange range, object cellContentType)
        {
            // The content type arrives as object, so a value that is not a Type becomes null and
            // falls through to the base factory.
            if (cellContentType as Type == typeof(GridSkeletonLoadingCell))
            {
                // Padding is copied from the grid once, when the placeholder is created.
                return new GridSkeletonLoadingCell()
                {
                    Padding = Grid.CellPadding
                };
            }

            return base.CreateCellContent(cellType, range, cellContentType);
        }

        /// <inheritdoc />
        public override void BindCellContent(GridCellType cellType, GridCellRange range, FrameworkElement cellContent)
        {
            if (cellContent is GridSkeletonLoadingCell cell)
            {
                cell.IsStarted = true;
            }

            base.BindCellContent(cellType, range, cellContent);
        }

        /// <inheritdoc />
        public override void UnbindCellContent(GridCellType cellType, GridCellRange range, FrameworkElement cellContent)
        {
            if (cellContent is GridSkeletonLoadingCell cell)
            {
                // Cleared on unbind so the flag set in BindCellContent does not stay on after the
                // cell is released.
                cell.IsStarted = false;
            }

            base.UnbindCellContent(cellType, range, cellContent);
        }

        #endregion Public methods
    }
}
