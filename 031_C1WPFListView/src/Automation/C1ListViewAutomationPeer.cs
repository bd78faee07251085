/*
 * Exposes a C1ListView to UI Automation as a list that provides the Selection pattern itself and
 * lends out the Scroll pattern of its inner scroll viewer's peer. Child peers and selection peers
 * are built fresh on each call as ListViewItemAutomationPeer objects that wrap data items, not
 * visual elements. Items outside the visible range are not reported as children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using C1.WPF.Core;

namespace C1.WPF.ListView.Automation
{
    public class C1ListViewAutomationPeer : FrameworkElementAutomationPeer, ISelectionProvider, IDisposable
    {
        public C1ListViewAutomationPeer(C1ListView owner) : base(owner)
        {
        }

        public void Dispose()
        {
        }

        public C1ListView ListView => Owner as C1ListView;

        protected override string GetClassNameCore()
        {
            return nameof(C1ListView);
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.List;
        }

        protected override string GetNameCore()
        {
            return "C1ListView";
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            var children = base.GetChildrenCore() ?? new List<AutomationPeer>();
            var result = new List<AutomationPeer>();
            // Only items inside the list's visible range get peers. The range includes both ends
            // and is clipped to the item count, so a range of 3..7 over five items gives peers for
            // indexes 3 and 4.
            var visibleRange = ListView.VisibleRange;
            var start = visibleRange.start;
            var end = visibleRange.end;

            for (var i = start; i <= end && i < ListView.Items.Count; ++i)
            {
                result.Add(new ListViewItemAutomationPeer(this, ListView.Items[i]));
            }

            // Of the base children, only the check box and scroll bar peers are kept, and they are
            // placed after the item peers. Any other visual children are left out.
            result.AddRange(children.OfType<CheckBoxAutomationPeer>());
            result.AddRange(children.OfType<ScrollBarAutomationPeer>());

            return result;
        }

        protected override AutomationOrientation GetOrientationCore()
        {
            return ListView.Orientation == System.Windows.Controls.Orientation.Vertical ? AutomationOrientation.Vertical : AutomationOrientation.Horizontal;
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            switch (patternInterface)
            {
                case PatternInterface.Selection:
                    return this;
                case PatternInterface.Scroll:
                    var sv = ListView.ScrollViewer;
                    if (sv != null)
                    {
                        var peer = AutomationPeerEx.FromElement(sv);
                        if (peer is IScrollProvider provider)
                        {
                            // Redirecting the scroll viewer peer's events makes scroll
                            // notifications appear to come from the list instead of its inner
                            // scroll viewer.
                            peer.EventsSource = this;
                            return provider;
                        }
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// True when the selection mode has either the Multiple flag or the Extended flag.
        /// </summary>
        public bool CanSelectMultiple => ListView.SelectionMode.Has(C1SelectionMode.Multiple) || ListView.SelectionMode.Has(C1SelectionMode.Extended);

        public bool IsSelectionRequired => false;

        /// <summary>
        /// Each selected item gets a new peer, so the providers returned here are different
        /// instances from the peers made by GetChildrenCore.
        /// </summary>
        public IRawElementProviderSimple[] GetSelection()
        {
            return ListView.Selection.Select(item =>
            {
                var peer = new ListViewItemAutomationPeer(this, item);

                return ProviderFromPeer(peer);
            }).ToArray();
        }
    }
}
