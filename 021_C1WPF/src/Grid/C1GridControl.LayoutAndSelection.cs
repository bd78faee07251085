/*
 * Keeps the grid's nine cell panels (content, four edges, four corners) and its selection and
 * manipulation layers in step with the adapter's rows, columns and sizes. The adapter's frozen row
 * and column counts split the grid into the nine regions. Freeze, MoveRows, MoveColumns and the
 * size-change handlers send each operation to every panel that exists, clipped to that panel's
 * display range or region. Adapter changes arrive as a Changing/Changed pair: the first stops
 * animations and refreshes or schedules animations, and the second shifts hover, cursor and
 * selected ranges. Selection itself is held by _selectionHandler, and every selection entry point
 * routes through it.
 */
#pragma warning disable CS0419
#nullable enable

using C1.Collections;
using C1.WPF.Adorners;
using C1.WPF.Core;
using C1.WPF.Localization;
using SA3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Collections;
using System.Windows.Controls;

namespace C1.WPF.Grid
{
    public partial class C1GridControl
    {
        #region ** internal layouting

        /// <summary>
        /// Sends a freeze request to each existing panel for just the part of the range that panel
        /// currently shows. The manipulation layer gets the whole range.
        /// </summary>
        internal void Freeze(GridControlRange? range = null)
        {
            // A null range means the adapter's full range, so Freeze() with no argument freezes
            // everything on screen.
            range = (range != null) ? range : Adapter.FullRange;
            if (ContentPanel is not null)
            {
                // A null intersection means the panel shows none of the range, so that panel is
                // skipped rather than given an empty range.
                var rangeInDisplay = range.Intersection(ContentPanel.DisplayRange);
                if (rangeInDisplay != null)
                {
                    ContentPanel.Freeze(rangeInDisplay);
                }
            }
            // The remaining panels repeat the content-panel step. Each intersection is against
            // that panel's own DisplayRange, so one range can end up frozen in pieces across
            // several panels.
            if (TopLeftPanel is not null)
            {
                var rangeInDisplay = range.Intersection(TopLeftPanel.DisplayRange);
                if (rangeInDisplay != null)
                {
                    TopLeftPanel.Freeze(rangeInDisplay);
                }
            }
            if (TopPanel is not null)
            {
                var rangeInDisplay = range.Intersection(TopPanel.DisplayRange);
                if (rangeInDisplay != null)
                {
                    TopPanel.Freeze(rangeInDisplay);
                }
            }
            if (LeftPanel is not null)
            {
                var rangeInDisplay = range.Intersection(LeftPanel.DisplayRange);
                if (rangeInDisplay != null)
                {
                    LeftPanel.Freeze(rangeInDisplay);
                }
            }
            if (BottomPanel is not null)
            {
                var rangeInDisplay = range.Intersection(BottomPanel.DisplayRange);
                if (rangeInDisplay != null)
                {
                    BottomPanel.Freeze(rangeInDisplay);
                }
            }
            if (BottomLeftPanel is not null)
            {
                var rangeInDisplay = range.Intersection(BottomLeftPanel.DisplayRange);
                if (rangeInDisplay != null)
                {
                    BottomLeftPanel.Freeze(rangeInDisplay);
                }
            }
            if (TopRightPanel is not null)
            {
                var rangeInDisplay = range.Intersection(TopRightPanel.DisplayRange);
                if (rangeInDisplay != null)
                {
                    TopRightPanel.Freeze(rangeInDisplay);
                }
            }
            if (RightPanel is not null)
            {
                var rangeInDisplay = range.Intersection(RightPanel.DisplayRange);
                if (rangeInDisplay != null)
                {
                    RightPanel.Freeze(rangeInDisplay);
                }
            }
            if (BottomRightPanel is not null)
            {
                var rangeInDisplay = range.Intersection(BottomRightPanel.DisplayRange);
                if (rangeInDisplay != null)
                {
                    BottomRightPanel.Freeze(rangeInDisplay);
                }
            }
            if (ManipulationLayer is not null)
            {
                // Unlike the panels, the manipulation layer receives the unclipped range.
                ManipulationLayer.Freeze(range);
            }
        }

        /// <summary>
        /// Takes no range, so each existing panel and the manipulation layer drop whatever is
        /// frozen, whichever ranges Freeze was given.
        /// </summary>
        private void Unfreeze()
        {
            ContentPanel?.Unfreeze();
            TopLeftPanel?.Unfreeze();
            TopPanel?.Unfreeze();
            LeftPanel?.Unfreeze();
            BottomPanel?.Unfreeze();
            BottomLeftPanel?.Unfreeze();
            TopRightPanel?.Unfreeze();
            RightPanel?.Unfreeze();
            BottomRightPanel?.Unfreeze();
            if (ManipulationLayer is not null)
            {
                ManipulationLayer.Unfreeze();
            }
        }

