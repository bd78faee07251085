// Stand-in for C1.WPF.Grid's GridControlSelectionHandler, which no file of the grid parts holds:
// keeps the selected ranges of a C1GridControl. Select replaces them, raising the adapter's
// cancellable SelectionChanging and then SelectionChanged; MoveSelection puts them where the
// grid's rows and columns moved to, without asking. The cells of the old and new ranges are
// redrawn either way; moving no selection to none (a new grid's adapter) does nothing.
using System.Collections.Generic;
using System.Linq;

namespace C1.WPF.Grid
{
    internal class GridControlSelectionHandler
    {
        private readonly C1GridControl _grid;
        private IReadOnlyList<GridControlRange> _selectedRanges = new GridControlRange[0];

        public GridControlSelectionHandler(C1GridControl grid)
        {
            _grid = grid;
        }

        public IReadOnlyList<GridControlRange> SelectedRanges => _selectedRanges;

        /// <summary>
        /// Selects <paramref name="ranges"/> (none when null), each widened to what the selection
        /// mode selects and kept to the navigable cells; nothing changes when selection is off or
        /// a handler cancels.
        /// </summary>
        public void Select(IEnumerable<GridControlRange> ranges)
        {
            var adapter = _grid.Adapter;
            if (adapter == null || !adapter.IsSelectionEnabled)
                return;
            var newRanges = (ranges ?? Enumerable.Empty<GridControlRange>())
                .Where(r => r != null)
                .Select(r => adapter.GetSelectionRange(r))
                .Where(r => r != null)
                .Select(r => r.Intersection(adapter.NavigableRange) ?? r)
                .ToArray();
            if (newRanges.SequenceEqual(_selectedRanges))
                return;

            var changing = new GridControlSelectionEventArgs(true, newRanges);
            adapter.OnSelectionChanging(changing);
            if (changing.Cancel)
                return;
            Apply(newRanges);
        }

        /// <summary>
        /// Puts the selection on <paramref name="ranges"/> after the rows or columns moved (null
        /// ranges are dropped). With <paramref name="extend"/> each range is widened to what the
        /// selection mode selects; with <paramref name="revert"/> the change is made without
        /// telling the adapter.
        /// </summary>
        public void MoveSelection(IEnumerable<GridControlRange> ranges, bool extend, bool revert = false)
        {
            var adapter = _grid.Adapter;
            var newRanges = (ranges ?? Enumerable.Empty<GridControlRange>())
                .Where(r => r != null)
                .Select(r => extend && adapter != null ? adapter.GetSelectionRange(r) ?? r : r)
                .ToArray();
            if (newRanges.Length == 0 && _selectedRanges.Count == 0)
                return;
            Apply(newRanges, !revert);
        }

        private void Apply(GridControlRange[] newRanges, bool notify = true)
        {
            var oldRanges = _selectedRanges;
            _selectedRanges = newRanges;
            var adapter = _grid.Adapter;
            if (adapter == null)
                return;
            adapter.RefreshSelectedRanges(oldRanges.Concat(newRanges).ToArray());
            _grid.InvalidateSelectionLayer();
            if (notify)
                adapter.OnSelectionChanged(new GridControlSelectionEventArgs(false, newRanges));
        }
    }
}
