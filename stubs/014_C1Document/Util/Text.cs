// Stand-in for the text measurement types of the suite's document engine (C1.Document.Util:
// C1TextFormat, C1TextLayout, IC1TextMeasurementContext), written from the report engine's and
// the chart render engine's calls and from the platform layouts that derive from C1TextLayout
// (C1.WPF.Document's C1DXTextLayout). A renderer: the base layout keeps its text as ranges, its
// options and the lines a derived layout builds, and measures nothing (its size stays 0).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace C1.Document
{
    public enum C1FontStretch
    {
        Normal,
        UltraCondensed,
        ExtraCondensed,
        Condensed,
        SemiCondensed,
        SemiExpanded,
        Expanded,
        ExtraExpanded,
        UltraExpanded,
    }
}

namespace C1.Document.Util
{
    /// <summary>
    /// The font and colours of a run of text.
    /// </summary>
    public class C1TextFormat : IC1TextFormat
    {
        public string FontName { get; set; }
        public double FontSize { get; set; }
        public C1FontWeight FontWeight { get; set; }
        public C1FontStyle FontStyle { get; set; }
        public C1FontStretch FontStretch { get; set; }
        public C1TextDecoration TextDecoration { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public CultureInfo Culture { get; set; }
        public bool? RightToLeft { get; set; }
        public C1Brush Brush { get; set; }

        /// <summary>
        /// The font file's data when the font is embedded (not installed).
        /// </summary>
        public byte[] FontData { get; set; }

        float IC1TextFormat.FontSize => (float)FontSize;
        TextDecoration IC1TextFormat.TextDecoration => (TextDecoration)TextDecoration;
    }

    /// <summary>
    /// A text to be laid out with its options; the base layout measures nothing.
    /// </summary>
    public class C1TextLayout : IDisposable
    {
        public double? MaxWidth { get; set; }
        public double? MaxHeight { get; set; }
        public bool GdiCompatible { get; set; }
        public IList<C1.Document.C1FragmentHighlight> Highlight { get; set; }
        public bool? VerticalLines { get; set; }
        public bool WordWrap { get; set; }
        public bool RightToLeft { get; set; }
        public bool NewParagraph { get; set; }
        public bool JustifyLastLine { get; set; }
        public AlignVertEnum LinesAlign { get; set; }
        public double LineSpacing { get; set; } = 1;
        public AlignHorzEnum TextAlign { get; set; }
        public double TextAngle { get; set; }
        public double TextIndent { get; set; }
        public WritingMode WritingMode { get; set; }
        public TextFitMode TextFitMode { get; set; }

        /// <summary>
        /// Extra space after each character cluster, in pixels.
        /// </summary>
        public double CharPitch { get; set; }

        /// <summary>
        /// Whether trailing spaces count in a line's width.
        /// </summary>
        public bool MeasureTrailingSpaces { get; set; }

        /// <summary>
        /// Whether justification widens only the spaces.
        /// </summary>
        public bool ForceSpacesForJustify { get; set; }

        /// <summary>
        /// Whether the font size is scaled to fit the text into its box.
        /// </summary>
        public bool IsAutoFontSize =>
            TextFitMode == TextFitMode.AutoFontSize || TextFitMode == TextFitMode.ShrinkOnly || TextFitMode == TextFitMode.GrowOnly;

        /// <summary>
        /// The laid-out size, in pixels.
        /// </summary>
        public double Width { get; protected set; }
        public double Height { get; protected set; }

        /// <summary>
        /// Whether the laid-out text fits within MaxWidth and MaxHeight.
        /// </summary>
        public bool AllTextFit { get; protected set; } = true;

        public LinesFlowDirectionEnum LinesFlowDirection { get; protected set; } = LinesFlowDirectionEnum.TopToBottom;

        /// <summary>
        /// The text, as added, in runs of one format.
        /// </summary>
        public List<C1TextLayoutRange> TextRanges { get; } = new List<C1TextLayoutRange>();

        /// <summary>
        /// The lines of the last layout.
        /// </summary>
        public List<Line> Lines { get; } = new List<Line>();

