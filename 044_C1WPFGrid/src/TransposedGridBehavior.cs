using C1.CodeGeneration;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a behavior which simplifies transposing of the entire C1FlexGrid.
    /// </summary>
    [C1Behavior]
    public partial class TransposedGridBehavior : C1Behavior<FlexGrid>, IDependencyObject
    {
        /// <summary>
        /// Attached <see cref="FlexGrid"/>.
        /// </summary>
        private FlexGrid Grid = null;

        /// <summary>
        /// Transposed Cell Factory.
        /// </summary>
        TransposedGridCellFactory _transposedCellFactory;

        #region Attaching/Detaching

        /// <inheritdoc />
        protected override void OnAttachedTo(FlexGrid grid)
        {
            base.OnAttachedTo(grid);
            Grid = grid;
            InitializeGrid();
        }

         #endregion Attaching/Detaching

        /// <inheritdoc />
        protected override void OnDetachingFrom(FlexGrid grid)
        {
            // FinalizeGrid uses Grid, so it must run before Grid is cleared.
            FinalizeGrid();
            Grid = null;
            base.OnDetachingFrom(grid);
        }

        /// <summary>
        /// Method used to initialize a Grid.
        /// </summary>
        private void InitializeGrid()
        {
             // The same factory instance is popped on detach, so the field must hold it for the
             // whole attachment.
             _transposedCellFactory = new TransposedGridCellFactory();
            Grid.PushCellFactory(_transposedCellFactory);
            // The grid is refreshed after the push so that existing cells are rebuilt through the
            // transposed factory.
            Grid.Refresh();
        }

        /// <summary>
        /// Method used to terminate a Grid.
        /// </summary>
        private void FinalizeGrid()
        {
            Grid.PopCellFactory(_transposedCellFactory);
            Grid.Refresh();
        }
    }
}
