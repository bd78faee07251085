// Stand-in for C1.WPF.ListView's ListViewItemViewAutomationPeer: the automation peer that a
// realized item view (ListViewItemView) creates for itself.
using System.Windows.Automation.Peers;

namespace C1.WPF.ListView.Automation
{
    public class ListViewItemViewAutomationPeer : FrameworkElementAutomationPeer
    {
        public ListViewItemViewAutomationPeer(ListViewItemView owner)
            : base(owner)
        {
        }
    }
}