        /// <summary>
        /// Shifts rows inside each panel by count. Each panel receives its own region of the grid,
        /// built from the frozen counts, so that it can limit the move to the rows and columns it
        /// is responsible for.
        /// </summary>
        private void MoveRows(GridControlRange? range, int count)
        {
            range = (range != null) ? range : Adapter.FullRange;
            var rowsCount = Adapter.RowsCount;
            // The frozen counts are read fresh from the adapter on every call, so a change to
            // frozen rows or columns is picked up here without any cached state.
            var frozenTopRows = MathEx.Between(0, rowsCount, Adapter.GetFrozenRows(), true);
            // The bottom band is measured against the rows left after the top band, rowsCount -
            // frozenTopRows, rather than against the full row count.
            var frozenBottomRows = MathEx.Between(0, rowsCount - frozenTopRows, Adapter.GetFrozenBottomRows(), true);
            // The frozen-left count is capped at the column count, and the frozen-right count is
            // measured against the columns left after the left band.
            var frozenLeftColumns = Math.Min(Adapter.GetFrozenColumns(), Adapter.ColumnsCount);
            var frozenRightColumns = MathEx.Between(0, Adapter.ColumnsCount - frozenLeftColumns, Adapter.GetFrozenRightColumns(), true);

            if (ContentPanel is not null)
            {
                // Example: with 100 rows, 2 frozen top, 1 frozen bottom, 10 columns, 1 frozen left
                // and 2 frozen right, the scrollable region starts at row 2, column 1 and spans 97
                // rows by 7 columns.
                var scrollableRange = new GridControlRange(frozenTopRows, frozenLeftColumns, rowsCount - frozenTopRows - frozenBottomRows, Adapter.ColumnsCount - frozenLeftColumns - frozenRightColumns);
                ContentPanel.MoveRows(range, count, scrollableRange, null);
            }

            if (TopLeftPanel is not null)
            {
                // Same example: the top-left corner starts at 0,0 and spans 2 rows by 1 column.
                var scrollableRange = new GridControlRange(0, 0, frozenTopRows, frozenLeftColumns);
                TopLeftPanel.MoveRows(range, count, scrollableRange, null);
            }

            if (TopPanel is not null)
            {
                // The top band covers the frozen top rows across the scrollable columns: row 0,
                // column 1, 2 rows by 7 columns in the example.
                var scrollableRange = new GridControlRange(0, frozenLeftColumns, frozenTopRows, Adapter.ColumnsCount - frozenLeftColumns - frozenRightColumns);
                TopPanel.MoveRows(range, count, scrollableRange, null);
            }

            if (LeftPanel is not null)
            {
                // The left band covers the scrollable rows in the frozen left columns: row 2,
                // column 0, 97 rows by 1 column in the example.
                var scrollableRange = new GridControlRange(frozenTopRows, 0, rowsCount - frozenTopRows - frozenBottomRows, frozenLeftColumns);
                LeftPanel.MoveRows(range, count, scrollableRange, null);
            }

            if (BottomLeftPanel is not null)
            {
                // Bottom bands start at rowsCount - frozenBottomRows. In the example that is row
                // 99, one row high.
                var scrollableRange = new GridControlRange(rowsCount - frozenBottomRows, 0, frozenBottomRows, frozenLeftColumns);
                BottomLeftPanel.MoveRows(range, count, scrollableRange, null);
            }

            if (BottomPanel is not null)
            {
                var scrollableRange = new GridControlRange(rowsCount - frozenBottomRows, frozenLeftColumns, frozenBottomRows, Adapter.ColumnsCount - frozenLeftColumns - frozenRightColumns);
                BottomPanel.MoveRows(range, count, scrollableRange, null);
            }

            if (TopRightPanel is not null)
            {
                // Right bands start at ColumnsCount - frozenRightColumns. In the example that is
                // column 8, two columns wide.
                var scrollableRange = new GridControlRange(0, Adapter.ColumnsCount - frozenRightColumns, frozenTopRows, frozenRightColumns);
                TopRightPanel.MoveRows(range, count, scrollableRange, null);
            }

            if (RightPanel is not null)
            {
                var scrollableRange = new GridControlRange(frozenTopRows, Adapter.ColumnsCount - frozenRightColumns, rowsCount - frozenTopRows - frozenBottomRows, frozenRightColumns);
                RightPanel.MoveRows(range, count, scrollableRange, null);
            }

            if (BottomRightPanel is not null)
            {
                var scrollableRange = new GridControlRange(rowsCount - frozenBottomRows, Adapter.ColumnsCount - frozenRightColumns, frozenBottomRows, frozenRightColumns);
                BottomRightPanel.MoveRows(range, count, scrollableRange, null);
            }

            if (ManipulationLayer is not null)
            {
                // The manipulation layer is not given a region; it receives only the range and the
                // shift.
                ManipulationLayer.MoveRows(range, count);
            }
        }

