using C1.CodeGeneration;
using C1.WPF.Core;
using System.Windows;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a behavior which provides the skeleton loading effect for the available rows in <see cref="FlexGrid"/> control, 
    /// </summary>
    [C1Behavior]
    public partial class SkeletonLoadingBehavior : C1Behavior<FlexGrid>, IDependencyObject
    {
        /// <summary>
        /// Attached <see cref="FlexGrid"/>.
        /// </summary>
        private FlexGrid Grid = null;

        /// <summary>
        /// The same instance is pushed on attach and popped on detach, so it must be kept for the
        /// whole attachment.
        /// </summary>
        GridSkeletonLoadingCellFactory _skeletonCellFactory;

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
            _skeletonCellFactory = new GridSkeletonLoadingCellFactory();
            // The grid is refreshed after the push so that visible cells are rebuilt through the
            // skeleton factory.
            Grid.PushCellFactory(_skeletonCellFactory);
            Grid.Refresh();
        }

        /// <summary>
        /// Method used to terminate a Grid.
        /// </summary>
        private void FinalizeGrid()
        {
            Grid.PopCellFactory(_skeletonCellFactory);
            Grid.Refresh();
        }

    }
}
