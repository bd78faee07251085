/*
 * Shows a custom view in place of the property grid while the grid has no property groups, and
 * brings the grid back once groups appear. Attaching stores the grid, subscribes to changes of its
 * PropertyGroups collection and applies the state at once; detaching unsubscribes before dropping
 * the grid. Every collection change and every new EmptyView re-run the same update, which only
 * touches alpha values that disagree with the current group count.
 */
using C1.CodeGeneration;
using C1.WPF.Core;
using System;
using System.Collections.Specialized;
using System.Windows;

namespace C1.WPF.PropertyGrid
{

    /// <summary>
    /// Enable display custom content when <see cref="C1PropertyGrid"/> is empty (hasn't items).
    /// </summary>
    [C1Behavior]
    public class EmptyGridBehavior : C1Behavior<C1PropertyGrid>
    {
        #region Fields

        /// <summary>
        /// Set only between attach and detach, otherwise null, which the update and item checks
        /// allow for.
        /// </summary>
        private C1PropertyGrid Grid;

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="EmptyView"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyViewProperty =
            DependencyPropertyEx.Register<EmptyGridBehavior, FrameworkElement>("EmptyView", null, null,
                (c, o, n) =>
                {
                    // Running the update here gives a newly assigned view the correct alpha and
                    // interaction state right away.
                    c.OnEmptyViewChanged();
                });

        /// <summary>
        /// Gets or sets a view displayed when <see cref="C1PropertyGrid"/> is empty.
        /// </summary>
        [C1Description("EmptyGridBehavior.EmptyView")]
        [C1Category("Behavior")]
        public FrameworkElement EmptyView
        {
            get { return (FrameworkElement)GetValue(EmptyViewProperty); }
            set { SetValue(EmptyViewProperty, value); }
        }

        [C1DependencyProperty]
        private FrameworkElement _emptyView;

        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override void OnAttachedTo(C1PropertyGrid grid)
        {
            base.OnAttachedTo(grid);
            this.Grid = grid;
            InitializeGrid();
        }

        /// <inheritdoc />
        protected override void OnDetachingFrom(C1PropertyGrid grid)
        {
            // Must run before Grid is cleared, because unsubscribing reads Grid.PropertyGroups.
            FinalizeGrid();
            this.Grid = null;
            base.OnDetachingFrom(grid);
        }

        #endregion

        #region Private Methods

        private void InitializeGrid()
        {
            this.Grid.PropertyGroups.CollectionChanged += OnPropertyGroupsChanged;
            UpdateEmptyView();
        }


        private void FinalizeGrid()
        {
            this.Grid.PropertyGroups.CollectionChanged -= OnPropertyGroupsChanged;
        }

        /// <summary>
        /// Unsubscribing first keeps the handler from being attached twice before the state is
        /// refreshed.
        /// </summary>
        private void OnItemsSourceChanged(object sender, EventArgs e)
        {
            FinalizeGrid();
            InitializeGrid();
        }

        private void OnPropertyGroupsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateEmptyView();
        }

        void UpdateEmptyView()
        {
            // With no EmptyView set, the grid keeps its current alpha even when empty.
            if (EmptyView != null)
            {
                var have = HaveItems();
                // Parses as (alpha == 1) == have: with 3 groups and the view at alpha 1, true ==
                // true, so the view is hidden and stops taking input.
                if (EmptyView.GetAlpha() == 1 == have)
                {
                    EmptyView.SetAlpha(have ? 0 : 1);
                    EmptyView.SetUserInteractionEnabled(!have);
                }
                // For an empty grid still at alpha 1, true != false, so the grid is set to 0.
                if (this.Grid != null && this.Grid.GetAlpha() == 1 != have)
                {
                    this.Grid.SetAlpha(have ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// A missing grid or a null PropertyGroups counts as empty.
        /// </summary>
        bool HaveItems()
        {
            if (this.Grid == null)
                return false;

            if (this.Grid.PropertyGroups == null)
                return false;

            return this.Grid.PropertyGroups.Count > 0;
        }

        void OnEmptyViewChanged()
        {
            UpdateEmptyView();
        }

        #endregion
    }
}