        /// <summary>
        /// Mirrors MoveRows with the same region arithmetic for all nine panels, but asks each
        /// panel to shift columns. Region formulas must be kept identical in both methods when
        /// either is changed.
        /// </summary>
        private void MoveColumns(GridControlRange? range, int count)
        {
            range = (range != null) ? range : Adapter.FullRange;
            var rowsCount = Adapter.RowsCount;
            var frozenTopRows = MathEx.Between(0, rowsCount, Adapter.GetFrozenRows(), true);
            var frozenBottomRows = MathEx.Between(0, rowsCount - frozenTopRows, Adapter.GetFrozenBottomRows(), true);
            var frozenLeftColumns = Math.Min(Adapter.GetFrozenColumns(), Adapter.ColumnsCount);
            var frozenRightColumns = MathEx.Between(0, Adapter.ColumnsCount - frozenLeftColumns, Adapter.GetFrozenRightColumns(), true);

            if (ContentPanel is not null)
            {
                // Same scrollable region as in MoveRows: the rows between the frozen bands by the
                // columns between the frozen bands.
                var scrollableRange = new GridControlRange(frozenTopRows, frozenLeftColumns, rowsCount - frozenTopRows - frozenBottomRows, Adapter.ColumnsCount - frozenLeftColumns - frozenRightColumns);
                ContentPanel.MoveColumns(range, count, scrollableRange, null);
            }

            if (TopLeftPanel is not null)
            {
                var scrollableRange = new GridControlRange(0, 0, frozenTopRows, frozenLeftColumns);
                TopLeftPanel.MoveColumns(range, count, scrollableRange, null);
            }

            if (TopPanel is not null)
            {
                var scrollableRange = new GridControlRange(0, frozenLeftColumns, frozenTopRows, Adapter.ColumnsCount - frozenLeftColumns - frozenRightColumns);
                TopPanel.MoveColumns(range, count, scrollableRange, null);
            }

            if (LeftPanel is not null)
            {
                var scrollableRange = new GridControlRange(frozenTopRows, 0, rowsCount - frozenTopRows - frozenBottomRows, frozenLeftColumns);
                LeftPanel.MoveColumns(range, count, scrollableRange, null);
            }

            if (BottomLeftPanel is not null)
            {
                var scrollableRange = new GridControlRange(rowsCount - frozenBottomRows, 0, frozenBottomRows, frozenLeftColumns);
                BottomLeftPanel.MoveColumns(range, count, scrollableRange, null);
            }

            if (BottomPanel is not null)
            {
                var scrollableRange = new GridControlRange(rowsCount - frozenBottomRows, frozenLeftColumns, frozenBottomRows, Adapter.ColumnsCount - frozenLeftColumns - frozenRightColumns);
                BottomPanel.MoveColumns(range, count, scrollableRange, null);
            }

            if (TopRightPanel is not null)
            {
                var scrollableRange = new GridControlRange(0, Adapter.ColumnsCount - frozenRightColumns, frozenTopRows, frozenRightColumns);
                TopRightPanel.MoveColumns(range, count, scrollableRange, null);
            }

            if (RightPanel is not null)
            {
                var scrollableRange = new GridControlRange(frozenTopRows, Adapter.ColumnsCount - frozenRightColumns, rowsCount - frozenTopRows - frozenBottomRows, frozenRightColumns);
                RightPanel.MoveColumns(range, count, scrollableRange, null);
            }

            if (BottomRightPanel is not null)
            {
                var scrollableRange = new GridControlRange(rowsCount - frozenBottomRows, Adapter.ColumnsCount - frozenRightColumns, frozenBottomRows, frozenRightColumns);
                BottomRightPanel.MoveColumns(range, count, scrollableRange, null);
            }

            if (ManipulationLayer is not null)
            {
                // The manipulation layer again gets only the range and the count, without a
                // region.
                ManipulationLayer.MoveColumns(range, count);
            }
        }

        /// <summary>
        /// Remeasures only the panels whose display range touches columns startingIndex through
        /// startingIndex + count - 1. Off-screen width changes therefore cost no panel layout,
        /// though the layers and viewport are still refreshed.
        /// </summary>
        internal void OnColumnWidthChanged(int startingIndex, int count = 1)
        {
            if (ContentPanel is not null && ContentPanel.DisplayRange.IntersectsColumns(startingIndex, count))
            {
                ContentPanel.InvalidateMeasure();
            }
            if (TopPanel is not null && TopPanel.DisplayRange.IntersectsColumns(startingIndex, count))
            {
                TopPanel.InvalidateMeasure();
            }
            if (LeftPanel is not null && LeftPanel.DisplayRange.IntersectsColumns(startingIndex, count))
            {
                LeftPanel.InvalidateMeasure();
            }
            if (TopLeftPanel is not null && TopLeftPanel.DisplayRange.IntersectsColumns(startingIndex, count))
            {
                TopLeftPanel.InvalidateMeasure();
            }
            if (BottomPanel is not null && BottomPanel.DisplayRange.IntersectsColumns(startingIndex, count))
            {
                BottomPanel.InvalidateMeasure();
            }
            if (BottomLeftPanel is not null && BottomLeftPanel.DisplayRange.IntersectsColumns(startingIndex, count))
            {
                BottomLeftPanel.InvalidateMeasure();
            }
            if (TopRightPanel is not null && TopRightPanel.DisplayRange.IntersectsColumns(startingIndex, count))
            {
                TopRightPanel.InvalidateMeasure();
            }
            if (RightPanel is not null && RightPanel.DisplayRange.IntersectsColumns(startingIndex, count))
            {
                RightPanel.InvalidateMeasure();
            }
            if (BottomRightPanel is not null && BottomRightPanel.DisplayRange.IntersectsColumns(startingIndex, count))
            {
                BottomRightPanel.InvalidateMeasure();
            }

            // Selection and manipulation visuals are invalidated on every column width change,
            // whichever columns changed.
            SelectionLayer?.InvalidateLayer();
            ManipulationLayer?.InvalidateLayer();
            // A changed width can move where the frozen bands end, so the freezing lines are
            // repositioned after the panels are invalidated.
            ManipulationLayer?.UpdateFreezingLinesPosition();

            // The viewport is updated last, after every affected panel has been marked for
            // remeasure.
            UpdateViewport();
        }

