/*
 * Keeps the grid's cursor, selection, hover indexes, freezing lines and cell visuals consistent
 * when rows or columns are moved, removed, replaced, reset, shown or hidden, and animates those
 * changes. Each structural change is handled in two steps. A Before handler runs while the old
 * layout still exists: it stops running animations, freezes or refreshes the affected cells, ends
 * editing and schedules an animation. An After handler then shifts cell views and remaps the
 * cursor and selected ranges to the new indexes. The Schedule methods queue FlexGridAnimation
 * records in _animations, and TriggerAnimations drains that queue after the next layout pass, one
 * batch at a time under _animationsSemaphore. StopAnimations cancels the running batch, and
 * FinishAnimation resets every touched cell and unfreezes the frozen ones.
 */
using System;
using C1.WPF.Core;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a control that displays data from a multiple rows and column.
    /// </summary>
    public partial class C1GridControl : C1.WPF.Core.C1View, INotifyPropertyChanged
    {
        /// <summary>
        /// Remaps the cursor and the selected column ranges after count columns moved from oldIndex
        /// to newIndex. A cursor inside the moved block travels with it. A cursor inside the span
        /// the block crossed shifts by count against the move. For example, with oldIndex 2,
        /// newIndex 5 and count 1, a cursor in column 4 lands in column 3.
        /// </summary>
        private void AfterMovingColumns(int oldIndex, int newIndex, int count)
        {
            // Freezing lines are repositioned first, because column positions have already
            // changed.
            ManipulationLayer?.UpdateFreezingLinesPosition();
            if (CursorRange != null)
            {
                // The cursor lies inside the moved block, so it is offset by the full distance of
                // the move.
                if (CursorRange.Column >= oldIndex && CursorRange.Column < oldIndex + count)
                {
                    MoveCursor(new GridControlRange(CursorRange.Row, CursorRange.Column + (newIndex - oldIndex)));
                }
                else if (CursorRange.Column >= Math.Min(oldIndex, newIndex) &&
                    CursorRange.Column < Math.Max(oldIndex, newIndex) + count)
                {
                    // Math.Sign(oldIndex - newIndex) is -1 for a forward move and +1 for a
                    // backward one, so the columns that were crossed step back toward the vacated
                    // slot.
                    MoveCursor(new GridControlRange(CursorRange.Row, CursorRange.Column + count * Math.Sign(oldIndex - newIndex)));
                }
            }
            if (SelectedRanges?.Count > 0)
            {
                // Each range's start and width are adjusted separately. For example, columns 3–4
                // (index 3, c 2) after moving column 0 to index 4: oldIndex + count = 1 ≤ 3 and
                // newIndex 4 ≥ 3, so index becomes 2, and 4 < 2 + 2 is false, so c stays 2. The
                // range becomes columns 2–3.
                var newRanges = SelectedRanges.Select(r =>
                {
                    int index = r.Column;
                    int c = r.ColumnsCount;

                    // A range that is exactly the moved block simply follows it to newIndex.
                    if (index == oldIndex && c == count)
                        index = newIndex;
                    else if (newIndex > oldIndex)
                    {
                        // Forward move where the block lay wholly before the range: the range
                        // slides left by count, and it widens when the block lands inside it.
                        if (oldIndex + count <= index)
                        {
                            if (newIndex >= index)
                            {
                                index -= count;
                                if (newIndex < index + c)
                                    c += count;
                            }
                        }
                        else if (oldIndex < index + c && newIndex >= index + c)
                        {
                            // The block started inside the range and was dropped past its end, so
                            // the range loses those count columns.
                            c -= count;
                        }
                    }
                    else
                    {
                        // Backward move where the block came from beyond the range. For example,
                        // index 1, c 2, oldIndex 5, newIndex 2, count 1: 2 < 3 and 2 > 1, so c
                        // becomes 3 and the range grows to columns 1–3.
                        if (oldIndex >= index + c)
                        {
                            if (newIndex < index + c)
                            {
                                if (newIndex <= index)
                                    index += count;
                                if (newIndex > index)
                                    c += count;
                            }
                        }
                        else if (oldIndex + count > index)
                        {
                            // Backward move of a block that overlapped the range. Both tests read
                            // the index as just updated, so a range that was pushed right is not
                            // also shrunk.
                            if (newIndex < index)
                                index += count;
                            if (newIndex < index)
                                c -= count;
                        }
                    }
                    // A range whose width drops to zero or below yields null instead of a range.
                    if (c <= 0) return null;
                    return new GridControlRange(r.Row, index, r.RowsCount, c);
                });
                _selectionHandler.MoveSelection(newRanges, false, false);
            }
        }

        /// <summary>
        /// Runs before rows leave the data source, while their cells and sizes can still be
        /// measured. Cells in the doomed rows are frozen when an animation will play, so they stay
        /// visible while collapsing; otherwise they are refreshed at once.
        /// </summary>
        private void BeforeRemovingRows(int startingIndex, int count, bool isAnimated)
        {
            // Any running animation is cancelled so that its cell offsets do not mix with this
            // change.
            StopAnimations();

            GridControlRange rng = new GridControlRange(startingIndex, 0, count, Adapter.ColumnsCount);
            if (isAnimated && IsAnimated && IsLoaded)
                Freeze(rng);
            else
                Refresh(rng);

            if (CursorRange != null && CursorRange.Row >= startingIndex && CursorRange.Row < startingIndex + count)
            {
                // Editing in a row that is about to disappear is committed, not cancelled, and
                // cannot be vetoed.
                FinishEditing(cancelEdits: false, cancellable: false);
            }

            // The total length of the removed rows is measured now, because it can no longer be
            // computed once they are gone; the collapse animation uses it as its travel distance.
            double offset = Adapter.GetRowOffset(startingIndex, startingIndex + count);
            if (isAnimated)
                ScheduleCollapseAnimation(isRow: true, startingIndex, count, offset);
        }

        /// <summary>
        /// Shifts hover, cell views, cursor and selection up by count after rows starting at
        /// startingIndex were removed. For example, with startingIndex 3 and count 2, a hovered row
        /// 10 becomes 8.
        /// </summary>
        private void AfterRemovingRows(int startingIndex, int count)
        {
            if (HoveringRow != -1 && HoveringRow >= startingIndex)
                HoveringRow = Math.Max(-1, HoveringRow - count);

            // Covers every row after the removed block, with the count taken from the current
            // RowsCount, and moves those cell views up by count.
            GridControlRange rng = new GridControlRange(startingIndex + count, 0, Adapter.RowsCount - startingIndex, Adapter.ColumnsCount);
            MoveRows(rng, -count);

            if (CursorRange != null && startingIndex <= CursorRange.Row)
            {
                // With startingIndex 3 and count 2, a cursor in row 7 moves to row 5, while a
                // cursor in row 4, inside the removed block, is cleared by passing null.
                MoveCursor(startingIndex + count <= CursorRange.Row ? new GridControlRange(CursorRange.Row - count, CursorRange.Column) : null);
            }

            if (SelectedRanges != null && SelectedRanges.Any(r => startingIndex <= r.Row2))
            {
                // Ranges that end before the removal are kept and ranges below it move up by
                // count. Any range touching a removed row is dropped entirely rather than trimmed.
                var newRanges = SelectedRanges.Select(r =>
                {
                    if (startingIndex > r.Row2)
                        return r;
                    else if (startingIndex + count > r.Row)
                        return null;
                    return new GridControlRange(r.Row - count, r.Column, r.RowsCount, r.ColumnsCount);
                });
                _selectionHandler.MoveSelection(newRanges, false, false);
            }

            // Freezing line positions and visibility are recomputed because the removed rows may
            // have included frozen ones.
            ManipulationLayer?.UpdateFreezingLinesPosition();
            ManipulationLayer?.UpdateFreezingLinesVisibility();
        }

        /// <summary>
        /// Column counterpart of BeforeRemovingRows. It freezes or refreshes the doomed columns,
        /// commits editing in them and measures their total width before they are removed.
        /// </summary>
        private void BeforeRemovingColumns(int startingIndex, int count, bool isAnimated)
        {
            StopAnimations();

            GridControlRange rng = new GridControlRange(0, startingIndex, Adapter.RowsCount, count);
            if (isAnimated && IsAnimated && IsLoaded)
                Freeze(rng);
            else
                Refresh(rng);

            if (CursorRange != null && CursorRange.Column >= startingIndex && CursorRange.Column < startingIndex + count)
            {
                FinishEditing(cancelEdits: false, cancellable: false);
            }

            double offset = Adapter.GetColumnOffset(startingIndex, startingIndex + count);
            if (isAnimated)
                ScheduleCollapseAnimation(isRow: false, startingIndex, count, offset);
        }

        /// <summary>
        /// Column counterpart of AfterRemovingRows. Hover, cell views, cursor and selected ranges
        /// at or after startingIndex move left by count, and anything inside the removed block is
        /// cleared or dropped.
        /// </summary>
        private void AfterRemovingColumns(int startingIndex, int count)
        {
            if (HoveringColumn != -1 && HoveringColumn >= startingIndex)
                HoveringColumn = Math.Max(-1, HoveringColumn - count);

            GridControlRange rng = new GridControlRange(0, startingIndex + count, Adapter.RowsCount, Adapter.ColumnsCount - startingIndex);
            MoveColumns(rng, -count);

            if (CursorRange != null && startingIndex <= CursorRange.Column)
            {
                MoveCursor(startingIndex + count <= CursorRange.Column ? new GridControlRange(CursorRange.Row, CursorRange.Column - count) : null);
            }

            if (SelectedRanges != null && SelectedRanges.Any(r => startingIndex <= r.Column2))
            {
                var newRanges = SelectedRanges.Select(r =>
                {
                    if (startingIndex > r.Column2)
                        return r;
                    else if (startingIndex + count > r.Column)
                        return null;
                    return new GridControlRange(r.Row, r.Column - count, r.RowsCount, r.ColumnsCount);
                });
                _selectionHandler.MoveSelection(newRanges, false, false);
            }

            ManipulationLayer?.UpdateFreezingLinesPosition();
            ManipulationLayer?.UpdateFreezingLinesVisibility();
        }

        /// <summary>
        /// Replacement is never animated, so the old rows' cells are only refreshed.
        /// </summary>
        private void BeforeReplacingRows(int startingIndex, int oldItemsCount, int newItemsCount)
        {
            StopAnimations();

            GridControlRange rng = new GridControlRange(startingIndex, 0, oldItemsCount, Adapter.ColumnsCount);
            Refresh(rng);
        }

        /// <summary>
        /// Handles rows startingIndex..startingIndex+oldItemsCount-1 that were replaced by
        /// newItemsCount rows. Rows after the block shift by the size difference.
        /// </summary>
        private void AfterReplacingRows(int startingIndex, int oldItemsCount, int newItemsCount)
        {
            var shift = newItemsCount - oldItemsCount;
            if (shift != 0)
            {
                // The row count here is the number of trailing rows in the old numbering. For
                // example, with RowsCount now 12, startingIndex 2, oldItemsCount 3 and
                // newItemsCount 5, shift is 2 and the 12 - 2 - 5 = 5 rows that began at index 5
                // move down 2.
                GridControlRange rng = new GridControlRange(startingIndex + oldItemsCount, 0, Adapter.RowsCount - shift - (startingIndex + oldItemsCount), Adapter.ColumnsCount);
                MoveRows(rng, shift);
                ManipulationLayer?.UpdateFreezingLinesPosition();
                ManipulationLayer?.UpdateFreezingLinesVisibility();
                // The viewport is updated only when the total length changed.
                UpdateViewport();
            }
            if (SelectedRanges?.Count > 0)
            {
                var newRanges = SelectedRanges.Select(r =>
                {
                    // A range touching any replaced row is dropped. Ranges starting after the
                    // block move by shift, and ranges before it are returned unchanged.
                    bool intersecting = r.Row < startingIndex + oldItemsCount && r.Row2 >= startingIndex;
                    bool after = !intersecting && startingIndex <= r.Row;
                    if (intersecting)
                        return null;
                    else if (after && shift != 0)
                        return new GridControlRange(r.Row + shift, r.Column, r.RowsCount, r.ColumnsCount);
                    return r;
                });
                _selectionHandler.MoveSelection(newRanges, true, false);
            }
            // When the row count changed, the cursor is cleared instead of remapped.
            if (shift != 0)
                MoveCursor(null);
        }

        /// <summary>
        /// Column counterpart of BeforeReplacingRows: the replaced columns are refreshed without
        /// animation.
        /// </summary>
        private void BeforeReplacingColumns(int startingIndex, int oldItemsCount, int newItemsCount)
        {
            StopAnimations();

            GridControlRange rng = new GridControlRange(0, startingIndex, Adapter.RowsCount, oldItemsCount);
            Refresh(rng);
        }

        /// <summary>
        /// Column counterpart of AfterReplacingRows. Trailing columns move by newItemsCount -
        /// oldItemsCount, and any range touching the replaced columns is dropped.
        /// </summary>
        private void AfterReplacingColumns(int startingIndex, int oldItemsCount, int newItemsCount)
        {
            var shift = newItemsCount - oldItemsCount;
            if (shift != 0)
            {
                GridControlRange rng = new GridControlRange(0, startingIndex + oldItemsCount, Adapter.RowsCount, Adapter.ColumnsCount - shift - (startingIndex + oldItemsCount));
                MoveColumns(rng, newItemsCount - oldItemsCount);
                ManipulationLayer?.UpdateFreezingLinesPosition();
                ManipulationLayer?.UpdateFreezingLinesVisibility();
                UpdateViewport();
            }
            if (SelectedRanges?.Count > 0)
            {
                var newRanges = SelectedRanges.Select(r =>
                {
                    bool intersecting = r.Column < startingIndex + oldItemsCount && r.Column2 >= startingIndex;
                    bool after = !intersecting && startingIndex <= r.Column;
                    if (intersecting)
                        return null;
                    else if (after && shift != 0)
                        return new GridControlRange(r.Row, r.Column + shift, r.RowsCount, r.ColumnsCount);
                    return r;
                });
                _selectionHandler.MoveSelection(newRanges, true, false);
            }
        }

        /// <summary>
        /// A reset gives no index information, so the whole view is refreshed rather than a range.
        /// </summary>
        private void BeforeResetingRows()
        {
            StopAnimations();

            Refresh(null, true);
        }

        /// <summary>
        /// After a reset no old index is meaningful, so hover, selection and cursor are cleared
        /// instead of remapped. The display ranges and freezing lines are rebuilt, and the
        /// selection layer and selection menu are refreshed.
        /// </summary>
        private void AfterResettingRows()
        {
            HoveringRow = -1;

            UpdateDisplayRanges();

            ManipulationLayer?.UpdateFreezingLinesPosition();
            ManipulationLayer?.UpdateFreezingLinesVisibility();

            if (SelectedRanges != null)
                _selectionHandler.MoveSelection(ranges: null, extend: false, revert: false);
            MoveCursor(null);
            InvalidateSelectionLayer();
            ShowGridSelectionMenu(false);
        }

        /// <summary>
        /// Column counterpart of BeforeResetingRows: it cancels animations and refreshes the whole
        /// view.
        /// </summary>
        private void BeforeResetingColumns()
        {
            StopAnimations();

            Refresh(null, true);
        }

        /// <summary>
        /// Column counterpart of AfterResettingRows: hover, selection and cursor are cleared and
        /// the layout-dependent parts are rebuilt.
        /// </summary>
        private void AfterResetingColumns()
        {
            HoveringColumn = -1;

            UpdateDisplayRanges();

            ManipulationLayer?.UpdateFreezingLinesPosition();
            ManipulationLayer?.UpdateFreezingLinesVisibility();

            if (SelectedRanges != null)
                _selectionHandler.MoveSelection(ranges: null, extend: false, revert: false);
            MoveCursor(null);
            InvalidateSelectionLayer();
            ShowGridSelectionMenu(false);
        }

        /// <summary>
        /// Prepares for rows being shown (isVisible true) or hidden. Hiding behaves like removal:
        /// cells are frozen or refreshed and their total height is measured before it collapses.
        /// Showing only schedules an expand animation, whose length can be measured only after
        /// layout.
        /// </summary>
        private void BeforeChangingRowsVisibility(int startingIndex, int count, bool isVisible, bool isAnimated)
        {
            StopAnimations();

            if (!isVisible && CursorRange != null && CursorRange.Row >= startingIndex && CursorRange.Row < startingIndex + count)
            {
                // Unlike removal, hiding the cursor's row cancels pending edits instead of
                // committing them.
                FinishEditing(cancelEdits: true, cancellable: false);
            }

            if (!isVisible)
            {
                var range = new GridControlRange(startingIndex, 0, count, Adapter.ColumnsCount);
                if (isAnimated && IsAnimated && IsLoaded)
                    Freeze(range);
                else
                    Refresh(range);
            }

            // The offset stays 0 when showing; ScheduleCollapseAnimation is the only consumer of
            // this value.
            double offset = 0;
            if (!isVisible)
            {
                offset = Adapter.GetRowOffset(startingIndex, startingIndex + count);
            }

            if (isAnimated)
            {
                if (isVisible)
                    ScheduleExpandAnimation(isRow: true, startingIndex, count);
                else
                    ScheduleCollapseAnimation(isRow: true, startingIndex, count, offset);
            }
        }

        /// <summary>
        /// Row indexes stay the same when visibility changes, so only the selection drawing and
        /// freezing lines need updating.
        /// </summary>
        private void AfterChangingRowsVisibility(int startingIndex, int count, bool isVisible)
        {
            SelectionLayer?.InvalidateLayer();
            ManipulationLayer?.UpdateFreezingLinesPosition();
        }

        /// <summary>
        /// Column counterpart of BeforeChangingRowsVisibility: hiding cancels edits in the affected
        /// columns, freezes or refreshes their cells and measures their width for the collapse.
        /// </summary>
        private void BeforeChangingColumnsVisibility(int startingIndex, int count, bool isVisible, bool isAnimated)
        {
            StopAnimations();

            if (!isVisible && CursorRange != null && CursorRange.Column >= startingIndex && CursorRange.Column < startingIndex + count)
            {
                FinishEditing(cancelEdits: true, cancellable: false);
            }

            if (!isVisible)
            {
                var range = new GridControlRange(0, startingIndex, Adapter.RowsCount, count);
                if (isAnimated && IsAnimated && IsLoaded)
                    Freeze(range);
                else
                    Refresh(range);
            }

            double offset = 0;
            if (!isVisible)
            {
                offset = Adapter.GetColumnOffset(startingIndex, startingIndex + count);
            }

            if (isAnimated)
            {
                if (isVisible)
                    ScheduleExpandAnimation(isRow: false, startingIndex, count);
                else
                    ScheduleCollapseAnimation(isRow: false, startingIndex, count, offset);
            }
        }

        /// <summary>
        /// Only the freezing lines are repositioned here; the selection layer is not invalidated
        /// for columns.
        /// </summary>
        private void AfterChangingColumnsVisibility(int startingIndex, int count, bool isVisible)
        {
            ManipulationLayer?.UpdateFreezingLinesPosition();
        }

        /// <summary>
        /// While true, the three Schedule methods queue nothing, so changes apply without
        /// animation.
        /// </summary>
        private bool SuspendAnimations { get; set; }

        /// <summary>
        /// Queues an expand of count elements starting at startingIndex, but only while the control
        /// is loaded, animation is enabled and not suspended. Offset is left unset because
        /// RunAnimationsAsync measures it once the elements are laid out.
        /// </summary>
        internal void ScheduleExpandAnimation(bool isRow, int startingIndex, int count)
        {
            if (IsLoaded && IsAnimated && !SuspendAnimations)
            {
                _animations.Add(new FlexGridAnimation
                {
                    Kind = FlexGridAnimation.AnimationKind.Expand,
                    IsRow = isRow,
                    StartingIndex = startingIndex,
                    Count = count,
                });
                TriggerAnimations();
            }
        }

        /// <summary>
        /// Queues a move of count elements from oldIndex to newIndex under the same conditions.
        /// RunAnimationsAsync abandons any batch that holds a move together with any other
        /// animation.
        /// </summary>
        internal void ScheduleMoveAnimation(bool isRow, int oldIndex, int newIndex, int count)
        {
            if (IsLoaded && IsAnimated && !SuspendAnimations)
            {
                _animations.Add(new FlexGridAnimation
                {
                    Kind = FlexGridAnimation.AnimationKind.Move,
                    IsRow = isRow,
                    OldIndex = oldIndex,
                    NewIndex = newIndex,
                    Count = count,
                });
                TriggerAnimations();
            }
        }

        /// <summary>
        /// Queues a collapse. The offset must be measured by the caller, because the elements are
        /// already gone when the batch runs.
        /// </summary>
        internal void ScheduleCollapseAnimation(bool isRow, int startingIndex, int count, double offset)
        {
            if (IsLoaded && IsAnimated && !SuspendAnimations)
            {
                _animations.Add(new FlexGridAnimation
                {
                    Kind = FlexGridAnimation.AnimationKind.Collapse,
                    IsRow = isRow,
                    StartingIndex = startingIndex,
                    Count = count,
                    Offset = offset
                });
                TriggerAnimations();
            }
        }

        /// <summary>
        /// Runs the queued animations after the next layout pass. Each call registers its own
        /// one-shot callback. The first callback to acquire the semaphore takes the whole queue, so
        /// the later callbacks from the same burst find it empty and do nothing.
        /// </summary>
        private void TriggerAnimations()
        {
            InvokeAfterLayout(async () =>
            {
                try
                {
                    // Waits for any previous batch to finish; StopAnimations can shorten that wait
                    // by cancelling it.
                    await _animationsSemaphore.WaitAsync();
                    if (_animations.Count > 0)
                    {
                        // The queue is copied and cleared before running, so animations scheduled
                        // during this run form the next batch.
                        var animations = _animations.ToList();
                        _animations.Clear();
                        // StopAnimations cancels this source. It is reset to null in finally, so a
                        // cancel issued between batches has nothing to cancel.
                        _animationCTS = new CancellationTokenSource();
                        await RunAnimationsAsync(animations, _animationCTS.Token);
                    }
                }
                catch
                {
                }
                finally
                {
                    _animationCTS = null;
                    _animationsSemaphore.Release();
                }
            });
        }

        /// <summary>
        /// Cancels only the batch that is running; the registration in RunAnimationsAsync then
        /// restores the cells at once.
        /// </summary>
        private void StopAnimations()
        {
            _animationCTS?.Cancel();
        }

        /// <summary>
        /// Runs action once, on the first LayoutUpdated after this call, so that sizes and cell
        /// positions reflect the change that was just applied.
        /// </summary>
        private void InvokeAfterLayout(Func<Task> action)
        {
            EventHandler layoutUpdated = null;
            layoutUpdated = async (s, e) =>
            {
                // The handler unsubscribes itself before awaiting, so later layout passes do not
                // run the action again.
                LayoutUpdated -= layoutUpdated;

                await action();
            };
            LayoutUpdated += layoutUpdated;
        }

        /// <summary>
        /// Gathers cell views from the content panel, every frozen or edge panel that exists, and
        /// the manipulation layer. Views whose holder is recycled are left out. The result is lazy
        /// and re-reads the panels each time it is enumerated.
        /// </summary>
        private IEnumerable<GridControlCellView> GetAllCells()
        {
            IEnumerable<FrameworkElement> allCellsChildren = ContentPanel.Children();

            if (TopLeftPanel != null) allCellsChildren = allCellsChildren.Concat(TopLeftPanel.Children());
            if (LeftPanel != null) allCellsChildren = allCellsChildren.Concat(LeftPanel.Children());
            if (TopPanel != null) allCellsChildren = allCellsChildren.Concat(TopPanel.Children());
            if (BottomPanel != null) allCellsChildren = allCellsChildren.Concat(BottomPanel.Children());
            if (BottomLeftPanel != null) allCellsChildren = allCellsChildren.Concat(BottomLeftPanel.Children());
            if (TopRightPanel != null) allCellsChildren = allCellsChildren.Concat(TopRightPanel.Children());
            if (RightPanel != null) allCellsChildren = allCellsChildren.Concat(RightPanel.Children());
            if (BottomRightPanel != null) allCellsChildren = allCellsChildren.Concat(BottomRightPanel.Children());
            if (ManipulationLayer != null) allCellsChildren = allCellsChildren.Concat(ManipulationLayer.Children());

            return allCellsChildren.OfType<GridControlCellView>()
                .Where(cell => !((GridControlCellView)cell).Holder.IsRecycled);
        }

        /// <summary>
        /// Selects the cells at row i (or column i when animatingRows is false) whose holder frozen
        /// flag equals frozen.
        /// </summary>
        private IEnumerable<GridControlCellView> GetAllCellsByIndex(bool frozen, bool animatingRows, int i)
        {
            return GetAllCells().Where(c =>
                c.Holder.IsFrozen == frozen &&
                (animatingRows ? c.Range.Row == i : c.Range.Column == i));
        }

        /// <summary>
        /// Turns a batch of expand, collapse and move records into one change per element index,
        /// giving each a start and end value for translation, opacity, clip window and z-order. It
        /// then interpolates all of them in one animation and restores the cells when the animation
        /// finishes or is cancelled.
        /// </summary>
        private async Task RunAnimationsAsync(List<FlexGridAnimation> animations, CancellationToken cancellationToken)
        {
            List<FlexGridAnimationChange> changes = new List<FlexGridAnimationChange>();

            // animatingRows is true only when every record in the batch concerns rows.
            bool animatingRows = animations.All(a => a.IsRow);

            // A batch is rejected when it holds a move alongside anything else, or mixes rows and
            // columns. In that case FinishAnimation gets an empty list and only unfreezes cells.
            bool invalid = animations.Count > 1 && animations.Any(a => a.Kind == FlexGridAnimation.AnimationKind.Move);
            invalid |= !(animatingRows || animations.All(a => !a.IsRow));

            if (invalid)
            {
                FinishAnimation(changes);
                return;
            }
            foreach (var animation in animations)
            {
                if (animation.Kind == FlexGridAnimation.AnimationKind.Expand)
                {
                    // The expanded elements are laid out by now, so their total length can be read
                    // from the adapter.
                    animation.Offset = animatingRows
                                ? Adapter.GetRowOffset(animation.StartingIndex, animation.StartingIndex + animation.Count)
                                : Adapter.GetColumnOffset(animation.StartingIndex, animation.StartingIndex + animation.Count);

                    double clipOffset = 0;
                    // Each shown element gets a slice of the progress proportional to its length.
                    // For example, rows of height 20 and 30 with Offset 50 get clip windows 0–0.4
                    // and 0.4–1, so they are revealed top-down while fading in.
                    for (int i = animation.StartingIndex; i < animation.StartingIndex + animation.Count; i++)
                    {
                        var elementLength = animatingRows ? Adapter.GetRowRenderHeight(i) : Adapter.GetColumnRenderWidth(i);

                        var newChange = GetOrCreateChange(changes, false, animatingRows, i);
                        if (newChange != null)
                        {
                            newChange.ClipStart = clipOffset / animation.Offset;
                            clipOffset += elementLength;
                            newChange.ClipEnd = clipOffset / animation.Offset;
                            newChange.OpacityStart = 0;
                            newChange.OpacityEnd = 1;
                        }
                    }
                    // Live elements after the shown block start Offset higher and slide down into
                    // place. An old element at the same index instead slides down by Offset as it
                    // leaves.
                    foreach (int i in EnumerateVisibleColumnOrRows(animatingRows, animation.StartingIndex + animation.Count))
                    {
                        var change = GetOrCreateChange(changes, false, animatingRows, i);
                        if (change != null)
                        {
                            change.OffsetStart -= animation.Offset;
                        }
                        change = changes.FirstOrDefault(c => c.IsOld && c.Index == i);
                        if (change != null)
                        {
                            change.OffsetEnd += animation.Offset;
                        }
                    }
                }
                else if (animation.Kind == FlexGridAnimation.AnimationKind.Collapse)
                {
                    // Sums the lengths of collapses earlier in this batch. The frozen cells of
                    // this block end displaced by that amount, because those earlier collapses
                    // also removed space above them.
                    double clipElementsLength = animations.Where(a => a.Kind == FlexGridAnimation.AnimationKind.Collapse && a.StartingIndex < animation.StartingIndex).Sum(a => a.Offset);
                    double clipOffset = 0;
                    for (int i = animation.StartingIndex; i < animation.StartingIndex + animation.Count; i++)
                    {
                        var newChange = GetOrCreateChange(changes, true, animatingRows, i);
                        if (newChange != null)
                        {
                            // The clip window runs backwards. For heights 20 and 30 with Offset
                            // 50, the windows are 1→0.6 and 0.6→0. At p 0.3, the second row's p2
                            // is (0.3 - 0.6) / (0 - 0.6) = 0.5, so the last element is clipped
                            // away first.
                            newChange.ClipStart = 1 - clipOffset / animation.Offset;
                            // The length comes from the frozen cell's position, because the
                            // adapter no longer holds the removed element.
                            clipOffset += animatingRows ? newChange.Cells.First().Holder.Position.Height : newChange.Cells.First().Holder.Position.Width;
                            newChange.ClipEnd = 1 - clipOffset / animation.Offset;
                            newChange.OpacityStart = 1;
                            newChange.OpacityEnd = 0;
                            newChange.OffsetEnd -= clipElementsLength;
                        }
                    }
                    // Converts the block's index to the index where the following elements now
                    // begin, counting earlier expands and collapses in the batch. For example, a
                    // collapse at 10 with an earlier expand of 2 and an earlier collapse of 1
                    // gives 11.
                    int startingEnd = animation.StartingIndex + animations.Where(a => a.StartingIndex < animation.StartingIndex && a.Kind == FlexGridAnimation.AnimationKind.Expand).Sum(a => a.Count) - animations.Where(a => a.StartingIndex < animation.StartingIndex && a.Kind == FlexGridAnimation.AnimationKind.Collapse).Sum(a => a.Count);

                    // For rows, frozenRows is the first bottom-frozen index; columns use
                    // int.MaxValue so that every following element qualifies.
                    int frozenRows = animation.IsRow ? Adapter.RowsCount - Adapter.GetFrozenBottomRows() : int.MaxValue;
                    bool forzenRowsUnscrolledOut = animation.StartingIndex > frozenRows;

                    foreach (var i in EnumerateVisibleColumnOrRows(animatingRows, startingEnd))
                    {
                        // Bottom-frozen rows are shifted only when the collapsed block itself lies
                        // past frozenRows.
                        if (forzenRowsUnscrolledOut || i < frozenRows)
                        {
                            var change = GetOrCreateChange(changes, false, animatingRows, i);
                            if (change != null)
                            {
                                // Following elements start Offset further along and slide back to
                                // 0, closing the gap.
                                change.OffsetStart += animation.Offset;
                            }
                        }
                    }
                }
                else if (animation.Kind == FlexGridAnimation.AnimationKind.Move)
                {
                    // sumOfElementsLength is the length over OldIndex..OldIndex+Count, and
                    // overlappingLength is the length of the span between the two positions.
                    var sumOfElementsLength = animatingRows ? Adapter.GetRowOffset(animation.OldIndex, animation.OldIndex + animation.Count)
                                            : Adapter.GetColumnOffset(animation.OldIndex, animation.OldIndex + animation.Count);

                    bool forwardDiretion = animation.NewIndex > animation.OldIndex;
                    // For a forward move the crossed span is OldIndex..NewIndex-1; for a backward
                    // move it is NewIndex+Count..OldIndex+Count-1.
                    var totalOffsetStart = forwardDiretion ? animation.OldIndex : animation.NewIndex + animation.Count;
                    var totalOffsetEnd = forwardDiretion ? animation.NewIndex : animation.OldIndex + animation.Count;
                    var overlappingLength = animatingRows ? Adapter.GetRowOffset(totalOffsetStart, totalOffsetEnd)
                                          : Adapter.GetColumnOffset(totalOffsetStart, totalOffsetEnd);

                    var offsetMovedElement = forwardDiretion ? sumOfElementsLength : -sumOfElementsLength;
                    var offsetOverlappingElements = forwardDiretion ? -overlappingLength : overlappingLength;

                    // The elements now at NewIndex start back at their old place, displaced by the
                    // crossed span, and are drawn above the others with ZIndex 7.
                    for (int i = animation.NewIndex; i < animation.NewIndex + animation.Count; i++)
                    {
                        var change = GetOrCreateChange(changes, false, animatingRows, i);
                        if (change != null)
                        {
                            change.OffsetStart += offsetOverlappingElements;
                            change.ZIndex = 7;
                        }
                    }
                    // The crossed elements start displaced by the moved block's length with ZIndex
                    // 0, so they slide under the moved elements.
                    for (int i = totalOffsetStart; i < totalOffsetEnd; i++)
                    {
                        var change = GetOrCreateChange(changes, false, animatingRows, i);
                        if (change != null)
                        {
                            change.OffsetStart += offsetMovedElement;
                            change.ZIndex = 0;
                        }
                    }
                }
            }
            // Changes that would alter nothing are removed before z-order is applied and before
            // each frame loops over the list.
            RemoveUnnecessaryChanges(changes);
            foreach (var newChange in changes)
            {
                if (newChange.ZIndex != null)
                {
                    foreach (var newChangeCell in newChange.Cells)
                    {
                        newChangeCell.SetZIndex((float)newChange.ZIndex.Value);
                    }
                }
            }

            // On cancellation the cells are restored at once, even in the middle of a frame.
            CancellationTokenRegistration cancellationRegistration = cancellationToken.Register(() =>
            {
                FinishAnimation(changes);
            });

            // Every value is interpolated linearly as start + (end - start) * p, so it equals the
            // start value at p 0 and the end value at p 1.
            await UpdateAnimation.AnimateAsync(p =>
            {
                foreach (var newChange in changes)
                {
                    foreach (var newChangeCell in newChange.Cells)
                    {
                        // Translation and opacity are set only for changes that use them, leaving
                        // other cells' values untouched.
                        if (newChange.OffsetStart != 0 || newChange.OffsetEnd != 0)
                        {
                            if (newChange.IsRow)
                                newChangeCell.SetRenderTranslateY(newChange.OffsetStart + (newChange.OffsetEnd - newChange.OffsetStart) * p);
                            else
                                newChangeCell.SetRenderTranslateX(newChange.OffsetStart + (newChange.OffsetEnd - newChange.OffsetStart) * p);
                        }

                        if (newChange.OpacityStart != 1 || newChange.OpacityEnd != 1)
                        {
                            newChangeCell.SetAlpha(newChange.OpacityStart + (newChange.OpacityEnd - newChange.OpacityStart) * p);
                        }
                        // p2 rescales p into the change's clip window. At or below 0 the cell is
                        // fully hidden, between 0 and 1 only a leading fraction of its height
                        // (rows) or width (columns) is shown, and at 1 or above the clip is
                        // removed.
                        double p2 = (p - newChange.ClipStart) / (newChange.ClipEnd - newChange.ClipStart);
                        if (p2 <= 0)
                            newChangeCell.SetClipToRect(new Rect(0, 0, 0, 0));
                        else if (p2 < 1)
                            newChangeCell.SetClipToRect(new Rect(0, 0, newChangeCell.GetActualWidth() * (newChange.IsRow ? 1 : p2), newChangeCell.GetActualHeight() * (newChange.IsRow ? p2 : 1)));
                        else
                            newChangeCell.SetClipToRect(null);
                    }
                }
            }, cancellationToken);
            // The registration is disposed once the animation returns, so a later cancel does not
            // finish this batch again.
            cancellationRegistration.Dispose();
            // Only run the finish animation logic if the animation is not canceled (i.e. stopped by a new change)
            if (!cancellationToken.IsCancellationRequested)
                FinishAnimation(changes);
        }

        /// <summary>
        /// Returns each touched cell to its resting state with no translation and no clip. Recycled
        /// holders get alpha 0 and the rest get 1. It then unfreezes the cells that the Before
        /// handlers froze.
        /// </summary>
        private void FinishAnimation(List<FlexGridAnimationChange> changes)
        {
            foreach (var newChange in changes)
            {
                foreach (var newChangeCell in newChange.Cells)
                {
                    newChangeCell.SetAlpha(newChangeCell.Holder.IsRecycled ? 0 : 1);
                    newChangeCell.SetRenderTranslate(0, 0);
                    newChangeCell.SetClipToRect(null);
                }
            }
            Unfreeze();
        }

        /// <summary>
        /// Removes entries in place; the index advances only past kept entries, so no element is
        /// skipped after a removal.
        /// </summary>
        private static void RemoveUnnecessaryChanges(List<FlexGridAnimationChange> changes)
        {
            int i = 0;
            while (i < changes.Count)
            {
                if (changes[i].HasChanges)
                    i++;
                else
                    changes.RemoveAt(i);
            }
        }
    }
}
