using C1.WPF.Core;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace C1.WPF.Grid
{
    /// <summary>
    /// This class handles creation and binding of detail row cells.
    /// </summary>
    /// <typeparam name="TItem">The type of the items.</typeparam>
    internal class FlexGridDetailCellFactory<TItem> : GridLinkedCellFactory where TItem : class
    {
        private FlexGridDetailProvider<TItem> _provider;
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexGridDetailCellFactory{TItem}"/> class.
        /// </summary>
        /// <param name="provider">The detail provider.</param>
        public FlexGridDetailCellFactory(FlexGridDetailProvider<TItem> provider)
        {
            _provider = provider;
        }

        #endregion Constructors

        #region Public methods

        /// <inheritdoc />
        public override bool AllowCustomCell(GridCellType cellType, GridCellRange range)
        {
            return Next.AllowCustomCell(cellType, range);;
        }

        /// <inheritdoc />
        public override object GetCellContentType(GridCellType cellType, GridCellRange range)
        {
            // Only row headers get the expand button, and only while the provider shows it; every
            // other cell goes to the next factory in the chain.
            if (cellType == GridCellType.RowHeader && _provider.ShowExpandButton)
            {
                GridRow row = Grid.Rows[range.Row];
                // Detail rows and group rows never get an expand button, so only ordinary rows can
                // open a detail.
                if (!(row is GridDetailRow<TItem>) && !(row is GridGroupRow))
                {
                    // While a row's detail is loading, its header shows an activity indicator in
                    // place of the button.
                    if (_provider.IsLoading(range.Row))
                    {
                        return typeof(C1ActivityIndicator);
                    }

                    return typeof(DetailProviderRowHeaderCell);
                }
            }

            return base.GetCellContentType(cellType, range);
        }

        /// <inheritdoc />
        public override FrameworkElement CreateCellContent(GridCellType cellType, GridCellRange range, object cellContentType)
        {
            if (cellContentType == typeof(DetailProviderRowHeaderCell))
            {
                return new DetailProviderRowHeaderCell();
            }

            return base.CreateCellContent(cellType, range, cellContentType);
        }

        /// <inheritdoc />
        public override void BindCellContent(GridCellType cellType, GridCellRange range, FrameworkElement cellContent)
        {
            if (cellContent is DetailProviderRowHeaderCell expandButton)
            {
                // The row index is stored on the cell so that one shared click handler knows which
                // row was toggled.
                expandButton.RowIndex = range.Row;
                expandButton.ExpandedIconTemplate = _provider.DetailExpandedIconTemplate;
                expandButton.CollapsedIconTemplate = _provider.DetailCollapsedIconTemplate;
                expandButton.IsExpanded = _provider.IsDetailVisible(range.Row);
                // Each bind adds the handler once and UnbindCellContent removes it, so binds and
                // unbinds must stay paired or one click would toggle the row several times.
                expandButton.ExpandedChanged += OnDetailProviderButtonClicked;
            }

            base.BindCellContent(cellType, range, cellContent);
        }

        /// <inheritdoc />
        public override void UnbindCellContent(GridCellType cellType, GridCellRange range, FrameworkElement cellContent)
        {
            if (cellContent is DetailProviderRowHeaderCell expandButton)
            {
                // -1 marks the cell as not bound to any row.
                expandButton.RowIndex = -1;
                expandButton.ExpandedChanged -= OnDetailProviderButtonClicked;
            }

            base.UnbindCellContent(cellType, range, cellContent);
        }

        #endregion Public methods

        #region Event handling

        /// <summary>
        /// Handle the Click-event of the detail provider button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDetailProviderButtonClicked(object sender, EventArgs e)
        {
            OnDetailExpanded((sender as DetailProviderRowHeaderCell).RowIndex);
        }

        #endregion Event handling

        #region Helpers

        /// <summary>
        /// Called when the detail button is clicked to change the detail expanded state of the row.
        /// </summary>
        /// <param name="rowIndex">A row index.</param>
        private async Task OnDetailExpanded(int rowIndex)
        {
            // The selection menu is closed before the row layout changes.
            Grid.ShowGridSelectionMenu(false, null);
            // Toggles the row: a visible detail is hidden, and a hidden one is shown.
            if (_provider.IsDetailVisible(rowIndex))
                await _provider.HideDetailAsync(rowIndex);
            else
                await _provider.ShowDetailAsync(rowIndex);
        }

        #endregion Helpers
    }
}
