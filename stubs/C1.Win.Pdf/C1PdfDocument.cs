// Stand-in for the older PDF library's document (C1.Win.Pdf.C1PdfDocument), written from the calls
// of the document engine's PDF graphics: images and clip paths drawn on the current page. A
// renderer: nothing is drawn or written.
using System.Drawing;

namespace C1.Win.Pdf
{
    public class C1PdfDocument
    {
        /// <summary>
        /// Draws <paramref name="image"/> stretched over <paramref name="rect"/> (in points).
        /// </summary>
        public void DrawImage(Image image, RectangleF rect)
        {
        }

        /// <summary>
        /// Clips later drawing to the path given by GDI+ points and point types.
        /// </summary>
        public void ClipPath(PointF[] points, byte[] types)
        {
        }
    }
}
