// Stand-in for C1.WPF.Docking's automation peers, written from C1DockControl and C1DockTabControl:
// the UI Automation peers that they create when automation is enabled.
using System.Windows.Automation.Peers;
using C1.WPF.TabControl.Automation;

namespace C1.WPF.Docking.Automation
{
    /// <summary>
    /// The automation peer of a C1DockControl: a pane.
    /// </summary>
    public class DockControlAutomationPeer : FrameworkElementAutomationPeer
    {
        public DockControlAutomationPeer(C1DockControl owner)
            : base(owner)
        {
        }

        protected override string GetClassNameCore()
        {
            return nameof(C1DockControl);
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Pane;
        }
    }

    /// <summary>
    /// The automation peer of a C1DockTabControl: a tab control.
    /// </summary>
    public class DockTabControlAutomationPeer : C1TabControlAutomationPeer
    {
        public DockTabControlAutomationPeer(C1DockTabControl owner)
            : base(owner)
        {
        }

        protected override string GetClassNameCore()
        {
            return nameof(C1DockTabControl);
        }
    }
}
