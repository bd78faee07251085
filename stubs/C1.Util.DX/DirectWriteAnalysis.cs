// Stand-in for the text analysis of the suite's DirectX interop layer (C1.Util.DX.DirectWrite
// TextAnalyzer1 and the analysis source/sink callbacks with their shadows and value types). A plain
// stand-in, no shaping engine: line breaks fall after spaces, hyphens and wide characters and must
// fall after line ends; right-to-left letters get bidi level 1; control characters form runs with no
// visual; each UTF-16 unit is one glyph of the model font (see FontFace), placed by its advance;
// justification widens whitespace.
using System;
using System.Runtime.InteropServices;

namespace C1.Util.DX.DirectWrite
{
    public enum ReadingDirection
    {
        LeftToRight = 0,
        RightToLeft = 1,
    }

    public enum VerticalGlyphOrientation
    {
        Default = 0,
        Stacked = 1,
    }

    public enum GlyphOrientationAngle
    {
        Angle0Degrees = 0,
        Angle90Degrees = 1,
        Angle180Degrees = 2,
        Angle270Degrees = 3,
    }

    public enum BreakCondition
    {
        Neutral = 0,
        CanBreak = 1,
        MayNotBreak = 2,
        MustBreak = 3,
    }

    [Flags]
    public enum ScriptShapes
    {
        Default = 0,
        NoVisual = 1,
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ScriptAnalysis
    {
        public short Script;
        public ScriptShapes Shapes;
    }

