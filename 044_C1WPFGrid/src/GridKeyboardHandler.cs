/*
 * Adds the grid's own keyboard commands on top of the base control handler. Each key press goes to
 * the base handler first, and only keys it leaves unhandled are matched here against editing,
 * deletion, refresh, clipboard, group expand/collapse and menu commands. Most commands call
 * straight into FlexGrid. The Delete key goes through a private asynchronous helper: it remembers
 * the cursor and selection, deletes, and then rebuilds a cursor from how many deleted rows lay
 * above the old one.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Linq;
using C1.DataCollection;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
	internal class GridKeyboardHandler : GridControlKeyboardHandler
	{
		/// <summary>
		/// Narrows the base Grid to FlexGrid with an as-cast, so it yields null when the owner is
		/// some other grid type; every command below dereferences it as a FlexGrid.
		/// </summary>
		public FlexGrid Grid
		{
			get { return base.Grid as FlexGrid; }
		}

		/// <summary>
		/// Returns true when the key was consumed. Branches that do not return fall through to the
		/// base handler's result, which is false at that point. These are F5 without a refreshable
		/// collection, C/X/V without Ctrl or Command, and group expand or collapse.
		/// </summary>
		protected internal override bool HandleKeyDown(KeyEventArgs e)
		{
			bool handled = base.HandleKeyDown(e);
			if (!handled)
			{
				// Modifier state is read once so every branch below tests the same snapshot of the
				// keyboard.
				bool cmd = KeyboardEx.IsCommandPressed(e);
				bool ctrl = KeyboardEx.IsCtrlPressed(e);
				bool shift = KeyboardEx.IsShiftPressed(e);
				bool alt = KeyboardEx.IsAltPressed(e);
				Key key = KeyboardEx.GetKey(e);

				// Enter and Escape differ only in the first argument passed to FinishRowEditing.
				// The empty continuation lets the returned task run on without the handler waiting
				// for it.
				if (key == Key.Enter)
				{
					Grid.FinishRowEditing(false, true).ContinueWith(t => { });
					return true;
				}
				else if (key == Key.Escape)
				{
					Grid.FinishRowEditing(true, true).ContinueWith(t => { });
					Grid.CancelDrag();
					return true;
				}
				else if (key == Key.Back && (Grid.EditorRange == null) && Grid.CanDeleteContent(Grid.CursorRange))
				{
					// Backspace acts only when no editor is open. The content is deleted only if
					// starting the row edit has already completed with a true first result. A
					// start that is still pending or refused leaves the key unhandled.
					var result = Grid.StartRowEditing(Grid.CursorRange.Row, Grid.CursorRange.Column);
					if (!(result.Status == TaskStatus.RanToCompletion && result.Result.Item1))
					{
						return false;
					}
					Grid.DeleteContent(Grid.CursorRange);
					return true;
				}
				else if (key == Key.Delete)
				{
					Delete();
					return true;
				}
				else if (key == Key.F5)
				{
					// The view is moved back to its origin before the refresh starts; the refresh
					// task is not awaited.
					if (Grid.DataCollection.CanRefresh())
					{
						Grid.ChangeView(0, 0, null, false);
						Grid.DataCollection.RefreshAsync();
						return true;
					}
				}
				else if (key == Key.C)
				{
					if (ctrl || cmd)
					{
						GridClipboardCopyMode mode = Grid.ClipboardCopyMode;
						if (mode == GridClipboardCopyMode.None)
							return false;
						// Headers are copied either when the mode asks for them outright or, in
						// Default mode, when Shift is held and those headers are shown. Example:
						// Default mode, Ctrl+Shift+C, only column headers visible gives
						// columnHeaders true and rowHeaders false.
						bool columnHeaders = mode.Has(GridClipboardCopyMode.DataAndColumnHeaders) ||
							(mode == GridClipboardCopyMode.Default && shift && Grid.HeadersVisibility.Has(GridHeadersVisibility.Column));
						bool rowHeaders = mode.Has(GridClipboardCopyMode.DataAndRowHeaders) ||
							(mode == GridClipboardCopyMode.Default && shift && Grid.HeadersVisibility.Has(GridHeadersVisibility.Row));
						Grid.Copy(columnHeaders, rowHeaders);
						return true;
					}
				}
				else if (key == Key.X)
				{
					if (ctrl || cmd)
					{
						if (Grid.ClipboardCopyMode == GridClipboardCopyMode.None)
							return false;
						Grid.Cut();
						return true;
					}
				}
				else if (key == Key.V)
				{
					if (ctrl || cmd)
					{
						Grid.PasteAsync(false);
						return true;
					}
				}
				else if ((Grid.CursorRange != null) && ((ctrl && key == Key.Add) || (alt && key == Key.Down)))
				{
					// Ctrl+Add or Alt+Down expands the group row under the cursor. On a non-group
					// row nothing changes, and either way the key is reported as not handled.
					if ((Grid.Rows[Grid.CursorRange.Row] is GridGroupRow groupRow))
					{
						groupRow.IsCollapsed = false;
					}
				}
				else if ((Grid.CursorRange != null) && ((ctrl && key == Key.Subtract) || (alt && key == Key.Up)))
				{
					if ((Grid.Rows[Grid.CursorRange.Row] is GridGroupRow groupRow))
					{
						groupRow.IsCollapsed = true;
					}
				}
				else if (key == Key.Apps)
				{
					// The Apps (context-menu) key opens the selection menu.
					Grid.ShowGridSelectionMenu(true, null);
					return true;
				}
			}
			return handled;
		}

		/// <summary>
		/// Deletes the selected ranges and restores the cursor afterwards.
		/// </summary>
		private async Task Delete()
		{
			// Does nothing when the grid refuses to delete the current selection. Cursor and
			// selection are captured before the awaited deletion, and the finally block uses them
			// even if the deletion throws.
			if (!Grid.CanDelete(Grid.SelectedRanges))
				return;

			GridCellRange previousCursor = null;
			System.Collections.Generic.IReadOnlyList<GridCellRange> previousSelection = null;
			try
			{
				previousSelection = Grid.SelectedRanges;
				previousCursor = Grid.CursorRange;
				await Grid.Delete(previousSelection);
			}
			finally
			{
				if (previousCursor != null)
				{
					// count the deleted rows above the previous cursor:
					int removedAbove = 0;
					// Counts distinct rows across all selected ranges that lie above the old
					// cursor's top row, so overlapping ranges count a row once. Example: ranges
					// rows 2–4 and 3–6 with the cursor at row 5 give rows 2, 3, 4, so removedAbove
					// is 3.
					foreach (int row in previousSelection.SelectMany(r => Enumerable.Range(r.Row, r.RowsCount)).Distinct())
					{
						if (row < previousCursor.Row)
						{
							removedAbove++;
						}
					}

					// Rebuilds the cursor only if the deletion left none and visible cells remain.
					// Rows shift up by removedAbove and go through MathEx.Between with bounds 0
					// and the last visible row; columns are just capped at the last visible
					// column. Example: cursor row 10 with removedAbove 3 gives row 7 before
					// bounding. The resulting cursor then becomes the selection if none is left.
					if (Grid.CursorRange == null && Grid.Cells.VisibleRowsCount > 0 && Grid.Cells.VisibleColumnsCount > 0)
					{
						// revert cursor to the previous dimensions (approx; limit by row count):
						Grid.SetCursor(new GridCellRange(
							MathEx.Between(0, Grid.Cells.VisibleRowsCount - 1, previousCursor.Row - removedAbove, true),
							Math.Min(previousCursor.Column, Grid.Cells.VisibleColumnsCount - 1),
							MathEx.Between(0, Grid.Cells.VisibleRowsCount - 1, previousCursor.Row2 - removedAbove, true),
							Math.Min(previousCursor.Column2, Grid.Cells.VisibleColumnsCount - 1)
						), false);

						// restore selection:
						if (Grid.Selection == null && Grid.CursorRange != null)
							Grid.Selection = Grid.CursorRange; // empty selection should NOT be an option
					}
				}
			}
		}
	}

}
