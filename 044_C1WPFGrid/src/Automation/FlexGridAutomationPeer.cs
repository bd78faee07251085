using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using C1.WPF.Core;
using IDisposable = System.IDisposable;

namespace C1.WPF.Grid.Automation {
    /// <summary>
    /// Represents the FlexGrid's Microsoft UI Automation peer.
    /// </summary>
    public class FlexGridAutomationPeer : FrameworkElementAutomationPeer, ISelectionProvider, ITableProvider, IGridProvider, IDisposable {
        /// <summary>
        /// The six panel peers are created once per grid peer and reused, so child lists and header
        /// lookups return the same peer instances across calls; Dispose releases all six.
        /// </summary>
        private GridPanelPeer _cellsPanelPeer;
        private GridPanelPeer _columnHeaderPanelPeer;
        private GridPanelPeer _columnFooterPanelPeer;
        private GridPanelPeer _rowHeaderPanelPeer;
        private GridPanelPeer _topLeftHeaderPanelPeer;
        private GridPanelPeer _bottomLeftHeaderPanelPeer;
        private Point _scrollPosition;

        /// <summary>
        /// Creates a new instance of the <see cref="FlexGridAutomationPeer"/> class.
        /// </summary>
        /// <param name="owner"></param>
        public FlexGridAutomationPeer(FlexGrid owner) : base(owner) 
        {
            _cellsPanelPeer = new GridPanelPeer(this, owner.Cells);
            _columnHeaderPanelPeer = new GridPanelPeer(this, owner.ColumnHeaders);
            _columnFooterPanelPeer = new GridPanelPeer(this, owner.ColumnFooters);
            _rowHeaderPanelPeer = new GridPanelPeer(this, owner.RowHeaders);
            _topLeftHeaderPanelPeer = new GridPanelPeer(this, owner.TopLeftCells);
            _bottomLeftHeaderPanelPeer = new GridPanelPeer(this, owner.BottomLeftCells);

            // This subscription keeps the grid referencing the peer until Dispose removes it;
            // Dispose must run for the peer to be released.
            Grid.ScrollPositionChanged += OnGridScrollPositionChanged;
        }

        /// <summary>
        /// Detaches the peer from the grid and releases the panel peers.
        /// </summary>
        public void Dispose()
        {
            // Unsubscribe first so no scroll notification reaches a panel peer after it has been
            // disposed.
            Grid.ScrollPositionChanged -= OnGridScrollPositionChanged;
            _cellsPanelPeer.Dispose();
            _columnHeaderPanelPeer.Dispose();
            _columnFooterPanelPeer.Dispose();
            _rowHeaderPanelPeer.Dispose();
            _topLeftHeaderPanelPeer.Dispose();
            _bottomLeftHeaderPanelPeer.Dispose();
        }

        /// <summary>
        /// Notifications fire only when the position actually changes; repeated events with the
        /// same point are ignored.
        /// </summary>
        private void OnGridScrollPositionChanged(object? sender, EventArgs e)
        {
            // notify child panels of scroll changes
            if (_scrollPosition != Grid.ScrollPosition) {
                _scrollPosition = Grid.ScrollPosition;
                // Only panels that scroll are notified; the top-left and bottom-left header panels
                // stay put and are skipped.
                _cellsPanelPeer.OnScrollChanged();
                _columnHeaderPanelPeer.OnScrollChanged();
                _columnFooterPanelPeer.OnScrollChanged();
                _rowHeaderPanelPeer.OnScrollChanged();
            }
        }

        /// <summary>
        /// Gets the owner FlexGrid.
        /// </summary>
        public FlexGrid? Grid 
        {
            // Returns null when the owner is not a FlexGrid; most members below dereference it
            // without a check, so the peer assumes a FlexGrid owner.
            get { return Owner as FlexGrid; }
        }

