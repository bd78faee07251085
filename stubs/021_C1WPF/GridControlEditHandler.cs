// Stand-in for C1.WPF.Grid's GridControlEditHandler, which no file of the grid parts holds: opens
// and closes the cell editor of a C1GridControl. StartEditing asks the adapter whether the cell
// may be edited, raises the cancellable BeginningEdit, makes the editor, shows it over the cell
// and focuses it; FinishEditing raises the cancellable CellEditEnding, lets the adapter take (or
// drop) the editor's value, removes the editor and raises CellEditEnded.
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Grid
{
    internal class GridControlEditHandler
    {
        private readonly C1GridControl _grid;
        private GridControlCellView _editingCell;

        public GridControlEditHandler(C1GridControl grid)
        {
            _grid = grid;
        }

        public FrameworkElement ActiveEditor { get; private set; }

        public GridControlRange EditorRange { get; private set; }

        /// <summary>
        /// Whether the edit is a full edit (arrow keys move inside the editor) rather than a
        /// quick one started by typing.
        /// </summary>
        public bool FullEdit { get; private set; }

        public bool StartEditing(int row, int column, bool fullEdit, bool focus, bool disableAnimation)
        {
            var adapter = _grid.Adapter;
            var range = adapter.GetMergedRange(new GridControlRange(row, column));
            if (range == EditorRange && ActiveEditor != null)
                return true;
            if (!FinishEditing(false, true))
                return false;
            if (!adapter.IsValidRange(range) || !adapter.AllowEditing(range))
                return false;

            var beginning = new GridControlEditEventArgs(true, range, null);
            adapter.OnBeginningEdit(beginning);
            if (beginning.Cancel)
                return false;

            var editor = adapter.CreateCellEditor(range);
            if (editor == null)
                return false;

            _grid.ScrollIntoView(range, 8, disableAnimation);
            _grid.UpdateLayout();
            var cell = _grid.GetCellView(range);
            if (cell == null)
            {
                adapter.OnEditEnded(range, editor, true);
                return false;
            }

            EditorRange = range;
            ActiveEditor = editor;
            FullEdit = fullEdit;
            _editingCell = cell;
            cell.Editor = editor;
            adapter.OnPrepareCellForEdit(new GridControlEditEventArgs(false, range, editor));
            if (focus)
            {
                editor.UpdateLayout();
                editor.Focus();
                Keyboard.Focus(editor);
            }
            return true;
        }

        /// <summary>
        /// Closes the editor: with <paramref name="cancelEdits"/> its value is dropped. When a
        /// handler of a cancellable end cancels, the editor stays open and false is returned.
        /// </summary>
        public bool FinishEditing(bool cancelEdits, bool cancellable)
        {
            if (ActiveEditor == null)
                return true;
            var adapter = _grid.Adapter;
            var range = EditorRange;
            var editor = ActiveEditor;

            var ending = new GridControlEditEventArgs(cancellable, range, editor, cancelEdits);
            adapter.OnCellEditEnding(ending);
            if (cancellable && ending.Cancel)
                return false;

            bool hadFocus = editor.IsKeyboardFocusWithin;
            adapter.OnEditEnded(range, editor, cancelEdits);
            if (_editingCell != null)
                _editingCell.Editor = null;
            _editingCell = null;
            ActiveEditor = null;
            EditorRange = null;
            FullEdit = false;
            _grid.Refresh(range, false);
            if (hadFocus)
                _grid.Focus();
            adapter.OnCellEditEnded(new GridControlEditEventArgs(false, range, editor, cancelEdits));
            return true;
        }

        /// <summary>
        /// Follows the cursor: an editor left on another cell is closed and its value kept.
        /// </summary>
        public void MoveRange(GridControlRange range)
        {
            if (ActiveEditor != null && (range == null || !EditorRange.Contains(range.Row, range.Column)))
                FinishEditing(false, false);
        }
    }
}