        /// <summary>
        /// Row counterpart of OnColumnWidthChanged. It remeasures only the panels whose display
        /// range touches the changed rows, then refreshes the layers and the viewport.
        /// </summary>
        internal void OnRowHeightChanged(int startingIndex, int count = 1)
        {
            if (ContentPanel is not null && ContentPanel.DisplayRange.IntersectsRows(startingIndex, count))
            {
                ContentPanel.InvalidateMeasure();
            }
            if (TopPanel is not null && TopPanel.DisplayRange.IntersectsRows(startingIndex, count))
            {
                TopPanel.InvalidateMeasure();
            }
            if (LeftPanel is not null && LeftPanel.DisplayRange.IntersectsRows(startingIndex, count))
            {
                LeftPanel.InvalidateMeasure();
            }
            if (TopLeftPanel is not null && TopLeftPanel.DisplayRange.IntersectsRows(startingIndex, count))
            {
                TopLeftPanel.InvalidateMeasure();
            }
            if (BottomPanel is not null && BottomPanel.DisplayRange.IntersectsRows(startingIndex, count))
            {
                BottomPanel.InvalidateMeasure();
            }
            if (BottomLeftPanel is not null && BottomLeftPanel.DisplayRange.IntersectsRows(startingIndex, count))
            {
                BottomLeftPanel.InvalidateMeasure();
            }
            if (TopRightPanel is not null && TopRightPanel.DisplayRange.IntersectsRows(startingIndex, count))
            {
                TopRightPanel.InvalidateMeasure();
            }
            if (RightPanel is not null && RightPanel.DisplayRange.IntersectsRows(startingIndex, count))
            {
                RightPanel.InvalidateMeasure();
            }
            if (BottomRightPanel is not null && BottomRightPanel.DisplayRange.IntersectsRows(startingIndex, count))
            {
                BottomRightPanel.InvalidateMeasure();
            }
            // The selection layer is redrawn only if some selected range ends at or below
            // startingIndex. Example: a selection on rows 0 to 4 is not redrawn for a height
            // change at row 7, since rows above the change keep their positions.
            if (SelectedRanges is not null && SelectedRanges.Any(r => startingIndex <= r.Row2))
            {
                SelectionLayer?.InvalidateLayer();
            }
            ManipulationLayer?.InvalidateLayer();
            // Freezing lines are repositioned because row heights above them decide where they
            // sit.
            ManipulationLayer?.UpdateFreezingLinesPosition();

            UpdateViewport();
        }

        #endregion ** internal layouting

        #region ** cells

        /// <summary>
        /// Gets a cell visual with specified range in the grid, if it exists.
        /// </summary>
        /// <remarks>
        /// If the range is out of displayed ranges, such as range of frozen or data cells while
        /// scrolling, this method will return <c>null</c>.
        /// </remarks>
        /// <param name="range">The range of the cell.</param>
        /// <returns>GridControlCellView if found, otherwise, null.</returns>
        public GridControlCellView GetCellView(GridControlRange range)
        {
            // A null range yields null before any panel is asked.
            if (range == null)
            {
                return null;
            }

            // Panels are searched with the content panel first, then the corners and edges in a
            // fixed order. The first non-null view wins and later panels are not asked.
            GridControlCellView cell = null;
            if (ContentPanel is not null)
            {
                // The panel is asked for the part of the range it displays, not the original
                // range. A range shown in several panels is resolved by the first panel in the
                // order that returns a view.
                GridControlRange rangeInPanel = range.Intersection(ContentPanel.DisplayRange);
                if (rangeInPanel != null)
                {
                    cell = ContentPanel.GetCellView(rangeInPanel);
                }
            }
            if (cell == null && TopLeftPanel is not null)
            {
                GridControlRange rangeInPanel = range.Intersection(TopLeftPanel.DisplayRange);
                if (rangeInPanel != null)
                {
                    cell = TopLeftPanel.GetCellView(rangeInPanel);
                }
            }
            if (cell == null && TopPanel is not null)
            {
                GridControlRange rangeInPanel = range.Intersection(TopPanel.DisplayRange);
                if (rangeInPanel != null)
                {
                    cell = TopPanel.GetCellView(rangeInPanel);
                }
            }
            if (cell == null && LeftPanel is not null)
            {
                GridControlRange rangeInPanel = range.Intersection(LeftPanel.DisplayRange);
                if (rangeInPanel != null)
                {
                    cell = LeftPanel.GetCellView(rangeInPanel);
                }
            }
            if (cell == null && BottomPanel is not null)
            {
                GridControlRange rangeInPanel = range.Intersection(BottomPanel.DisplayRange);
                if (rangeInPanel != null)
                {
                    cell = BottomPanel.GetCellView(rangeInPanel);
                }
            }
            if (cell == null && BottomLeftPanel is not null)
            {
                GridControlRange rangeInPanel = range.Intersection(BottomLeftPanel.DisplayRange);
                if (rangeInPanel != null)
                {
                    cell = BottomLeftPanel.GetCellView(rangeInPanel);
                }
            }
            if (cell == null && TopRightPanel is not null)
            {
                GridControlRange rangeInPanel = range.Intersection(TopRightPanel.DisplayRange);
                if (rangeInPanel != null)
                {
                    cell = TopRightPanel.GetCellView(rangeInPanel);
                }
            }
            if (cell == null && RightPanel is not null)
            {
                GridControlRange rangeInPanel = range.Intersection(RightPanel.DisplayRange);
                if (rangeInPanel != null)
                {
                    cell = RightPanel.GetCellView(rangeInPanel);
                }
            }
            if (cell == null && BottomRightPanel is not null)
            {
                GridControlRange rangeInPanel = range.Intersection(BottomRightPanel.DisplayRange);
                if (rangeInPanel != null)
                {
                    cell = BottomRightPanel.GetCellView(rangeInPanel);
                }
            }
            return cell;
        }

        #endregion

        #region ** selection

        /// <summary>
        /// The last selection range, or <c>null</c> if unselected.
        /// </summary>
        public GridControlRange? Selection
        {
            get
            {
                // The last entry of SelectedRanges is treated as the current selection; a null or
                // empty list gives null.
                var selectedRanges = SelectedRanges;
                if (selectedRanges == null || selectedRanges.Count <= 0)
                {
                    return null;
                }
                return selectedRanges[selectedRanges.Count - 1];
            }
            // Setting replaces the whole selection with a one-element array, so all earlier ranges
            // are dropped rather than appended to.
            set => SelectedRanges = new[] { value! };
        }