    /// <summary>
    /// The break conditions around one character, packed in a byte.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LineBreakpoint
    {
        byte _bits;

        public BreakCondition BreakConditionBefore
        {
            get => (BreakCondition)(_bits & 3);
            set => _bits = (byte)(_bits & ~3 | (int)value & 3);
        }

        public BreakCondition BreakConditionAfter
        {
            get => (BreakCondition)(_bits >> 2 & 3);
            set => _bits = (byte)(_bits & ~12 | ((int)value & 3) << 2);
        }

        public bool IsWhitespace
        {
            get => (_bits & 16) != 0;
            set => _bits = (byte)(value ? _bits | 16 : _bits & ~16);
        }

        public bool IsSoftHyphen
        {
            get => (_bits & 32) != 0;
            set => _bits = (byte)(value ? _bits | 32 : _bits & ~32);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct GlyphOffset
    {
        public float AdvanceOffset;
        public float AscenderOffset;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct JustificationOpportunity
    {
        public float ExpansionMinimum;
        public float ExpansionMaximum;
        public float CompressionMaximum;
        public byte ExpansionPriority;
        public byte CompressionPriority;
        public bool AllowResidualExpansion;
        public bool AllowResidualCompression;
        public bool ApplyToLeadingEdge;
        public bool ApplyToTrailingEdge;
    }

    /// <summary>
    /// What the analyses read: the text, its locale and the reading direction.
    /// </summary>
    public interface TextAnalysisQuickSource1
    {
        int GetTextAtPosition(int textPosition, out IntPtr textString, out int textLength);
        int GetTextBeforePosition(int textPosition, out IntPtr textString, out int textLength);
        ReadingDirection GetParagraphReadingDirection();
        int GetLocaleName(int textPosition, out int textLength, out IntPtr localeName);
        int GetNumberSubstitution(int textPosition, out int textLength, out IntPtr numberSubstitution);
        int GetVerticalGlyphOrientation(int textPosition, out int textLength, out VerticalGlyphOrientation glyphOrientation, out byte bidiLevel);
    }

    /// <summary>
    /// Where the analyses write their results.
    /// </summary>
    public interface TextAnalysisQuickSink1
    {
        int SetScriptAnalysis(int textPosition, int textLength, IntPtr scriptAnalysis);
        int SetLineBreakpoints(int textPosition, int textLength, IntPtr lineBreakpoints);
        int SetBidiLevel(int textPosition, int textLength, byte explicitLevel, byte resolvedLevel);
        int SetGlyphOrientation(int textPosition, int textLength, GlyphOrientationAngle glyphOrientationAngle, byte adjustedBidiLevel, Bool isSideways, Bool isRightToLeft);
    }

    public static class TextAnalysisQuickSource1Shadow
    {
        public static IntPtr ToIntPtr(TextAnalysisQuickSource1 callback) => CallbackBase.ToShadow(callback);
    }

    public static class TextAnalysisQuickSink1Shadow
    {
        public static IntPtr ToIntPtr(TextAnalysisQuickSink1 callback) => CallbackBase.ToShadow(callback);
    }

    public class TextAnalyzer : ComObject
    {
        public TextAnalyzer(Factory factory)
        {
        }

        public override void Dispose() => Release();
    }

    public class TextAnalyzer1 : TextAnalyzer
    {
        public TextAnalyzer1(Factory factory)
            : base(factory)
        {
        }

        static TextAnalysisQuickSource1 Source(IntPtr source) => CallbackBase.FromShadow<TextAnalysisQuickSource1>(source);

        static TextAnalysisQuickSink1 Sink(IntPtr sink) => CallbackBase.FromShadow<TextAnalysisQuickSink1>(sink);

        /// <summary>
        /// The characters of [textPosition, textPosition + textLength) as the source gives them.
        /// </summary>
        static string GetText(TextAnalysisQuickSource1 source, int textPosition, int textLength)
        {
            var chars = new char[textLength];
            int done = 0;
            while (done < textLength)
            {
                source.GetTextAtPosition(textPosition + done, out IntPtr ptr, out int length);
                if (ptr == IntPtr.Zero || length <= 0)
                    break;
                length = Math.Min(length, textLength - done);
                Marshal.Copy(ptr, chars, done, length);
                done += length;
            }
            return new string(chars, 0, done);
        }

        static bool IsLineEnd(string text, int i)
        {
            char c = text[i];
            if (c == '\r')
                return i + 1 >= text.Length || text[i + 1] != '\n';
            return c == '\n' || c == '\u2028' || c == '\u2029' || c == '\v' || c == '\f';
        }

        static bool IsRightToLeft(char c)
        {
            return c >= 0x0590 && c <= 0x08FF || c >= 0xFB1D && c <= 0xFDFF || c >= 0xFE70 && c <= 0xFEFF;
        }

        public unsafe void AnalyzeLineBreakpoints(IntPtr analysisSource, int textPosition, int textLength, IntPtr analysisSink)
        {
            string text = GetText(Source(analysisSource), textPosition, textLength);
            var breakpoints = new LineBreakpoint[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                BreakCondition after;
                if (IsLineEnd(text, i))
                    after = BreakCondition.MustBreak;
                else if (c == '\r')
                    after = BreakCondition.MayNotBreak;
                else if (c == ' ' || c == '\t' || c == '-' || c == '\u200B' || FontFace.IsWide(c)
                    || i + 1 < text.Length && FontFace.IsWide(text[i + 1]))
                    after = BreakCondition.CanBreak;
                else
                    after = BreakCondition.MayNotBreak;
                breakpoints[i].BreakConditionAfter = after;
                breakpoints[i].BreakConditionBefore = i == 0 ? BreakCondition.Neutral : breakpoints[i - 1].BreakConditionAfter;
                breakpoints[i].IsWhitespace = char.IsWhiteSpace(c);
                breakpoints[i].IsSoftHyphen = c == '\u00AD';
            }
            fixed (LineBreakpoint* p = breakpoints)
                Sink(analysisSink).SetLineBreakpoints(textPosition, text.Length, (IntPtr)p);
        }

        public void AnalyzeBidi(IntPtr analysisSource, int textPosition, int textLength, IntPtr analysisSink)
        {
            var source = Source(analysisSource);
            var sink = Sink(analysisSink);
            string text = GetText(source, textPosition, textLength);
            byte paragraphLevel = (byte)(source.GetParagraphReadingDirection() == ReadingDirection.RightToLeft ? 1 : 0);
            int start = 0;
            while (start < text.Length)
            {
                // In a right-to-left paragraph, left-to-right letters keep the paragraph level 1
                // here, where the Unicode bidi algorithm raises them to 2; explicit embeddings and
                // the number and neutral rules are not applied either.
                byte level = IsRightToLeft(text[start]) ? (byte)1 : paragraphLevel;
                int end = start + 1;
                while (end < text.Length && (IsRightToLeft(text[end]) ? (byte)1 : paragraphLevel) == level)
                    end++;
                sink.SetBidiLevel(textPosition + start, end - start, paragraphLevel, level);
                start = end;
            }
        }

        public unsafe void AnalyzeScript(IntPtr analysisSource, int textPosition, int textLength, IntPtr analysisSink)
        {
            var sink = Sink(analysisSink);
            string text = GetText(Source(analysisSource), textPosition, textLength);
            int start = 0;
            while (start < text.Length)
            {
                bool noVisual = char.IsControl(text[start]);
                int end = start + 1;
                while (end < text.Length && char.IsControl(text[end]) == noVisual)
                    end++;
                // Every run gets script 0 and only the control flag sets runs apart; DirectWrite
                // gives each script its own value and splits runs where the script changes.
                var analysis = new ScriptAnalysis { Script = 0, Shapes = noVisual ? ScriptShapes.NoVisual : ScriptShapes.Default };
                sink.SetScriptAnalysis(textPosition + start, end - start, (IntPtr)(&analysis));
                start = end;
            }
        }

        /// <summary>
        /// Digits stay as they are: there is nothing to substitute.
        /// </summary>
        public void AnalyzeNumberSubstitution(IntPtr analysisSource, int textPosition, int textLength, IntPtr analysisSink)
        {
        }

        /// <summary>
        /// In vertical text, wide characters stand upright and the others lie sideways.
        /// </summary>
        public void AnalyzeVerticalGlyphOrientation(IntPtr analysisSource, int textPosition, int textLength, IntPtr analysisSink)
        {
            var source = Source(analysisSource);
            var sink = Sink(analysisSink);
            string text = GetText(source, textPosition, textLength);
            int start = 0;
            while (start < text.Length)
            {
                // The orientation the source returns is discarded, so Stacked gives the same
                // angles as Default.
                source.GetVerticalGlyphOrientation(textPosition + start, out int runLength, out _, out byte bidiLevel);
                runLength = Math.Max(1, Math.Min(runLength, text.Length - start));
                int runEnd = start + runLength;
                while (start < runEnd)
                {
                    bool upright = FontFace.IsWide(text[start]);
                    int end = start + 1;
                    while (end < runEnd && FontFace.IsWide(text[end]) == upright)
                        end++;
                    sink.SetGlyphOrientation(textPosition + start, end - start,
                        upright ? GlyphOrientationAngle.Angle0Degrees : GlyphOrientationAngle.Angle90Degrees,
                        bidiLevel, !upright, (bidiLevel & 1) != 0);
                    start = end;
                }
            }
        }

        /// <summary>
        /// One glyph for each UTF-16 unit, with the glyph index of the model font.
        /// </summary>
        public unsafe HResult GetGlyphs(IntPtr textString, int textLength, IntPtr fontFace, Bool isSideways, Bool isRightToLeft,
            ScriptAnalysis scriptAnalysis, IntPtr localeName, IntPtr numberSubstitution, IntPtr features, IntPtr featureRangeLengths,
            int maxGlyphCount, IntPtr clusterMap, IntPtr textProps, IntPtr glyphIndices, IntPtr glyphProps, out int actualGlyphCount)
        {
            actualGlyphCount = textLength;
            if (textLength > maxGlyphCount)
                return HResult.InsufficientBuffer;
            char* text = (char*)textString;
            short* map = (short*)clusterMap;
            short* indices = (short*)glyphIndices;
            short* tprops = (short*)textProps;
            short* gprops = (short*)glyphProps;
            for (int i = 0; i < textLength; i++)
            {
                map[i] = (short)i;
                indices[i] = FontFace.GlyphOf(text[i]);
                // Text and glyph properties are all zero here, while DirectWrite sets flags in
                // them, such as whether a glyph starts a cluster.
                tprops[i] = 0;
                gprops[i] = 0;
            }
            return HResult.Ok;
        }

        public unsafe void GetGlyphPlacements(IntPtr textString, IntPtr clusterMap, IntPtr textProps, int textLength,
            IntPtr glyphIndices, IntPtr glyphProps, int glyphCount, IntPtr fontFace, float fontEmSize, Bool isSideways, Bool isRightToLeft,
            ScriptAnalysis scriptAnalysis, IntPtr localeName, IntPtr features, IntPtr featureRangeLengths, int featureRanges,
            IntPtr glyphAdvances, IntPtr glyphOffsets)
        {
            // Features, locale, script and direction are ignored, so no kerning or mark
            // positioning is applied and every offset comes out zero.
            PlaceGlyphs(glyphIndices, glyphCount, fontFace, fontEmSize, isSideways, false, glyphAdvances, glyphOffsets);
        }

        /// <summary>
        /// As GetGlyphPlacements, with each advance rounded to whole pixels.
        /// </summary>
        public unsafe void GetGdiCompatibleGlyphPlacements(IntPtr textString, IntPtr clusterMap, IntPtr textProps, int textLength,
            IntPtr glyphIndices, IntPtr glyphProps, int glyphCount, IntPtr fontFace, float fontEmSize, float pixelsPerDip,
            Matrix3x2? transform, Bool useGdiNatural, Bool isSideways, Bool isRightToLeft, ScriptAnalysis scriptAnalysis,
            IntPtr localeName, IntPtr features, IntPtr featureRangeLengths, int featureRanges, IntPtr glyphAdvances, IntPtr glyphOffsets)
        {
            PlaceGlyphs(glyphIndices, glyphCount, fontFace, fontEmSize * pixelsPerDip, isSideways, true, glyphAdvances, glyphOffsets);
        }

        static unsafe void PlaceGlyphs(IntPtr glyphIndices, int glyphCount, IntPtr fontFace, float fontEmSize, bool isSideways, bool round,
            IntPtr glyphAdvances, IntPtr glyphOffsets)
        {
            var face = ComObject.FromPointer<FontFace>(fontFace);
            short unitsPerEm = face.Metrics.DesignUnitsPerEm;
            short* indices = (short*)glyphIndices;
            float* advances = (float*)glyphAdvances;
            GlyphOffset* offsets = (GlyphOffset*)glyphOffsets;
            for (int i = 0; i < glyphCount; i++)
            {
                // Sideways glyphs advance along the line by the glyph's height.
                int design = isSideways ? unitsPerEm : face.GetDesignAdvance(indices[i]);
                float advance = fontEmSize * design / unitsPerEm;
                advances[i] = round ? (float)Math.Round(advance) : advance;
                offsets[i] = default;
            }
        }

        /// <summary>
        /// Whitespace may widen without limit; other glyphs keep their advance.
        /// </summary>
        public unsafe void GetJustificationOpportunities(IntPtr fontFace, float fontEmSize, ScriptAnalysis scriptAnalysis,
            int textLength, int glyphCount, IntPtr textString, IntPtr clusterMap, IntPtr glyphProps, IntPtr justificationOpportunities)
        {
            char* text = (char*)textString;
            short* map = (short*)clusterMap;
            JustificationOpportunity* opportunities = (JustificationOpportunity*)justificationOpportunities;
            for (int i = 0; i < glyphCount; i++)
                opportunities[i] = default;
            for (int i = 0; i < textLength; i++)
            {
                int glyph = map[i];
                if (glyph >= 0 && glyph < glyphCount && char.IsWhiteSpace(text[i]))
                {
                    opportunities[glyph].ExpansionMaximum = float.MaxValue;
                    opportunities[glyph].ExpansionPriority = 1;
                    opportunities[glyph].AllowResidualExpansion = true;
                    opportunities[glyph].ApplyToTrailingEdge = true;
                }
            }
        }

        /// <summary>
        /// Spreads the room left to <paramref name="lineWidth"/> evenly over the glyphs that may
        /// widen; a line without such glyphs, or already as wide, stays as it is.
        /// </summary>
        public unsafe void JustifyGlyphAdvances(float lineWidth, int glyphCount, IntPtr justificationOpportunities,
            IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr justifiedGlyphAdvances, IntPtr justifiedGlyphOffsets)
        {
            var opportunities = (JustificationOpportunity*)justificationOpportunities;
            float* advances = (float*)glyphAdvances;
            GlyphOffset* offsets = (GlyphOffset*)glyphOffsets;
            float* justifiedAdvances = (float*)justifiedGlyphAdvances;
            GlyphOffset* justifiedOffsets = (GlyphOffset*)justifiedGlyphOffsets;
            float width = 0;
            int count = 0;
            for (int i = 0; i < glyphCount; i++)
            {
                width += advances[i];
                if (opportunities[i].ExpansionMaximum > 0)
                    count++;
            }
            float delta = count > 0 && lineWidth > width ? (lineWidth - width) / count : 0;
            for (int i = 0; i < glyphCount; i++)
            {
                float extra = opportunities[i].ExpansionMaximum > 0 ? Math.Min(delta, opportunities[i].ExpansionMaximum) : 0;
                justifiedAdvances[i] = advances[i] + extra;
                justifiedOffsets[i] = offsets[i];
            }
        }
    }
}
