// Stand-in for C1.WPF.Core's AutomationPeerEx: the automation peer of an element, created when
// it has none yet (the list view's and the grid's peers read their children through it).
using System.Windows;
using System.Windows.Automation.Peers;

namespace C1.WPF.Core
{
    internal static class AutomationPeerEx
    {
        public static AutomationPeer FromElement(UIElement element)
        {
            return element == null ? null : UIElementAutomationPeer.CreatePeerForElement(element);
        }
    }
}
