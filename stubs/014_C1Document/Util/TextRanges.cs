// Stand-in for the text-range family of the suite's document engine (C1.Document: C1TextRange,
// C1TextBlockRange, C1HighlightAttrs, C1FragmentHighlight, C1CaretCoords, C1TextBlockCoords;
// C1.Document.Util: IC1TextFormat, IC1TextRangeBase, C1TextLayoutRange,
// SplitPositionInfo, IC1TextSelectionBuilder, TextDecoration, LinesFlowDirectionEnum), written from
// the calls of the platform text layouts (C1.WPF.Document's C1DXTextLayout) and their graphics.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using C1.Interop;
using Point = C1.Interop.Point;

namespace C1.Document
{
    /// <summary>
    /// A run of characters: its first position and its length.
    /// </summary>
    public class C1TextRange
    {
        public C1TextRange(int startPosition, int length)
        {
            StartPosition = startPosition;
            Length = length;
        }

        public int StartPosition { get; }
        public int Length { get; }

        /// <summary>
        /// The last position of the run (inclusive).
        /// </summary>
        public int EndPosition => StartPosition + Length - 1;
    }

    /// <summary>
    /// The runs of one text block, in ascending order.
    /// </summary>
    public class C1TextBlockRange : C1FragmentRange
    {
        readonly List<C1TextRange> _ranges;

        public C1TextBlockRange(IEnumerable<C1TextRange> ranges)
        {
            _ranges = new List<C1TextRange>(ranges);
        }

        /// <summary>
        /// The <paramref name="length"/> characters from <paramref name="start"/> of a fragment's
        /// text, as one run that the fragment's text layout highlights.
        /// </summary>
        public C1TextBlockRange(RenderFragment fragment, int start, int length)
            : base(fragment, start, length)
        {
            _ranges = new List<C1TextRange> { new C1TextRange(start, length) };
        }

        public int Count => _ranges.Count;

        public C1TextRange this[int index] => _ranges[index];

        /// <summary>
        /// Finds the first run that does not end before <paramref name="position"/>; true when that
        /// run holds the position.
        /// </summary>
        public bool FindTextRange(int position, out int index)
        {
            for (index = 0; index < _ranges.Count; index++)
                if (_ranges[index].EndPosition >= position)
                    return _ranges[index].StartPosition <= position;
            return false;
        }
    }

    /// <summary>
    /// The colours that highlighted text is drawn with.
    /// </summary>
    public class C1HighlightAttrs
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    /// <summary>
    /// A highlighted part of a fragment's text.
    /// </summary>
    public class C1FragmentHighlight
    {
        public C1FragmentHighlight(C1FragmentRange range, C1HighlightAttrs attrs)
        {
            Range = range;
            Attrs = attrs;
        }

        public C1FragmentRange Range { get; }
        public C1HighlightAttrs Attrs { get; }
    }

    /// <summary>
    /// The caret line at a text position: from Min (line top) to Max (line bottom).
    /// </summary>
    public struct C1CaretCoords
    {
        public Point Min;
        public Point Max;

        public C1CaretCoords(Point min, Point max)
        {
            Min = min;
            Max = max;
        }

        public static readonly C1CaretCoords Zero = new C1CaretCoords();
    }

    /// <summary>
    /// The four corners of a (possibly rotated) text block.
    /// </summary>
    public struct C1TextBlockCoords
    {
        public Point TL;
        public Point TR;
        public Point BR;
        public Point BL;

        /// <summary>
        /// The upright rectangle around the corners.
        /// </summary>
        public Rect GetBounds()
        {
            double left = Math.Min(Math.Min(TL.X, TR.X), Math.Min(BR.X, BL.X));
            double top = Math.Min(Math.Min(TL.Y, TR.Y), Math.Min(BR.Y, BL.Y));
            double right = Math.Max(Math.Max(TL.X, TR.X), Math.Max(BR.X, BL.X));
            double bottom = Math.Max(Math.Max(TL.Y, TR.Y), Math.Max(BR.Y, BL.Y));
            return new Rect(left, top, right - left, bottom - top);
        }

        public static Rect GetBounds(ref C1TextBlockCoords first, ref C1TextBlockCoords last)
        {
            return Rect.Union(first.GetBounds(), last.GetBounds());
        }
    }
}

namespace C1.Document.Util
{
    [Flags]
    public enum TextDecoration
    {
        None = 0,
        Underline = 1,
        Strikethrough = 2,
    }

    /// <summary>
    /// The order lines stack in: the LeftToRight bit when they follow each other forwards, the
    /// BottomToTop bit when they stack vertically.
    /// </summary>
    [Flags]
    public enum LinesFlowDirectionEnum
    {
        RightToLeft = 0,
        LeftToRight = 1,
        BottomToTop = 2,
        TopToBottom = BottomToTop | LeftToRight,
    }

    /// <summary>
    /// The format of a run of text as a layout reads it.
    /// </summary>
    public interface IC1TextFormat
    {
        string FontName { get; }
        float FontSize { get; }
        C1FontWeight FontWeight { get; }
        C1FontStyle FontStyle { get; }
        C1FontStretch FontStretch { get; }
        TextDecoration TextDecoration { get; }
        Color ForeColor { get; }
        Color BackColor { get; }
        C1Brush Brush { get; }
        CultureInfo Culture { get; }
        bool? RightToLeft { get; }
    }

    /// <summary>
    /// A laid-out run as the graphics draw it: its font and size.
    /// </summary>
    public interface IC1TextRangeBase
    {
        float FontEmSize { get; }
        bool IsSideways { get; }
        byte BidiLevel { get; }
        C1FontStyle DWFontStyle { get; }
        C1FontWeight DWFontWeight { get; }
        C1FontStretch DWFontStretch { get; }
        string DWFontFamilyName { get; }
        string GdiFontName { get; }

        /// <summary>
        /// The distance from the line top to the run's baseline.
        /// </summary>
        double GetBaseLineOffset();
    }

    /// <summary>
    /// A text added to a layout with its format.
    /// </summary>
    public class C1TextLayoutRange
    {
        public C1TextLayoutRange(string text, IC1TextFormat format)
        {
            Text = text;
            Format = format;
        }

        public string Text { get; }
        public IC1TextFormat Format { get; }
    }

    /// <summary>
    /// Where a layout splits: the part before (that fits) and the part after.
    /// </summary>
    public struct SplitPositionInfo
    {
        public Part Before;
        public Part After;

        public struct Part
        {
            public int FirstCharIndex;

            /// <summary>
            /// The number of characters; -1 for all the rest.
            /// </summary>
            public int Length;
            public double Size;
        }
    }

    /// <summary>
    /// Collects the text under a selection: tells which blocks the selection holds and takes the
    /// selected text and its highlight.
    /// </summary>
    public interface IC1TextSelectionBuilder
    {
        bool Contains(ref C1TextBlockCoords coords);
        bool IntersectsWith(ref C1TextBlockCoords coords);
        bool ContainsChar(Rect charBounds);
        void AddTextBlock(string text, Rect bounds);
        void AddHighlight(C1TextBlockRange range);
    }
}
