// Stand-in for C1.WPF.Document's drawing of a page at a WPF point (the PDF filter draws each page
// at the origin): the page is drawn at the same point in the document engine's geometry.
namespace C1.WPF.Document
{
    internal static class PageDrawing
    {
        internal static void Draw(this C1Page page, object graphics, System.Windows.Point offset, object clip, object highlighter, DrawAttrs drawAttrs)
        {
            page.Draw(graphics, new C1.Interop.Point(offset.X, offset.Y), clip, highlighter, drawAttrs);
        }
    }
}
