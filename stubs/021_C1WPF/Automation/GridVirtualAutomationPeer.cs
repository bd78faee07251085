// Stand-in for C1.WPF.Grid's GridVirtualAutomationPeer, which no file of the grid parts holds:
// the base of the grid's automation peers that stand for rows and cells with no element of their
// own (the cells may not be realized). It answers the automation queries with neutral values,
// which GridCellAutomationPeer and GridRowAutomationPeer override where they know better.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;

namespace C1.WPF.Grid.Automation
{
    public abstract class GridVirtualAutomationPeer : AutomationPeer
    {
        public override object GetPattern(PatternInterface patternInterface) => null;

        protected override string GetAcceleratorKeyCore() => string.Empty;

        protected override string GetAccessKeyCore() => string.Empty;

        protected override AutomationControlType GetAutomationControlTypeCore() => AutomationControlType.Custom;

        protected override string GetAutomationIdCore() => string.Empty;

        protected override Rect GetBoundingRectangleCore() => Rect.Empty;

        protected override List<AutomationPeer> GetChildrenCore() => null;

        protected override string GetClassNameCore() => string.Empty;

        protected override Point GetClickablePointCore() => new Point(double.NaN, double.NaN);

        protected override string GetHelpTextCore() => string.Empty;

        protected override string GetItemStatusCore() => string.Empty;

        protected override string GetItemTypeCore() => string.Empty;

        protected override AutomationPeer GetLabeledByCore() => null;

        protected override string GetNameCore() => string.Empty;

        protected override AutomationOrientation GetOrientationCore() => AutomationOrientation.None;

        protected override bool HasKeyboardFocusCore() => false;

        protected override bool IsContentElementCore() => true;

        protected override bool IsControlElementCore() => true;

        protected override bool IsEnabledCore() => true;

        protected override bool IsKeyboardFocusableCore() => false;

        protected override bool IsOffscreenCore() => false;

        protected override bool IsPasswordCore() => false;

        protected override bool IsRequiredForFormCore() => false;

        protected override void SetFocusCore()
        {
        }
    }
}
