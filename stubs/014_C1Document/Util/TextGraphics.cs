// Stand-in for the member of the suite's document drawing surface (C1.Document.Util.C1Graphics)
// that the platform text layouts call to draw glyph runs (C1.WPF.Document's C1DXTextLayout).
// A renderer: the base surface draws nothing; the platform graphics override these.
using System;
using System.Drawing;
using C1.Interop;
using Point = C1.Interop.Point;

namespace C1.Document.Util
{
    public partial class C1Graphics
    {
        /// <summary>
        /// Draws a run of laid-out glyphs with its baseline origin at (x, y), in device pixels:
        /// <paramref name="glyphCount"/> glyph indices with their advances and offsets, and the
        /// cluster map of <paramref name="text"/>. Nothing is drawn here.
        /// </summary>
        public virtual void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount,
            IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr clusterMap,
            Color foreColor, IC1TextRangeBase range, C1TextLayout textLayout, string text)
        {
        }
    }
}