        /// <summary>
        /// Gets or sets the ranges of the selected cells.
        /// </summary>
        public IReadOnlyList<GridControlRange>? SelectedRanges
        {
            // Both accessors go straight to _selectionHandler. Setting this property does not
            // scroll and does not touch adorners or the selection menu, unlike Select.
            get => _selectionHandler.SelectedRanges;
            set => _selectionHandler.Select(value);
        }

        /// <summary>
        /// Clears the selection, then selects the entire range in current navigation order.
        /// </summary>
        public void SelectAll()
        {
            // When the navigable range is empty nothing is called, so any existing selection stays
            // as it was.
            if (!Adapter.NavigableRange.IsEmpty)
            {
                // Selects the navigable range rather than the full range, and never scrolls.
                Select(Adapter.NavigableRange, false);
            }
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        public void UnselectAll()
        {
            // Clears by passing an empty array rather than null.
            Select(Array.Empty<GridControlRange>(), false);
        }

        /// <summary>
        /// Gets the selected state of the range.
        /// </summary>
        /// <param name="range">The range whose selected state is to be retrieved.</param>
        /// <returns><see cref="GridSelectedState"/> value.</returns>
        public GridSelectedState GetSelectedState(GridControlRange range)
        {
            // Collapses the count from GetSelectedTimes to two states: any count above zero is
            // Selected, and zero or less is None.
            if (GetSelectedTimes(range) > 0)
            {
                return GridSelectedState.Selected;
            }
            return GridSelectedState.None;
        }

        /// <summary>
        /// Get the number of selected times of a range.
        /// </summary>
        /// <param name="range">The range whose selected times to be retrieved.</param>
        /// <returns>The number of times the range is selected.</returns>
        public int GetSelectedTimes(GridControlRange range)
        {
            // The count comes from the adapter, not from _selectionHandler.
            return Adapter.GetSelectedTimes(range);
        }

        /// <summary>
        /// Selects a range of cells.
        /// </summary>
        /// <param name="range">The cell range to be selected.</param>
        /// <param name="scrollIntoView"><c>true</c> if scroll the range into view after selection; Otherwise <c>false</c>.</param>
        /// <param name="hideSelectionAdorners">If set to <c>true</c>, hide the existing adorners and do not show the new adorner after current operation.</param>
        public void Select(GridControlRange range, bool scrollIntoView, bool hideSelectionAdorners = false)
        {
            // Wraps the single range in an array and uses the multi-range overload, so both
            // overloads share the same scroll and adorner handling.
            Select(new[] { range }, scrollIntoView, hideSelectionAdorners);
        }

        /// <summary>
        /// Selects one or more ranges of cells.
        /// </summary>
        /// <param name="ranges">The ranges to be selected.</param>
        /// <param name="scrollIntoView"><c>true</c> if scroll the last changed range into view after selection; Otherwise <c>false</c>.</param>
        /// <param name="hideSelectionAdorners">If set to <c>true</c>, hide the existing adorners and do not show the new adorner after current operation.</param>
        public void Select(IEnumerable<GridControlRange>? ranges, bool scrollIntoView, bool hideSelectionAdorners = false)
        {
            // Scrolling happens before the selection changes and targets only the last range. The
            // sequence is enumerated by Any, by Last and again by the handler, so a lazy sequence
            // is evaluated more than once.
            if (scrollIntoView && ranges is not null && ranges.Any())
            {
                ScrollIntoView(ranges.Last(), 8, false);
            }
            // Adorners are switched off before the new selection is applied. This method never
            // switches them back on, so ShowAdorners stays false until other code sets it.
            if (hideSelectionAdorners)
            {
                if (SelectionLayer is not null)
                {
                    SelectionLayer.ShowAdorners = false;
                }
                // The selection menu is hidden together with the adorners.
                ShowGridSelectionMenu(false);
            }
            // The handler receives the ranges as given, including null.
            _selectionHandler.Select(ranges);
        }

        /// <summary>
        /// The base implementation does nothing; a derived grid supplies the menu behavior by
        /// overriding it.
        /// </summary>
        internal virtual void ShowGridSelectionMenu(bool visible, GridControlCellView anchorCell = null)
        {
        }

        #endregion

        #region ** styles

        /// <summary>
        /// Gets an actual applied value of the <see cref="CellStyle"/> property.
        /// </summary>
        public Style? ActualCellStyle => _actualCellStyle.Value;

        /// <summary>
        /// Gets an actual applied value of the <see cref="SelectionStyle"/> property.
        /// </summary>
        public Style ActualSelectionStyle => _actualSelectionStyle.Value;

        /// <summary>
        /// Gets an actual applied value of the <see cref="CursorStyle"/> property.
        /// </summary>
        public Style ActualCursorStyle => _actualCursorStyle.Value;

        /// <summary>
        /// When overridden in a derived class, returns class-specific <see cref="Style"/> value.
        /// </summary>
        /// <returns>The class-specific <see cref="Style"/> value.</returns>
        protected virtual Style GetCellStyle()
        {
            // The base returns the CellStyle property unchanged; an override can substitute a
            // class-specific style.
            return CellStyle;
        }

        /// <summary>
        /// When overridden in a derived class, returns class-specific <see cref="Style"/> value.
        /// </summary>
        /// <returns>The class-specific <see cref="Style"/> value.</returns>
        protected virtual Style GetSelectionStyle()
        {
            return SelectionStyle;
        }

        /// <summary>
        /// When overridden in a derived class, returns class-specific <see cref="Style"/> value.
        /// </summary>
        /// <returns>The class-specific <see cref="Style"/> value.</returns>
        protected virtual Style GetCursorStyle()
        {
            return CursorStyle;
        }

        /// <summary>
        /// Recalculates the <see cref="ActualCellStyle"/> property.
        /// </summary>
        protected void InvalidateCellStyle()
        {
            // Pairs with GetCellStyle: call it when the style source changes, so ActualCellStyle
            // does not keep returning the earlier value.
            _actualCellStyle.Invalidate();
        }

        /// <summary>
        /// Recalculates the <see cref="ActualSelectionStyle"/> property.
        /// </summary>
        protected void InvalidateSelectionStyle()
        {
            _actualSelectionStyle.Invalidate();
        }

        /// <summary>
        /// Recalculates the <see cref="ActualCursorStyle"/> property.
        /// </summary>
        protected void InvalidateCursorStyle()
        {
            _actualCursorStyle.Invalidate();
        }

        #endregion

        #region ** adapter binding

        private void OnAdapterRowsChanging(object sender, GridControlAdapterNotifyChange e)
        {
            // Notifications that arrive after disposal are ignored, so no panel or layer is
            // touched on a disposed grid.
            if (IsDisposed)
            {
                return;
            }

            // Before the change, the adapter's counts still describe the old layout. Dimension has
            // no case here; size changes are handled only after the fact, in OnAdapterRowsChanged.
            switch (e.Action)
            {
                case GridControlAdapterNotifyChangeAction.Add:
                    BeforeAddingRows(e.NewStartingIndex, e.NewItemsCount, e.IsAnimated);
                    break;
                case GridControlAdapterNotifyChangeAction.Remove:
                    BeforeRemovingRows(e.OldStartingIndex, e.OldItemsCount, e.IsAnimated);
                    break;
                case GridControlAdapterNotifyChangeAction.Replace:
                    // Replace passes both the old and the new item counts, since the number of
                    // rows may differ after replacement.
                    BeforeReplacingRows(e.OldStartingIndex, e.OldItemsCount, e.NewItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Move:
                    BeforeMovingRows(e.OldStartingIndex, e.NewStartingIndex, e.NewItemsCount, e.IsAnimated);
                    break;
                case GridControlAdapterNotifyChangeAction.Reset:
                    BeforeResetingRows();
                    break;
                case GridControlAdapterNotifyChangeAction.Visibility:
                    BeforeChangingRowsVisibility(e.NewStartingIndex, e.NewItemsCount, e.IsVisible, e.IsAnimated);
                    break;
            }
        }

        /// <summary>
        /// Runs after the adapter has applied the change, so handlers here see the new row count.
        /// </summary>
        private void OnAdapterRowsChanged(object sender, GridControlAdapterNotifyChange e)
        {
            if (IsDisposed)
            {
                return;
            }

            switch (e.Action)
            {
                case GridControlAdapterNotifyChangeAction.Add:
                    AfterAddingRows(e.NewStartingIndex, e.NewItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Remove:
                    AfterRemovingRows(e.OldStartingIndex, e.OldItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Replace:
                    AfterReplacingRows(e.OldStartingIndex, e.OldItemsCount, e.NewItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Move:
                    AfterMovingRows(e.OldStartingIndex, e.NewStartingIndex, e.NewItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Reset:
                    AfterResettingRows();
                    break;
                case GridControlAdapterNotifyChangeAction.Visibility:
                    AfterChangingRowsVisibility(e.NewStartingIndex, e.NewItemsCount, e.IsVisible);
                    break;
                case GridControlAdapterNotifyChangeAction.Dimension:
                    // Only the starting index is forwarded, so the count defaults to 1 and a
                    // single row is treated as resized.
                    OnRowHeightChanged(e.NewStartingIndex);
                    break;
            }
        }

        /// <summary>
        /// Column counterpart of OnAdapterRowsChanging, with the same disposal guard and the same
        /// lack of a Dimension case.
        /// </summary>
        private void OnAdapterColumnsChanging(object sender, GridControlAdapterNotifyChange e)
        {
            if (IsDisposed)
            {
                return;
            }

            switch (e.Action)
            {
                case GridControlAdapterNotifyChangeAction.Add:
                    BeforeAddingColumns(e.NewStartingIndex, e.NewItemsCount, e.IsAnimated);
                    break;
                case GridControlAdapterNotifyChangeAction.Remove:
                    BeforeRemovingColumns(e.OldStartingIndex, e.OldItemsCount, e.IsAnimated);
                    break;
                case GridControlAdapterNotifyChangeAction.Replace:
                    BeforeReplacingColumns(e.OldStartingIndex, e.OldItemsCount, e.NewItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Move:
                    BeforeMovingColumns(e.OldStartingIndex, e.NewStartingIndex, e.NewItemsCount, e.IsAnimated);
                    break;
                case GridControlAdapterNotifyChangeAction.Reset:
                    BeforeResetingColumns();
                    break;
                case GridControlAdapterNotifyChangeAction.Visibility:
                    BeforeChangingColumnsVisibility(e.NewStartingIndex, e.NewItemsCount, e.IsVisible, e.IsAnimated);
                    break;
            }
        }

        /// <summary>
        /// Column counterpart of OnAdapterRowsChanged; handlers see the adapter's new column count.
        /// </summary>
        private void OnAdapterColumnsChanged(object sender, GridControlAdapterNotifyChange e)
        {
            if (IsDisposed)
            {
                return;
            }

            switch (e.Action)
            {
                case GridControlAdapterNotifyChangeAction.Add:
                    AfterAddingColumns(e.NewStartingIndex, e.NewItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Remove:
                    AfterRemovingColumns(e.OldStartingIndex, e.OldItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Replace:
                    AfterReplacingColumns(e.OldStartingIndex, e.OldItemsCount, e.NewItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Move:
                    AfterMovingColumns(e.OldStartingIndex, e.NewStartingIndex, e.NewItemsCount);
                    break;
                case GridControlAdapterNotifyChangeAction.Reset:
                    AfterResetingColumns();
                    break;
                case GridControlAdapterNotifyChangeAction.Visibility:
                    AfterChangingColumnsVisibility(e.NewStartingIndex, e.NewItemsCount, e.IsVisible);
                    break;
                case GridControlAdapterNotifyChangeAction.Dimension:
                    // As with rows, only the starting index is passed, so one column is treated as
                    // resized.
                    OnColumnWidthChanged(e.NewStartingIndex);
                    break;
            }
        }

        /// <summary>
        /// Running animations are stopped before the adapter inserts rows, so none of them works
        /// against the old row indexes.
        /// </summary>
        private void BeforeAddingRows(int startingIndex, int count, bool isAnimated)
        {
            StopAnimations();

            // An expand animation is scheduled only when the change is flagged as animated;
            // otherwise the rows simply appear.
            if (isAnimated)
            {
                // enqueue an animation so ExpandAll works
                ScheduleExpandAnimation(true, startingIndex, count);
            }
        }

        private void AfterAddingRows(int startingIndex, int count)
        {
            // The hovered row index is shifted by the insert. Example: hovering row 5 and
            // inserting 3 rows at 4 gives 8. The value -1 means nothing is hovered and is left
            // alone.
            if (HoveringRow != -1 && HoveringRow >= startingIndex)
            {
                HoveringRow += count;
            }

            // The refresh covers every row from the insert point to the end, using the adapter's
            // row count after the insert.
            var refreshedRange = new GridControlRange(startingIndex, 0, Adapter.RowsCount - startingIndex, Adapter.ColumnsCount);
            // Panels shift the rows in that range by count.
            MoveRows(refreshedRange, count);

            if (ManipulationLayer is not null)
            {
                ManipulationLayer.UpdateFreezingLinesPosition();
                // Inserted rows can change the frozen bands, so the freezing lines get new
                // positions and visibility.
                ManipulationLayer.UpdateFreezingLinesVisibility();
            }

            // A cursor at or below the insert point moves down by count; a cursor above it stays.
            if (CursorRange != null && CursorRange.Row >= startingIndex)
            {
                MoveCursor(new GridControlRange(CursorRange.Row + count, CursorRange.Column));
            }
            // Ranges that end above the insert point are returned unchanged. A range starting at
            // or after the insert point moves down by count. A range the insert falls inside grows
            // by count. Example: a range at row 3 with 4 rows that reaches row 5, with 2 rows
            // inserted at 5, becomes row 3 with 6 rows. The same insert at row 3 gives row 5 with
            // 4 rows.
            if (SelectedRanges is not null && SelectedRanges.Any(r => startingIndex <= r.Row2))
            {
                var updatedSelectedRanges = SelectedRanges.Select(r =>
                {
                    if (startingIndex > r.Row2)
                    {
                        return r;
                    }
                    int row       = r.Row       + (startingIndex <= r.Row    ? count : 0);
                    int rowsCount = r.RowsCount + (startingIndex <= r.Row    ? 0 : count);
                    return new GridControlRange(row, r.Column, rowsCount, r.ColumnsCount);
                });
                // ToArray runs the deferred projection now, before MoveSelection replaces the
                // selection.
                _selectionHandler.MoveSelection(updatedSelectedRanges.ToArray(), false);
            }
        }

        /// <summary>
        /// Column counterpart of BeforeAddingRows: animations stop first, and an expand animation
        /// is scheduled only when flagged.
        /// </summary>
        private void BeforeAddingColumns(int startingIndex, int count, bool isAnimated)
        {
            StopAnimations();

            if (isAnimated)
            {
                // enqueue an animation so ExpandAll works
                ScheduleExpandAnimation(false, startingIndex, count);
            }
        }

        /// <summary>
        /// Column counterpart of AfterAddingRows, applying the same shift rules to the hovered
        /// column, the panels, the cursor and the selection.
        /// </summary>
        private void AfterAddingColumns(int startingIndex, int count)
        {
            if (HoveringColumn != -1 && HoveringColumn >= startingIndex)
            {
                HoveringColumn += count;
            }

            // Refreshes from the insert column to the last column, across all rows.
            var refreshedRange = new GridControlRange(0, startingIndex, Adapter.RowsCount, Adapter.ColumnsCount - startingIndex);
            MoveColumns(refreshedRange, count);

            if (ManipulationLayer is not null)
            {
                ManipulationLayer.UpdateFreezingLinesPosition();
                ManipulationLayer.UpdateFreezingLinesVisibility();
            }

            if (CursorRange != null && CursorRange.Column >= startingIndex)
            {
                MoveCursor(new GridControlRange(CursorRange.Row, CursorRange.Column + count));
            }
            // Same rule as for rows: ranges ending left of the insert stay, ranges starting at or
            // after it move right by count, and ranges containing it widen by count.
            if (SelectedRanges is not null && SelectedRanges.Any(r => startingIndex <= r.Column2))
            {
                var updatedSelectedRanges = SelectedRanges.Select(r =>
                {
                    if (startingIndex > r.Column2)
                    {
                        return r;
                    }
                    int column  = r.Column  + (startingIndex <= r.Column ? count : 0);
                    int columns = r.ColumnsCount + (startingIndex <= r.Column ? 0 : count);
                    return new GridControlRange(r.Row, column, r.RowsCount, columns);
                });
                _selectionHandler.MoveSelection(updatedSelectedRanges.ToArray(), false);
            }
        }

        /// <summary>
        /// The refreshed span starts at the lower of the two indexes and covers every row between
        /// them plus the moved block. Example: moving 2 rows from 3 to 7 refreshes 6 rows, 3
        /// through 8.
        /// </summary>
        private void BeforeMovingRows(int oldIndex, int newIndex, int count, bool isAnimated)
        {
            StopAnimations();

            var startingIndex = Math.Min(oldIndex, newIndex);
            var totalCount = Math.Abs(oldIndex - newIndex) + count;
            var range = new GridControlRange(startingIndex, 0, totalCount, Adapter.ColumnsCount);
            // The refresh runs before the adapter reorders the rows, while the old order is still
            // in place.
            Refresh(range, true);

            if (isAnimated)
            {
                // A move animation is scheduled only when the change is flagged as animated.
                ScheduleMoveAnimation(true, oldIndex, newIndex, count);
            }
        }

        private void AfterMovingRows(int oldIndex, int newIndex, int count)
        {
            if (ManipulationLayer is not null)
            {
                // Moving rows can change which rows lie inside the frozen bands, so the freezing
                // lines are repositioned.
                ManipulationLayer.UpdateFreezingLinesPosition();
            }

            if (CursorRange != null)
            {
                // A cursor inside the moved block travels with it by newIndex - oldIndex. Example:
                // block 3 to 4 moved to 7 takes a cursor on row 4 to row 8.
                if (CursorRange.Row >= oldIndex && CursorRange.Row < oldIndex + count)
                {
                    MoveCursor(new GridControlRange(CursorRange.Row + (newIndex - oldIndex), CursorRange.Column));
                }
                else if (CursorRange.Row >= Math.Min(oldIndex, newIndex) && CursorRange.Row < Math.Max(oldIndex, newIndex) + count)
                {
                    // A cursor inside the rest of the affected span moves by count in the opposite
                    // direction. Example: moving 2 rows from 3 to 7 takes a cursor on row 6 to row
                    // 4.
                    MoveCursor(new GridControlRange(CursorRange.Row + count * Math.Sign(oldIndex - newIndex), CursorRange.Column));
                }
            }

            if (SelectedRanges?.Count > 0)
            {
                // Each range is remapped on its own. A range that is exactly the moved block
                // follows it to newIndex. Other ranges shift, grow or shrink depending on where
                // the block left and where it landed.
                var updatedSelectedRanges = SelectedRanges.Select(r =>
                {
                    int row = r.Row;
                    int rows = r.RowsCount;
                    if (row == oldIndex && rows == count)
                    {
                        row = newIndex;
                    }
                    else if (newIndex > oldIndex)
                    {
                        // Downward move. Example: block at 2 with count 1 moved to 6; a range at
                        // row 4 with 2 rows starts after the block's old end and at or before
                        // newIndex, so it moves up to row 3. Since 6 is not below 3 + 2, its size
                        // stays 2.
                        if (oldIndex + count <= row)
                        {
                            if (newIndex >= row)
                            {
                                row -= count;
                                if (newIndex < row + rows)
                                {
                                    rows += count;
                                }
                            }
                        }
                        else if (oldIndex < row + rows && newIndex >= row + rows)
                        {
                            // The block left from inside the range and landed past the range's
                            // end, so the range loses count rows.
                            rows -= count;
                        }
                    }
                    else
                    {
                        // Upward move. Example: block at 8 with count 2 moved to 1; a range at row
                        // 3 with 3 rows ends before oldIndex and newIndex is at or before its
                        // start, so it moves down to row 5 and keeps 3 rows.
                        if (oldIndex >= row + rows)
                        {
                            if (newIndex < row + rows)
                            {
                                if (newIndex <= row)
                                {
                                    row += count;
                                }
                                if (newIndex > row)
                                {
                                    rows += count;
                                }
                            }
                        }
                        else if (oldIndex + count > row)
                        {
                            // The block overlaps the range from the right. The second test
                            // compares newIndex with row after any shift from the first test.
                            if (newIndex < row)
                            {
                                row += count;
                            }
                            if (newIndex < row)
                            {
                                rows -= count;
                            }
                        }
                    }
                    // A range reduced to zero or fewer rows becomes null.
                    if (rows <= 0)
                    {
                        return null;
                    }
                    return new GridControlRange(row, r.Column, rows, r.ColumnsCount)!;
                });
                // Null entries are removed, so a range that has shrunk away leaves the selection
                // instead of reaching the handler.
                _selectionHandler.MoveSelection(updatedSelectedRanges.Where(r => r != null).ToArray(), false);
            }
        }

        /// <summary>
        /// Column counterpart of BeforeMovingRows. It refreshes from the lower index across the gap
        /// plus the moved block, over all rows, before the adapter reorders the columns.
        /// </summary>
        private void BeforeMovingColumns(int oldIndex, int newIndex, int count, bool isAnimated)
        {
            StopAnimations();

            var startingIndex = Math.Min(oldIndex, newIndex);
            var totalCount = Math.Abs(oldIndex - newIndex) + count;
            var range = new GridControlRange(0, startingIndex, Adapter.RowsCount, totalCount);
            Refresh(range, true);

            if (isAnimated)
            {
                // As with rows, a move animation is scheduled only when the change is flagged as
                // animated.
                ScheduleMoveAnimation(false, oldIndex, newIndex, count);
            }
        }

        #endregion
    }
}
