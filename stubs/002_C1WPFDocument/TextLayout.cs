// The rest of C1.WPF.Document's DirectWrite text layout that the first commit lacks, written from
// the calls of 028 Util/C1DXTextLayout.cs: the layout's owner (IC1DXTextLayoutOwner), the laid-out
// run as the graphics read it (IC1TextRange), the layout's constructor and line building (plain and
// word-wrapped lines over the analysed line breakpoints), and the DirectWrite font calls in the
// document's font terms (weight, style, stretch).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using C1.Document;
using C1.Util.DX.DirectWrite;

namespace C1.WPF.Document.Util
{
    /// <summary>
    /// What a DirectWrite text layout takes from its graphics: the factory, the font used when the
    /// one asked for is not installed, and the fonts tried for missing glyphs.
    /// </summary>
    public interface IC1DXTextLayoutOwner
    {
        Factory Factory { get; }
        string DefaultFont { get; }
        string[] FallbackFonts { get; }
    }

    /// <summary>
    /// A laid-out DirectWrite run: its font face and its GDI font.
    /// </summary>
    public interface IC1TextRange : C1.Document.Util.IC1TextRangeBase
    {
        IntPtr GetFontFacePtr();
        FontFace GetFontFace();
        System.Drawing.FontStyle GdiFontStyle { get; }
    }

    /// <summary>
    /// DirectWrite font calls in the document's font terms.
    /// </summary>
    internal static class DWFontExtensions
    {
        public static C1FontWeight GetWeight(this Font font) => C1DXTextLayout.DWFontWeightToFontWeight(font.Weight);

        public static C1FontStyle GetStyle(this Font font) => C1DXTextLayout.DWFontStyleToFontStyle(font.Style);

        public static C1FontStretch GetStretch(this Font font)
        {
            switch (font.Stretch)
            {
                case FontStretch.UltraCondensed: return C1FontStretch.UltraCondensed;
                case FontStretch.ExtraCondensed: return C1FontStretch.ExtraCondensed;
                case FontStretch.Condensed: return C1FontStretch.Condensed;
                case FontStretch.SemiCondensed: return C1FontStretch.SemiCondensed;
                case FontStretch.SemiExpanded: return C1FontStretch.SemiExpanded;
                case FontStretch.Expanded: return C1FontStretch.Expanded;
                case FontStretch.ExtraExpanded: return C1FontStretch.ExtraExpanded;
                case FontStretch.UltraExpanded: return C1FontStretch.UltraExpanded;
                default: return C1FontStretch.Normal;
            }
        }

        static FontStretch ToDW(C1FontStretch stretch)
        {
            switch (stretch)
            {
                case C1FontStretch.UltraCondensed: return FontStretch.UltraCondensed;
                case C1FontStretch.ExtraCondensed: return FontStretch.ExtraCondensed;
                case C1FontStretch.Condensed: return FontStretch.Condensed;
                case C1FontStretch.SemiCondensed: return FontStretch.SemiCondensed;
                case C1FontStretch.SemiExpanded: return FontStretch.SemiExpanded;
                case C1FontStretch.Expanded: return FontStretch.Expanded;
                case C1FontStretch.ExtraExpanded: return FontStretch.ExtraExpanded;
                case C1FontStretch.UltraExpanded: return FontStretch.UltraExpanded;
                default: return FontStretch.Normal;
            }
        }

        public static Font GetFirstMatchingFont(this FontFamily family, C1FontWeight weight, C1FontStretch stretch, C1FontStyle style)
        {
            return family.GetFirstMatchingFont(C1DXTextLayout.FontWeightToDWFontWeight(weight), ToDW(stretch), C1DXTextLayout.FontStyleToDWFontStyle(style));
        }

        public static Font MapCharacters(this FontFallback fallback, IntPtr analysisSource, int textPosition, int textLength,
            FontCollection baseFontCollection, string baseFamilyName, C1FontWeight baseWeight, C1FontStyle baseStyle, C1FontStretch baseStretch,
            ref int mappedLength, ref float scale)
        {
            return fallback.MapCharacters(analysisSource, textPosition, textLength, baseFontCollection, baseFamilyName,
                C1DXTextLayout.FontWeightToDWFontWeight(baseWeight), C1DXTextLayout.FontStyleToDWFontStyle(baseStyle), ToDW(baseStretch),
                ref mappedLength, ref scale);
        }
    }

    public partial class C1DXTextLayout
    {
        /// <summary>
        /// A layout over the owner's DirectWrite factory and the system fonts. The stand-in factory
        /// offers no system font fallback, so missing glyphs are looked for in the owner's
        /// FallbackFonts.
        /// </summary>
        public C1DXTextLayout(IC1DXTextLayoutOwner owner)
        {
            Owner = owner;
            Factory factory = owner.Factory;
            _systemFontCollection = factory.GetSystemFontCollection(false);
            lock (typeof(C1DXTextLayout))
            {
                if (s_FontNamesTable == null)
                    s_FontNamesTable = new FontNamesTable(_systemFontCollection);
            }
            _textAnalyzer = new TextAnalyzer1(factory);
            _textAnalysisSource = new TextAnalysisSource1() { Owner = this };
            _textAnalysisSink = new TextAnalysisSink1() { Owner = this };
            _fontCache = new FontCache() { Owner = this };
            _ranges = new List<Range>();

            int glyphLength = c_DefTextLength * 3 / 2 + 16;
            _text = new MemBlock(c_DefTextLength, sizeof(char));
            _lineBreakpoints = new MemBlock(c_DefTextLength, Marshal.SizeOf<LineBreakpoint>());
            _clusterMap = new MemBlock(c_DefTextLength, sizeof(short));
            _textProps = new MemBlock(c_DefTextLength, sizeof(short));
            _glyphIndices = new MemBlock(glyphLength, sizeof(short));
            _glyphProps = new MemBlock(glyphLength, sizeof(short));
            _glyphAdvances = new MemBlock(glyphLength, sizeof(float));
            _glyphOffsets = new MemBlock(glyphLength, Marshal.SizeOf<GlyphOffset>());
            _lineJustificationOpportunities = new MemBlock(glyphLength, Marshal.SizeOf<JustificationOpportunity>());
        }

