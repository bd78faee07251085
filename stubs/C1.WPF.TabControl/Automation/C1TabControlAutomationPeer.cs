// Stand-in for C1.WPF.TabControl's automation peer, the base of the docking tab control's peer: a
// tab-control peer of a C1TabControl.
using System.Windows.Automation.Peers;

namespace C1.WPF.TabControl.Automation
{
    public class C1TabControlAutomationPeer : TabControlAutomationPeer
    {
        public C1TabControlAutomationPeer(C1TabControl owner)
            : base(owner)
        {
        }

        protected override string GetClassNameCore()
        {
            return nameof(C1TabControl);
        }
    }
}
