// Stand-in for the text measurement types of the suite's document engine (C1.Document.Util:
// C1TextFormat, C1TextLayout, IC1TextMeasurementContext), written from the report engine's and
// the chart render engine's calls. A renderer: a layout keeps its text and options, and measures
// nothing (its size is 0).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace C1.Document
{
    public enum C1FontStretch
    {
        Normal,
    }
}

namespace C1.Document.Util
{
    /// <summary>
    /// The font and colours of a run of text.
    /// </summary>
    public class C1TextFormat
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
    }

    /// <summary>
    /// A text to be laid out with its options; nothing is measured here.
    /// </summary>
    public class C1TextLayout
    {
        readonly List<KeyValuePair<string, C1TextFormat>> _runs = new List<KeyValuePair<string, C1TextFormat>>();

        public double? MaxWidth { get; set; }
        public double? MaxHeight { get; set; }
        public bool GdiCompatible { get; set; }
        public object Highlight { get; set; }
        public bool VerticalLines { get; set; }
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
        /// The laid-out size, in pixels.
        /// </summary>
        public double Width => 0;
        public double Height => 0;

        public void Clear() => _runs.Clear();

        public void AddText(string text, C1TextFormat format) => _runs.Add(new KeyValuePair<string, C1TextFormat>(text, format));

        /// <summary>
        /// Lays the text out to its own size; nothing is measured here.
        /// </summary>
        public void MeasureAutoSize()
        {
        }

        public void MeasureLayout()
        {
        }

        /// <summary>
        /// Draws the laid-out text on <paramref name="graphics"/> at (x, y); nothing is drawn here.
        /// </summary>
        public void Draw(C1Graphics graphics, double x, double y)
        {
        }

        public void MeasureAndDraw(C1Graphics graphics, double x, double y)
        {
            MeasureLayout();
            Draw(graphics, x, y);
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
