/*
 * Shows a caller-supplied view in place of the grid when the grid's data collection is empty, by
 * swapping the opacity of the two. It listens to the grid for a new items source and to the
 * current data collection for changes. On a new source it unhooks and rehooks its handlers, then
 * recomputes. Setting EmptyView also recomputes.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    /// <summary>
    /// The EmptyGridBehavior allows to display a custom EmptyView when the grid's item collection is empty.
    /// </summary>
    [C1.CodeGeneration.C1Behavior]
    public partial class EmptyGridBehavior : C1.WPF.Core.C1Behavior<FlexGrid>
    {
        FlexGrid Grid;

        [C1.CodeGeneration.C1DependencyProperty]
        private FrameworkElement _emptyView;

        /// <inheritdoc/>
        protected override void OnAttachedTo(FlexGrid grid)
        {
            base.OnAttachedTo(grid);
            Grid = grid;
            InitializeGrid();
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(FlexGrid grid)
        {
            FinalizeGrid();
            Grid = null;
            base.OnDetachingFrom(grid);
        }

        void InitializeGrid()
        {
            Grid.ItemsSourceChanged += OnItemsSourceChanged;
            if (Grid.DataCollection != null)
                Grid.DataCollection.CollectionChanged += OnDataCollectionChanged;
            UpdateEmptyView();
        }

        void FinalizeGrid()
        {
            Grid.ItemsSourceChanged -= OnItemsSourceChanged;

            if (Grid.DataCollection != null)
                Grid.DataCollection.CollectionChanged -= OnDataCollectionChanged;
        }

        void OnItemsSourceChanged(object sender, System.EventArgs e)
        {
            // Unhooking before rehooking keeps the collection handler from being added twice.
            FinalizeGrid();
            InitializeGrid();
        }

        void OnDataCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateEmptyView();
        }

        void UpdateEmptyView()
        {
            if (EmptyView != null)
            {
                bool items = HaveItems();

                // The view is toggled only when its state disagrees with the item count. If there
                // are items and the view is fully opaque, it is hidden and made non-interactive.
                // If there are no items and the view is not fully opaque, it is shown and made
                // interactive.
                if (EmptyView.GetAlpha() == 1 == items)
                {
                    EmptyView.SetAlpha(items ? 0 : 1);
                    EmptyView.SetUserInteractionEnabled(!items);
                }

                // The grid gets the opposite opacity to the view: 1 with items, 0 when empty.
                // Nothing changes while EmptyView is null.
                if (Grid != null && Grid.GetAlpha() == 1 != items)
                    Grid.SetAlpha(items ? 1 : 0);
            }
        }

        bool HaveItems()
        {
            // No grid or no collection counts as empty, so the empty view is shown.
            if (Grid == null) return false;
            if (Grid.DataCollection == null) return false;
            return Grid.DataCollection.Count > 0;
        }

        /// <summary>
        /// EmptyView property allows to specify a content that is displayed when the grid contains no items.
        /// </summary>
        public FrameworkElement EmptyView
        {
            get { return (FrameworkElement)GetValue(EmptyViewProperty); }
            set { SetValue(EmptyViewProperty, value); }
        }

        void OnEmptyViewChanged()
        {
            UpdateEmptyView();
        }
    }
}
