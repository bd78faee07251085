using System;
using C1.WPF.Core;
using System.Windows;
using C1.WPF.Input;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a column that shows the marker on the row.
    /// </summary>
    public class GridRowHeaderColumn : GridColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridRowHeaderColumn"/> class.
        /// </summary>
        public GridRowHeaderColumn() : base()
        {
            // The marker column keeps a fixed width and position.
            AllowResizing = false;
            AllowDragging = false;
        }

        /// <summary>
        /// Gets the type of the cell template to use.
        /// </summary>
        /// <param name="cellType">Type of the cell.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected internal override object GetCellContentType(GridCellType cellType, GridRow row)
        {
            // CreateCellContent must recognize every value returned here, since it builds the
            // content from this result.
            var state = row.EditingState;

            if (state == GridRowEditingState.None)
            {
                // Idle rows show the error icon only when errors are shown and the row has errors.
                // Otherwise they get the base content.
                if (Grid.ShowErrors && row.HasErrors)
                {
                    return Grid.ErrorIconTemplate ?? C1IconTemplate.AlertCircle;
                }
                else
                {
                    return base.GetCellContentType(cellType, row);
                }
            }
            else if (state == GridRowEditingState.Editing)
            {
                return Grid.EditIconTemplate ?? C1IconTemplate.Edit;
            }
            // Beginning, Finishing, Removing and any other state show a busy indicator.
            return typeof(C1.WPF.Core.C1ActivityIndicator);
        }

        /// <summary>
        /// Creates the content of a cell display element based on the specified cell type.
        /// </summary>
        /// <param name="cellType">The cell type.</param>
        /// <param name="cellContentType">Type of the cell content.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        protected internal override FrameworkElement CreateCellContent(GridCellType cellType, object cellContentType, GridRow row)
        {
            // Templates are resolved with the same fallbacks as in GetCellContentType, so the
            // Equals checks match what that method returned.
            var editTemplate = Grid.EditIconTemplate ?? C1IconTemplate.Edit;
            var errorTemplate = Grid.ErrorIconTemplate ?? C1IconTemplate.AlertCircle;

            if (editTemplate.Equals(cellContentType))
            {
                var icon = editTemplate.CreateContent<C1Icon>();
                icon.SetRenderSize(C1GridControl.DefaultIconSize, C1GridControl.DefaultIconSize);
                return icon;
            }
            else if (errorTemplate.Equals(cellContentType))
            {
                var icon = errorTemplate.CreateContent<C1Icon>();
                icon.SetRenderSize(C1GridControl.DefaultIconSize, C1GridControl.DefaultIconSize);
                return icon;
            }
            else if (typeof(C1.WPF.Core.C1ActivityIndicator).Equals(cellContentType))
            {
                return new C1ActivityIndicator()
                {
                    Width = C1GridControl.DefaultIconSize,
                    Height = C1GridControl.DefaultIconSize
                };
            }

            return base.CreateCellContent(cellType, cellContentType, row);
        }

        /// <summary>
        /// Binds the content of a cell display element.
        /// </summary>
        /// <param name="cellContent">Content of the cell.</param>
        /// <param name="cellType">The cell type.</param>
        /// <param name="row">The row.</param>
        protected internal override void BindCellContent(FrameworkElement cellContent, GridCellType cellType, GridRow row)
        {
            var state = row.EditingState;
            switch (state)
            {
                case GridRowEditingState.Beginning:
                case GridRowEditingState.Finishing:
                case GridRowEditingState.Removing:
                    // do not bind any thing when the ActivityIndicator is a host, see CreateCellContent()
                    return;
            }

            // Editing rows show a static icon. Only rows in the None state reach base binding,
            // whatever content they show.
            if (state != GridRowEditingState.Editing)
            {
                base.BindCellContent(cellContent, cellType, row);
            }
        }
    }
}
