// Stand-in for C1.WPF.Grid's GridControlKeyboardHandler, which no file of the grid parts holds:
// the keyboard of a C1GridControl. Arrow keys, Home/End (with Ctrl: first/last row), PageUp/
// PageDown and Tab (when KeyActionTab is Cycle) move the cursor over the visible navigable cells
// and select where it lands (Shift extends the selection in multiple-selection modes); F2 opens
// the editor, Ctrl+A selects all; while an editor is open, Escape drops the edit and Enter, Tab
// and (in a quick edit) the arrow keys keep it and close the editor. Typing on a cell opens a
// quick edit with the typed text.
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    internal class GridControlKeyboardHandler
    {
        private GridControlRange _anchor;

        public C1GridControl Grid { get; set; }

        /// <summary>
        /// Keys pressed while an editor is open.
        /// </summary>
        protected internal virtual void HandlePreviewKeyDown(KeyEventArgs e)
        {
            if (Grid == null || Grid.ActiveEditor == null)
                return;
            var key = KeyboardEx.GetKey(e);
            switch (key)
            {
                case Key.Escape:
                    Grid.FinishEditing(true);
                    e.Handled = true;
                    break;
                case Key.Enter:
                case Key.Tab:
                    if (Grid.FinishEditing(false))
                        e.Handled = HandleKeyDown(e);
                    break;
                case Key.Up:
                case Key.Down:
                case Key.Left:
                case Key.Right:
                    if (!Grid.FullEdit && Grid.FinishEditing(false))
                        e.Handled = HandleKeyDown(e);
                    break;
            }
        }

        /// <summary>
        /// Handles a key; true when the key was used.
        /// </summary>
        protected internal virtual bool HandleKeyDown(KeyEventArgs e)
        {
            if (Grid == null || Grid.ActiveEditor != null)
                return false;
            var adapter = Grid.Adapter;
            var navigable = adapter.NavigableRange;
            if (navigable.IsEmpty)
                return false;
            var key = KeyboardEx.GetKey(e);
            bool ctrl = KeyboardEx.IsCtrlPressed(e);
            bool shift = KeyboardEx.IsShiftPressed(e);
            var cursor = Grid.CursorRange ?? new GridControlRange(navigable.Row, navigable.Column);
            int row = cursor.Row, column = cursor.Column;

            switch (key)
            {
                case Key.Up:
                    row = NextRow(row, -1);
                    break;
                case Key.Down:
                    row = NextRow(cursor.Row2, 1);
                    break;
                case Key.Left:
                    column = NextColumn(column, -1);
                    break;
                case Key.Right:
                    column = NextColumn(cursor.Column2, 1);
                    break;
                case Key.Home:
                    if (ctrl)
                        row = NextRow(navigable.Row - 1, 1);
                    column = NextColumn(navigable.Column - 1, 1);
                    break;
                case Key.End:
                    if (ctrl)
                        row = NextRow(navigable.Row2 + 1, -1);
                    column = NextColumn(navigable.Column2 + 1, -1);
                    break;
                case Key.PageUp:
                case Key.PageDown:
                    {
                        int direction = key == Key.PageDown ? 1 : -1;
                        double page = Grid.Viewport.Height;
                        double moved = 0d;
                        int next = row;
                        while (moved < page)
                        {
                            int candidate = NextRow(next, direction);
                            if (candidate == next)
                                break;
                            moved += adapter.GetRowRenderHeight(candidate);
                            next = candidate;
                        }
                        row = next;
                    }
                    break;
                case Key.Tab:
                    if (Grid.KeyActionTab != GridTabAction.Cycle)
                        return false;
                    {
                        int direction = shift ? -1 : 1;
                        int from = direction > 0 ? cursor.Column2 : column;
                        int next = NextColumn(from, direction);
                        if (next == from)
                        {
                            // Past the last (or first) column the cursor wraps to the next (or
                            // previous) row.
                            int nextRow = NextRow(direction > 0 ? cursor.Row2 : row, direction);
                            if (nextRow == row)
                                return false;
                            row = nextRow;
                            next = NextColumn(direction > 0 ? navigable.Column - 1 : navigable.Column2 + 1, direction);
                        }
                        column = next;
                        shift = false;
                    }
                    break;
                case Key.F2:
                    return Grid.CursorRange != null && Grid.StartEditing(Grid.CursorRange, true, true, false);
                case Key.A:
                    if (!ctrl)
                        return false;
                    Grid.SelectAll();
                    return true;
                default:
                    return false;
            }

            var target = adapter.GetMergedRange(new GridControlRange(row, column));
            if (!Grid.SetCursor(target, true))
                return true;
            if (shift && adapter.IsMultipleSelection)
            {
                _anchor = _anchor ?? cursor;
                Grid.Select(_anchor.Union(target), true);
            }
            else
            {
                _anchor = null;
                Grid.Select(target, true);
            }
            return true;
        }

        /// <summary>
        /// Typing on a cell opens a quick edit that starts with the typed text.
        /// </summary>
        protected internal virtual void HandleInput(TextCompositionEventArgs e)
        {
            if (Grid == null || Grid.ActiveEditor != null || Grid.CursorRange == null || string.IsNullOrEmpty(e.Text) || char.IsControl(e.Text[0]))
                return;
            if (Grid.StartEditing(Grid.CursorRange, false, true, false) && Grid.ActiveEditor is TextBox textBox)
            {
                textBox.Text = e.Text;
                textBox.CaretIndex = textBox.Text.Length;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The next visible navigable row from <paramref name="row"/> in the direction; the row
        /// itself when there is none.
        /// </summary>
        private int NextRow(int row, int direction)
        {
            var adapter = Grid.Adapter;
            var navigable = adapter.NavigableRange;
            for (int r = row + direction; r >= navigable.Row && r <= navigable.Row2; r += direction)
            {
                if (adapter.GetActualRowInfo(r).IsVisible)
                    return r;
            }
            return MathEx.Between(navigable.Row, navigable.Row2, row, true);
        }

        private int NextColumn(int column, int direction)
        {
            var adapter = Grid.Adapter;
            var navigable = adapter.NavigableRange;
            for (int c = column + direction; c >= navigable.Column && c <= navigable.Column2; c += direction)
            {
                if (adapter.GetActualColumnInfo(c).IsVisible)
                    return c;
            }
            return MathEx.Between(navigable.Column, navigable.Column2, column, true);
        }
    }
}
