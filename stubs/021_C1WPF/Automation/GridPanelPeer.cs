// Stand-in for C1.WPF.Grid's GridPanelPeer, which no file of the grid parts holds: the automation
// side of one band of a FlexGrid (cells, headers, footers, corners). It keeps the peers of the
// band's rows (its children, the visible ones) and hands out the peer of a row or of a cell by
// index; a scroll drops the peers of rows no longer in the band.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation.Peers;

namespace C1.WPF.Grid.Automation
{
    public class GridPanelPeer : GridVirtualAutomationPeer, IDisposable
    {
        private readonly Dictionary<GridRow, GridRowAutomationPeer> _rows = new Dictionary<GridRow, GridRowAutomationPeer>();

        public GridPanelPeer(FlexGridAutomationPeer gridPeer, GridPanel panel)
        {
            GridPeer = gridPeer;
            Panel = panel;
        }

        public FlexGridAutomationPeer GridPeer { get; }

        public GridPanel Panel { get; private set; }

        /// <summary>
        /// The peer of the row at <paramref name="index"/>; null when there is none.
        /// </summary>
        public GridRowAutomationPeer GetRowPeer(int index)
        {
            var rows = Panel?.Rows;
            if (rows == null || index < 0 || index >= rows.Count)
                return null;
            var row = rows[index];
            if (!_rows.TryGetValue(row, out var peer))
            {
                peer = new GridRowAutomationPeer(this, row);
                _rows[row] = peer;
            }
            return peer;
        }

        /// <summary>
        /// The peer of the cell at <paramref name="row"/>, <paramref name="column"/>; null when
        /// there is none.
        /// </summary>
        public GridCellAutomationPeer GetCellPeer(int row, int column)
        {
            var columns = Panel?.Columns;
            if (columns == null || column < 0 || column >= columns.Count)
                return null;
            return GetRowPeer(row)?.GetCellPeer(columns[column]);
        }

        protected override AutomationControlType GetAutomationControlTypeCore() => AutomationControlType.Table;

        protected override string GetNameCore() => Panel?.CellType.ToString() ?? string.Empty;

        protected override List<AutomationPeer> GetChildrenCore()
        {
            var rows = Panel?.Rows;
            if (rows == null)
                return null;
            return Enumerable.Range(0, rows.Count).Where(i => rows[i].IsVisible).Select(i => (AutomationPeer)GetRowPeer(i)).ToList();
        }

        /// <summary>
        /// Drops the peers of rows that left the band.
        /// </summary>
        public void OnScrollChanged()
        {
            var rows = Panel?.Rows;
            foreach (var row in _rows.Keys.ToArray())
            {
                if (rows == null || row.Rows != rows)
                    _rows.Remove(row);
            }
        }

        public void Dispose()
        {
            _rows.Clear();
            Panel = null;
        }
    }
}
