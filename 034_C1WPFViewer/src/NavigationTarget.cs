/*
 * Records one back/forward navigation stop: a page index with an optional offset or rectangle, a
 * link target, or a report location and context. HasOffset and HasRect mark which optional values
 * are meaningful, since a zero offset looks the same as an unset one.
 */
using C1.Document;
using C1.Util.DX;

namespace C1.WPF.Viewer
{
    // wrapped properties for back-forward navigation
    internal class NavigationTarget
    {
        internal SSRSReportLocationBase Location;
        internal C1DocumentSourceContext Context;
        internal C1LinkTargetBase LinkTarget;

        internal int PageIndex;

        internal float OffsetX;
        internal float OffsetY;

        internal RectF Rect;
        internal bool HasOffset;
        internal bool HasRect;

        internal NavigationTarget() { }

        internal NavigationTarget(int pageIndex)
        {
            PageIndex = pageIndex;
        }

        internal NavigationTarget(int pageIndex, float offsetX, float offsetY)
        {
            PageIndex = pageIndex;
            OffsetX = offsetX;
            OffsetY = offsetY;
            HasOffset = true;
        }

        internal NavigationTarget(int pageIndex, RectF rect)
        {
            PageIndex = pageIndex;
            Rect = rect;
            // An empty rectangle still supplies the offset from its top-left corner but leaves
            // HasRect false.
            HasRect = rect.HasSpace;
            OffsetX = rect.Left;
            OffsetY = rect.Top;
            HasOffset = true;
        }

        internal NavigationTarget(C1LinkTargetBase linkTarget)
        {
            LinkTarget = linkTarget;
        }

        internal bool HasLocationOrContext
        {
            get
            {
                return Context != null || Location != null;
            }
        }

        internal NavigationTarget MakeLocalTarget()
        {
            // MemberwiseClone makes a shallow copy, so only Location and Context are cleared and
            // the link target reference stays shared.
            NavigationTarget nt = (NavigationTarget)this.MemberwiseClone();
            nt.Location = null;
            nt.Context = null;

            return nt;
        }
    }
}
