using System.Windows;
using System.Windows.Automation.Peers;
using C1.WPF.Core;

namespace C1.WPF.Grid.Automation {
    /// <summary>
    /// Represents a <see cref="GridCellView"/> UI Automation peer.
    /// </summary>
    public class GridCellViewAutomationPeer : FrameworkElementAutomationPeer {
        /// <summary>
        /// Creates a new instance of the <see cref="GridCellViewAutomationPeer"/> class.
        /// </summary>
        /// <param name="owner"></param>
        public GridCellViewAutomationPeer(FrameworkElement owner) : base(owner) { }
    }
}