        /// <summary>
        /// Gets the name of the underlying Microsoft Windows Presentation Foundation (WPF) element that is associated with this UI Automation peer.
        /// </summary>
        /// <returns>A string that represents the class name of the class that is associated with this <see cref="FlexGridAutomationPeer"/>.</returns>
        protected override string GetClassNameCore()
        {
            return "FlexGrid";
        }

        /// <summary>
        /// Gets the text label of the underlying Microsoft Windows Presentation Foundation (WPF) element that is associated with this UI Automation peer.
        /// </summary>
        /// <returns>The text label of the element that is associated with this UI Automation peer.</returns>
        protected override string GetNameCore()
        {
            return "FlexGrid";
        }

        /// <summary>
        /// Gets the <see cref="AutomationControlType"/> identifier, which indicates the type of control represented by the <see cref="FlexGridAutomationPeer"/>.
        /// </summary>
        /// <returns>Returns <see cref="AutomationControlType.DataGrid"/>.</returns>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.DataGrid;
        }

        /// <summary>
        /// Gets the control pattern associated with the peer based on the specified pattern interface.
        /// </summary>
        /// <param name="patternInterface"></param>
        /// <returns></returns>
        public override object? GetPattern(PatternInterface patternInterface)
        {
            // Selection, Grid and Table are served by this peer itself; Scroll is delegated to the
            // scroll viewer's peer.
            switch (patternInterface) {
                // FlexGridAutomationPeer implements ISelectionProvider, ITableProvider, IGridProvider
                case PatternInterface.Selection:
                case PatternInterface.Grid:
                case PatternInterface.Table:
                    return this;
                case PatternInterface.Scroll:
                    var scrollViewer = Grid.ScrollViewer;
                    if (scrollViewer is not null) {
                        // Setting EventsSource makes scroll events raised by the scroll viewer's
                        // peer appear to come from the grid peer, so clients listening on the grid
                        // receive them.
                        var scrollViewerPeer = AutomationPeerEx.FromElement(scrollViewer);
                        if (scrollViewerPeer is IScrollProvider scrollProvider) {
                            // hook up events to this FlexGridAutomationPeer
                            scrollViewerPeer.EventsSource = this;
                            return scrollProvider;
                        }
                    }
                    // When there is no scroll viewer or its peer lacks IScrollProvider, the Scroll
                    // pattern is reported as unsupported by returning null.
                    break;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Gets a list of <see cref="AutomationPeer"/> objects representing child elements owned by this <see cref="FlexGridAutomationPeer"/>.
        /// </summary>
        /// <returns>A list of child <see cref="AutomationPeer"/> objects.</returns>
        protected override List<AutomationPeer> GetChildrenCore()
        {
            var scrollViewer = Grid.ScrollViewer;
            if (scrollViewer is not null) {
                // Replaces default GridPanel peer with a PanelAutomationPeer that supports ITableProvider.
                // The child peers now let us use arrow keys to navigate the grid cells.
                var children = new List<AutomationPeer>();
                // The cells panel is always first; header panels follow only when the matching
                // headers are shown.
                children.Add(_cellsPanelPeer);
                if (Grid.HeadersVisibility.Has(GridHeadersVisibility.Column))
                    children.Add(_columnHeaderPanelPeer);
                if (Grid.HeadersVisibility.Has(GridHeadersVisibility.Row))
                    children.Add(_rowHeaderPanelPeer);
                // The bottom-left panel is tied to row header visibility, like the row header
                // panel.
                if (Grid.HeadersVisibility.Has(GridHeadersVisibility.Row))
                    children.Add(_bottomLeftHeaderPanelPeer);
                // The top-left panel needs both row and column headers, so it is added only when
                // visibility is All.
                if (Grid.HeadersVisibility == GridHeadersVisibility.All)
                    children.Add(_topLeftHeaderPanelPeer);
                // Footers are always listed, regardless of header visibility.
                children.Add(_columnFooterPanelPeer);
                // Only the scroll bars are taken from the scroll viewer's children; its other
                // content is already covered by the panel peers above.
                children.AddRange(UIElementAutomationPeer.CreatePeerForElement(scrollViewer).GetChildren().OfType<ScrollBarAutomationPeer>());
                return children;
            }

            // Before the template supplies a scroll viewer, the default element tree is reported
            // instead.
            return base.GetChildrenCore();
        }

        /// <summary>
        /// Gets a value that indicates whether a Grid has items arranged in rows or columns.
        /// </summary>
        public RowOrColumnMajor RowOrColumnMajor 
        {
            get { return Grid.TopCellFactory.GetAutomationRowOrColumnMajor(); }
        }

        /// <summary>
        /// Gets the total number of columns in a grid control.
        /// </summary>
        public int ColumnCount {
            get
            {
                return Grid.Columns.Count;
            }
        }

        /// <summary>
        /// Gets the total number of rows in a grid control.
        /// </summary>
        public int RowCount 
        {
            get
            {
                return Grid.Rows.Count;
            }
        }

        /// <summary>
        /// Gets an array of <see cref="IRawElementProviderSimple"/> interfaces representing the elements of all column headers associated with the grid.
        /// </summary>
        /// <returns>An array of <see langword="IRawElementProviderSimple"/> interfaces supporting the <see cref="ITableItemProvider"/>.</returns>
        public IRawElementProviderSimple[]? GetColumnHeaders()
        {
            // Null rather than an empty array signals that column headers are hidden.
            if (!Grid.HeadersVisibility.Has(GridHeadersVisibility.Column)) return null;
            var headers = new List<IRawElementProviderSimple>();
            // Headers are listed row by row, each row covering only the columns in the current
            // view range; an absent range yields no columns.
            for (int r = 0; r < Grid.ColumnHeaderRows.Count; r++)
                foreach (var c in Grid.ColumnHeaders.ViewRange?.Columns ?? Array.Empty<int>())
                    if (ProviderFromPeer(_columnHeaderPanelPeer.GetCellPeer(r, c)) is IRawElementProviderSimple provider)
                        headers.Add(provider);
            return headers.ToArray();
        }

        /// <summary>
        /// Gets an array of <see cref="IRawElementProviderSimple"/> interfaces representing the elements of all row headers associated with the grid.
        /// </summary>
        /// <returns>An array of <see langword="IRawElementProviderSimple"/> interfaces supporting the <see cref="ITableItemProvider"/>.</returns>
        public IRawElementProviderSimple[]? GetRowHeaders()
        {
            // Null is returned when there are no row header columns or row headers are hidden.
            if (Grid.RowHeaderColumns.Count == 0 || !Grid.HeadersVisibility.Has(GridHeadersVisibility.Row)) return null;
            var headers = new List<IRawElementProviderSimple>();
            for (int c = 0; c < Grid.RowHeaderColumns.Count; c++)
                foreach (var r in Grid.RowHeaders.ViewRange?.Rows ?? Array.Empty<int>())
                    if (ProviderFromPeer(_rowHeaderPanelPeer.GetCellPeer(r, c)) is IRawElementProviderSimple provider)
                        headers.Add(provider);
            return headers.ToArray();
        }

        internal IEnumerable<AutomationPeer> GetColumnHeaderPeers(int column) {
            if (!Grid.HeadersVisibility.Has(GridHeadersVisibility.Column)) return Array.Empty<AutomationPeer>();
            // Header rows are reversed so the row nearest the cells comes first; e.g. with header
            // rows 0 and 1, the peer for row 1 is returned before row 0.
            return Grid.ColumnHeaders.Rows.Reverse().Select(r => _columnHeaderPanelPeer.GetCellPeer(r.Index, column));
        }

        internal IEnumerable<AutomationPeer> GetRowHeaderPeers(int row)
        {
            if (!Grid.HeadersVisibility.Has(GridHeadersVisibility.Row)) return Array.Empty<AutomationPeer>();
            // Same ordering as for column headers: the header column next to the cells comes
            // first.
            return Grid.RowHeaders.Columns.Reverse().Select(c => _rowHeaderPanelPeer.GetCellPeer(row, c.Index));
        }

        /// <summary>
        /// Gets the UI Automation provider for the specified item.
        /// </summary>
        /// <param name="row">A zero-based index of the row that contains the item.</param>
        /// <param name="column">A zero-based index of the column in the row that is the item.</param>
        /// <returns>The UI Automation provider for the item at the specified row and column in the grid.</returns>
        public IRawElementProviderSimple? GetItem(int row, int column) {
            // Out-of-range indexes return null instead of creating a peer.
            if (row >= 0 && row < Grid.Rows.Count && column >= 0 && column < Grid.Columns.Count)
                return (IRawElementProviderSimple?)ProviderFromPeer(_cellsPanelPeer.GetCellPeer(row, column));
            return null;
        }

        /// <summary>
        /// Gets a value that indicates whether the grid allows more than one item to be selected.
        /// </summary>
        public bool CanSelectMultiple 
        {
            get 
            {
                return Grid?.SelectionMode.IsMultiple() == true;
            }
        }

        /// <summary>
        /// Gets a value that indicates whether at least one item must be selected.
        /// </summary>
        /// <returns>Returns <see langword="false"/>.</returns>
        public bool IsSelectionRequired => false;

        /// <summary>
        /// Returns the currently selected items in the grid.
        /// </summary>
        /// <returns>
        /// The method returns an array of <see cref="IRawElementProviderSimple"/> interfaces,
        /// which represent the selected cells or rows in the grid.
        /// </returns>
        public IRawElementProviderSimple[]? GetSelection()
        {
            if (Grid.SelectedRanges is not null) {
                // return selected cells
                if (Grid.SelectionMode.IsCellSelection()) {
                    // Overlapping ranges can share cells; Distinct keeps each cell once, so two
                    // ranges both covering (2,3) yield one provider.
                    return Grid.SelectedRanges
                        .SelectMany(range => range.Cells)
                        .Distinct()
                        .ToArray()
                        .Select(range => (IRawElementProviderSimple?)ProviderFromPeer(_cellsPanelPeer.GetCellPeer(range.Row, range.Column)))
                        .ToArray();
                }

                // return selected rows
                if (Grid.SelectionMode.IsRowSelection()) {
                    // In row selection each selected row index is reported once, as its row peer.
                    return Grid.SelectedRanges
                        .SelectMany(range => range.Rows)
                        .Distinct()
                        .ToArray()
                        .Select(index => (IRawElementProviderSimple?)ProviderFromPeer(_cellsPanelPeer.GetRowPeer(index)))
                        .ToArray();
                }
            }

            // Null is returned when nothing is selected or the mode is neither cell nor row
            // selection.
            return null;
        }

        internal void RaiseSelectionChanged()
        {
            // Raising the event only when a client listens avoids work when no automation client
            // is attached.
            if (ListenerExists(AutomationEvents.SelectionPatternOnInvalidated))
                RaiseAutomationEvent(AutomationEvents.SelectionPatternOnInvalidated);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] // don't inline, so RaiseFocusChanged retains an await-able method per the remarks on Task.Yield
        internal async void RaiseFocusChanged() {
            if (ListenerExists(AutomationEvents.AutomationFocusChanged)) {
                await Task.Yield(); // allow cursor to update, so IGridItemProvider.Column provides the expected value
                // The cursor is read after the yield, so the focus event targets the cell that is
                // current at that time; no cursor means no event.
                if (Grid.CursorRange is GridCellRange cursor)
                    _cellsPanelPeer.GetCellPeer(cursor.Row, cursor.Column)?.RaiseAutomationEvent(AutomationEvents.AutomationFocusChanged);
            }
        }
    }
}
