/*
 * Handles row-edit completion, new-row setup, deletion of cell content or rows, cursor and
 * selection handling, the selection context menu and mouse-over highlighting for the grid. Most
 * public members convert model ranges (GridCellRange) to the base control's view ranges through
 * _adapter, delegate to the base class, and convert results back, keeping only the range part of
 * the returned tuple. Row editing relies on the shared fields _editingRow and _editingRowState,
 * and _editingRowSemaphore guards the commit path. FinishRowEditing ends cell editing first, then
 * raises RowEditEnding, commits or cancels through the data collection and IEditableObject, resets
 * state and raises RowEditEnded. The selection menu is assembled from current capabilities and
 * passed through OnCreatingSelectionMenu before ShowGridSelectionMenu displays it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using C1.Util.Licensing;
using C1.WPF.DataCollection;
using C1.WPF.Grid.Automation;
using C1.WPF.Grid.Resources;
using IDataCollection = C1.DataCollection.IDataCollection<object>;
using C1.DataCollection;
using C1.WPF.Input;
using C1.WPF.Core;
using System.Windows.Controls.Primitives;
using C1.WPF.Menu;
using System.Linq;
using C1.WPF.DateTimeEditors;
using System.ComponentModel.DataAnnotations;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a control that displays and manipulates data in a grid format.
    /// </summary>
    public partial class FlexGrid : C1GridControl, C1.WPF.Core.IAutomationProperties, IGridPrintFactory
    {
        #region FinishRowEditing

        /// <summary>
        /// Finishes editing a row. This method is called from the 'OnRowEditEnding' method, after the value is committed or canceled.
        /// </summary>
        /// <returns><c>true</c> if editing is complete.</returns>
        public async Task<bool> FinishRowEditing(bool cancelEdits = false, bool cancellable = true)
        {
            // Cell-level editing must end before the row can; if that is refused, the row stays in
            // editing and false is returned before the semaphore is touched.
            if (!FinishEditing(cancelEdits, cancellable))
            {
                return false;
            }

            // Acquired before _editingRow is read and released in the finally block, so every exit
            // path, including the early returns below, releases it.
            await _editingRowSemaphore.WaitAsync();
            try
            {
                // No row is in row-level editing, and cell editing has already finished, so the
                // call counts as successful.
                if (_editingRow < 0)
                {
                    return true;
                }

                // raise RowEditEnd
                var e = new GridCellEditEventArgs(cancellable, GridCellType.Cell, new GridCellRange(_editingRow, -1), null, cancelEdits);
                // The event range uses column -1 to address the whole editing row, and the
                // cancelEdits flag tells handlers whether this is a commit or a cancel.
                OnRowEditEnding(e);
                // A handler that sets Cancel leaves the row in editing state with its values
                // untouched.
                if (e.Cancel)
                {
                    return false;
                }

                // end edit: commit/cancel row value for normal item
                var editingRow = _editingRow;
                // The index is captured because _editingRow is reset further down, and the
                // Finishing state plus the header refresh let the row header reflect the pending
                // commit while the asynchronous calls run.
                _editingRowState = GridRowEditingState.Finishing;
                Refresh(GridCellType.RowHeader, new GridCellRange(editingRow, -1));
                try
                {
                    var row = Rows[editingRow];
                    // The new row is a placeholder whose item joins the data collection only on
                    // commit: at index 0 for a top new row, otherwise at Count, e.g. index 10 in a
                    // 10-item collection.
                    if (row == NewRow)
                    {
                        // A canceled new row never reaches the data collection; its item is simply
                        // dropped below.
                        if (!cancelEdits)
                        {
                            // add new
                            await DataCollection.InsertAsync(NewRowPosition == GridNewRowPosition.Top ? 0 : DataCollection.Count, NewRow.DataItem);
                        }
                    }
                    else if (!cancelEdits && row.DataCollection != null && row.DataCollection.CanReplace(row.DataIndex, row.DataItem))
                    {
                        // Existing rows are written back only on commit and only when their own
                        // collection reports the item can be replaced at its DataIndex.
                        await row.DataCollection.ReplaceAsync(row.DataIndex, row.DataItem);
                    }

                    // EndEdit or CancelEdit runs after the collection call, so an insert or
                    // replace that throws jumps to the catch block before EndEdit is reached.
                    if (row.DataItem is IEditableObject editable)
                    {
                        if (cancelEdits)
                        {
                            editable.CancelEdit();
                        }
                        else
                        {
                            editable.EndEdit();
                        }
                    }

                    // set row to normal
                    if (row == NewRow)
                    {
                        // Clearing the item resets the placeholder so the next new row starts from
                        // a fresh item.
                        NewRow.SetDataItem(null);
                    }
                    // State is reset before the refresh so the redrawn row shows the normal state.
                    _editingRow = -1;
                    _editingRowState = GridRowEditingState.Normal;
                    if (row.Index >= 0)
                    { // NewRow may have no index after unexecuted add(cancelled, data source does not support add)
                        Refresh(null, new GridCellRange(row.Index, -1));
                    }

                    // If NewRow becomes visible due to deletion of row and the cursor is set to the new row, scroll to the new row.
                    if (ReferenceEquals(row, NewRow) && CursorRange != null && CursorRange.Row == row.Index)
                    {
                        // The scroll waits for the update animation duration so it runs after the
                        // row layout has been animated.
                        await Task.Delay(UpdateAnimation.Duration);
                        ScrollIntoView(row.Index, -1, 8, false);
                    }
                }
                catch
                {
                    // delete/add not operational
                    _editingRowState = GridRowEditingState.Editing;
                    // A failure restores the Editing state and header appearance, returns false
                    // and skips RowEditEnded.
                    Refresh(GridCellType.RowHeader, new GridCellRange(editingRow, -1));
                    return false;
                }

                // raise RowEditEnded
                var e2 = new GridCellEditEventArgs(false, GridCellType.Cell, new GridCellRange(editingRow, -1), null, cancelEdits);
                // RowEditEnded is raised as non-cancellable and reports the captured row index,
                // since _editingRow is already -1.
                OnRowEditEnded(e2);
                return true;
            }
            finally
            {
                // Released even when the commit throws or returns early.
                _editingRowSemaphore.Release();
            }
        }
        #endregion

        #region NewRow
        /// <summary>
        /// The placeholder row used for adding items, owned by the row collection.
        /// </summary>
        private GridNewRow NewRow => _rows.NewRow;
        
        /// <summary>
        /// Moves col forward to the first column that allows editing the new row, wrapping around
        /// and checking each column at most once. Example with 4 columns: starting at col 2, with
        /// columns 2 and 3 read-only and column 0 editable, col becomes 0. If no column is
        /// editable, col ends where it started.
        /// </summary>
        private void StartNewRow(ref int col)
        {
            // make the first editable column the current column
            for (int i = 0; i < Columns.Count; i++)
            {
                if (Columns[col].AllowEditing(NewRow))
                {
                    break;
                }

                col = (col + 1) % Columns.Count;
            }

            // set data of the new row
            var dataItem = DataCollection?.CreateNewItem();
            // The row refresh that follows is needed so the new-row highlight is updated.
            NewRow.SetDataItem(dataItem);

            // select the new row (required to update NewHighlight)
            Refresh(null, new GridCellRange(NewRow.Index, -1));
        }
        #endregion

        #region DeleteContent
        /// <summary>
        /// Gets a value that determines whether the <see cref="Delete"/> method can be called successfully for the specified ranges.
        /// </summary>
        internal bool CanDelete(IReadOnlyList<GridCellRange> ranges) 
        {
            // Null ranges or a selection mode that is neither cell- nor row-based give false. Cell
            // mode needs at least one editable cell in every range; row mode needs AllowDeleting
            // and at least one removable row.
            if (ranges != null)
            {
                if (SelectionMode.IsCellSelection())
                {
                    return ranges.All(range => CanDeleteContent(range));
                }
                else if (SelectionMode.IsRowSelection())
                {
                    return AllowDeleting && CanDeleteRows(ranges);
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the same mode split as CanDelete without checking it first: cell mode clears
        /// editable cells, row mode removes rows.
        /// </summary>
        internal async Task Delete(IReadOnlyList<GridCellRange> ranges)
        {
            if (ranges != null)
            {
                if (SelectionMode.IsCellSelection())
                {
                    foreach (var range in ranges)
                    {
                        DeleteContent(range);
                    }
                }
                else if (SelectionMode.IsRowSelection())
                {
                    await DeleteRows(ranges);
                }
            }
        }

        internal bool CanDeleteContent(GridCellRange range)
        {
            // True as soon as any cell of the range allows editing; a null range gives false.
            return range != null && range.Cells.Any(r => TopCellFactory.AllowEditing(r));
        }

        /// <summary>
        /// Read-only cells are skipped, so a mixed range only has its editable cells set to null.
        /// </summary>
        internal void DeleteContent(GridCellRange range)
        {
            foreach (var r in range.Cells)
            {
                if (TopCellFactory.AllowEditing(r))
                {
                    SetCellValue(r, null);
                }
            }
        }

        /// <summary>
        /// Stops at the first removable row; Row through Row2 is inclusive.
        /// </summary>
        internal bool CanDeleteRows(IReadOnlyList<GridCellRange> ranges)
        {
            foreach (var range in ranges)
            {
                for (var i = range.Row; i <= range.Row2; i++)
                {
                    if (CanDeleteRow(i))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        internal bool CanDeleteRow(int rowIndex)
        {
            var row = Rows[rowIndex];
            // A read-only grid never allows removal; otherwise the row's own collection decides,
            // and a row without a collection gives false through the null-conditional comparison.
            if (!IsReadOnly)
            {
                if (row.DataCollection?.CanRemove(row.DataIndex) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Groups rows into runs with consecutive data indexes in the same collection, yielding the
        /// run's start index. Example: DataIndex values 3, 4, 5, 8 in one collection give (3,
        /// [3,4,5]) and (8, [8]). The same list instance is cleared after each yield resumes, so a
        /// caller must consume a run before advancing.
        /// </summary>
        private static IEnumerable<(int, IDataCollection, IReadOnlyList<GridRow>)> SplitRanges(IReadOnlyList<GridRow> rows)
        {
            List<GridRow> rowRange = new List<GridRow>();
            int startIndex = -1;
            IDataCollection currentDataCollection = null;
            for (int i = 0; i < rows.Count; i++)
            {
                var row = rows[i];
                var dataIndex = row.DataIndex;
                if (rowRange.Count == 0)
                {
                    startIndex = dataIndex;
                    currentDataCollection = row.DataCollection;
                }
                rowRange.Add(row);

                var nextRow = i + 1 < rows.Count ? rows[i + 1] : null;
                // For the last row nextRow is null, so nextRow?.DataIndex is null, the first test
                // is true and the DataCollection access is short-circuited; the final run is
                // always emitted.
                if (nextRow?.DataIndex != startIndex + rowRange.Count || nextRow.DataCollection != currentDataCollection)
                {
                    yield return (startIndex, currentDataCollection, rowRange);
                    rowRange.Clear();
                }
            }
        }

        #endregion

        #region Cursor
        /// <summary>
        /// Gets the cursor range currently shown in the control.
        /// </summary>
        public GridCellRange CursorRange => _adapter.ConvertToModelRange(base.CursorRange).Item2;

        /// <summary>
        /// Sets the cursor to a particular cell.
        /// </summary>
        /// <param name="row">The new value for the cursor row.</param>
        /// <param name="column">The new value for the cursor column.</param>
        public bool SetCursor(int row, int column)
        {
            // The public overload is always cancellable, so cursor-changing handlers can veto it.
            return SetCursor(new GridCellRange(row, column), true);
        }

        internal bool SetCursor(GridCellRange range, bool cancellable)
        {
            // The model range is treated as a data-cell range when converted to the view range.
            return base.SetCursor(_adapter.ConvertToViewRange(GridCellType.Cell, range), cancellable);
        }

        /// <preliminary />
        protected internal sealed override void OnCursorChanging(GridControlRangeEventArgs e)
        {
            // A null cell type from the conversion falls back to the default GridCellType.
            var range = _adapter.ConvertToModelRange(e.CellRange);
            GridCellRangeEventArgs args = new GridCellRangeEventArgs(e.Cancellable, range.Item1 ?? default(GridCellType), range.Item2);
            OnCursorChanging(args);
            // Copying Cancel back lets a handler of the model-level event stop the base control's
            // cursor change.
            e.Cancel = args.Cancel;
        }
        /// <preliminary />
        protected internal sealed override void OnCursorChanged(GridControlRangeEventArgs e)
        {
            var range = _adapter.ConvertToModelRange(e.CellRange);
            GridCellRangeEventArgs args = new GridCellRangeEventArgs(e.Cancellable, range.Item1 ?? default(GridCellType), range.Item2);
            OnCursorChanged(args);
            // Internal follow-up runs after the public handlers, then the automation peer, if one
            // exists, is told that focus moved.
            AfterCursorChanged(range.Item2);
            _peer?.RaiseFocusChanged();
        }
        #endregion

        #region Selection

        /// <summary>
        /// Gets or sets a collection of the items that are selected in the control.
        /// </summary>
        public GridSelectedItemsCollection SelectedItems { get; private set; }

        /// <summary>
        /// The row holding dataItem is split out of each selected range and added back as a
        /// whole-row range (column -1); the new ranges replace the selection without scrolling. An
        /// item with no row throws ArgumentException.
        /// </summary>
        internal void ReplaceSelectedItem(int index, object dataItem)
        {
            var position = _rows.IndexOfItem(dataItem);
            if (position < 0)
            {
                throw new ArgumentException("The specified dataItem can not be replaced in the collection of selected items.", nameof(dataItem));
            }

            var ranges = new List<GridCellRange>();
            if (SelectedRanges != null)
            {
                foreach (var range in SelectedRanges)
                {
                    ranges.AddRange(range.RemoveRows(position, 1));
                    ranges.Add(new GridCellRange(position, -1));
                }
            }
            Select(ranges, false);
        }

        internal void InsertSelectedItem(int index, object dataItem)
        {
            var position = _rows.IndexOfItem(dataItem);
            if (position < 0)
            {
                throw new ArgumentException("The specified dataItem can not be inserted in the collection of selected items.", nameof(dataItem));
            }
            // Appends a whole-row range for the item's row to the current selection; a null
            // selection is treated as empty.
            Select((SelectedRanges ?? Array.Empty<GridCellRange>()).Concat(new[] { new GridCellRange(position, -1) }), false);
        }

        internal void RemoveSelectedItem(int index, object dataItem)
        {
            var position = _rows.IndexOfItem(dataItem);
            if (position < 0)
            {
                throw new ArgumentException("The specified dataItem can not be removed from the collection of selected items.", nameof(dataItem));
            }

            var ranges = new List<GridCellRange>();
            if (SelectedRanges != null)
            {
                foreach (var range in SelectedRanges)
                {
                    // Removes the item's row from each selected range, keeping the remaining
                    // pieces.
                    ranges.AddRange(range.RemoveRows(position, 1));
                }
            }
            Select(ranges, false);
        }

        /// <summary>
        /// SelectedItem and SelectedIndex follow the first selected row, or become null and -1 with
        /// no selection; _changingSelection is raised for the duration and cleared in finally even
        /// if a setter throws.
        /// </summary>
        private void UpdateSelectedItems()
        {
            try
            {
                _changingSelection = true;
                var row = SelectedRows.Count > 0 ? SelectedRows[0] : null;
                SelectedItem = row?.DataItem;
                SelectedIndex = row?.Index ?? -1;
                // update data source: sync with Selection (don't use SelectedItems.SetItems(Selection))
                SelectedItems.RaiseReset();
            }
            finally
            {
                _changingSelection = false;
            }
        }

        /// <summary>
        /// Gets or sets the current selection bounding box.
        /// </summary>
        public new GridCellRange Selection
        {
            // Only the range part of the converted tuple is returned; the cell type is dropped.
            get => _adapter.ConvertToModelRange(base.Selection).Item2;
            set => base.Selection = _adapter.ConvertToViewRange(GridCellType.Cell, value);
        }
        /// <summary>
        /// Gets or sets the collection of selected cell ranges in this control, if multiple cells are selected.
        /// </summary>
        public new IReadOnlyList<GridCellRange> SelectedRanges
        {
            get
            {
                // A null base value stays null rather than becoming an empty list.
                var ranges = base.SelectedRanges;
                if (ranges == null)
                {
                    return null;
                }

                var result = new List<GridCellRange>();
                foreach (var range in ranges)
                {
                    result.Add(_adapter.ConvertToModelRange(range).Item2);
                }
                return result.AsReadOnly();
            }
            set
            {
                // Assigning null clears the selection by passing an empty list to the base
                // control.
                var ranges = new List<GridControlRange>();
                if (value != null)
                {
                    foreach (var range in value)
                    {
                        ranges.Add(_adapter.ConvertToViewRange(GridCellType.Cell, range));
                    }
                }
                base.SelectedRanges = ranges;
            }
        }

        /// <summary>
        /// Selects a cell range.
        /// </summary>
        /// <param name="row">The start row index of the selection range (inclusive).</param>
        /// <param name="column">The start column index of the selection range (inclusive).</param>
        /// <param name="scrollIntoView">Indicates whether to scroll the new selection into view.</param>
        /// <param name="hideSelectionAdorners">Indicates whether selection view adorners are hidden(the default selected appearance).</param>
        public void Select(int row, int column, bool scrollIntoView = true, bool hideSelectionAdorners = false)
        {
            Select(new GridCellRange(row, column), scrollIntoView, hideSelectionAdorners);
        }

        /// <summary>
        /// Selects a cell range.
        /// </summary>
        /// <param name="range">The range to select.</param>
        /// <param name="scrollIntoView">Indicates whether to scroll the new selection into view.</param>
        /// <param name="hideSelectionAdorners">Indicates whether the selection view adorners are hidden(the default selected appearance).</param>
        public void Select(GridCellRange range, bool scrollIntoView, bool hideSelectionAdorners = false)
        {
            base.Select(_adapter.ConvertToViewRange(GridCellType.Cell, range), scrollIntoView, hideSelectionAdorners);
        }

        /// <summary>
        /// Selects a collection of cell ranges.
        /// </summary>
        /// <param name="ranges">A collection of <see cref="GridCellRange"/> to select.</param>
        /// <param name="scrollIntoView">Indicates whether to scroll the new selection into view.</param>
        /// <param name="hideSelectionAdorners">Indicates whether selection view adorners are hidden(the default selected appearance).</param>
        public void Select(IEnumerable<GridCellRange> ranges, bool scrollIntoView, bool hideSelectionAdorners = false)
        {
            var selectedRanges = new List<GridControlRange>();
            if (ranges != null)
            {
                foreach (var range in ranges)
                {
                    selectedRanges.Add(_adapter.ConvertToViewRange(GridCellType.Cell, range));
                }
            }
            base.Select(selectedRanges, scrollIntoView, hideSelectionAdorners);
        }

        /// <summary>
        /// Computed on each access as a flattened view of the selected ranges, where the count is
        /// the sum of RowsCount. The indexer walks ranges with a running offset: for ranges over
        /// rows 2-4 and 10-11, index 3 skips the first range (offset 3) and maps to Rows[10]. Rows
        /// covered by overlapping ranges appear more than once.
        /// </summary>
        internal IReadOnlyList<GridRow> SelectedRows => 
            new C1DelegateList<GridRow>(() => SelectedRanges == null ? 0 : SelectedRanges.Sum(r => r.RowsCount), (index) =>
            {
                int offset = 0;
                for (int i = 0; i < SelectedRanges.Count; i++)
                {
                    var range = SelectedRanges[i];
                    if (index < range.RowsCount + offset)
                    {
                        return Rows[range.Row + (index - offset)];
                    }
                    offset += range.RowsCount;
                }
                return null;
            });

        /// <summary>
        /// Gets the selected state of the specified cell.
        /// </summary>
        public GridSelectedState GetSelectedState(int row, int col)
        {
            return GetSelectedState(new GridCellRange(row, col));
        }

        internal GridSelectedState GetSelectedState(GridCellRange range)
        {
            return base.GetSelectedState(_adapter.ConvertToViewRange(GridCellType.Cell, range));
        }

        /// <summary>
        /// Returns the number of times that the specified cell was included in the selection range(s).
        /// </summary>
        public int GetSelectedTimes(int row, int col)
        {
            return GetSelectedTimes(new GridCellRange(row, col));
        }

        /// <summary>
        /// Returns the number of times that the selection range was included in the selection range(s).
        /// </summary>
        public int GetSelectedTimes(GridCellRange range)
        {
            // A negative row asks about a whole column, so only the column is kept; a negative
            // column likewise keeps only the row; otherwise the range is converted unchanged.
            if (range.Row < 0)
            {
                var viewRange = _adapter.ConvertToViewRange(GridCellType.Cell, new GridCellRange(-1, range.Column));
                return base.GetSelectedTimes(viewRange);
            }
            if (range.Column < 0)
            {
                var viewRange = _adapter.ConvertToViewRange(GridCellType.Cell, new GridCellRange(range.Row, -1));
                return base.GetSelectedTimes(viewRange);
            }
            return base.GetSelectedTimes(_adapter.ConvertToViewRange(GridCellType.Cell, range));
        }

        internal bool IsTapToShowMenu(GridInputEventArgs e, GridCellRange prevCursor)
        {
            // Touch opens the menu on release of a right tap; a pen needs the barrel button; a
            // mouse click qualifies only when the cursor did not move. An already handled event
            // never qualifies.
            var isTap = e.Event.PointerDeviceType == C1PointerDeviceType.Touch && e.Event.IsRightTapped;
            isTap = isTap && !e.Event.IsDown;
            return !e.Event.Handled
                && (isTap
                || (e.Event.PointerDeviceType == C1PointerDeviceType.Pen && e.Event.IsBarrelButtonDown)
                || (e.Event.PointerDeviceType == C1PointerDeviceType.Mouse && CursorRange == prevCursor));
        }

        /// <summary>
        /// Only acts when ShowSelectionMenu is set and visible is true. The ranges are the selected
        /// ranges or, failing that, the cursor cell; nothing is shown without either or when the
        /// built menu is empty. Items are copied into a new C1ContextMenu anchored at the given
        /// cell or the cursor cell.
        /// </summary>
        internal async override void ShowGridSelectionMenu(bool visible, GridControlCellView anchorCell = null)
        {
            if (ShowSelectionMenu)
            {
                if (visible)
                {
                    var ranges = SelectedRanges ?? (CursorRange != null ? new[] { CursorRange } : null);
                    if (ranges == null)
                    {
                        return;
                    }

                    var _menu = await CreateSelectionMenu(ranges);
                    if (_menu.Items.Count == 0)
                    {
                        return;
                    }

                    var contextMenu = new C1ContextMenu();
                    foreach (var item in _menu.Items)
                    {
                        contextMenu.Items.Add(item);
                    }

                    var anchor = anchorCell ?? GetCellView(GridCellType.Cell, CursorRange);
                    if (anchor != null && contextMenu != null)
                    {
                        if (PopupStyle != null)
                        {
                            contextMenu.PopupStyle = PopupStyle;
                        }
                        contextMenu.Show(anchor);
                    }
                }
            }
        }

        /// <summary>
        /// Invoked before the selection menu is shown.
        /// </summary>
        protected internal virtual async Task<GridSelectionMenu> CreateSelectionMenu(IReadOnlyList<GridCellRange> ranges)
        {
            // Items are added in a fixed order: errors, select all, cut, copy, copy with headers,
            // paste, delete, undo. Errors need a single range whose first row has errors. Cut
            // needs a single pasteable range and a clipboard mode other than None, and paste also
            // needs text on the clipboard. Undo appears while a row edit is pending.
            // OnCreatingSelectionMenu runs last, so handlers can change the finished item list.
            GridSelectionMenu menu = new GridSelectionMenu();

            if (ranges.Count == 1)
            {
                if (Rows[ranges[0].Row].HasErrors)
                {
                    menu.Items.Add(CreateErrorsMenuItem(Rows[ranges[0].Row]));
                }
            }

            if (ShouldShowSelectAllMenu())
            {
                menu.Items.Add(CreateSelectAllMenuItem());
            }

            if (ranges.Count == 1 && CanPaste(ranges[0]))
            {
                if (ClipboardCopyMode != GridClipboardCopyMode.None)
                {
                    menu.Items.Add(CreateCutMenuItem());
                }
            }

            if (ClipboardCopyMode != GridClipboardCopyMode.None)
            {
                menu.Items.Add(CreateCopyMenuItem());
            }

            if (ClipboardCopyMode == GridClipboardCopyMode.Default && HeadersVisibility != GridHeadersVisibility.None)
            {
                menu.Items.Add(CreateCopyWithHeadersMenuItem());
            }

            if (ranges.Count == 1 && CanPaste(ranges[0]) && ClipboardEx.HasText())
            {
                menu.Items.Add(CreatePasteMenuItem());
            }

            if (CanDelete(ranges))
            {
                menu.Items.Add(CreateDeleteMenuItem(ranges));
            }

            if (_editingRow >= 0)
            {
                menu.Items.Add(CreateUndoMenuItem());
            }

            GridSelectionMenuEventArgs e = new GridSelectionMenuEventArgs(menu, ranges);
            OnCreatingSelectionMenu(e);
            return menu;
        }

        internal bool ShouldShowSelectAllMenu()
        {
            // Select all is offered only in multiple-selection modes when the selection does not
            // already equal the displayed range.
            return SelectionMode.IsMultiple() && Selection != Cells.DisplayRange;
        }

        internal C1MenuItem CreateMenuItem(string text, C1IconTemplate icon, string shortcut, Action action)
        {
            var item = new C1MenuItem()
            {
                Header = text,
                HotKey = shortcut,
                Icon = icon.CreateIcon()
            };
            // The click arguments are ignored; the item just runs the supplied action.
            item.Click += (s, e) => action();
            return item;
        }

        internal C1MenuItem CreateErrorsMenuItem(GridRow row)
        {
            // Shows all the row's errors, one per line, in an error message box.
            return CreateMenuItem(GridResources.Errors,
                C1IconTemplate.AlertCircle,
                null,
                () => { MessageBox.Show(string.Join(Environment.NewLine, row.GetErrors()), GridResources.Errors, MessageBoxButton.OK, MessageBoxImage.Error); });
        }

        internal C1MenuItem CreateSelectAllMenuItem()
        {
            return CreateMenuItem(GridResources.SelectAll,
                C1IconTemplate.SelectAll,
                GridResources.SelectAllShortcut,
                () => { SelectAll(); });
        }

        internal C1MenuItem CreateCutMenuItem()
        {
            return CreateMenuItem(GridResources.Cut,
                C1IconTemplate.Cut,
                GridResources.CutShortcut,
                () => { Cut(); });
        }

        internal C1MenuItem CreateCopyMenuItem()
        {
            return CreateMenuItem(GridResources.Copy,
                C1IconTemplate.Copy,
                GridResources.CopyShortcut,
                () => { Copy(false, false); });
        }


        internal C1MenuItem CreateCopyWithHeadersMenuItem()
        {
            // Column headers are included only when column headers are visible, and row headers
            // likewise.
            return CreateMenuItem(GridResources.CopyWithHeaders,
                C1IconTemplate.Copy,
                GridResources.CopyWithHeadersShortcut,
                () => { Copy(HeadersVisibility.Has(GridHeadersVisibility.Column), HeadersVisibility.Has(GridHeadersVisibility.Row)); });
        }

        internal C1MenuItem CreatePasteMenuItem()
        {
            return CreateMenuItem(GridResources.Paste,
                C1IconTemplate.Paste,
                GridResources.PasteShortcut,
                () => { PasteAsync(false); });
        }

        C1MenuItem CreateUndoMenuItem()
        {
            // Undo cancels the pending row edit by finishing it with cancelEdits set.
            return CreateMenuItem(GridResources.Undo,
                C1IconTemplate.Undo,
                GridResources.UndoShortcut,
                () => { FinishRowEditing(cancelEdits: true, cancellable: true); });
        }

        private C1MenuItem CreateDeleteMenuItem(IReadOnlyList<GridCellRange> ranges)
        {
            // The ranges are captured when the menu is built, so the item deletes those ranges
            // even if the selection changes afterwards.
            return CreateMenuItem(GridResources.Delete,
                C1IconTemplate.Delete,
                GridResources.DeleteShortcut,
                () => { Delete(ranges); });
        }
        #endregion

        public GridHitTestInfo HitTest(RoutedEventArgs e)
        {
            return new GridHitTestInfo(this, new C1InputEventArgs(this, e));
        }

        public (GridCellType, GridCellRange) GetCellAtPosition(RoutedEventArgs e)
        {
            // Converts the hit view range to the model; a null cell type falls back to the default
            // GridCellType.
            var range = base.GetRangeAtPosition(new C1InputEventArgs(this, e));
            var converted = _adapter.ConvertToModelRange(range);
            return (converted.Item1 ?? default(GridCellType), converted.Item2);
        }

        public (GridCellType, GridCellRange) GetCellAtPosition(Point pt)
        {
            var range = base.GetRangeAtPosition(pt);
            var converted = _adapter.ConvertToModelRange(range);
            return (converted.Item1 ?? default(GridCellType), converted.Item2);
        }

        internal GridMouseOverMode ActualMouseOverMode
        {
            get
            {
                // Selection mode is resolved by checking cell, row and column selection in that
                // order, falling back to None; any other mode is returned unchanged.
                var mouseOverMode = MouseOverMode;
                if (mouseOverMode == GridMouseOverMode.Selection)
                {
                    if (Adapter.IsCellSelection)
                    {
                        return GridMouseOverMode.Cell;
                    }
                    else if (Adapter.IsRowSelection)
                    {
                        return GridMouseOverMode.Row;
                    }
                    else if (Adapter.IsColumnSelection)
                    {
                        return GridMouseOverMode.Column;
                    }
                    return GridMouseOverMode.None;
                }
                return mouseOverMode;
            }
        }

        /// <preliminary />
        protected internal sealed override bool IsMouseOverRange(GridControlRange range)
        {
            // ActualMouseOverMode never returns Selection, so that case and None both end in
            // false. Cell mode needs a data cell containing both the hovered row and column; row
            // mode accepts row headers or cells on the hovered row; column mode accepts column
            // headers or cells in the hovered column.
            var cell = _adapter.ConvertToModelRange(range).Item1;
            switch (ActualMouseOverMode)
            {
                case GridMouseOverMode.None:
                    break;
                case GridMouseOverMode.Selection:
                    break;
                case GridMouseOverMode.Cell:
                    if (cell == GridCellType.Cell && range.ContainsRow(HoveringRow) && range.ContainsColumn(HoveringColumn))
                    {
                        return true;
                    }
                    break;
                case GridMouseOverMode.Row:
                    if ((cell == GridCellType.RowHeader || cell == GridCellType.Cell) && range.ContainsRow(HoveringRow))
                    {
                        return true;
                    }
                    break;
                case GridMouseOverMode.Column:
                    if ((cell == GridCellType.ColumnHeader || cell == GridCellType.Cell) && range.ContainsColumn(HoveringColumn))
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }
    }
}
