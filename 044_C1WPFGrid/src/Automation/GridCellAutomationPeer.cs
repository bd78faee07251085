using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using C1.WPF.Core;

namespace C1.WPF.Grid.Automation {
    /// <summary>
    /// Represents a <see cref="GridCell"/> UI Automation peer.
    /// </summary>
    public class GridCellAutomationPeer : GridVirtualAutomationPeer, IGridItemProvider, ITableItemProvider, IInvokeProvider, IValueProvider {
        /// <summary>
        /// The row and column objects are kept rather than indexes, so Range reflects the row's and
        /// column's current Index.
        /// </summary>
        private GridRow _row;
        private GridColumn _column;

        /// <summary>
        /// Creates a new instance of the <see cref="GridCellAutomationPeer"/> class.
        /// </summary>
        /// <param name="rowPeer"></param>
        /// <param name="cellType"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        public GridCellAutomationPeer(GridRowAutomationPeer rowPeer, GridCellType cellType, GridRow row, GridColumn column) {
            RowPeer = rowPeer;
            CellType = cellType;
            _row = row;
            _column = column;
        }

        /// <summary>
        /// Gets the owner <see cref="GridRowAutomationPeer"/>.
        /// </summary>
        public GridRowAutomationPeer RowPeer { get; }

        /// <summary>
        /// Gets the owner <see cref="FlexGridAutomationPeer"/>.
        /// </summary>
        public FlexGridAutomationPeer GridPeer { get { return RowPeer.GridPeer; } }

        /// <summary>
        /// Gets the owner <see cref="FlexGrid"/>.
        /// </summary>
        public FlexGrid Grid { get { return _row.Grid; } }

        /// <summary>
        /// Gets a value that indicates whether the cell is part of header.
        /// </summary>
        public bool IsHeader => CellType != GridCellType.Cell;

        /// <summary>
        /// Gets the control pattern associated with the peer based on the specified pattern interface.
        /// </summary>
        /// <param name="patternInterface"></param>
        /// <returns></returns>
        public override object? GetPattern(PatternInterface patternInterface) {
            switch (patternInterface) {
                case PatternInterface.GridItem:
                case PatternInterface.TableItem:
                case PatternInterface.Invoke:
                // The Value pattern is offered only for data cells; headers expose GridItem,
                // TableItem and Invoke only.
                case PatternInterface.Value when !IsHeader:
                    return this;
            }
            return null;
        }

        /// <summary>
        /// Gets the UI Automation provider that implements <see cref="IGridProvider"/> and that represents the container of this item.
        /// </summary>
        public IRawElementProviderSimple ContainingGrid => ProviderFromPeer(GridPeer);

        /// <summary>
        /// Gets the zero-based index of the column 
        /// that contains this item.
        /// </summary>
        public int Column => Range.Column;

        /// <summary>
        /// Gets the number of columns spanned by a cell.
        /// </summary>
        public int ColumnSpan => Range.Column2 - Range.Column + 1;

        /// <summary>
        /// Gets the zero-based index of the row 
        /// that contains this item.
        /// </summary>
        public int Row => Range.Row;

        /// <summary>
        /// Gets the number of rows spanned by a cell.
        /// </summary>
        public int RowSpan => Range.Row2 - Range.Row + 1;

        /// <summary>
        /// Gets the merged range.
        /// </summary>
        public GridCellRange Range => Grid.MergeManager.GetMergedRange(CellType, new GridCellRange(_row.Index, _column.Index));

        /// <summary>
        /// Gets the cell type
        /// </summary>
        public GridCellType CellType { get; }

        /// <summary>
        /// Gets a value that indicates whether the cell is read-only.
        /// </summary>
        public bool IsReadOnly => CellType != GridCellType.Cell 
            || !Grid.TopCellFactory.AllowEditing(Range);

        /// <summary>
        /// Gets the value of the table cell. 
        /// </summary>
        public string Value => Grid.GetCellText(CellType, Range);

        /// <summary>
        /// Gets the collection of column headers for a table item. 
        /// </summary>
        public IRawElementProviderSimple[] GetColumnHeaderItems() {
            // Only data cells have associated headers; header cells return an empty array.
            if (CellType == GridCellType.Cell)
                return GridPeer.GetColumnHeaderPeers(_column.Index).Select(p => ProviderFromPeer(p)).ToArray();
            return Array.Empty<IRawElementProviderSimple>();
        }

        /// <summary>
        /// Gets the collection of row headers for a table item. 
        /// </summary>
        public IRawElementProviderSimple[] GetRowHeaderItems() {
            if (CellType == GridCellType.Cell)
                return GridPeer.GetRowHeaderPeers(_row.Index).Select(p => ProviderFromPeer(p)).ToArray();
            return Array.Empty<IRawElementProviderSimple>();
        }

        /// <summary>
        /// Gets the <see cref="AutomationControlType"/> value associated with this <see cref="GridCellAutomationPeer"/>.
        /// </summary>
        /// <returns>
        /// Returns <see cref="AutomationControlType.Custom"/> by default.
        /// Returns <see cref="AutomationControlType.HeaderItem"/> if the cell is part of a header.
        /// </returns>
        protected override AutomationControlType GetAutomationControlTypeCore() {
            return IsHeader ? AutomationControlType.HeaderItem : AutomationControlType.Custom;
        }

