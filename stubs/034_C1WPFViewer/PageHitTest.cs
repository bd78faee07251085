// Stand-in for the page hit test of the suite's viewer and document engine (HitTestInfo,
// PageArea, C1Page.HitTest): what lies under a point of a page. The innermost fragment containing
// the point gives the hyperlink and, for text, the position (estimated from the point's place
// across the fragment, as glyphs are not measured).
using System;
using C1.Document;
using C1.Document.Util;
using C1.Interop;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// The part of a page a point falls on.
    /// </summary>
    internal enum PageArea
    {
        White,
        Page,
        Content,
    }

    /// <summary>
    /// What lies under a point of a page: the area, the text position and the hyperlink.
    /// </summary>
    internal class HitTestInfo
    {
        public PageArea PageArea { get; set; }
        public C1TextPosition TextPosition { get; set; }
        public bool IsInsideText { get; set; }
        public C1Hyperlink Hyperlink { get; set; }
    }

    internal static class PageHitTest
    {
        /// <summary>
        /// What lies under <paramref name="point"/> (in the document's units) on the page.
        /// </summary>
        internal static HitTestInfo HitTest(this C1Page page, C1Graphics graphics, Point point)
        {
            var hti = new HitTestInfo { PageArea = point.X >= 0 && point.X <= page.FullWidth && point.Y >= 0 && point.Y <= page.FullHeight ? PageArea.Page : PageArea.White };
            RenderFragment hit = null;
            for (var list = page.Fragments; list != null;)
            {
                var f = list.Find(c => c.GetPageBounds().Contains(point));
                if (f == null)
                    break;
                hit = f;
                list = f.ChildFragments;
                if (f.RenderObject?.Hyperlink != null)
                    hti.Hyperlink = f.RenderObject.Hyperlink;
            }
            if (hit != null)
            {
                hti.PageArea = PageArea.Content;
                string text = (hit.RenderObject as RenderTextBase)?.Text ?? string.Empty;
                if (hit is RenderTextFragment && text.Length > 0)
                {
                    if (hit.Page == null)
                        hit.Page = page;
                    var b = hit.GetPageBounds();
                    int offset = b.Width > 0 ? (int)Math.Round((point.X - b.X) / b.Width * text.Length) : 0;
                    hti.TextPosition = new C1TextPosition(hit, Math.Max(0, Math.Min(text.Length, offset)));
                    hti.IsInsideText = true;
                }
            }
            return hti;
        }
    }
}
