// Stand-in for C1.WPF.Grid's GridRowColumnView, which no file of the grid parts holds: one column
// (or row) of a C1GridControl lifted out of the grid while it is dragged, or one displaced by the
// drag, as GridManipulationLayer moves them. It shows the column's header, cell and footer bands
// in three grid panels, is moved along the drag by Offset and shifted across it by CrossOffset
// (the grid's scroll offset), and knows the slot it is displaced to.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Grid
{
    public class GridRowColumnView : Panel, IDisposable
    {
        private double _offset;
        private double _crossOffset;
        private int _displacementCount;
        private bool _isRecycled;

        public C1GridControl Grid { get; private set; }

        public GridControlPanel HeadersPanel { get; private set; }

        public GridControlPanel CellsPanel { get; private set; }

        public GridControlPanel FootersPanel { get; private set; }

        /// <summary>
        /// Whether the view shows a column (otherwise a row).
        /// </summary>
        public bool IsColumn { get; private set; }

        /// <summary>
        /// The index of the column or row shown.
        /// </summary>
        public int Index { get; private set; }

        public int Count { get; private set; }

        /// <summary>
        /// How many slots the column or row is moved by the drag.
        /// </summary>
        public int DisplacementCount
        {
            get { return _displacementCount; }
            set
            {
                _displacementCount = value;
                InvalidateMeasure();
            }
        }

        /// <summary>
        /// The slot the column or row is shown in.
        /// </summary>
        public int DisplacedIndex => Index + DisplacementCount;

        /// <summary>
        /// Whether the view stands for one displaced by the drag (not the dragged one).
        /// </summary>
        public bool IsDisplaced { get; set; }

        /// <summary>
        /// Whether the view waits for reuse. A recycled view shows no cells: its bands get empty
        /// ranges until SetData gives it a row (or column) again, so none of them measures a row
        /// that is gone.
        /// </summary>
        public bool IsRecycled
        {
            get { return _isRecycled; }
            set
            {
                _isRecycled = value;
                if (value)
                {
                    foreach (var panel in Panels)
                        panel.DisplayRange = GridControlRange.Empty;
                }
            }
        }

        /// <summary>
        /// Where the view is drawn now along the drag, while it slides to its target.
        /// </summary>
        public double? CurrentScreenOffset { get; set; }

        /// <summary>
        /// Where the view slides to along the drag.
        /// </summary>
        public double TargetScreenOffset { get; set; }

        /// <summary>
        /// Whether the slot the view slides to lies in the frozen columns (or rows).
        /// </summary>
        public bool TargetFrozen
        {
            get
            {
                if (Grid == null)
                    return false;
                var adapter = Grid.Adapter;
                return IsColumn
                    ? DisplacedIndex < adapter.GetFrozenColumns() || DisplacedIndex >= adapter.ColumnsCount - adapter.GetFrozenRightColumns()
                    : DisplacedIndex < adapter.GetFrozenRows() || DisplacedIndex >= adapter.RowsCount - adapter.GetFrozenBottomRows();
            }
        }

        /// <summary>
        /// The distance of the view from the left (column) or top (row) edge.
        /// </summary>
        public double Offset
        {
            get { return _offset; }
            set
            {
                _offset = value;
                UpdateTransform();
            }
        }

        /// <summary>
        /// The grid's scroll offset across the drag; the cell band is shifted back by it.
        /// </summary>
        public double CrossOffset
        {
            get { return _crossOffset; }
            set
            {
                if (_crossOffset != value)
                {
                    _crossOffset = value;
                    InvalidateArrange();
                }
            }
        }

        internal void InitializeUI(C1GridControl grid)
        {
            Grid = grid;
            HeadersPanel = new GridControlPanel(grid);
            CellsPanel = new GridControlPanel(grid);
            FootersPanel = new GridControlPanel(grid);
            Children.Add(CellsPanel);
            Children.Add(HeadersPanel);
            Children.Add(FootersPanel);
            ClipToBounds = true;
            RenderTransform = new TranslateTransform();
        }

        /// <summary>
        /// Shows <paramref name="count"/> columns (or rows) from <paramref name="index"/>.
        /// </summary>
        internal void SetData(bool isColumn, int index, int count)
        {
            IsColumn = isColumn;
            Index = index;
            Count = count;
            UpdateDisplayRanges();
            UpdateTransform();
        }

        /// <summary>
        /// Gives the three bands the frozen-leading, scrolling and frozen-trailing parts of the
        /// column (or row).
        /// </summary>
        internal void UpdateDisplayRanges()
        {
            if (Grid == null || IsRecycled)
                return;
            var adapter = Grid.Adapter;
            if (IsColumn)
            {
                int leading = Math.Min(adapter.GetFrozenRows(), adapter.RowsCount);
                int trailing = Math.Max(0, Math.Min(adapter.GetFrozenBottomRows(), adapter.RowsCount - leading));
                HeadersPanel.DisplayRange = new GridControlRange(0, Index, leading, Count);
                CellsPanel.DisplayRange = new GridControlRange(leading, Index, adapter.RowsCount - leading - trailing, Count);
                FootersPanel.DisplayRange = new GridControlRange(adapter.RowsCount - trailing, Index, trailing, Count);
            }
            else
            {
                int leading = Math.Min(adapter.GetFrozenColumns(), adapter.ColumnsCount);
                int trailing = Math.Max(0, Math.Min(adapter.GetFrozenRightColumns(), adapter.ColumnsCount - leading));
                HeadersPanel.DisplayRange = new GridControlRange(Index, 0, Count, leading);
                CellsPanel.DisplayRange = new GridControlRange(Index, leading, Count, adapter.ColumnsCount - leading - trailing);
                FootersPanel.DisplayRange = new GridControlRange(Index, adapter.ColumnsCount - trailing, Count, trailing);
            }
        }

        internal void Refresh(GridControlRange range, bool recycleCells)
        {
            foreach (var panel in Panels)
                panel.Refresh(range, recycleCells);
        }

        internal void Freeze(GridControlRange range)
        {
            foreach (var panel in Panels)
            {
                var part = range.Intersection(panel.DisplayRange);
                if (part != null)
                    panel.Freeze(part);
            }
        }

        internal void Unfreeze()
        {
            foreach (var panel in Panels)
                panel.Unfreeze();
        }

        internal void MoveRows(GridControlRange range, int count)
        {
            foreach (var panel in Panels)
                panel.MoveRows(range, count, panel.DisplayRange, null);
        }

        internal void MoveColumns(GridControlRange range, int count)
        {
            foreach (var panel in Panels)
                panel.MoveColumns(range, count, panel.DisplayRange, null);
        }

        internal IEnumerable<FrameworkElement> GetAllCells()
        {
            return Panels.SelectMany(p => p.Children.OfType<GridControlCellView>()).Where(c => !c.Holder.IsRecycled);
        }

        private IEnumerable<GridControlPanel> Panels
        {
            get
            {
                if (HeadersPanel != null)
                {
                    yield return HeadersPanel;
                    yield return CellsPanel;
                    yield return FootersPanel;
                }
            }
        }

        private void UpdateTransform()
        {
            if (RenderTransform is TranslateTransform transform)
            {
                transform.X = IsColumn ? _offset : 0d;
                transform.Y = IsColumn ? 0d : _offset;
            }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (var panel in Panels)
                panel.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return new Size();
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (Grid == null || HeadersPanel == null)
                return finalSize;
            var adapter = Grid.Adapter;
            var headers = adapter.GetExtentSize(HeadersPanel.DisplayRange);
            var cells = adapter.GetExtentSize(CellsPanel.DisplayRange);
            var footers = adapter.GetExtentSize(FootersPanel.DisplayRange);
            if (IsColumn)
            {
                HeadersPanel.Arrange(new Rect(0, 0, headers.Width, headers.Height));
                CellsPanel.Arrange(new Rect(0, headers.Height - CrossOffset, cells.Width, cells.Height));
                FootersPanel.Arrange(new Rect(0, Math.Max(0, finalSize.Height - footers.Height), footers.Width, footers.Height));
            }
            else
            {
                HeadersPanel.Arrange(new Rect(0, 0, headers.Width, headers.Height));
                CellsPanel.Arrange(new Rect(headers.Width - CrossOffset, 0, cells.Width, cells.Height));
                FootersPanel.Arrange(new Rect(Math.Max(0, finalSize.Width - footers.Width), 0, footers.Width, footers.Height));
            }
            return finalSize;
        }

        public void Dispose()
        {
            foreach (var panel in Panels.ToArray())
                panel.Dispose();
            Children.Clear();
            Grid = null;
        }
    }
}
