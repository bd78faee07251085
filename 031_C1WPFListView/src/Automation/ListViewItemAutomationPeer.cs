/*
 * Represents one data item of a C1ListView to UI Automation without holding a visual element of
 * its own. Every answer that depends on the view is looked up through the owning list by the
 * item's Index. The realized item view supplies the children and the label, the list's item
 * position and viewport give the bounds, and the list's focus index gives the focus. The item is
 * offered as a Toggle whose state is its selection, and as a read-only Value holding its content
 * text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using C1.WPF.Core;

namespace C1.WPF.ListView.Automation
{
    public class ListViewItemAutomationPeer : AutomationPeer, IToggleProvider, IValueProvider
    {
        public C1ListViewAutomationPeer ListViewPeer { get; }
        public ListViewItem Item { get; }

        public C1ListView ListView => ListViewPeer.ListView;

        /// <summary>
        /// The toggle state mirrors selection: On when the item is selected, Off otherwise.
        /// </summary>
        public ToggleState ToggleState => Item.IsSelected ? ToggleState.On : ToggleState.Off;

        public bool IsReadOnly => true;
        /// <summary>
        /// Content is turned into text with ToString. Null content gives an empty string, which
        /// then also becomes the peer's name.
        /// </summary>
        public string Value => Item.Content?.ToString() ?? string.Empty;

        public ListViewItemAutomationPeer(C1ListViewAutomationPeer parent, ListViewItem item)
        {
            ListViewPeer = parent;
            Item = item;
        }

        protected override string GetAcceleratorKeyCore()
        {
            return null;
        }

        protected override string GetAccessKeyCore()
        {
            return null;
        }

        protected override string GetAutomationIdCore()
        {
            return null;
        }

        protected override string GetHelpTextCore()
        {
            return null;
        }

        protected override string GetItemStatusCore()
        {
            return null;
        }

        protected override string GetItemTypeCore()
        {
            return null;
        }

        protected override AutomationPeer GetLabeledByCore()
        {
            var view = ListView.GetItemView(Item.Index);
            // The label is the first TextBlock peer among the realized view's children. With no
            // realized view there is no label.
            return view == null ? null : AutomationPeerEx.FromElement(view).GetChildren().OfType<TextBlockAutomationPeer>().FirstOrDefault();
        }

        protected override Point GetClickablePointCore()
        {
            return new Point();
        }

        protected override bool HasKeyboardFocusCore()
        {
            return ListView.FocusIndex == Item.Index;
        }

        protected override bool IsContentElementCore()
        {
            return true;
        }

        protected override bool IsControlElementCore()
        {
            return true;
        }

        protected override bool IsEnabledCore()
        {
            return true;
        }

        protected override bool IsKeyboardFocusableCore()
        {
            return true;
        }

        protected override Rect GetBoundingRectangleCore()
        {
            var listViewBounds = ListViewPeer.GetBoundingRectangle();
            var bounds = ListView.GetItemPosition(Item.Index);
            // Item positions are in content coordinates, so the viewport offset is subtracted
            // before adding the list's bounds. For example, list left 100, item left 250 and
            // viewport X 200 give a left edge of 150.
            return new Rect(listViewBounds.Left + bounds.Left - ListView.Viewport.X,
                listViewBounds.Top + bounds.Top - ListView.Viewport.Y, bounds.Width, bounds.Height);
        }

        protected override bool IsPasswordCore()
        {
            return false;
        }

        protected override bool IsRequiredForFormCore()
        {
            return false;
        }

        protected override void SetFocusCore()
        {
            ListView.FocusIndex = Item.Index;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.ListItem;
        }

        protected override List<AutomationPeer> GetChildrenCore()
        {
            var view = ListView.GetItemView(Item.Index);
            // Children come from the realized view's peer. An item without a realized view reports
            // none.
            return view == null ? null : AutomationPeerEx.FromElement(view).GetChildren();
        }

        protected override string GetClassNameCore()
        {
            return nameof(ListViewItem);
        }

        protected override string GetNameCore()
        {
            return Value;
        }

        protected override AutomationOrientation GetOrientationCore()
        {
            return AutomationOrientation.Horizontal;
        }

        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.Toggle || patternInterface == PatternInterface.Value)
            {
                return this;
            }

            return null;
        }

        protected override bool IsOffscreenCore()
        {
            // An item counts as offscreen exactly when the list has no realized view for its
            // index.
            return ListView.GetItemView(Item.Index) == null;
        }

        public void Toggle()
        {
            Item.IsSelected = !Item.IsSelected;
        }

        public void SetValue(string value)
        {
            // Writing is refused with ElementNotEnabledException, matching IsReadOnly.
            throw new ElementNotEnabledException();
        }
    }
}