        /// <summary>
        /// The number of characters of the last layout.
        /// </summary>
        public int TextLength { get; protected set; }

        public virtual void Clear()
        {
            TextRanges.Clear();
            Lines.Clear();
            TextLength = 0;
        }

        protected virtual C1TextLayoutRange CreateTextRange(string text, IC1TextFormat format) => new C1TextLayoutRange(text, format);

        public void AddText(string text, C1TextFormat format) => TextRanges.Add(CreateTextRange(text, format));

        /// <summary>
        /// Lays the text out to its own size; nothing is measured here.
        /// </summary>
        public virtual void MeasureAutoSize()
        {
        }

        public virtual void MeasureLayout()
        {
        }

        /// <summary>
        /// Draws the laid-out text on <paramref name="graphics"/> at (x, y); nothing is drawn here.
        /// </summary>
        public virtual void Draw(C1Graphics graphics, double x, double y)
        {
        }

        public void MeasureAndDraw(C1Graphics graphics, double x, double y)
        {
            MeasureLayout();
            Draw(graphics, x, y);
        }

        /// <summary>
        /// The character at (x, y); the base layout has no lines, so nothing is hit.
        /// </summary>
        public virtual HitTestInfo HitTest(double x, double y) => new HitTestInfo();

        public virtual C1CaretCoords GetCaretCoords(int textIndex, bool isTrailing) => C1CaretCoords.Zero;

        /// <summary>
        /// Where the lines split so that those before fit in <paramref name="pos"/>; false when
        /// none fit.
        /// </summary>
        public virtual bool GetSplitPosition(double pos, int minOrphanLines, out SplitPositionInfo spi)
        {
            spi = new SplitPositionInfo();
            return false;
        }

        /// <summary>
        /// Hands the text blocks under the selection to <paramref name="ctx"/>.
        /// </summary>
        public virtual void BuildSelection(IC1TextSelectionBuilder ctx)
        {
        }

        public virtual string GetText()
        {
            var sb = new System.Text.StringBuilder();
            foreach (var range in TextRanges)
                sb.Append(range.Text);
            return sb.ToString();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Clear();
        }

        /// <summary>
        /// What lies at a point of a text: the character cluster, whether the point is on it and on
        /// which half, and the caret lines before and after it.
        /// </summary>
        public class HitTestInfo
        {
            public int TextPosition { get; set; }
            public int Length { get; set; }
            public bool IsInside { get; set; }
            public bool IsTrailingHit { get; set; }
            public C1CaretCoords CaretCoordsBefore { get; set; }
            public C1CaretCoords CaretCoordsAfter { get; set; }
        }

        /// <summary>
        /// A position in the text and in its glyphs.
        /// </summary>
        public struct TextPos
        {
            public int TextIndex;
            public int GlyphIndex;

            public override string ToString() => string.Format("TextIndex={0}, GlyphIndex={1}", TextIndex, GlyphIndex);
        }

        /// <summary>
        /// A laid-out line: where it starts, where its trailing spaces and its hard break begin, and
        /// where it ends.
        /// </summary>
        public class Line
        {
            public TextPos Start;
            public TextPos BeforeTralingSpaces;
            public TextPos BeforeHardBreak;
            public TextPos End;
            public bool HardBreak;
            public double Width;
            public double Height;

            public int Length => End.TextIndex - Start.TextIndex;
        }
    }

    /// <summary>
    /// Where texts are measured: the layout to use and the pixel scale.
    /// </summary>
    public interface IC1TextMeasurementContext
    {
        C1TextLayout TextLayout { get; }
        double ToPixelsX(double value, UnitTypeEnum unit = UnitTypeEnum.Twip);
        double ToPixelsY(double value, UnitTypeEnum unit = UnitTypeEnum.Twip);
        double FromPixelsX(double value, UnitTypeEnum unit = UnitTypeEnum.Twip);
        double FromPixelsY(double value, UnitTypeEnum unit = UnitTypeEnum.Twip);
    }
}
