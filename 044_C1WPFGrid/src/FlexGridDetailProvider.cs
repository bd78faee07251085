using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using C1.DataCollection;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    /// <summary>
    /// FlexGridDetailProvider&lt;TDetailItem&gt; is a prepackaged reusable behavior that can be applied to a C1FlexGrid
    /// to display detail sections for rows.
    /// </summary>
    [C1.CodeGeneration.C1Behavior]
    [ContentProperty(nameof(RowDetailTemplate))]
    public partial class FlexGridDetailProvider<TItem> : C1.WPF.Core.C1Behavior<FlexGrid> where TItem : class
    {
        FlexGrid Grid;
        CancellationTokenSource _loadingCancellation;
        FlexGridDetailCellFactory<TItem> _detailsCellFactory;

        /// <summary>
        /// -1 means no load is running; otherwise the index of the data row whose detail is
        /// loading.
        /// </summary>
        int _loadingRow = -1;
        /// <summary>
        /// One permit, so only one ShowDetailAsync call runs its body at a time.
        /// </summary>
        SemaphoreSlim _loadingSemaphore = new SemaphoreSlim(1);

        /// <summary>
        /// Specifies the height of the detail sections below rows.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty]
        private GridLength _height = new GridLength(120);

        /// <summary>
        /// Specifies visibility mode for detail sections.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty]
        private GridDetailVisibilityMode _detailVisibilityMode = GridDetailVisibilityMode.ExpandMultiple;

        /// <summary>
        /// Specifies the default detail content as a data template.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty]
        private DataTemplate _rowDetailTemplate;


        /// <summary>
        /// Specifies if detail expand button on row header.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = nameof(UpdateDetailIcon))]
        private bool _showExpandButton = true;


        /// <summary>
        /// Specifies icon template to use when detail row is expanded.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = nameof(UpdateDetailIcon))]
        private C1.WPF.Core.C1IconTemplate _detailExpandedIconTemplate;

        /// <summary>
        /// Specifies icon template to use when detail row is collapsed.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = nameof(UpdateDetailIcon))]
        private C1.WPF.Core.C1IconTemplate _detailCollapsedIconTemplate;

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

        private void InitializeGrid()
        {
            _detailsCellFactory = new FlexGridDetailCellFactory<TItem>(this);
            Grid.PushCellFactory(_detailsCellFactory);
            Grid.SelectionChanged += OnSelectionChanged;
            // Detail rows start hidden; ShowDetailAsync makes them visible after their content has
            // loaded.
            Grid.SetCreateDetails((GridRow row) => new GridDetailRow<TItem>(this, row) { Height = Height, IsVisible = false });
            Grid.Refresh();
        }

        private void FinalizeGrid()
        {
            Grid.SelectionChanged -= OnSelectionChanged;
            // Detail creation is switched off before existing detail rows are removed so the
            // refresh does not create them again.
            Grid.SetCreateDetails(null);
            RemoveAllDetails();
            Grid.Refresh();
            // The cell factory is popped last, after the refresh that drops the detail rows.
            Grid.PopCellFactory(_detailsCellFactory);
        }

        /// <summary>
        /// This event is raised when a detail row is to be created and can be used to customize the detail content.
        /// </summary>
        public event EventHandler<GridDetailCellCreatingEventArgs> DetailCellCreating;

        /// <summary>
        /// Raises the DetailCellCreating event.
        /// </summary>
        /// <param name="e">The EventArgs object.</param>
        protected void OnDetailCellCreating(GridDetailCellCreatingEventArgs e)
        {
            DetailCellCreating?.Invoke(this, e);
        }

        /// <summary>
        /// This event is raised when detail for a source item is to be loaded.
        /// </summary>
        public event EventHandler<GridDetailLoadingEventArgs<TItem>> DetailLoading;

        /// <summary>
        /// Raises the DetailLoading event.
        /// </summary>
        /// <param name="e">The EventArgs object.</param>
        protected void OnDetailLoading(GridDetailLoadingEventArgs<TItem> e)
        {
   
            DetailLoading?.Invoke(this, e);
        }

        internal FrameworkElement CreateDetails(GridDetailRow<TItem> row)
        {
            FrameworkElement content = null;
            if (RowDetailTemplate != null)
            {
                content = RowDetailTemplate.CreateContent() as FrameworkElement;
                // Each detail section binds to the data item of its row.
                content.SetDataContext(row.DataSource);
            }
            // Without a template a blank TextBlock is used, so DetailCellCreating always receives
            // content it can replace.
            content ??= new TextBlock();
            GridDetailCellCreatingEventArgs e = new GridDetailCellCreatingEventArgs(row, content);
            OnDetailCellCreating(e);
            // A handler may swap the content, so the value from the event args is returned rather
            // than the local one.
            return e.Content;
        }

        /// <summary>
        /// Hides a detail section.
        /// </summary>
        /// <param name="index">The index of a detail row to hide or a regular row with an existing detail section.</param>
        public Task HideDetailAsync(int index)
        {
            GridRow row;
            GridDetailRow<TItem> detailRow;

            // find index regular row
            index = GetDetailRow(index, out row, out detailRow);

            if (detailRow != null)
            {
                detailRow.IsVisible = false;
                // refresh to update detail arrow
                Grid.Refresh(GridCellType.RowHeader, null);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Shows a detail section.
        /// </summary>
        /// <param name="index">The index of a detail row to show or a regular row with an existing detail section.</param>
        public async Task ShowDetailAsync(int index)
        {
            try
            {
                // Cancelling a running load first lets the waiting call get the semaphore once
                // that load gives it up.
                _loadingCancellation?.Cancel();
                await _loadingSemaphore.WaitAsync();

                // If a load is still marked as running when the permit is gained, this request is
                // dropped and not queued.
                if (_loadingRow != -1)
                    return;

                GridDetailRow<TItem> detailRow;
                GridRow row;

                // find index regular row
                index = GetDetailRow(index, out row, out detailRow);

                if (detailRow == null)
                    return;

                if (!detailRow.IsLoaded)
                {
                    try
                    {
                        // set loading row and update UI
                        _loadingRow = index;
                        // Repaints only this row header so it can show the loading state through
                        // IsLoading.
                        Grid.Refresh(GridCellType.RowHeader, new GridCellRange(_loadingRow, -1));

                        _loadingCancellation = new CancellationTokenSource();

                        GridDetailLoadingEventArgs<TItem> e = new GridDetailLoadingEventArgs<TItem>(row, detailRow, _loadingCancellation.Token);
                        OnDetailLoading(e);
                        // Handlers may defer; the load completes only after every deferral has
                        // finished.
                        await e.WaitDeferralsAsync();

                        // A cancelled load stays unloaded, so the next show raises DetailLoading
                        // again.
                        if (!_loadingCancellation.IsCancellationRequested)
                            detailRow.IsLoaded = true;
                    }
                    catch { }
                    finally
                    {
                        _loadingCancellation = null;
                        _loadingRow = -1;
                    }
                }
                if (detailRow.IsLoaded)
                {
                    // In single mode opening one detail closes every other loaded one.
                    if (DetailVisibilityMode.IsSingle())
                    {
                        HideAllBut(detailRow);
                    }
                    detailRow.IsVisible = true;
                }

                // refresh to update detail arrow
                Grid.Refresh(GridCellType.RowHeader, null);
            }
            finally
            {
                _loadingSemaphore.Release();
            }
        }

        void HideAllBut(GridDetailRow<TItem> except)
        {
            // Only rows the grid has already materialized are visited; detail rows of other rows
            // are left as they are.
            foreach (GridDetailRow<TItem> r in Grid.Rows.GetLoadedItems().Where(r =>
            {
                return r.Item is GridDetailRow<TItem>;
            }).Select(r =>
            {
                return r.Item;
            }))
            {
                r.IsVisible = r == except;
            }
        }

        /// <summary>
        /// Returns whether the detail section of a row is visible.
        /// </summary>
        /// <param name="index">The index of a row with data or of a detail row.</param>
        public bool IsDetailVisible(int index)
        {
            var row = Grid.Rows[index];
            // Walks up past detail rows to their data row; this assumes a detail row never sits at
            // index 0.
            while (row is GridDetailRow<TItem>)
            {
                index--;
                row = Grid.Rows[index];
            }

            // The detail row, if any, sits directly below its data row.
            var detailRow = ((index + 1) < Grid.Rows.Count) ? Grid.Rows[index + 1] as GridDetailRow<TItem> : null;
            if (detailRow == null)
                return false;
            return detailRow.IsVisible;
        }

        internal bool IsLoading(int row)
        {
            return _loadingRow == row;
        }

        // find detail row for row that doesn't have detail row or return any other row
        // returns index of regular row
        int GetDetailRow(int lookupIndex, out GridRow row, out GridDetailRow<TItem> detailRow)
        {
            // Same walk-up as IsDetailVisible; the returned index is that of the data row, not of
            // the detail row.
            row = Grid.Rows[lookupIndex];
            while (row is GridDetailRow<TItem>)
            {
                lookupIndex--;
                row = Grid.Rows[lookupIndex];
            }

            detailRow = ((lookupIndex + 1) < Grid.Rows.Count) ? Grid.Rows[lookupIndex + 1] as GridDetailRow<TItem> : null;
            return lookupIndex;
        }

        void RemoveAllDetails()
        {
            // Runs backwards so removing a row does not shift indexes still to be visited.
            for (int i = Grid.Rows.Count - 1; i >= 0; i--)
            {
                if (Grid.Rows[i] is GridDetailRow<TItem>)
                    Grid.Rows.RemoveAt(i);
            }
        }

        void OnSelectionChanged(object sender, GridCellRangeEventArgs e)
        {
            if (DetailVisibilityMode.UseSelection())
            {
                // Selecting a detail row alone (clicking inside a detail) must not reopen or close
                // sections.
                if (Grid.SelectedRows.Count == 1 && Grid.SelectedRows[0] is GridDetailRow<TItem>)
                    return;

                IEnumerable<GridRow> rows = Grid.SelectedRows.Where(r => !(r is GridDetailRow<TItem>));

                // In single mode only the first selected data row gets opened.
                if (DetailVisibilityMode.IsSingle())
                    rows = rows.Take(1);

                // Loads are fire-and-forget; each newer call cancels a running load and waits on
                // the semaphore.
                foreach (var row in rows.ToArray())
                    _ = ShowDetailAsync(row.Index);

                Grid.Refresh(GridCellType.RowHeader, null);
            }
        }

        private void UpdateDetailIcon()
        {
            if (Grid != null)
            {
                Grid.Refresh(GridCellType.RowHeader, null);
            }
        }
    }

    /// <summary>
    /// FlexGridDetailProvider is a prepackaged reusable behavior that can be applied to a C1FlexGrid
    /// to display detail sections for rows of any item type.
    /// </summary>
    public class FlexGridDetailProvider : FlexGridDetailProvider<object>
    {
    }
}
