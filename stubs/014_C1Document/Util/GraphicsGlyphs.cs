// Stand-in for the text output of the suite's document drawing surface (C1.Document.Util.C1Graphics):
// a run of text with its font, advances and direction (DrawText), and the glyph runs of a GcImaging
// font (DrawGlyphs, DrawVertGlyphs) that a platform graphics draws natively. A renderer: the base
// surface shapes no text and draws nothing; the platform graphics override these.
using System;
using System.Drawing;

namespace C1.Document.Util
{
    public partial class C1Graphics
    {
        /// <summary>
        /// Draws <paramref name="text"/> with its baseline origin at <paramref name="pt"/>, in the
        /// font named, each character advanced by <paramref name="advances"/>; an odd
        /// <paramref name="bidiLevel"/> runs right to left.
        /// </summary>
        protected virtual void DrawText(C1.Interop.Point pt, string text, string fontName, float fontSize,
            C1FontWeight fontWeight, C1FontStretch fontStretch, bool fontItalic, C1TextDecoration decoration,
            Color color, float[] advances, byte[] panose, bool isSideways, int bidiLevel, float offset)
        {
        }

        /// <summary>
        /// Draws <paramref name="length"/> glyphs of <paramref name="font"/> at an em size of 1,
        /// placed by <paramref name="matrix"/> (y up).
        /// </summary>
        [CLSCompliant(false)]
        protected virtual void DrawGlyphs(GrapeCity.Documents.Text.Font font, ushort[] glyphs, float[] glyphAdvances,
            string[] glyphUtf16, int length, Color color, System.Numerics.Matrix3x2 matrix)
        {
        }

        /// <summary>
        /// Draws glyphs of vertical text; <paramref name="glyphVx"/>, <paramref name="glyphVy"/> are
        /// their vertical origins.
        /// </summary>
        [CLSCompliant(false)]
        protected virtual void DrawVertGlyphs(GrapeCity.Documents.Text.Font font, ushort[] glyphs, float[] glyphAdvances,
            float[] glyphVx, float[] glyphVy, string[] glyphUtf16, int length, Color color, System.Numerics.Matrix3x2 matrix)
        {
        }
    }
}
