// Stand-in for C1.WPF.Grid's GridRowAutomationPeer, which no file of the grid parts holds: the
// automation peer of one row of a grid band, which holds the peers of the row's cells (made on
// first request) as its children.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation.Peers;

namespace C1.WPF.Grid.Automation
{
    public class GridRowAutomationPeer : GridVirtualAutomationPeer
    {
        private readonly Dictionary<GridColumn, GridCellAutomationPeer> _cells = new Dictionary<GridColumn, GridCellAutomationPeer>();

        public GridRowAutomationPeer(GridPanelPeer panelPeer, GridRow row)
        {
            PanelPeer = panelPeer;
            Row = row;
        }

        public GridPanelPeer PanelPeer { get; }

        public GridRow Row { get; }

        public FlexGridAutomationPeer GridPeer => PanelPeer.GridPeer;

        /// <summary>
        /// The peer of the row's cell in <paramref name="column"/>.
        /// </summary>
        public GridCellAutomationPeer GetCellPeer(GridColumn column)
        {
            if (!_cells.TryGetValue(column, out var peer))
            {
                peer = new GridCellAutomationPeer(this, PanelPeer.Panel.CellType, Row, column);
                _cells[column] = peer;
            }
            return peer;
        }

        protected override AutomationControlType GetAutomationControlTypeCore() => AutomationControlType.DataItem;

        protected override string GetNameCore() => Row.Index.ToString();

        protected override List<AutomationPeer> GetChildrenCore()
        {
            var columns = PanelPeer.Panel.Columns;
            return columns == null ? null : columns.Where(c => c.IsVisible).Select(c => (AutomationPeer)GetCellPeer(c)).ToList();
        }
    }
}
