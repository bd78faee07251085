/*
 * Handles the geometry behind dragging rows and columns. While a drag is active, DraggingIndex and
 * DropIndex define a displaced order, and GetIndexFromDisplacedIndex maps each displayed slot back
 * to a source index for the offset, frozen-size and viewport-enumeration helpers. Pointer moves
 * and render-thread auto-scroll ticks near the viewport edges feed SwapColumnsIfPossible or
 * SwapRowsIfPossible. These find the slot under the pointer, step back to one the adapter accepts,
 * and record it through SwapColumns or SwapRows, which also widen the
 * MinDisplacedRowColumn..MaxDisplacedRowColumn span. Screen geometry turns panel-relative adapter
 * offsets into viewport coordinates, and hit tests for cells, resize edges and grid corners query
 * the nine panels in a fixed priority order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a Grid Control.
    /// </summary>
	public partial class C1GridControl
    {
        #region Column Drag
        
        /// <summary>
        /// Steps the proposed drop slot back toward the dragged slot, one at a time, until the
        /// adapter accepts the move. If no slot in between is accepted, it returns dragIndex,
        /// meaning no displacement. Example: dragging slot 2 to 6 tries 6, 5, 4 and 3 in turn, then
        /// falls back to 2.
        /// </summary>
        private int GetValidColumnDropIndex(int dragIndex, int dropIndex)
		{
			while (dragIndex != dropIndex)
			{
				if (Adapter.CanDropColumn(dragIndex, dropIndex))
				{
					return dropIndex;
				}

				dropIndex += Math.Sign(dragIndex - dropIndex);
			}

			return dragIndex;
		}

		/// <summary>
		/// Row counterpart of GetValidColumnDropIndex: walks dropIndex toward dragIndex until
		/// CanDropRow accepts it, or returns dragIndex.
		/// </summary>
		private int GetValidRowDropIndex(int dragIndex, int dropIndex)
		{
			while (dragIndex != dropIndex)
			{
				if (Adapter.CanDropRow(dragIndex, dropIndex))
				{
					return dropIndex;
				}

				dropIndex += Math.Sign(dragIndex - dropIndex);
			}

			return dragIndex;
		}

		/// <summary>
		/// Picks the region under the pointer (left frozen, right frozen or scrolling content) and
		/// searches only that panel's display range. The current slot's screen offset is first
		/// clamped into the same region, so a slot lying in another panel still gives a starting
		/// edge on the correct side of the pointer.
		/// </summary>
		private int CalculateColumnDropIndex(double position, int currentDropIndex)
		{
			if (position < FrozenLeft)
			{
				var currentOffset = MathEx.Between(0, FrozenLeft, GetColumnScreenOffsetFromDisplacedIndex(currentDropIndex));
				return CalculateColumnDropIndex(position, currentDropIndex, currentOffset, LeftPanel.DisplayRange);
			}

			if (position > ViewportWidth - FrozenRight)
			{
				var currentOffset = MathEx.Between(ViewportWidth - FrozenRight, ViewportWidth, GetColumnScreenOffsetFromDisplacedIndex(currentDropIndex));
				return CalculateColumnDropIndex(position, currentDropIndex, currentOffset, RightPanel.DisplayRange);
			}

			{
				var currentOffset = MathEx.Between(FrozenLeft, ViewportWidth - FrozenRight, GetColumnScreenOffsetFromDisplacedIndex(currentDropIndex));
				return CalculateColumnDropIndex(position, currentDropIndex, currentOffset, ContentPanel.DisplayRange);
			}
		}

		/// <summary>
		/// Row counterpart of CalculateColumnDropIndex, choosing between the top frozen, bottom
		/// frozen and scrolling content panels by the vertical pointer position.
		/// </summary>
		private int CalculateRowDropIndex(double position, int currentDropIndex)
		{
			if (position < FrozenTop)
			{
				var currentOffset = MathEx.Between(0, FrozenTop, GetRowScreenOffsetFromDisplacedIndex(currentDropIndex));
				return CalculateRowDropIndex(position, currentDropIndex, currentOffset, TopPanel.DisplayRange);
			}

			if (position > ViewportHeight - FrozenBottom)
			{
				var currentOffset = MathEx.Between(ViewportHeight - FrozenBottom, ViewportHeight, GetRowScreenOffsetFromDisplacedIndex(currentDropIndex));
				return CalculateRowDropIndex(position, currentDropIndex, currentOffset, BottomPanel.DisplayRange);
			}

			{
				var currentOffset = MathEx.Between(FrozenTop, ViewportHeight - FrozenBottom, GetRowScreenOffsetFromDisplacedIndex(currentDropIndex));
				return CalculateRowDropIndex(position, currentDropIndex, currentOffset, ContentPanel.DisplayRange);
			}
		}

		/// <summary>
		/// Moves from the current slot in the pointer's direction and takes each next slot once the
		/// pointer has passed that slot's midpoint. Moving right measures from the next slot's
		/// leading edge, moving left from its trailing edge. Example with 100-wide columns and no
		/// displacement: pointer at 260 and current slot 1 at 100 give direction +1. Slot 2 has its
		/// midpoint at 250, so it is taken; slot 3 has its midpoint at 350, so the search stops and
		/// returns 2.
		/// </summary>
		private int CalculateColumnDropIndex(double position, int currentDropIndex, double currentOffset, GridControlRange range)
		{
			// A pointer exactly on the current edge means no movement, so the current slot is
			// returned unchanged.
			var direction = Math.Sign(position - currentOffset);
			if (direction == 0)
			{
				return currentDropIndex;
			}

			// Both the start and the first candidate are clamped into the panel range. At a range
			// end the candidate can equal the start, and the loop then only tests that slot's own
			// midpoint before leaving the range.
			var index = MathEx.Between(range.Column, range.Column2, currentDropIndex);
			var next = MathEx.Between(range.Column, range.Column2, index + direction);
			while (next >= range.Column && next <= range.Column2)
			{
				currentOffset = GetColumnScreenOffsetFromDisplacedIndex(next, direction > 0);
				var nextScreenWidth = GetColumnScreenWidth(GetIndexFromDisplacedIndex(next));
				// Leading edge plus half the width when moving right, or trailing edge minus half
				// when moving left, is the slot's midpoint; the walk stops once the pointer has
				// not crossed it.
				if (Math.Sign(position - (currentOffset + nextScreenWidth / 2.0 * direction)) != direction)
				{
					break;
				}

				index = next;
				next += direction;
			}

			return index;
		}

		/// <summary>
		/// Row version of the midpoint walk: takes each next row whose midpoint the pointer has
		/// crossed in the direction of travel, measuring displaced row offsets within the panel's
		/// row range.
		/// </summary>
		private int CalculateRowDropIndex(double position, int currentDropIndex, double currentOffset, GridControlRange range)
		{
			var direction = Math.Sign(position - currentOffset);
			if (direction == 0)
			{
				return currentDropIndex;
			}

			var index = MathEx.Between(range.Row, range.Row2, currentDropIndex);
			var next = MathEx.Between(range.Row, range.Row2, index + direction);
			while (next >= range.Row && next <= range.Row2)
			{
				currentOffset = GetRowScreenOffsetFromDisplacedIndex(next, direction > 0);
				var nextScreenHeight = GetRowScreenHeight(GetIndexFromDisplacedIndex(next));
				if (Math.Sign(position - (currentOffset + nextScreenHeight / 2.0 * direction)) != direction)
				{
					break;
				}

				index = next;
				next += direction;
			}

			return index;
		}

		/// <summary>
		/// Requires an active drag, because DraggingIndex.Value is read. A swap is issued only when
		/// the validated target differs from the current DropIndex, so repeated pointer moves
		/// within one slot cause no layout work.
		/// </summary>
		private void SwapColumnsIfPossible(double offset)
		{
			var dropIndex = CalculateColumnDropIndex(offset, DropIndex);
			dropIndex = GetValidColumnDropIndex(DraggingIndex.Value, dropIndex);
			if (dropIndex != DropIndex)
			{
				SwapColumns(dropIndex);
			}
		}

		/// <summary>
		/// Row counterpart of SwapColumnsIfPossible; also needs DraggingIndex to be set.
		/// </summary>
		private void SwapRowsIfPossible(double offset)
		{
			var dropIndex = CalculateRowDropIndex(offset, DropIndex);
			dropIndex = GetValidRowDropIndex(DraggingIndex.Value, dropIndex);
			if (dropIndex != DropIndex)
			{
				SwapRows(dropIndex);
			}
		}

		/// <summary>
		/// Grows the displaced span so that it covers every slot the drag has visited; offsets
		/// inside that span are then computed slot by slot. DropIndex must be updated before the
		/// manipulation layer is told, because the layer's redraw reads the new mapping through
		/// GetIndexFromDisplacedIndex.
		/// </summary>
		internal void SwapColumns(int dropIndex)
		{
			if (dropIndex < MinDisplacedRowColumn)
			{
				MinDisplacedRowColumn = dropIndex;
			}

			if (dropIndex > MaxDisplacedRowColumn)
			{
				MaxDisplacedRowColumn = dropIndex;
			}

			DropIndex = dropIndex;
			ManipulationLayer.SwapColumns(dropIndex);
		}

		/// <summary>
		/// Same bookkeeping as SwapColumns. Rows share the MinDisplacedRowColumn and
		/// MaxDisplacedRowColumn fields with columns.
		/// </summary>
		internal void SwapRows(int dropIndex)
		{
			if (dropIndex < MinDisplacedRowColumn)
			{
				MinDisplacedRowColumn = dropIndex;
			}

			if (dropIndex > MaxDisplacedRowColumn)
			{
				MaxDisplacedRowColumn = dropIndex;
			}

			DropIndex = dropIndex;
			ManipulationLayer.SwapRows(dropIndex);
		}

		/// <summary>
		/// Inside the displaced span, item widths no longer match their slots, so the offset is
		/// rebuilt. It starts from the span's first leading edge and adds the width of the item now
		/// shown in each earlier slot, plus any gap after a panel's last column. Outside the span,
		/// the plain offset is used. A trailing edge adds the width of the item shown at the slot
		/// itself.
		/// </summary>
		internal double GetColumnScreenOffsetFromDisplacedIndex(int displacedIndex, bool leadingEdge = true)
		{
			if (displacedIndex >= MinDisplacedRowColumn && displacedIndex <= MaxDisplacedRowColumn)
			{
				var offset = GetColumnScreenOffset(MinDisplacedRowColumn, true);
				for (var col = MinDisplacedRowColumn; col < displacedIndex; col++)
				{
					var index = GetIndexFromDisplacedIndex(col);
					offset += GetColumnScreenWidth(index);
					offset += GetEmptySpaceAfterColumn(col);
				}

				if (!leadingEdge)
				{
					var index = GetIndexFromDisplacedIndex(displacedIndex);
					offset += GetColumnScreenWidth(index);
				}

				return offset;
			}

			return GetColumnScreenOffset(displacedIndex, leadingEdge);
		}

		/// <summary>
		/// Vertical counterpart: inside the displaced span it sums the heights of the rows now
		/// shown at each earlier slot, plus panel gaps; outside the span it uses the plain row
		/// offset.
		/// </summary>
		internal double GetRowScreenOffsetFromDisplacedIndex(int displacedIndex, bool leadingEdge = true)
		{
			if (displacedIndex >= MinDisplacedRowColumn && displacedIndex <= MaxDisplacedRowColumn)
			{
				var offset = GetRowScreenOffset(MinDisplacedRowColumn, true);
				for (var row = MinDisplacedRowColumn; row < displacedIndex; row++)
				{
					var index = GetIndexFromDisplacedIndex(row);
					offset += GetRowScreenHeight(index);
					offset += GetEmptySpaceAfterRow(row);
				}

				if (!leadingEdge)
				{
					var index = GetIndexFromDisplacedIndex(displacedIndex);
					offset += GetRowScreenHeight(index);
				}

				return offset;
			}

			return GetRowScreenOffset(displacedIndex, leadingEdge);
		}

		/// <summary>
		/// Sums the unzoomed render widths of the columns currently shown in the left frozen slots,
		/// which can differ from the frozen columns' own widths while a drag has moved a column in
		/// or out of them.
		/// </summary>
		internal double GetDisplacedFrozenWidth()
		{
			double result = 0.0;
			for (var i = 0; i < Adapter.GetFrozenColumns(); i++)
			{
				int index = GetIndexFromDisplacedIndex(i);
				result += Adapter.GetColumnRenderWidth(index);
			}

			return result;
		}

		/// <summary>
		/// Same as GetDisplacedFrozenWidth, but over the last GetFrozenRightColumns slots counted
		/// back from the end.
		/// </summary>
		internal double GetDisplacedFrozenRightWidth()
		{
			double result = 0.0;
			for (var i = 0; i < Adapter.GetFrozenRightColumns(); i++)
			{
				int displacedIndex = Adapter.ColumnsCount - 1 - i;
				int index = GetIndexFromDisplacedIndex(displacedIndex);
				result += Adapter.GetColumnRenderWidth(index);
			}

			return result;
		}

		/// <summary>
		/// Unzoomed total height of the rows shown in the top frozen slots under the current
		/// displacement.
		/// </summary>
		internal double GetDisplacedFrozenHeight()
		{
			double result = 0.0;
			for (var i = 0; i < Adapter.GetFrozenRows(); i++)
			{
				int index = GetIndexFromDisplacedIndex(i);
				result += Adapter.GetRowRenderHeight(index);
			}

			return result;
		}

		/// <summary>
		/// Counts from 1 so that RowsCount - i covers the last N slots, from RowsCount - 1 down to
		/// RowsCount - N.
		/// </summary>
		internal double GetDisplacedFrozenBottomHeight()
		{
			double result = 0.0;
			for (var i = 1; i <= Adapter.GetFrozenBottomRows(); i++)
			{
				int index = GetIndexFromDisplacedIndex(Adapter.RowsCount - i);
				result += Adapter.GetRowRenderHeight(index);
			}

			return result;
		}

		/// <summary>
		/// Translates a displayed slot to the source index it shows during a drag; with no drag the
		/// mapping is the identity. The drop slot shows the dragged item, and the other slots
		/// between drag and drop shift by one toward the drag's origin. Example: dragging 2 to 5
		/// makes slots 2, 3 and 4 show 3, 4 and 5, and slot 5 show 2. Dragging 5 to 2 makes slot 2
		/// show 5 and slots 3 to 5 show 2 to 4.
		/// </summary>
		internal int GetIndexFromDisplacedIndex(int displacedIndex)
		{
			if (DraggingIndex == null)
			{
				return displacedIndex;
			}

			var from = Math.Min(DraggingIndex.Value, DropIndex);
			var to = Math.Max(DraggingIndex.Value, DropIndex);

			if (displacedIndex >= from && displacedIndex <= to)
			{
				if (displacedIndex == DropIndex)
				{
					return displacedIndex + (DraggingIndex.Value - DropIndex);
				}

				return displacedIndex + Math.Sign(DropIndex - DraggingIndex.Value);
			}

			return displacedIndex;
		}

		/// <summary>
		/// Lazily yields (row, column) slot pairs for cells to lay out while a drag displaces rows
		/// or columns. It starts at the drop slot, walks the dragged axis backward toward
		/// MinDisplacedRowColumn, then forward toward MaxDisplacedRowColumn. Each step emits cells
		/// from that slot onward on the dragged axis and from zero on the other axis. Viewport
		/// sizes and drag flags are read once, before the first yield.
		/// </summary>
		internal IEnumerable<(int row, int column)> GetDisplacedRowsAndColumnsInViewport()
        {
            var viewportWidth = ViewportWidth;
            var viewportHeight = ViewportHeight;
            var isDraggingColumn = IsDraggingColumn;
            var isDraggingRow = IsDraggingRow;
            // The frozen bounds are taken along the dragged axis: left and right edges for a
            // column drag, top and bottom edges otherwise.
            var leadingFrozen = isDraggingColumn ? FrozenLeft : FrozenTop;
            var trailingFrozen = isDraggingColumn ? viewportWidth - FrozenRight : viewportHeight - FrozenBottom;

            var i = AdjustStartingIndex(isDraggingColumn, DropIndex, leadingFrozen);
            var j = AdjustStartingIndex(isDraggingRow, DropIndex, leadingFrozen);

            // Backward pass. The walk stops at the span's start, or when the previous slot's
            // leading edge lies inside the leading frozen area.
            while (true)
            {
                var colStart = isDraggingColumn ? i : 0;
                var rowStart = isDraggingRow ? j : 0;
                for (var row = rowStart; row < Adapter.RowsCount; row++)
                {
                    for (var col = colStart; col < Adapter.ColumnsCount; col++)
                    {
                        var columnIndex = GetIndexFromDisplacedIndex(col);
                        // Columns with zero render width are hidden and produce no cell.
                        if (Adapter.GetColumnRenderWidth(columnIndex) == 0.0)
                        {
                            continue;
                        }

                        var columnOffset = GetColumnScreenOffsetFromDisplacedIndex(col);
                        // The scan of this row ends at the first column whose leading edge is at
                        // or past the viewport's right side.
                        if (columnOffset >= viewportWidth)
                        {
                            break;
                        }

                        yield return (row, col);
                    }
                }

                if (isDraggingColumn)
                {
                    if (i <= MinDisplacedRowColumn)
                    {
                        break;
                    }
                }
                else if (j <= MinDisplacedRowColumn)
                {
                    break;
                }

                var index = GetIndexFromDisplacedIndex(isDraggingColumn ? i : j);
                var offset = isDraggingColumn ? GetColumnScreenWidth(index) : GetRowScreenHeight(index);
                // Zero-size slots never end the walk, so hidden items inside the span are stepped
                // over.
                if (offset != 0.0)
                {
                    var nextOffset = isDraggingColumn
                        ? GetColumnScreenOffsetFromDisplacedIndex(i - 1)
                        : GetRowScreenOffsetFromDisplacedIndex(j - 1);

                    if (nextOffset < leadingFrozen)
                    {
                        break;
                    }
                }

                if (isDraggingColumn)
                {
                    i--;
                }
                else
                {
                    j--;
                }
            }

            // Forward pass, continuing from the slot where the backward pass stopped, up to
            // MaxDisplacedRowColumn or the trailing frozen boundary.
            while (true)
            {
                var colStart = isDraggingColumn ? i : 0;
                var rowStart = isDraggingRow ? j : 0;
                for (var row = rowStart; row < Adapter.RowsCount; row++)
                {
                    for (var col = colStart; col < Adapter.ColumnsCount; col++)
                    {
                        var columnIndex = GetIndexFromDisplacedIndex(col);
                        if (Adapter.GetColumnRenderWidth(columnIndex) == 0.0)
                        {
                            continue;
                        }

                        var offset = GetColumnScreenOffsetFromDisplacedIndex(col);
                        var width = GetColumnScreenWidth(columnIndex);
                        // Columns whose trailing edge is at or left of the viewport's left side
                        // are off screen and are skipped.
                        if (offset + width <= 0.0)
                        {
                            continue;
                        }

                        yield return (row, col);
                    }
                }

                if (isDraggingColumn)
                {
                    if (i >= MaxDisplacedRowColumn)
                    {
                        yield break;
                    }
                }
                else if (j >= MaxDisplacedRowColumn)
                {
                    yield break;
                }

                var index = GetIndexFromDisplacedIndex(isDraggingColumn ? i : j);
                var height = isDraggingColumn ? GetColumnScreenWidth(index) : GetRowScreenHeight(index);
                if (height != 0.0)
                {
                    var nextOffset = isDraggingColumn
                        ? GetColumnScreenOffsetFromDisplacedIndex(i - 1)
                        : GetRowScreenOffsetFromDisplacedIndex(j - 1);

                    if (nextOffset >= trailingFrozen)
                    {
                        yield break;
                    }
                }

                if (isDraggingColumn)
                {
                    i++;
                }
                else
                {
                    j++;
                }
            }
        }

        private int AdjustStartingIndex(bool isDraggingColumn, int startingIndex, double leadingFrozen)
        {
            // The direction is +1 when the slot's leading edge lies after the leading frozen
            // boundary, -1 when it lies before it, and 0 when it lies exactly on it.
            var direction = Math.Sign(
                (isDraggingColumn ? GetColumnScreenOffsetFromDisplacedIndex(startingIndex) : GetRowScreenOffsetFromDisplacedIndex(startingIndex))
                - leadingFrozen);

            if (direction == 0)
            {
                return startingIndex;
            }

            var next = startingIndex + direction;
            while (next >= 0 && next <= (isDraggingColumn ? Adapter.ColumnsCount : Adapter.RowsCount) &&
                   Math.Sign(
                       (isDraggingColumn ? GetColumnScreenOffsetFromDisplacedIndex(next) : GetRowScreenOffsetFromDisplacedIndex(next))
                       - leadingFrozen) == direction)
            {
                next += direction;
            }

            return startingIndex;
        }
        #endregion

        #region Auto Scroll

        /// <summary>
        /// The auto-scroll strength is the pointer's depth into an _autoScrollLenght-wide band
        /// inside each frozen boundary, as a fraction of the band. Example: FrozenLeft 100, band 40
        /// and X 120 give left = 0.5, so the speed is the negative maximum eased at 0.5. Values of
        /// 1 or more mean the pointer is over the frozen columns. That case still scrolls when
        /// nothing is frozen, when everything is frozen, or when the adapter refuses a drop across
        /// the frozen boundary. Otherwise the user is dropping into the frozen area, and scrolling
        /// stops.
        /// </summary>
        private void UpdateColumnAutoScroll(Point pointerPosition)
        {
			var frozenLeftColumns = Adapter.GetFrozenColumns();
			var frozenRightColumns = Adapter.GetFrozenRightColumns();
			var left = (FrozenLeft + _autoScrollLenght - pointerPosition.X) / _autoScrollLenght;
            var right = (pointerPosition.X - (ViewportWidth - FrozenRight - _autoScrollLenght)) / _autoScrollLenght;
            if (left > 0)
            {
                if (left < 1 || frozenLeftColumns == 0 || frozenLeftColumns == Adapter.ColumnsCount || !Adapter.CanDropColumn(frozenLeftColumns - 1, frozenLeftColumns))
                {
                    // Negative speed scrolls toward the start. The fraction is clamped to [0, 1],
                    // so the speed peaks at the boundary.
                    _autoScrollSpeed = -MAX_AUTO_SCROLL_SPEED * AUTO_SCROLL_EASING.Ease(MathEx.Between(0, 1, left));
                    StartOrContinueAutoScrolling(pointerPosition);
                    return;
                }
            }

            if (right > 0)
            {
                // Mirror of the left test. The drop probe checks the step between the first
                // right-frozen slot and the last scrollable one.
                if (right < 1 || frozenRightColumns == 0 || frozenRightColumns == Adapter.ColumnsCount || !Adapter.CanDropColumn(Adapter.ColumnsCount - frozenRightColumns, Adapter.ColumnsCount - frozenRightColumns - 1))
                {
                    _autoScrollSpeed = MAX_AUTO_SCROLL_SPEED * AUTO_SCROLL_EASING.Ease(MathEx.Between(0, 1, right));
                    StartOrContinueAutoScrolling(pointerPosition);
                    return;
                }
            }

            StopAutoScrolling();
        }

        /// <summary>
        /// Row version of the edge-band test, using the top and bottom frozen heights and the row
        /// drop rules.
        /// </summary>
        private void UpdateRowAutoScroll(Point pointerPosition)
        {
			var frozenTopRows = Adapter.GetFrozenRows();
			var frozenTopBottom = Adapter.GetFrozenBottomRows();
            var top = (FrozenTop + _autoScrollLenght - pointerPosition.Y) / _autoScrollLenght;
            var bottom = (pointerPosition.Y - (ViewportHeight - FrozenBottom - _autoScrollLenght)) / _autoScrollLenght;
            if (top > 0)
            {
                if (top < 1 || frozenTopRows == 0 || frozenTopRows == Adapter.RowsCount || !Adapter.CanDropRow(frozenTopRows - 1, frozenTopRows))
                {
                    _autoScrollSpeed = -MAX_AUTO_SCROLL_SPEED * AUTO_SCROLL_EASING.Ease(MathEx.Between(0, 1, top));
                    StartOrContinueAutoScrolling(pointerPosition);
                    return;
                }
            }

            if (bottom > 0)
            {
                if (bottom < 1 || frozenTopBottom == 0 || frozenTopBottom == Adapter.RowsCount || !Adapter.CanDropRow(Adapter.RowsCount - frozenTopBottom, Adapter.RowsCount - frozenTopBottom - 1))
                {
                    _autoScrollSpeed = MAX_AUTO_SCROLL_SPEED * AUTO_SCROLL_EASING.Ease(MathEx.Between(0, 1, bottom));
                    StartOrContinueAutoScrolling(pointerPosition);
                    return;
                }
            }

            StopAutoScrolling();
        }

        /// <summary>
        /// Subscribes to the render tick only once, guarded by _isAutoScrolling, and stamps the
        /// start time so that the first tick measures from here. Later calls only refresh the
        /// stored pointer position.
        /// </summary>
        private void StartOrContinueAutoScrolling(Point pointerPosition)
        {
            if (!_isAutoScrolling)
            {
                _isAutoScrolling = true;
                _autoScrollTimeStamp = DateTime.Now;
                C1.WPF.Core.C1RenderThread.Rendering += OnAutoScrollTick;
            }

            _autoScrollPointerPosition = pointerPosition;
        }

        /// <summary>
        /// Unsubscribing is guarded by the same flag, so extra calls do nothing.
        /// </summary>
        private void StopAutoScrolling()
        {
            if (_isAutoScrolling)
            {
                _isAutoScrolling = false;
                C1.WPF.Core.C1RenderThread.Rendering -= OnAutoScrollTick;
            }
        }

        /// <summary>
        /// Advances the scroll offset by speed times elapsed seconds, so the rate does not depend
        /// on frame timing; for example, a speed of -300 over 0.016 s moves the offset 4.8 toward
        /// the start. The offset is floored at 0, and scrolling stops when the offset no longer
        /// changes.
        /// </summary>
        private void OnAutoScrollTick(object sender, EventArgs e)
        {
            var time = (DateTime.Now - _autoScrollTimeStamp).TotalSeconds;
            _autoScrollTimeStamp = DateTime.Now;

            double? offsetHorizontal = null;
            double? offsetVertical = null;

            var offsetDelta = _autoScrollSpeed * time;
            if (IsDraggingColumn)
            {
                offsetHorizontal = Math.Max(0, HorizontalOffset + offsetDelta);
                if (offsetHorizontal.Value.ApproximateEquals(HorizontalOffset))
                {
                    StopAutoScrolling();
                    return;
                }
            }
            else if (IsDraggingRow)
            {
                offsetVertical = Math.Max(0, VerticalOffset + offsetDelta);
                if (offsetVertical.Value.ApproximateEquals(VerticalOffset))
                {
                    StopAutoScrolling();
                    return;
                }
            }

            // After the view moves, new content passes under a pointer that may be standing still,
            // so the drop target is re-evaluated at the last recorded pointer position.
            ChangeView(offsetHorizontal, offsetVertical, null, true);
            if (IsDraggingColumn)
            {
                SwapColumnsIfPossible(_autoScrollPointerPosition);
            }
            else if (IsDraggingRow)
            {
                SwapRowsIfPossible(_autoScrollPointerPosition);
            }
        }
        #endregion

        #region Panels and Viewport
        
		// panels sorted by priority
		private IEnumerable<GridControlPanel> Panels
		{
			// The order matters for hit tests: the first panel whose visible rect contains the
			// point wins, and frozen corner and edge panels come before ContentPanel.
			get
			{
				yield return TopLeftPanel;
				yield return TopPanel;
				yield return TopRightPanel;
				yield return LeftPanel;
				yield return ContentPanel;
				yield return RightPanel;
				yield return BottomLeftPanel;
				yield return BottomPanel;
				yield return BottomRightPanel;
			}
		}

		/// <summary>
		/// Converts the event position into each panel's coordinates in turn, and returns the cell
		/// in the first panel that visibly contains it, or null.
		/// </summary>
		internal GridControlRange GetRangeAtPosition(C1.WPF.Core.C1InputEventArgs e)
		{
			foreach (var panel in Panels)
			{
				var position = e.GetPosition(panel);
				var rect = panel.GetVisibleRect(null);
				if (rect.Contains(position))
				{
					return GetRangeAtPosition(position, panel);
				}
			}

			return null;
		}

		/// <summary>
		/// Expects position in the panel's own coordinates; the adapter resolves the row and column
		/// within that panel's display range.
		/// </summary>
		internal GridControlRange GetRangeAtPosition(Point position, GridControlPanel panel)
		{
			var row = Adapter.GetRowAtPosition(panel.DisplayRange, position.Y, true);
			var col = Adapter.GetColumnAtPosition(panel.DisplayRange, position.X, true);
			return new GridControlRange(row, col);
		}

		/// <summary>
		/// Resolves against the adapter's full range instead of a panel's range.
		/// </summary>
		internal GridControlRange GetRangeAtPosition(Point pt)
		{
			var row = Adapter.GetRowAtPosition(Adapter.FullRange, pt.Y, true);
			var col = Adapter.GetColumnAtPosition(Adapter.FullRange, pt.X, true);
			return new GridControlRange(row, col);
		}

		/// <summary>
		/// Finds the grid-line intersection nearest to the pointer across all panels, keeping the
		/// smallest distance. Returns it as a Point with X the column and Y the row, or (0, 0) when
		/// no panel yields one.
		/// </summary>
		private Point GetClosestVortex(C1.WPF.Core.C1InputEventArgs e)
		{
			var closestRow = 0;
			var closestColumn = 0;
			var minDistance = double.PositiveInfinity;

			foreach (var panel in Panels)
			{
				var position = e.GetPosition(panel);
				var (row, column, radius) = GetClosestVortex(position, panel);
				if (row < 0 || column < 0 || radius >= minDistance)
				{
					continue;
				}

				minDistance = radius;
				closestRow = row;
				closestColumn = column;
			}

			return new Point(closestColumn, closestRow);
		}

		/// <summary>
		/// Scans rows, then columns, and stops at the first one whose midpoint lies past the
		/// pointer, so that item's leading edge is the nearest line. Example with 20-high rows from
		/// 0 and Y 33: row 1 has 13 &lt; 10 false, and row 2 has -7 &lt; 10 true, so row 2 is
		/// chosen with dy 7. The result is the Euclidean distance from dx and dy.
		/// </summary>
		private (int row, int column, double distance) GetClosestVortex(Point position, GridControlPanel panel)
		{
			var row = -1;
			var column = -1;
			var dx = double.PositiveInfinity;
			var dy = double.PositiveInfinity;

			// An empty panel reports -1 indices with infinite distance, which the caller skips.
			if (panel.DisplayRange.IsEmpty)
			{
				return (row, column, double.PositiveInfinity);
			}

			for (row = panel.DisplayRange.Row; row <= panel.DisplayRange.Row2; row++)
			{
				var offset = Adapter.GetRowOffset(panel.DisplayRange.Row, row);
				var height = Adapter.GetRowRenderHeight(row);
				dy = offset - position.Y;
				if (position.Y - offset < height / 2.0)
				{
					break;
				}
			}

			for (column = panel.DisplayRange.Column; column <= panel.DisplayRange.Column2; column++)
			{
				var offset = Adapter.GetColumnOffset(panel.DisplayRange.Column, column);
				var width = Adapter.GetColumnRenderWidth(column);
				dx = offset - position.X;
				if (position.X - offset < width / 2.0)
				{
					break;
				}
			}

			return (row, column, Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2)));
		}

		/// <summary>
		/// Uses the input device's default hit threshold as the radius. The panel rect is widened
		/// by it horizontally, so an edge just outside a panel can still be grabbed. The first
		/// panel in priority order that reports a resizable edge wins; otherwise row and the result
		/// are -1.
		/// </summary>
		private int GetClosestColumnEdge(C1.WPF.Core.C1InputEventArgs e, out int row)
		{
			var radius = C1.WPF.Core.C1InputEventArgs.GetDefaultThreshold(e.PointerDeviceType);

			foreach (var panel in Panels)
			{
				if (panel.DisplayRange.IsEmpty)
				{
					continue;
				}

				var position = e.GetPosition(panel);
				var rect = panel.GetVisibleRect(null);
				if (rect.IsEmpty)
				{
					continue;
				}

				rect.Inflate(radius, 0);
				if (!rect.Contains(position))
				{
					continue;
				}

				var column = GetClosestColumnEdge(position, panel, radius, out row);
				if (column >= 0)
				{
					return column;
				}
			}

			row = -1;
			return -1;
		}

		/// <summary>
		/// Row counterpart: the rect is inflated vertically, and the first panel with a resizable
		/// row edge near the pointer wins.
		/// </summary>
		private int GetClosestRowEdge(C1.WPF.Core.C1InputEventArgs e, out int col)
		{
			var radius = C1.WPF.Core.C1InputEventArgs.GetDefaultThreshold(e.PointerDeviceType);

			foreach (var panel in Panels)
			{
				if (panel.DisplayRange.IsEmpty)
				{
					continue;
				}

				var position = e.GetPosition(panel);
				var rect = panel.GetVisibleRect(null);
				if (rect.IsEmpty)
				{
					continue;
				}

				rect.Inflate(0, radius);
				if (!rect.Contains(position))
				{
					continue;
				}

				var row = GetClosestRowEdge(position, panel, radius, out col);
				if (row >= 0)
				{
					return row;
				}
			}

			col = -1;
			return -1;
		}

		/// <summary>
		/// Starts one column before the one under the pointer, because the edge on its left is that
		/// previous column's trailing edge. Each visible column's trailing edge within the radius,
		/// and resizable at the pointed row, becomes the result, so the last match wins. The scan
		/// stops once an edge lies beyond the radius to the right. Hidden columns are skipped.
		/// </summary>
		private int GetClosestColumnEdge(Point position, GridControlPanel panel, double radius, out int row)
		{
			var result = -1;
			var startFrom = Math.Max(panel.DisplayRange.Column, Adapter.GetColumnAtPosition(panel.DisplayRange, position.X, true) - 1);
			row = Adapter.GetRowAtPosition(panel.DisplayRange, position.Y, true);
			for (var i = startFrom; i <= panel.DisplayRange.Column2; i++)
			{
				if (Adapter.GetActualColumnInfo(i).IsVisible)
				{
					var delta = Adapter.GetColumnOffset(panel.DisplayRange.Column, i + 1) - position.X;
					if (Math.Abs(delta) <= radius && Adapter.CanSetColumnWidth(row, i))
					{
						result = i;
					}
					else if (delta > radius)
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Same edge search along rows: trailing row edges within the radius and allowed by
		/// CanSetRowHeight at the pointed column qualify, and the scan stops once an edge lies
		/// beyond the radius below the pointer.
		/// </summary>
		private int GetClosestRowEdge(Point position, GridControlPanel panel, double radius, out int col)
		{
			var result = -1;
			var startFrom = Math.Max(panel.DisplayRange.Row, Adapter.GetRowAtPosition(panel.DisplayRange, position.Y, true) - 1);
			col = Adapter.GetColumnAtPosition(panel.DisplayRange, position.X, true);
			for (var i = startFrom; i <= panel.DisplayRange.Row2; i++)
			{
				if (Adapter.GetActualRowInfo(i).IsVisible)
				{
					var delta = Adapter.GetRowOffset(panel.DisplayRange.Row, i + 1) - position.Y;
					if (Math.Abs(delta) <= radius && Adapter.CanSetRowHeight(i, col))
					{
						result = i;
					}
					else if (delta > radius)
					{
						break;
					}
				}
			}

			return result;
		}
		#endregion

		#region Screen Geometry
		/// <summary>
		/// Only the last column of the left or content panel can have a gap after it: the distance
		/// from its trailing edge to the next column's leading edge, measured without clipping.
		/// </summary>
		internal double GetEmptySpaceAfterColumn(int col)
		{
            if (col == ContentPanel.DisplayRange.Column2 || col == LeftPanel.DisplayRange.Column2)
            {
                return GetColumnScreenOffset(col + 1, true, false) - GetColumnScreenOffset(col, false, false);
            }
			return 0.0;
		}

		/// <summary>
		/// Row counterpart: only the last row of the top or content panel can be followed by a gap.
		/// </summary>
		internal double GetEmptySpaceAfterRow(int row)
		{
			if (row == ContentPanel.DisplayRange.Row2 || row == TopPanel.DisplayRange.Row2)
			{
				return GetRowScreenOffset(row + 1, true, false) - GetRowScreenOffset(row, false, false);
			}

			return 0.0;
		}

		internal double GetColumnScreenWidth(int col)
		{
			return Adapter.GetColumnRenderWidth(col) * ZoomScale;
		}

		internal double GetRowScreenHeight(int row)
		{
			return Adapter.GetRowRenderHeight(row) * ZoomScale;
		}

		/// <summary>
		/// Left-panel columns sit at their zoomed panel offset. Content columns start after
		/// FrozenLeft and move with HorizontalOffset; for example, FrozenLeft 100, offset 250, zoom
		/// 2 and HorizontalOffset 300 give 300. Right-panel columns are placed from ViewportWidth -
		/// FrozenRight. Columns in no panel give 0.
		/// </summary>
		internal double GetColumnScreenOffset(int col, bool leadingEdge = true, bool applyClipping = false)
		{
			if (LeftPanel.DisplayRange.ContainsColumn(col))
			{
				return GetColumnScreenOffset(LeftPanel, col, leadingEdge) * ZoomScale;
			}

			if (ContentPanel.DisplayRange.ContainsColumn(col))
			{
				var offset = GetColumnScreenOffset(ContentPanel, col, leadingEdge);
				var screenOffset = FrozenLeft + offset * ZoomScale - HorizontalOffset;
				// Clipping pins content edges to the scrolling band, so a partly scrolled-out
				// column does not extend under the frozen panels.
				if (applyClipping)
				{
					return MathEx.Between(FrozenLeft, ViewportWidth - FrozenRight, screenOffset);
				}

				return screenOffset;
			}

			if (RightPanel.DisplayRange.ContainsColumn(col))
			{
				var offset = GetColumnScreenOffset(RightPanel, col, leadingEdge) * ZoomScale;
				return ViewportWidth - FrozenRight + offset;
			}

			return 0.0;
		}

		/// <summary>
		/// Vertical counterpart: top-panel rows use their zoomed panel offset, content rows are
		/// shifted by FrozenTop and VerticalOffset and optionally clamped, and bottom-panel rows
		/// are placed from ViewportHeight - FrozenBottom.
		/// </summary>
		internal double GetRowScreenOffset(int row, bool leadingEdge = true, bool applyClipping = false)
		{
			if (TopPanel.DisplayRange.ContainsRow(row))
			{
				return GetRowScreenOffset(TopPanel, row, leadingEdge) * ZoomScale;
			}

			if (ContentPanel.DisplayRange.ContainsRow(row))
			{
				var offset = GetRowScreenOffset(ContentPanel, row, leadingEdge);
				var screenOffset = FrozenTop + offset * ZoomScale - VerticalOffset;
				if (applyClipping)
				{
					return MathEx.Between(FrozenTop, ViewportHeight - FrozenBottom, screenOffset);
				}

				return screenOffset;
			}

			if (BottomPanel.DisplayRange.ContainsRow(row))
			{
				var offset = GetRowScreenOffset(BottomPanel, row, leadingEdge) * ZoomScale;
				return ViewportHeight - FrozenBottom + offset;
			}

			return 0.0;
		}

		/// <summary>
		/// The trailing edge of col is the leading edge of col + 1, measured from the panel's first
		/// column.
		/// </summary>
		private double GetColumnScreenOffset(GridControlPanel panel, int col, bool leadingEdge)
		{
			return Adapter.GetColumnOffset(panel.DisplayRange.Column, leadingEdge ? col : col + 1);
		}

		private double GetRowScreenOffset(GridControlPanel panel, int row, bool leadingEdge)
		{
			return Adapter.GetRowOffset(panel.DisplayRange.Row, leadingEdge ? row : row + 1);
		}

		/// <summary>
		/// A range with no columns or no rows collapses to zero width or height at its leading
		/// edge; clipping is on by default.
		/// </summary>
		internal Rect GetRangeScreenRect(GridControlRange range, bool applyClipping = true)
		{
			var left = GetColumnScreenOffset(range.Column, true, applyClipping);
			var top = GetRowScreenOffset(range.Row, true, applyClipping);
			var right = range.ColumnsCount == 0 ? left : GetColumnScreenOffset(range.Column2, false, applyClipping);
			var bottom = range.RowsCount == 0 ? top : GetRowScreenOffset(range.Row2, false, applyClipping);
			return new Rect(left, top, right - left, bottom - top);
        }
        #endregion

        #region Events

        /// <inheritdoc/>
        protected override void OnTextInput(System.Windows.Input.TextCompositionEventArgs e)
        {
            base.OnTextInput(e);

            Adapter.OnTextInput(e);
        }

        /// <inheritdoc/>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            _keyboardHandler.HandlePreviewKeyDown(e);
        }

        /// <inheritdoc/>
        protected override void OnKeyDown(KeyEventArgs e)
		{
            base.OnKeyDown(e);
            // The adapter's result overwrites any Handled value set by the base handler.
            e.Handled = Adapter.OnKeyDown(e);
		}

        internal bool HandleKeyDown(KeyEventArgs e)
        {
            return KeyboardHandler.HandleKeyDown(e);
        }

        internal void HandleInput(System.Windows.Input.TextCompositionEventArgs e)
        {
            KeyboardHandler.HandleInput(e);
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // Falls back to the first cell when there is no cursor. If SetCursor refuses the
            // range, no scrolling or selection happens.
            var range = CursorRange ?? new GridControlRange(0, 0);
            if (!SetCursor(range, true))
            {
                return;
            }

            var mergedRange = Adapter.GetMergedRange(range);
            ScrollIntoView(mergedRange, 8.0, true);
			if (Adapter.IsSelectionEnabled)
			{
				// A selection is made only when the list exists and is empty; a null list skips
				// it, so an existing selection survives focus changes.
				if (SelectedRanges?.Count == 0)
				{
					Select(mergedRange, false, false);
				}
			}
        }

		private void OnLostFocus(object sender, RoutedEventArgs e)
        {
        }
        
        /// <inheritdoc/>
        protected virtual void OnPreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
			// Ends an active edit when keyboard focus moves outside the grid. Nothing happens in
			// KeepEditing mode, when no editor is open, or when the new focus is not a
			// FrameworkElement.
			if (LostFocusEditMode == GridLostFocusEditMode.KeepEditing || this.ActiveEditor == null)
				return;

			C1GridControl grid = sender as C1GridControl;

			if (grid == null)
				return;

			FrameworkElement newFocus = e.NewFocus as FrameworkElement;

			if (newFocus == null)
				return;

			// Focus moving to the grid itself or to any element inside it keeps the edit open.
			bool contain = newFocus.GetParents(true, true).Any(parent => parent == grid);

			if (contain == true)
				return;

            // In CancelEdit mode, true is passed so the edit is discarded instead of committed.
            grid.FinishEditing(LostFocusEditMode == GridLostFocusEditMode.CancelEdit);
		}

        private void UpdateVerticalScrollBarVisibility()
        {
        }

        private void UpdateHorizontalScrollBarVisibility()
        {
        }


		internal Brush ActualForeground
		{
			get 
			{
				return this.Foreground;
            }
        }
		
		private static bool OnValidateGridLinesWidth(double value)
		{
			// Rejects NaN, infinities and negative widths; zero is accepted.
			return double.IsFinite(value) && value >= 0.0;
		}

		private void UpdateGridLinesBrush()
		{
			// Frozen line brushes are refreshed before the full redraw so both use the new brush.
			UpdateFrozenLinesBrush();
			Refresh(null, true);
		}

		private void UpdateFrozenLinesBrush()
		{
			ManipulationLayer?.UpdateFreezingLinesBrushes();
		}

		private void UpdateBackground()
        {
        }

		private void UpdateZoomMode()
		{
			// Has no effect until a ScrollViewer exists; the grid's zoom setting is mapped onto
			// the core ZoomMode.
			if (ScrollViewer != null)
			{
				ScrollViewer.ZoomMode = ZoomMode == GridZoomMode.Enabled
					? C1.WPF.Core.ZoomMode.Enabled
					: C1.WPF.Core.ZoomMode.Disabled;
			}
		}

		private void UpdateBorder()
		{
			Refresh(null, true);
		}

        internal void InvalidateAllColumnsDimensions()
        {
            // The changing notification must precede the changed one for the adapter to recompute
            // all column sizes, and the refresh then redraws with them.
            var notify = GridControlAdapterNotifyChange.CreateDimensionChange(-1, 1);
            Adapter.OnColumnsChanging(notify);
            Adapter.OnColumnsChanged(notify);

			Refresh(null, true);
		}

        internal void InvalidateAllRowsDimensions()
        {
            // Same changing-then-changed sequence as for columns, followed by a full refresh for
            // rows.
            var notify = GridControlAdapterNotifyChange.CreateDimensionChange(-1, 1);
            Adapter.OnRowsChanging(notify);
            Adapter.OnRowsChanged(notify);

			Refresh(null, true);
        }

        /// <inheritdoc/>
        protected override void OnBackgroundChanged()
        {
            ManipulationLayer?.UpdateDragCoverViewColor();
        }

        private void UpdateScrollViewerBringFocus()
        {
            if (IsUIInitialized)
            {
                // The scroll viewer brings focused elements into view only when Tab has no grid
                // action; this is skipped until the UI is initialized.
                ScrollViewer.BringIntoViewOnFocusChange = KeyActionTab == GridTabAction.None;
            }
        }

        /// <summary>
        /// Loads design time data.
        /// </summary>        
        protected virtual void LoadDesignTimeData()
        {
        }

        internal protected virtual bool IsMouseOverRange(GridControlRange range)
		{
			// True only when the hovered cell lies inside the range.
			return range.ContainsRow(HoveringRow) && range.ContainsColumn(HoveringColumn);
		}

		/// <summary>
		/// The old hover range is repainted only if a cell was hovered, after both fields are reset
		/// to -1, so it redraws without the hover state.
		/// </summary>
		private void ClearHoverRange()
		{
			var oldRow = HoveringRow;
			var oldColumn = HoveringColumn;
			HoveringRow = -1;
			HoveringColumn = -1;
			if (oldRow != -1 || oldColumn != -1)
			{
				UpdateMouseOver(Adapter.GetHoverRange(oldRow, oldColumn));
			}
		}

		/// <summary>
		/// The previous hover is cleared before the new cell is stored, so two hover ranges never
		/// stay painted at once.
		/// </summary>
		internal void OnCellPointerEntered(GridControlInputEventArgs e)
		{
			if (!Adapter.IsMouseOverEnabled)
			{
				return;
			}

			ClearHoverRange();
			HoveringRow = e.CellRange.Row;
			HoveringColumn = e.CellRange.Column;
			UpdateMouseOver(Adapter.GetHoverRange(e.CellRange.Row, e.CellRange.Column));
		}

		/// <summary>
		/// Hover tracking is skipped entirely when the adapter disables mouse-over.
		/// </summary>
		internal void OnCellPointerExited(GridControlInputEventArgs e)
		{
			if (!Adapter.IsMouseOverEnabled)
			{
				return;
			}

			ClearHoverRange();
			HoveringRow = -1;
			HoveringColumn = -1;
		}

		#endregion
	}
}
