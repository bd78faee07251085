// Stand-in for the suite's Word document (C1.Word.C1WordDocument), written from the calls of the
// report engine's rich-text helper (C1RichText): it keeps the RTF it is given; it measures and
// renders nothing (a measured document is empty).
using System;
using System.Drawing;

namespace C1.Word
{
    public class C1WordDocument : IDisposable
    {
        public string Rtf { get; private set; }

        public void ParseRtfText(string rtf)
        {
            Rtf = rtf;
        }

        /// <summary>
        /// Renders the document from <paramref name="ypos"/> into <paramref name="rect"/>; gives the
        /// position where rendering stopped.
        /// </summary>
        public float Render(object render, RectangleF rect, float ypos)
        {
            return ypos;
        }

        public SizeF MeasureDocument(float width)
        {
            return new SizeF(width, 0);
        }

        public void Dispose()
        {
        }
    }
}
