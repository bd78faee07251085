/*
 * Handles the grid's cursor, its entry points for editing, the extending of the selection, and the
 * pointer gestures that tap cells, resize rows and columns, and reorder them. Pointer input passes
 * through OnDragPreview, OnDragStarted, OnDragDelta and OnDragCompleted, which share state fields.
 * An edge found at manipulation start becomes a resizing column or row, and a pressed draggable
 * cell starts a drag tracked by DraggingIndex and DropIndex. Drags on a selection adorner, and
 * drags from a pointer other than touch, extend the selection from _changingSelection. SetCursor
 * finishes any edit and raises cancellable changing and changed events on the adapter, while
 * editing itself is delegated to _editHandler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.CodeGeneration;
using C1.WPF.Core;
using System.Windows.Media;
using System.Windows.Input;
namespace C1.WPF.Grid
{
    using SA3;
    using System.ComponentModel;

    public partial class C1GridControl : C1View, INotifyPropertyChanged
    {
        #region ** animations

        /// <summary>
        /// Reuses an entry in changes that matches isOld, isRow and index, or builds one from the
        /// cells found at that index. A new entry is added only when at least one cell exists, so
        /// the result is null when nothing matches and no cells are found. Repeated calls for the
        /// same row or column therefore share one change object.
        /// </summary>
        private FlexGridAnimationChange GetOrCreateChange(List<FlexGridAnimationChange> changes, bool isOld, bool isRow, int index)
        {
            var ch = changes.FirstOrDefault(c => c.IsOld == isOld && c.Index == index && c.IsRow == isRow);
            if (ch == null)
            {
                var cells = this.GetAllCellsByIndex(isOld, isRow, index).ToList();
                if (cells.Count > 0)
                {
                    ch = new FlexGridAnimationChange
                    {
                        IsOld = isOld,
                        Index = index,
                        IsRow = isRow,
                        Cells = cells
                    };
                    changes.Add(ch);
                }
            }

            return ch;
        }
        /// <summary>
        /// Collects the distinct row indices (when animatingRows) or column indices of cells whose
        /// holder is not frozen, keeps those at or after fromIndex, and sorts them ascending. For
        /// example, cells in rows 3, 3, 4 and 7 with fromIndex 4 yield 4 and 7.
        /// </summary>
        private IEnumerable<int> EnumerateVisibleColumnOrRows(bool animatingRows, int fromIndex)
        {
            return GetAllCells().Where(c => !c.Holder.IsFrozen).Select(c => animatingRows ? c.Range.Row : c.Range.Column).Where(index => index >= fromIndex).Distinct().OrderBy(index => index);
        }

#endregion

        #region ** cursor

        /// <summary>
        /// Backing field is written only by SetCursor and MoveCursor, and may be null before any
        /// cursor is set.
        /// </summary>
        public GridControlRange CursorRange
        {
            get
            {
                return _cursorRange;
            }
        }

        /// <summary>
        /// Single-cell form that always allows handlers of the changing event to cancel.
        /// </summary>
        internal bool SetCursor(int row, int column)
        {
            return this.SetCursor(new GridControlRange(row, column), true);
        }
        
        /// <summary>
        /// Returns false for a null range, an invalid range, or a range outside the navigable area.
        /// A range that only partly overlaps is clipped to the navigable area first. Returns true
        /// without raising events when the clipped range already equals the cursor.
        /// </summary>
        public bool SetCursor(GridControlRange range, bool cancellable)
        {
            if (range != null && !Adapter.IsValidRange(range)) return false;

            if (!(range?.Intersects(Adapter.NavigableRange) ?? false))
            {
                return false;
            }
            range = range.Intersection(Adapter.NavigableRange);

            if (range == CursorRange)
            {
                return true;
            }

            // Commits any open edit before moving; if the edit refuses to finish, the cursor stays
            // where it is.
            if (!FinishEditing(false, cancellable)) return false;

            var e = new GridControlRangeEventArgs(cancellable, range);
            Adapter.OnCursorChanging(e);
            if (e.Cancel) return false;

            // Both the old and the new cursor cells are refreshed, so the cursor visual is removed
            // from one and drawn on the other.
            var oldCursorRange = CursorRange;
            _cursorRange = range;
            if (oldCursorRange != null)
            {
                Refresh(oldCursorRange);
            }
            if (CursorRange != null)
            {
                Refresh(CursorRange);
            }
            this.SelectionLayer?.InvalidateLayer();
            
            // The changed event gets fresh, non-cancellable arguments, because at this point the
            // change has already been applied.
            e = new GridControlRangeEventArgs(false, range);
            Adapter.OnCursorChanged(e);
            return true;
        }

        /// <summary>
        /// Moves the cursor without the validation, clipping, edit finishing or cell refresh that
        /// SetCursor performs. It raises the control's own virtual hooks instead of the adapter
        /// events, passing the same non-cancellable arguments to both, and then moves the active
        /// editor to the new range.
        /// </summary>
        internal void MoveCursor(GridControlRange range)
        {
            var oldRange = CursorRange;
            if (range == oldRange) return;
            var e = new GridControlRangeEventArgs(false, range);
            this.OnCursorChanging(e);
            _cursorRange = range;
            this.OnCursorChanged(e);

            _editHandler.MoveRange(range);
        }

        /// <summary>
        /// Overridable hooks raised only by MoveCursor.
        /// </summary>
        protected internal virtual void OnCursorChanging(GridControlRangeEventArgs e)
        {
        }
        protected internal virtual void OnCursorChanged(GridControlRangeEventArgs e)
        {
        }

        #endregion ** cursor

        #region ** edit

        /// <summary>
        /// Editor element currently hosted by the edit handler.
        /// </summary>
        public FrameworkElement ActiveEditor
        {
            get
            {
                return this._editHandler.ActiveEditor;
            }
        }

        /// <summary>
        /// OnTapped treats a null value here as meaning no edit is in progress.
        /// </summary>
        public GridControlRange EditorRange
        {
            get
            {
                return _editHandler.EditorRange;
            }
        }

        public bool FullEdit
        {
            get { return _editHandler.FullEdit; }
        }

        /// <summary>
        /// Only the top-left Row and Column of range are passed to the edit handler, so a
        /// multi-cell range edits a single cell.
        /// </summary>
        public virtual bool StartEditing(GridControlRange range, bool fullEdit = true, bool focus = true, bool disableAnimation = false)
        {
            return this._editHandler.StartEditing(range.Row, range.Column, fullEdit, focus, disableAnimation);
        }

        /// <summary>
        /// Shorthand that always lets the finish be cancelled; cancelEdits true discards the
        /// pending value instead of committing it.
        /// </summary>
        public bool FinishEditing(bool cancelEdits = false)
        {
            return this.FinishEditing(cancelEdits, true);
        }

        public bool FinishEditing(bool cancelEdits, bool cancellable)
        {
            return _editHandler.FinishEditing(cancelEdits, cancellable);
        }

        #endregion

        /// <summary>
        /// Initializes both adorner layers before colouring them; the colours apply only once the
        /// control is loaded.
        /// </summary>
        private void CreateAdorners()
        {
            this.ManipulationLayer.InitializeUI(this);
            this.SelectionLayer.InitializeUI(this);
            UpdateSelectionAdornersColors();
        }

        private void UpdateSelectionAdornersColors()
        {
            // Before loading, the layers may not have their visuals yet, so colour updates are
            // skipped.
            if (!IsLoaded) return;
            this.SelectionLayer?.UpdateSelectionAdornersColors();
            this.ManipulationLayer?.UpdateResizingLineColor();
        }

        internal void InvalidateSelectionLayer()
        {
            if (!IsLoaded) return;
            this.SelectionLayer?.InvalidateLayer();
        }
    }

    public partial class C1GridControl
    {
        #region ** manipulation

        // Frozen lines
        internal void OnFrozenColumnsOrRowsChanged()
        {
            // Commits the current edit without allowing cancellation, because the frozen area that
            // hosts the editor may change.
            this.FinishEditing(false, false);
            if (this.IsLoaded)
            {
                // Display ranges are recomputed before the viewport and the freezing lines, which
                // depend on them.
                UpdateDisplayRanges();
                UpdateViewport();
                this.ManipulationLayer?.UpdateFreezingLinesPosition();
                this.ManipulationLayer?.UpdateFreezingLinesVisibility();
            }
        }

        // Selection
        private void SetStartingRange(GridControlRange range)
        {
            // Anchor for extending the selection during a drag; OnDragDelta grows it with adorner
            // moves or the hit cell.
            this._changingSelection = range;
        }

        /// <summary>
        /// Keeps the selected ranges that do not overlap the range the adapter derives from the
        /// drag anchor. These fixed ranges survive unchanged while AddSelectionRange replaces the
        /// range being dragged on each delta.
        /// </summary>
        private void InvalidateFixedSelection()
        {
            List<GridControlRange> ranges = new List<GridControlRange>();

            var rangeToSet = Adapter.GetSelectionRange(this._changingSelection);
            if (this._selectionHandler.SelectedRanges != null)
            {
                foreach (var r in this._selectionHandler.SelectedRanges)
                {
                    if (!r.Intersects(rangeToSet))
                    {
                        ranges.Add(r);
                    }
                }
            }

            this._fixedSelection = ranges;
        }

        private bool AddSelectionRange(GridControlRange range)
        {
            // Widens the range to cover merged cells before clipping it to the navigable area; a
            // range entirely outside that area gives null and returns false.
            range = Adapter.GetMergedRange(range);

            var resRange = range.Intersection(Adapter.NavigableRange);
            if (resRange == null)
            {
                return false;
            }
            List<GridControlRange> ranges = new List<GridControlRange>(this._fixedSelection);
            ranges.Add(resRange);

            // The cursor moves to the first row of the new range and keeps its current column, or
            // column 0 when there is no cursor. The selection is replaced only if that cursor move
            // succeeds, for example when it is not cancelled.
            if (this.SetCursor(resRange.Row, CursorRange?.Column ?? 0))
            {
                this.Select(ranges, false, false);
                return true;
            }
            return false;
        }

        // resizing
        private int? _manipulatingColumnEdge { get; set; }
        /// <summary>
        /// Edge indices found at manipulation start; set while the pointer grabs a column or row
        /// border, and null otherwise.
        /// </summary>
        private int? _manipulatingRowEdge { get; set; }
        /// <summary>
        /// Index being resized after the drag starts, with its render size at that moment stored in
        /// the fields below. OnDragDelta adds the cumulative translation to that stored size.
        /// </summary>
        private int? _resizingColumn { get; set; }
        private int? _resizingRow { get; set; }
        private double _resizingColumnWidth { get; set; }
        private double _resizingRowHeight { get; set; }

        /// <summary>
        /// Overload for callers that need only the range.
        /// </summary>
        internal bool TryHitCell(C1InputEventArgs e, out GridControlRange range)
        {
            GridControlCellView cell;
            return TryHitCell(e, out range, out cell);
        }

        /// <summary>
        /// Succeeds only when the hit view's nearest C1GridControl ancestor is this grid and its
        /// range is valid for the adapter, which rejects cells of a nested grid. An
        /// ArgumentException from the hit test counts as a miss. On failure range is null, while
        /// cell may still hold a view that was hit but rejected.
        /// </summary>
        internal bool TryHitCell(C1InputEventArgs e, out GridControlRange range, out GridControlCellView cell)
        {
            try
            {
                cell = e.HitTest<GridControlCellView>(ZoomScale);
                if (cell != null && cell.GetParents(true).OfType<C1GridControl>().FirstOrDefault() == this)
                {
                    range = cell.Range;
                    if (range != null && this.Adapter.IsValidRange(range))
                    {
                        return true;
                    }
                }
            }
            catch(ArgumentException)
            {
                cell = null;
            }
            range = null;
            return false;
        }

        internal void OnTapped(object sender, C1TappedEventArgs e)
        {
            // A press on a row or column border is a resize gesture, not a tap.
            if (_manipulatingColumnEdge.HasValue || _manipulatingRowEdge.HasValue)
            {
                return;
            }
            if (!TryHitCell(e, out var range, out var cell))
            {
                return;
            }
            if (e.IsRightTapped && e.OriginalEventArgs.OriginalSource is FrameworkElement fe)
            {
                if (fe.GetParents(true, true).TakeWhile(a => a != this).OfType<System.Windows.Controls.Primitives.Popup>().Any()
                    || fe.GetParents(true).Any(r => r == this.ActiveEditor))
                {
                    return; // workaround for selection grip menu acting odd
                }
            }

            // The mouse without right button and the pen with its barrel button pressed may move
            // the cursor on press. Cells that can start a column or row drag are excluded from
            // this.
            var allowCursorMove = e.PointerDeviceType == C1PointerDeviceType.Mouse && !e.IsRightTapped ||
                                  e.PointerDeviceType == C1PointerDeviceType.Pen && C1InputEventArgs.GetIsBarrelButtonDown(e.OriginalEventArgs);

            allowCursorMove &= !(Adapter.CanDragColumn(range.Row, range.Column) || Adapter.CanDragRow(range.Row, range.Column));

            // Allowed taps act on the press and all other taps act on the release. A press on a
            // draggable cell can therefore start a drag, and touch or right clicks select only
            // when lifted.
            if (allowCursorMove && e.IsDown || !allowCursorMove && !e.IsDown)
            {
                var te = new GridControlTapEventArgs(true, range, e);
                Adapter.OnCellTapped(te);

                // Selection grips are shown only for touch input.
                SelectionLayer.ShowAdorners = e.PointerDeviceType == C1PointerDeviceType.Touch;

                if (EditorRange == null)
                {
                    FrameworkElement focused = Keyboard.FocusedElement as FrameworkElement;
                    if (focused != this)
                    {
                        // Focus goes to the grid unless focus already sits in an element inside
                        // the tapped cell, so cell-hosted controls keep keyboard focus.
                        if (focused == null || !focused.GetParents(true).Any(p => p == cell))
                        {
                            this.Focus();
                        }
                    }
                }
            }
        }

        internal void OnDoubleTapped(object sender, C1TappedEventArgs e)
        {
            // GetClosestColumnEdge returns a non-negative index when the pointer is near a border,
            // so column edges take precedence over row edges.
            var columnIndex = this.GetClosestColumnEdge(e, out var rowIndex);
            if (columnIndex >= 0)
            {
                // A double tap on a border passes double.NaN as the new size, and no cell
                // double-tap event is raised.
                this.Adapter.SetColumnWidth(columnIndex, double.NaN);
                return;
            }

            rowIndex = this.GetClosestRowEdge(e, out columnIndex);
            if (rowIndex >= 0)
            {
                this.Adapter.SetRowHeight(rowIndex, double.NaN);
                return;
            }

            if (!TryHitCell(e, out var range))
            {
                return;
            }

            this.Adapter.OnCellDoubleTapped(new GridControlTapEventArgs(true, range, e));
            e.Handled = true;
        }

        /// <summary>
        /// Long press is forwarded only when it lands on a valid cell of this grid.
        /// </summary>
        internal void OnHolding(object sender, C1TappedEventArgs e)
        {
            if (!TryHitCell(e, out var range))
            {
                return;
            }
            Adapter.OnCellLongPressed(new GridControlTapEventArgs(true, range, e));
        }

        private void OnManipulationStarted(object sender, C1InputEventArgs e)
        {
            // Records which border was grabbed; OnDragStarted turns this into a resizing column or
            // row.
            var column = this.GetClosestColumnEdge(e, out var row);
            if (column >= 0)
            {
                this._manipulatingColumnEdge = column;
                // The layer's resize indicator is set only for touch, and cleared for other
                // pointers.
                this.ManipulationLayer.ResizingColumn = e.PointerDeviceType == C1PointerDeviceType.Touch ? this._manipulatingColumnEdge : null;
                return;
            }
            row = this.GetClosestRowEdge(e, out column);
            if (row >= 0)
            {
                this._manipulatingRowEdge = row;
                this.ManipulationLayer.ResizingRow = e.PointerDeviceType == C1PointerDeviceType.Touch ? this._manipulatingRowEdge : null;
                return;
            }
        }
        private void OnManipulationCompleted(object sender, C1InputEventArgs e)
        {
            // Clears whichever border was grabbed and its indicator, then restores scroll
            // interaction disabled in OnDragPreview.
            if (this._manipulatingColumnEdge != null)
            {
                this._manipulatingColumnEdge = null;
                this.ManipulationLayer.ResizingColumn = null;
            }
            if (this._manipulatingRowEdge != null)
            {
                this._manipulatingRowEdge = null;
                this.ManipulationLayer.ResizingRow = null;
            }
            EnableScrollViewerInteraction();
        }

        internal void OnDragPreview(object sender, C1DragPreviewEventArgs e)
        {
            // Focus is taken before any drag, so keyboard input follows the pointer gesture.
            if (!IsFocused)
            {
                Focus();
            }

            // Detects a press on the top or bottom selection grip, or any element inside one.
            _draggingSelectionAdorner = e.HitTest<FrameworkElement>(ZoomScale).GetParents(true)
                .FirstOrDefault(uie => uie == this.SelectionLayer.TopAdorner || uie == this.SelectionLayer.BottomAdorner);
            if (_draggingSelectionAdorner != null)
            {
                // Capturing the pointer with a zero threshold lets the grip drag start at once.
                e.CaptureElementOnPointerPressed = true;
                e.InitialThreshold = 0;
                return;
            }

            // Border presses capture the pointer and start without holding, so resizing begins as
            // soon as the pointer moves.
            var column = this.GetClosestColumnEdge(e, out var row);
            if (column >= 0)
            {
                e.CaptureElementOnPointerPressed = true;
                e.StartByHolding = false;
                this.DisableScrollViewerInteraction(sender as FrameworkElement);
                return;
            }

            row = this.GetClosestRowEdge(e, out column);
            if (row >= 0)
            {
                e.CaptureElementOnPointerPressed = true;
                e.StartByHolding = false;
                this.DisableScrollViewerInteraction(sender as FrameworkElement);
                return;
            }

            if (!TryHitCell(e, out var range))
            {
                return;
            }

            // On touch, a draggable cell starts a drag only after holding, with zero threshold
            // once held.
            if (!IsDragging && Adapter.CanDragColumn(range.Row, range.Column))
            {
                if (e.PointerDeviceType == C1PointerDeviceType.Touch)
                {
                    e.InitialThreshold = 0;
                    e.StartByHolding = true;
                }
                this.DisableScrollViewerInteraction(sender as FrameworkElement);
            }
            else if (!IsDragging && Adapter.CanDragRow(range.Row, range.Column))
            {
                if (e.PointerDeviceType == C1PointerDeviceType.Touch)
                {
                    e.InitialThreshold = 0;
                    e.StartByHolding = true;
                }
                this.DisableScrollViewerInteraction(sender as FrameworkElement);
            }
            else
            {
                // The new gesture is cancelled while a row or column drag is already running.
                e.Cancel = IsDragging;
            }
        }

        private void DisableScrollViewerInteraction(FrameworkElement view)
        {
        }

        private void EnableScrollViewerInteraction()
        {
        }

        internal void OnDragStarted(object sender, C1DragStartedEventArgs e)
        {
            // Adorner drags and non-touch drags snapshot the current selection as the anchor and
            // compute the fixed ranges that stay selected.
            if (_draggingSelectionAdorner != null
                || e.PointerDeviceType != C1PointerDeviceType.Touch)
            {
                this.SetStartingRange(this.Selection);
                this.InvalidateFixedSelection();
                this.HideSelectionAdorners();
            }

            if (this._manipulatingColumnEdge != null)
            {
                // The render width is captured once here, because OnDragDelta uses cumulative
                // translation, not per-step deltas.
                this._resizingColumn = this._manipulatingColumnEdge;
                this._resizingColumnWidth = this.Adapter.GetColumnRenderWidth(this._resizingColumn.Value);
                this.HideSelectionAdorners();
                return;
            }
            else if (this._manipulatingRowEdge != null)
            {
                this._resizingRow = this._manipulatingRowEdge;
                this._resizingRowHeight = this.Adapter.GetRowRenderHeight(this._resizingRow.Value);
                this.HideSelectionAdorners();
                return;
            }

            if (!TryHitCell(e, out var range))
            {
                return;
            }
            // The pressed cell replaces the anchor set above, so a mouse drag extends the
            // selection from the cell where it began.
            SetStartingRange(range);

            if (!IsDragging && Adapter.CanDragColumn(range.Row, range.Column))
            {
                // Stores the pointer's distance from the column's left edge so the dragged column
                // keeps its grab point. For example, pointer X 130 over a column at 100 gives 30,
                // and a later pointer X of 200 places the column at 170.
                var columnOffset = GetColumnScreenOffset(range.Column);
                _dragPointerStartOffset = e.GetPosition(this).X - columnOffset;
                StartDraggingColumn(range.Column);
                this.ManipulationLayer.UpdateColumnDraggingOffset(columnOffset);
                HideSelectionAdorners();
                this.SelectionLayer.ShowMarquee(false);
            }
            else if (!IsDragging && Adapter.CanDragRow(range.Row, range.Column))
            {
                var rowOffset = GetRowScreenOffset(range.Row);
                _dragPointerStartOffset = e.GetPosition(this).Y - rowOffset;
                StartDraggingRow(range.Row);
                this.ManipulationLayer.UpdateRowDraggingOffset(rowOffset);
                HideSelectionAdorners();
                this.SelectionLayer.ShowMarquee(false);
            }
        }

        /// <summary>
        /// Hides the grips and the selection menu together.
        /// </summary>
        private void HideSelectionAdorners()
        {
            this.SelectionLayer.ShowAdorners = false;
            this.ShowGridSelectionMenu(false);
        }

        internal void OnDragDelta(object sender, C1DragDeltaEventArgs e)
        {
            if (this._resizingColumn != null)
            {
                // Column resizing raises a cancellable event with row -1 on each delta; a
                // cancelled step leaves the width unchanged. For example, a start width of 100
                // with cumulative X 50 at zoom 2 gives 125, and X -300 at zoom 1 is clamped to 0.
                var re = new GridControlRangeEventArgs(true, new GridControlRange(-1, _resizingColumn.Value));
                Adapter.OnResizingColumn(re);
                if (!re.Cancel)
                {
                    Adapter.SetColumnWidth(this._resizingColumn.Value, Math.Max(0, this._resizingColumnWidth + (e.CumulativeTranslation.X / ZoomScale)));
                    Adapter.GetActualColumnInfo(this._resizingColumn.Value);
                }
            }
            else if (this._resizingRow != null)
            {
                // Row resizing mirrors the column case, with column -1 and the Y translation.
                var re = new GridControlRangeEventArgs(true, new GridControlRange(_resizingRow.Value, -1));
                Adapter.OnResizingRow(re);
                if (!re.Cancel)
                {
                    Adapter.SetRowHeight(this._resizingRow.Value, Math.Max(0, this._resizingRowHeight + (e.CumulativeTranslation.Y / ZoomScale)));
                    Adapter.GetActualRowInfo(this._resizingRow.Value);
                }
            }
            else if (IsDraggingColumn)
            {
                // Auto-scrolling and swapping run before the ghost is repositioned, so the visual
                // follows any swap made on this move.
                var pointerPosition = e.GetPosition(this);
                UpdateColumnAutoScroll(pointerPosition);
                SwapColumnsIfPossible(pointerPosition);

                ManipulationLayer.UpdateColumnDraggingOffset(pointerPosition.X - _dragPointerStartOffset);
            }
            else if (IsDraggingRow)
            {
                var pointerPosition = e.GetPosition(this);
                UpdateRowAutoScroll(pointerPosition);
                SwapRowsIfPossible(pointerPosition);

                ManipulationLayer.UpdateRowDraggingOffset(pointerPosition.Y - _dragPointerStartOffset);
            }
            else if (_draggingSelectionAdorner != null
                  || e.PointerDeviceType != C1PointerDeviceType.Touch)
            {
                // Grip drags move one corner of the anchor range toward the closest vertex; X is
                // compared with columns and Y with rows.
                var isTop = _draggingSelectionAdorner == this.SelectionLayer.TopAdorner;
                var isBottom = _draggingSelectionAdorner == this.SelectionLayer.BottomAdorner;

                var customRange = this._changingSelection;
                if (isTop || isBottom)
                {
                    var closest = GetClosestVortex(e);
                    if (isTop)
                    {
                        // The top grip moves the first row, and the min keeps at least one row.
                        // For example, rows 5 to 7 (Row 5, RowsCount 3) with closest Y 10 give
                        // diff min(5, 2) = 2, which leaves only row 7; closest Y 2 gives diff -3,
                        // which makes rows 2 to 7.
                        var rowDiff = Math.Min((int)closest.Y - customRange.Row, customRange.RowsCount - 1);
                        if (rowDiff != 0)
                        {
                            customRange = new GridControlRange(customRange.Row + rowDiff, customRange.Column, customRange.RowsCount - rowDiff, customRange.ColumnsCount);
                        }

                        var colDiff = Math.Min((int)closest.X - customRange.Column, customRange.ColumnsCount - 1);
                        if (colDiff != 0 && Adapter.IsMultipleSelection) // should not change cell range in single selection mode
                        {
                            customRange = new GridControlRange(customRange.Row, customRange.Column + colDiff, customRange.RowsCount, customRange.ColumnsCount - colDiff);
                        }
                    }
                    else if (isBottom)
                    {
                        // The bottom grip moves the end, Row + RowsCount, and the max keeps at
                        // least one row. For example, Row 5 with RowsCount 3 and closest Y 10
                        // gives diff 2 and RowsCount 5; closest Y 3 gives max(-5, -2) = -2 and
                        // RowsCount 1.
                        var rowDiff = Math.Max((int)closest.Y - (customRange.Row + customRange.RowsCount), -customRange.RowsCount + 1);
                        if (rowDiff != 0)
                        {
                            customRange = new GridControlRange(customRange.Row, customRange.Column, customRange.RowsCount + rowDiff, customRange.ColumnsCount);
                        }

                        var colDiff = Math.Max((int)closest.X - (customRange.Column + customRange.ColumnsCount), -customRange.ColumnsCount + 1);
                        if (colDiff != 0 && Adapter.IsMultipleSelection) // should not change cell range in single selection mode
                        {
                            customRange = new GridControlRange(customRange.Row, customRange.Column, customRange.RowsCount, customRange.ColumnsCount + colDiff);
                        }
                    }
                }
                else
                {
                    // Marquee selection grows the anchor to the union with the cell under the
                    // pointer; nothing happens without an anchor or a hit.
                    if (customRange == null)
                    {
                        return;
                    }
                    if (!TryHitCell(e, out var hitRange))
                    {
                        return;
                    }
                    customRange = customRange.Union(hitRange);
                }

                // Each delta rebuilds the selection from the fixed ranges plus this range, instead
                // of adding to the previous step's result.
                AddSelectionRange(customRange);
            }
        }

        internal async void OnDragCompleted(object sender, C1DragCompletedEventArgs e)
        {
            if (this._resizingColumn != null)
            {
                // End of a resize raises a non-cancellable resized event and clears the resizing
                // index.
                var le = new GridControlRangeEventArgs(false, new GridControlRange(-1, _resizingColumn.Value));
                Adapter.OnResizedColumn(le);
                this._resizingColumn = null;
                this.SelectionLayer.ShowAdorners = e.PointerDeviceType == C1PointerDeviceType.Touch;
            }
            if (this._resizingRow != null)
            {
                var le = new GridControlRangeEventArgs(false, new GridControlRange(_resizingRow.Value, -1));
                Adapter.OnResizedRow(le);
                this._resizingRow = null;
                this.SelectionLayer.ShowAdorners = e.PointerDeviceType == C1PointerDeviceType.Touch;
            }

            if (IsDraggingColumn)
            {
                // The final swap uses the release position, so the drop index reflects where the
                // pointer was let go.
                StopAutoScrolling();
                var pointerPosition = e.GetPosition(this);
                SwapColumnsIfPossible(pointerPosition);

                try
                {
                    // The semaphore is released in the finally block. CancelDrag takes and releases
                    // it on its own, so that only one release follows each wait.
                    await this._draggingSemaphore.WaitAsync();

                    // Plays the layer's drop visual first; the adapter moves data only when the
                    // drop index differs from the start index.
                    await ManipulationLayer.DropColumnAsync();

                    SuspendAnimations = true;
                    if (this.DraggingIndex != this.DropIndex)
                    {
                        await Adapter.DropColumnAsync(this.DraggingIndex.Value, this.DropIndex);
                    }
                }
                catch
                {
                }
                finally
                {
                    // The finally block runs even when the drop fails, which resets the drag
                    // state, releases the semaphore and restores grips and the marquee.
                    SuspendAnimations = false;
                    StopDragging();
                    this._draggingSemaphore.Release();
                    this.SelectionLayer.ShowAdorners = e.PointerDeviceType == C1PointerDeviceType.Touch;
                    this.SelectionLayer.ShowMarquee(true);
                }
            }

            if (IsDraggingRow)
            {
                StopAutoScrolling();
                var pointerPosition = e.GetPosition(this);
                SwapRowsIfPossible(pointerPosition);

                try
                {
                    // Row drops follow the same sequence as column drops, serialized by the same
                    // semaphore.
                    await this._draggingSemaphore.WaitAsync();

                    await ManipulationLayer.DropRowAsync();

                    if (this.DraggingIndex != this.DropIndex)
                    {
                        SuspendAnimations = true;
                        await Adapter.DropRowAsync(this.DraggingIndex.Value, this.DropIndex);
                    }
                }
                catch
                {
                }
                finally
                {
                    SuspendAnimations = false;
                    StopDragging();
                    this._draggingSemaphore.Release();
                    this.SelectionLayer.ShowAdorners = e.PointerDeviceType == C1PointerDeviceType.Touch;
                    this.SelectionLayer.ShowMarquee(true);
                }
            }

            // Ends a grip or marquee drag; on touch the grips and the selection menu are shown
            // again.
            if (_draggingSelectionAdorner != null
                || e.PointerDeviceType != C1PointerDeviceType.Touch)
            {
                _draggingSelectionAdorner = null;
                this.SelectionLayer.ShowAdorners = e.PointerDeviceType == C1PointerDeviceType.Touch;
                this.ShowGridSelectionMenu(e.PointerDeviceType == C1PointerDeviceType.Touch);
            }
        }

        private void SwapColumnsIfPossible(Point pointerPosition)
        {
            // Converts the pointer into the dragged column's centre: pointer X minus the grab
            // offset plus half the column width. For example, pointer 200, grab offset 30 and
            // width 80 give 210.
            var dragPointerOffset = GetColumnScreenWidth(DraggingIndex.Value) / 2;
            var shiftedPosition = pointerPosition.X - _dragPointerStartOffset + dragPointerOffset;
            SwapColumnsIfPossible(shiftedPosition);
        }

        private void SwapRowsIfPossible(Point pointerPosition)
        {
            // Same centre calculation for rows, using Y and the row height.
            var dragPointerOffset = GetRowScreenHeight(DraggingIndex.Value) / 2;
            var shiftedPosition = pointerPosition.Y - _dragPointerStartOffset + dragPointerOffset;
            SwapRowsIfPossible(shiftedPosition);
        }

        internal void CancelDrag()
        {
            // Wait(0) does not block, so while OnDragCompleted holds the semaphore during a drop,
            // the cancel does nothing.
            if (IsDragging && this._draggingSemaphore.Wait(0))
            {
                StopAutoScrolling();
                SuspendAnimations = false;
                StopDragging();
                this._draggingSemaphore.Release();
            }
        }
        private void OnPointerEntered(object sender, C1InputEventArgs e)
        {
            this._previousCursor = this.Cursor;
        }
        private void OnPointerMoved(object sender, C1InputEventArgs e)
        {
            // The cursor shape is left alone during an active resize.
            if (_resizingColumn.HasValue || _resizingRow.HasValue)
            {
                return;
            }

            var disableUserInteraction = true;
            Cursor cursor = CursorEx.None;

            // The row edge is checked after the column edge, so near a corner the north-south
            // cursor wins.
            var column = this.GetClosestColumnEdge(e, out var row);
            if (column >= 0)
            {
                cursor = CursorEx.SizeWestEast;
                disableUserInteraction = false;
            }
            row = this.GetClosestRowEdge(e, out column);
            if (row >= 0)
            {
                cursor = CursorEx.SizeNorthSouth;
                disableUserInteraction = false;
            }

            //Pass pointer events to the grid
            ScrollViewer.SetUserInteractionEnabled(disableUserInteraction);
            // When no edge cursor was chosen and the value is null, the cursor saved on entering
            // is restored.
            if (cursor == null)
            {
                cursor = this._previousCursor;
            }

            this.SetCursor(cursor);
        }
        /// <summary>
        /// Re-enables interaction and restores the saved cursor, and clears the hover highlight
        /// when mouse-over is on.
        /// </summary>
        private void OnPointerExited(object sender, C1InputEventArgs e)
        {
            //Pass pointer events to the grid
            ScrollViewer.SetUserInteractionEnabled(true);
            this.SetCursor(_previousCursor);

            if (this.Adapter.IsMouseOverEnabled)
            {
                this.ClearHoverRange();
            }
        }

        // cursor
        protected internal virtual void OnCellTapped(GridControlTapEventArgs e)
        {
            // Selection changes only when the cursor move succeeds. With Ctrl held and multi-range
            // selection on, existing ranges are kept and the cursor cell is added; otherwise the
            // cursor cell alone is selected.
            if (SetCursor(e.CellRange, true) && e.CellRange != null)
            {
                List<GridControlRange> ranges = new List<GridControlRange>();

                if (e.Event.IsCtrlPressed && this.Adapter.IsMultiRangeSelection)
                {
                    ranges.AddRange(this.SelectedRanges);
                }
                ranges.Add(this.CursorRange);

                this.Select(ranges, true, false);
            }
        }

        protected internal virtual void OnCellDoubleTapped(GridControlTapEventArgs e)
        {
            // Opens the editor in non-full mode with focus and animation.
            this.StartEditing(e.CellRange, false, true, false);
        }

        protected internal virtual void OnCellLongPressed(GridControlTapEventArgs e)
        {
        }

        /// <summary>
        /// Drag state shared by the dragging helpers; DropIndex is where the item will land,
        /// updated as swaps occur.
        /// </summary>
        internal bool IsColumnDragging { get; set; }
        internal int? DraggingIndex { get; set; }
        internal int DropIndex { get; set; }

        #region ** dragging

        /// <summary>
        /// A drag is active exactly while DraggingIndex has a value; IsColumnDragging picks the
        /// axis.
        /// </summary>
        internal bool IsDragging
        {
            get
            {
                return DraggingIndex != null;
            }
        }

        internal bool IsDraggingColumn
        {
            get
            {
                return IsDragging && this.IsColumnDragging;
            }
        }

        internal bool IsDraggingRow
        {
            get
            {
                return IsDragging && !this.IsColumnDragging;
            }
        }

        private void StartDraggingRow(int row)
        {
            IsColumnDragging = false;
            // Start, drop and displaced bounds all begin at the dragged index, so an unmoved drop
            // compares equal and skips the adapter move.
            DraggingIndex = MinDisplacedRowColumn = MaxDisplacedRowColumn = DropIndex = row;
            ManipulationLayer.StartDraggingRow(row);
        }

        private void StartDraggingColumn(int column)
        {
            IsColumnDragging = true;
            DraggingIndex = MinDisplacedRowColumn = MaxDisplacedRowColumn = DropIndex = column;
            ManipulationLayer.StartDraggingColumn(column);
        }

        private void StopDragging()
        {
            // Clearing DraggingIndex ends IsDragging, and -1 marks the displaced bounds as unset.
            DraggingIndex = null;
            MinDisplacedRowColumn = MaxDisplacedRowColumn = -1;
            ManipulationLayer.StopDragging();
        }

        #endregion ** dragging

        #endregion ** manipulation
    }
}