        /// <summary>
        /// Lines that break only where the text must break (line ends).
        /// </summary>
        private void BuildLines(ref double maxLineHeight)
        {
            BuildLines(null, ref maxLineHeight);
        }

        /// <summary>
        /// Lines no longer than <paramref name="wrapSize"/>: each breaks at the last place the text
        /// may break before the limit, or inside a word that is longer than a line. Trailing
        /// whitespace may hang past the limit.
        /// </summary>
        private void BuildLinesWordWrap(double wrapSize, ref double maxLineHeight)
        {
            BuildLines(wrapSize, ref maxLineHeight);
        }

        private static bool IsLineEndChar(char c)
        {
            return c == '\n' || c == '\r' || c == '\u2028' || c == '\u2029' || c == '\v' || c == '\f' || c == '\u0085';
        }

        private unsafe void BuildLines(double? wrapSize, ref double maxLineHeight)
        {
            Lines.Clear();
            _maxTextRightBound = 0;
            if (TextLength <= 0 || _ranges.Count <= 0)
                return;

            char* text = (char*)_text.Ptr;
            float* advances = (float*)_glyphAdvances.Ptr;
            LineBreakpoint* breakpoints = (LineBreakpoint*)_lineBreakpoints.Ptr;
            Cluster cur = new Cluster() { Pos = new TextPos() { TextIndex = _ranges[0].TextStart, GlyphIndex = _ranges[0].GlyphStart }, RangeIndex = 0 };
            bool paragraphStart = NewParagraph;
            while (cur.Pos.TextIndex < TextLength)
            {
                Line2 line = new Line2() { Start = cur.Pos, StartRangeIndex = cur.RangeIndex, TextIndent = paragraphStart ? TextIndent : 0 };
                double width = line.TextIndent;
                Cluster c = cur;
                Cluster lastBreak = cur;
                bool hardBreak = false;
                while (c.Pos.TextIndex < TextLength)
                {
                    Cluster next = c;
                    NextPos(ref next);
                    double clusterWidth = 0;
                    for (int i = c.Pos.GlyphIndex; i < next.Pos.GlyphIndex; i++)
                        clusterWidth += advances[i];
                    if (wrapSize.HasValue && !breakpoints[c.Pos.TextIndex].IsWhitespace && c.Pos.TextIndex > line.Start.TextIndex
                        && FC.G(width + clusterWidth, wrapSize.Value))
                    {
                        if (lastBreak.Pos.TextIndex > line.Start.TextIndex)
                            c = lastBreak;
                        break;
                    }
                    width += clusterWidth;
                    c = next;
                    BreakCondition after = breakpoints[c.Pos.TextIndex - 1].BreakConditionAfter;
                    if (after == BreakCondition.MustBreak)
                    {
                        hardBreak = true;
                        break;
                    }
                    if (after == BreakCondition.CanBreak)
                        lastBreak = c;
                }

                line.End = c.Pos;
                line.HardBreak = hardBreak;
                line.EndRangeIndex = c.RangeIndex >= _ranges.Count || _ranges[c.RangeIndex].TextStart == c.Pos.TextIndex ? c.RangeIndex - 1 : c.RangeIndex;
                int t = line.End.TextIndex;
                if (hardBreak)
                    while (t > line.Start.TextIndex && IsLineEndChar(text[t - 1]))
                        t--;
                line.BeforeHardBreak = GetTextPos(t, line.StartRangeIndex);
                while (t > line.Start.TextIndex && breakpoints[t - 1].IsWhitespace)
                    t--;
                line.BeforeTralingSpaces = GetTextPos(t, line.StartRangeIndex);

                CalcLineMetrics(line, ref _maxTextRightBound, ref maxLineHeight);
                Lines.Add(line);
                paragraphStart = hardBreak;
                cur = c;
            }
        }

        /// <summary>
        /// The text and glyph position of the cluster at <paramref name="textIndex"/>, looked for
        /// from the range <paramref name="fromRangeIndex"/> on; the text end gives the glyph count.
        /// </summary>
        private unsafe TextPos GetTextPos(int textIndex, int fromRangeIndex)
        {
            if (textIndex >= TextLength)
                return new TextPos() { TextIndex = TextLength, GlyphIndex = _glyphCount };
            short* clusterMap = (short*)_clusterMap.Ptr;
            int ri = Math.Max(0, fromRangeIndex);
            while (ri < _ranges.Count - 1 && !_ranges[ri].ContainsTextPosition(textIndex))
                ri++;
            return new TextPos() { TextIndex = textIndex, GlyphIndex = _ranges[ri].GlyphStart + clusterMap[textIndex] };
        }
    }
}