        /// <summary>
        /// Returns a string that represents the control type of the object that is associated with the <see cref="GridCellAutomationPeer"/>.
        /// </summary>
        /// <returns>Returns <see cref="Resources.Resources.Cell"/> to indicate a grid cell.</returns>
        protected override string GetLocalizedControlTypeCore() {
            return Resources.Resources.Cell;
        }

        /// <summary>
        /// Returns a value that indicates if the object that is associated with the <see cref="GridCellAutomationPeer"/> is an element that contains data that is presented to the user.
        /// </summary>
        /// <returns>Returns <see langword="true"/> for the regular grid cells and <see langword="false"/> for headers.</returns>
        protected override bool IsContentElementCore() {
            return !IsHeader;
        }

        /// <summary>
        /// Gets a list of <see cref="AutomationPeer" /> objects representing child elements owned by this <see cref="GridCellAutomationPeer" />.
        /// </summary>
        /// <returns>A list of child <see cref="AutomationPeer" /> objects.</returns>
        protected override List<AutomationPeer>? GetChildrenCore() {
            // With no realized cell view, the cell reports no children.
            var cell = GetCell();
            if (cell is null) return null;
            return AutomationPeerEx.FromElement(cell).GetChildren();
        }

        private GridCellView? GetCell() {
            return Grid.GetCellView(CellType, Range);
        }

        /// <summary>
        /// Gets the value of the <see cref="AutomationProperties.ClassName"/> property.
        /// </summary>
        /// <returns>Returns an empty string.</returns>
        protected override string GetClassNameCore() {
            return string.Empty;
        }

        /// <summary>
        /// Gets the name of the underlying Microsoft Windows Presentation Foundation (WPF) element that is associated with this UI Automation peer.
        /// </summary>
        /// <returns>The text label of the element that is associated with this UI Automation peer.</returns>
        protected override string? GetNameCore() {
            var cell = GetCell();
            // Text cells use their text directly; other cells join their children's non-blank
            // names with ", ", e.g. "Yes, 12".
            if (cell is GridTextCellView textCellView) {
                return textCellView.Text;
            } else {
                var children = cell is null ? null : AutomationPeerEx.FromElement(cell)?.GetChildren();
                if (children is null) return null;
                return string.Join(", ", children.Select(c => c?.GetName()).Where(s => !string.IsNullOrWhiteSpace(s)));
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="GridCellAutomationPeer"/> is laid out in a particular direction.
        /// </summary>
        /// <returns>Returns <see cref="AutomationOrientation.Horizontal"/>.</returns>
        protected override AutomationOrientation GetOrientationCore() {
            return AutomationOrientation.Horizontal;
        }

        /// <summary>
        /// Gets a value that indicates whether the associated <see cref="GridCell"/> can accept keyboard focus.
        /// </summary>
        protected override bool IsKeyboardFocusableCore() {
            return !IsHeader;
        }

        /// <summary>
        /// Gets a value that indicates whether the associated <see cref="GridCell"/> has keyboard focus.
        /// </summary>
        protected override bool HasKeyboardFocusCore() {
            // A merged cell has focus when the cursor lies anywhere inside its merged range.
            return !IsHeader && Grid.CursorRange is not null
                && Range.Contains(Grid.CursorRange);
        }

        /// <summary>
        /// Gets a value that indicates whether the element is currently visible on the screen.
        /// </summary>
        /// <returns>Returns <see langword="false"/> if cell is visible and <see langword="true"/> otherwise.</returns>
        protected override bool IsOffscreenCore() {
            // A cell counts as offscreen whenever no view exists for it, which follows the grid's
            // virtualization.
            return GetCell() is null;
        }

        /// <summary>
        /// Gets the location and size of the cell element.
        /// </summary>
        protected override Rect GetBoundingRectangleCore() {
            // The cell rectangle is taken relative to the grid and then offset by the grid peer's
            // bounds; e.g. grid at (100,50) and cell at (20,10) gives (120,60).
            var gridRect = GridPeer.GetBoundingRectangle();
            var cell = GetCell();
            // Unrealized cells report an empty rectangle.
            if (cell == null) return Rect.Empty;
            var cellRect = cell.TransformToVisual(Grid).TransformBounds(new Rect(0, 0, cell.ActualWidth, cell.ActualHeight));
            return new Rect(gridRect.Left + cellRect.Left, gridRect.Top + cellRect.Top, cellRect.Width, cellRect.Height);
        }

        /// <summary>
        /// Activates the associated cell editor.
        /// </summary>
        public void Invoke() {
            // Editing starts at the top-left cell of the merged range.
            Grid.StartEditing(Range.Row, Range.Column, true, true, false);
        }

        /// <summary>
        /// Sets the value of the associated cell.
        /// </summary>
        /// <param name="value">The new value.</param>
        public void SetValue(string value) {
            // The write goes through the grid with the cell type and merged range; IsReadOnly is
            // not checked here.
            Grid.SetCellValue(CellType, Range, value);
        }
    }
}
