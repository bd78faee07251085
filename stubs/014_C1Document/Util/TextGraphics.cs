// Stand-in for the member of the suite's document drawing surface (C1.Document.Util.C1Graphics)
// that the platform text layouts call to draw text (C1.WPF.Document's C1DXTextLayout): glyph runs.
// (The solid fills, styled lines, the rotation matrix and the path interfaces it also calls stand in
// Graphics.cs.) A renderer: the base surface draws nothing; the platform graphics override this.
using System;
using System.Drawing;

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
