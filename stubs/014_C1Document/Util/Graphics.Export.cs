// Stand-in for the members of the document engine's drawing surface (C1.Document.Util.C1Graphics)
// that the export graphics override: the bookmarks and hyperlinks of the page being drawn, which a
// document format (PDF) writes at their bounds. A surface that only draws writes none.
using C1.Interop;

namespace C1.Document.Util
{
    public partial class C1Graphics
    {
        public virtual void WriteBookmark(string bookmark, Rect bounds)
        {
        }

        public virtual void WriteHyperlink(C1Hyperlink hyperlink, Rect bounds)
        {
        }
    }
}
