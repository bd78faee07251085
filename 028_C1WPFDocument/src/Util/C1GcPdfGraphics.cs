using C1.Document;
using C1.Document.Util;
using C1.Interop;
using GrapeCity.Documents.Drawing;
using System.Drawing;

namespace C1.WPF.Document.Util
{
    /// <summary>
    /// Represents the C1GcPdfGraphics. Inherits from C1.Document.Util.C1GcPdfGraphics.
    /// </summary>
    public class C1GcPdfGraphics : C1.Document.Util.C1GcPdfGraphics
    {
        /// <summary>
        /// Creates an instance of the <see cref="C1GcPdfGraphics"/> class.
        /// </summary>
        /// <param name="g">The <see cref="GcGraphics"/>.</param>
        [System.CLSCompliant(false)]
        public C1GcPdfGraphics(GcGraphics g)
            : base(g)
        {
        }

        /// <summary>
        /// Draws the rtf to system graphics.
        /// </summary>
        /// <param name="measurementGraphics">The measurement graphics.</param>
        /// <param name="rtf">The rtf.</param>
        /// <param name="firstCharIndex">Index of the first char.</param>
        /// <param name="length">The length.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="detectUrls">if set to <c>true</c> [detect URLS].</param>
        /// <param name="backColor">Color of the back.</param>
        public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, Color backColor)
        {
            // The measurement graphics must be a System.Drawing.Graphics; any other object makes
            // this cast throw InvalidCastException.
            C1ExportGraphics.DrawRtf(this, (Graphics)measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, backColor);
        }
    }
}
