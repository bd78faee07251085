// Stand-in for C1.WPF.Grid's GridControlPanel, which no file of the grid parts holds: the panel
// that shows one band of a C1GridControl (its DisplayRange). It makes, through the grid's
// adapter, the cell views of the cells of its range that lie in its Viewport (all of them when the
// grid does not virtualize), reuses the views of cells that left the viewport, prepares them and
// lays them out at the adapter's offsets, measured from the first cell of its range. Frozen cells
// (held by an animation) are kept as they are until Unfreeze.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    public class GridControlPanel : Panel, IDisposable
    {
        private readonly List<GridControlCellView> _cells = new List<GridControlCellView>();
        private GridControlRange _displayRange = GridControlRange.Empty;
        private Rect _viewport = Rect.Empty;
        private Thickness _outerBorders;
        // Whether the sizes that the last measure saved laid the rows or columns out again.
        private bool _measureAgain;
        // The refreshes asked for while MeasureOverride realizes and measures its cells; null otherwise.
        private List<(GridControlRange Range, bool RecycleCells)> _deferredRefreshes;

        public GridControlPanel(C1GridControl grid)
        {
            Grid = grid;
        }

        /// <summary>
        /// The grid control whose cells the panel shows; null once the panel is released.
        /// </summary>
        public C1GridControl Grid { get; internal set; }

        /// <summary>
        /// The cells of the grid that the panel shows.
        /// </summary>
        public GridControlRange DisplayRange
        {
            get { return _displayRange; }
            set
            {
                value = value ?? GridControlRange.Empty;
                if (_displayRange != value)
                {
                    _displayRange = value;
                    InvalidateMeasure();
                }
            }
        }

        /// <summary>
        /// The visible part of the panel, relative to the first cell of DisplayRange.
        /// </summary>
        public Rect Viewport
        {
            get { return _viewport; }
            set
            {
                if (_viewport != value)
                {
                    _viewport = value;
                    InvalidateMeasure();
                }
            }
        }

        /// <summary>
        /// The borders drawn on the sides of the panel that touch another band.
        /// </summary>
        public Thickness OuterBorders
        {
            get { return _outerBorders; }
            set
            {
                if (_outerBorders != value)
                {
                    _outerBorders = value;
                    Refresh(null, false);
                }
            }
        }

        /// <summary>
        /// Whether the size its cells ask for sizes the automatic rows and columns.
        /// </summary>
        internal bool SaveCellsDesiredSize { get; set; } = true;

        internal bool IsReadOnly { get; set; }

        /// <summary>
        /// Whether the cells show their selected state.
        /// </summary>
        internal bool ApplySelection { get; set; } = true;

        private GridControlAdapter Adapter => Grid?.Adapter;

        /// <summary>
        /// The view that shows the cell at the start of <paramref name="range"/>; null when the
        /// panel shows none.
        /// </summary>
        public GridControlCellView GetCellView(GridControlRange range)
        {
            if (range == null)
                return null;
            return _cells.FirstOrDefault(c => !c.Holder.IsRecycled && c.Range != null && c.Range.Contains(range.Row, range.Column));
        }

        /// <summary>
        /// Shows again the cells of <paramref name="range"/> (all when null): with
        /// <paramref name="recycleCells"/> their views are made again, otherwise only prepared
        /// again. Asked for while the panel realizes its cells (a cell whose binding writes a value
        /// back, so that the adapter replaces its row), it waits until they are bound and measured;
        /// the panel then shows them again in the same layout pass. No view is recycled in the
        /// middle of its BindCell.
        /// </summary>
        public void Refresh(GridControlRange range, bool recycleCells)
        {
            if (_deferredRefreshes != null)
            {
                _deferredRefreshes.Add((range, recycleCells));
                return;
            }
            foreach (var cell in _cells.ToArray())
            {
                if (cell.Holder.IsRecycled || cell.Holder.IsFrozen || cell.Range == null)
                    continue;
                if (range != null && !range.Intersects(cell.Range))
                    continue;
                if (recycleCells)
                    Recycle(cell);
                else
                    Prepare(cell);
            }
            InvalidateMeasure();
        }

        /// <summary>
        /// Holds the cells of <paramref name="range"/> where they are until Unfreeze.
        /// </summary>
        public void Freeze(GridControlRange range)
        {
            foreach (var cell in _cells)
            {
                if (!cell.Holder.IsRecycled && cell.Range != null && range.Intersects(cell.Range))
                    cell.Holder.IsFrozen = true;
            }
        }

        /// <summary>
        /// Releases the frozen cells; they are made again at the next layout. A panel that held
        /// no frozen cell is left as it is.
        /// </summary>
        public void Unfreeze()
        {
            var released = false;
            foreach (var cell in _cells.ToArray())
            {
                if (cell.Holder.IsFrozen)
                {
                    cell.Holder.IsFrozen = false;
                    Recycle(cell);
                    released = true;
                }
            }
            if (released)
                InvalidateMeasure();
        }

        /// <summary>
        /// Moves the views of the cells of <paramref name="range"/> by <paramref name="count"/>
        /// rows, after rows were inserted (count &gt; 0) or removed before them; the panel then
        /// shows <paramref name="scrollableRange"/>, its band of the grid as it is now.
        /// </summary>
        public void MoveRows(GridControlRange range, int count, GridControlRange scrollableRange, GridControlRange clipRange)
        {
            Move(range, count, true);
            DisplayRange = scrollableRange;
        }

        /// <summary>
        /// Moves the views of the cells of <paramref name="range"/> by <paramref name="count"/>
        /// columns; the panel then shows <paramref name="scrollableRange"/>.
        /// </summary>
        public void MoveColumns(GridControlRange range, int count, GridControlRange scrollableRange, GridControlRange clipRange)
        {
            Move(range, count, false);
            DisplayRange = scrollableRange;
        }

        private void Move(GridControlRange range, int count, bool rows)
        {
            foreach (var cell in _cells)
            {
                if (cell.Holder.IsRecycled || cell.Holder.IsFrozen || cell.Range == null || !range.Intersects(cell.Range))
                    continue;
                var r = cell.Range;
                cell.Range = rows
                    ? new GridControlRange(r.Row + count, r.Column, r.RowsCount, r.ColumnsCount)
                    : new GridControlRange(r.Row, r.Column + count, r.RowsCount, r.ColumnsCount);
            }
            InvalidateMeasure();
        }

        /// <summary>
        /// Marks the cells of <paramref name="range"/> as under the mouse when the grid says so.
        /// </summary>
        public void UpdateMouseOver(GridControlRange range)
        {
            if (Grid == null)
                return;
            foreach (var cell in _cells)
            {
                if (cell.Holder.IsRecycled || cell.Range == null || !range.Intersects(cell.Range))
                    continue;
                cell.MouseOverBrush = Grid.IsMouseOverRange(cell.Range) ? Grid.MouseOverBrush ?? Grid.Theme.MouseOverBrush : null;
            }
        }

        /// <summary>
        /// Takes the panel out of the element that holds it.
        /// </summary>
        internal void RemoveFromParent()
        {
            switch (Parent)
            {
                case Panel panel:
                    panel.Children.Remove(this);
                    break;
                case ContentControl control when control.Content == this:
                    control.Content = null;
                    break;
                case Decorator decorator when decorator.Child == this:
                    decorator.Child = null;
                    break;
            }
        }

        public void Dispose()
        {
            foreach (var cell in _cells.ToArray())
                Recycle(cell);
            Children.Clear();
            _cells.Clear();
            Grid = null;
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            var adapter = Adapter;
            if (adapter == null || DisplayRange.IsEmpty)
            {
                foreach (var cell in _cells.ToArray())
                {
                    if (!cell.Holder.IsFrozen)
                        Recycle(cell);
                }
                return new Size();
            }

            var visible = Grid.IsVirtualizationEnabled && !Viewport.IsEmpty
                ? adapter.GetCellsInViewport(DisplayRange, Viewport).Intersection(DisplayRange)
                : DisplayRange;

            var wanted = new List<GridControlRange>();
            if (visible != null)
            {
                var covered = new HashSet<(int, int)>();
                for (int row = visible.Row; row <= visible.Row2; row++)
                {
                    for (int column = visible.Column; column <= visible.Column2; column++)
                    {
                        if (covered.Contains((row, column)))
                            continue;
                        var range = adapter.GetMergedRange(new GridControlRange(row, column)) ?? new GridControlRange(row, column);
                        for (int r = range.Row; r <= range.Row2; r++)
                            for (int c = range.Column; c <= range.Column2; c++)
                                covered.Add((r, c));
                        wanted.Add(range);
                    }
                }
            }

            // Views that show a cell no longer wanted are recycled first, so they can be reused.
            foreach (var cell in _cells.ToArray())
            {
                if (!cell.Holder.IsRecycled && !cell.Holder.IsFrozen && !wanted.Contains(cell.Range))
                    Recycle(cell);
            }

            var refreshes = _deferredRefreshes = new List<(GridControlRange Range, bool RecycleCells)>();
            bool laidOut;
            try
            {
                laidOut = MeasureCells(adapter, wanted);
            }
            finally
            {
                _deferredRefreshes = null;
            }
            if (refreshes.Count > 0)
            {
                foreach (var (range, recycleCells) in refreshes)
                    Refresh(range, recycleCells);
                return MeasureOverride(availableSize);
            }
            // Saved sizes that laid the rows or columns out again move the cells and can bring
            // others into the viewport: ArrangeOverride asks for the next measure (WPF drops an
            // InvalidateMeasure made while the panel measures).
            _measureAgain = laidOut;
            return adapter.GetExtentSize(DisplayRange);
        }

        /// <summary>
        /// Realizes and prepares the views of <paramref name="wanted"/> that have none, places and
        /// measures them; returns whether the sizes they asked for laid the rows or columns out
        /// again.
        /// </summary>
        private bool MeasureCells(GridControlAdapter adapter, List<GridControlRange> wanted)
        {
            var laidOut = false;
            foreach (var range in wanted)
            {
                var cell = _cells.FirstOrDefault(c => !c.Holder.IsRecycled && c.Range == range);
                if (cell == null)
                {
                    cell = Realize(range);
                    Prepare(cell);
                }
                var position = new Rect(
                    adapter.GetColumnOffset(DisplayRange.Column, range.Column),
                    adapter.GetRowOffset(DisplayRange.Row, range.Row),
                    adapter.GetExtentWidth(range),
                    adapter.GetExtentHeight(range));
                cell.Holder.Position = position;
                if (SaveCellsDesiredSize && adapter.SaveDesiredCellSize(range))
                {
                    cell.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    laidOut |= adapter.SaveDesiredCellSize(range, cell.DesiredSize);
                }
                cell.Measure(position.Size);
            }
            return laidOut;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            foreach (var cell in _cells)
            {
                if (!cell.Holder.IsRecycled)
                    cell.Arrange(cell.Holder.Position);
            }
            if (_measureAgain)
            {
                _measureAgain = false;
                InvalidateMeasure();
            }
            return finalSize;
        }

        /// <summary>
        /// A view for <paramref name="range"/>: a recycled view of the same kind, or a new one.
        /// </summary>
        private GridControlCellView Realize(GridControlRange range)
        {
            var adapter = Adapter;
            var kind = adapter.GetCellKind(range);
            var cell = _cells.FirstOrDefault(c => c.Holder.IsRecycled && Equals(c.Holder.CellKind, kind));
            if (cell == null)
            {
                cell = adapter.CreateCell(range, kind);
                cell.Holder.CellKind = kind;
                _cells.Add(cell);
                Children.Add(cell);
            }
            cell.Holder.IsRecycled = false;
            cell.Visibility = Visibility.Visible;
            cell.Range = range;
            adapter.BindCell(range, cell);
            return cell;
        }

        private void Prepare(GridControlCellView cell)
        {
            var adapter = Adapter;
            if (adapter == null)
                return;
            adapter.PrepareCell(cell.Range, cell, GetInternalBorders(cell.Range));
            if (ApplySelection)
                adapter.ApplySelectionState(cell.Range, cell);
            else
                cell.SelectedTimes = 0;
            if (Grid.Adapter.IsMouseOverEnabled)
                cell.MouseOverBrush = Grid.IsMouseOverRange(cell.Range) ? Grid.MouseOverBrush ?? Grid.Theme.MouseOverBrush : null;
        }

        /// <summary>
        /// The outer borders that fall on the cell: those of the panel's sides it touches.
        /// </summary>
        private Thickness GetInternalBorders(GridControlRange range)
        {
            return new Thickness(
                range.Column == DisplayRange.Column ? OuterBorders.Left : 0d,
                range.Row == DisplayRange.Row ? OuterBorders.Top : 0d,
                range.Column2 == DisplayRange.Column2 ? OuterBorders.Right : 0d,
                range.Row2 == DisplayRange.Row2 ? OuterBorders.Bottom : 0d);
        }

        private void Recycle(GridControlCellView cell)
        {
            if (cell.Holder.IsRecycled)
                return;
            // A cell whose row or column is gone (as in a row view of the manipulation layer,
            // which no removal reaches) has nothing left in the grid to unbind from.
            var adapter = Adapter;
            if (adapter != null && adapter.IsValidRange(cell.Range))
                adapter.UnbindCell(cell.Range, cell);
            cell.Holder.IsRecycled = true;
            cell.Holder.IsFrozen = false;
            cell.Range = null;
            cell.Visibility = Visibility.Collapsed;
        }
    }
}
