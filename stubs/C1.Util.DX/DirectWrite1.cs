// Stand-in for the DirectWrite 1.x and Direct2D helpers of the suite's DirectX interop layer
// (C1.Util.DX) that the viewer's page holder calls to write the "loading" and error texts on a
// page: the TextLayout1 layout with its alignments, text formats made on the factory, and brush
// and line helpers. A renderer: the layout measures and draws nothing.
using C1.Util.DX.Direct2D;

namespace C1.Util.DX.DirectWrite
{
    public enum TextAlignment
    {
        Leading,
        Trailing,
        Center,
        Justified,
    }

    public enum ParagraphAlignment
    {
        Near,
        Far,
        Center,
    }

    public class TextLayout1 : TextLayout
    {
        public TextAlignment TextAlignment { get; private set; }
        public ParagraphAlignment ParagraphAlignment { get; private set; }
        public ReadingDirection ReadingDirection { get; private set; }

        public static new TextLayout1 Create(Factory factory, string text, TextFormat format, float maxWidth, float maxHeight)
        {
            return new TextLayout1();
        }

        public void SetTextAlignment(TextAlignment alignment) => TextAlignment = alignment;
        public void SetParagraphAlignment(ParagraphAlignment alignment) => ParagraphAlignment = alignment;
        public void SetReadingDirection(ReadingDirection direction) => ReadingDirection = direction;
    }

    public static class FactoryExtensions
    {
        public static TextFormat CreateTextFormat(this Factory factory, string fontFamilyName, FontCollection fontCollection,
            FontWeight fontWeight, FontStyle fontStyle, FontStretch fontStretch, float fontSize, string localeName)
        {
            return TextFormat.Create(factory, fontFamilyName, fontCollection, fontWeight, fontStyle, fontStretch, fontSize, localeName);
        }
    }
}

namespace C1.Util.DX.Direct2D
{
    public static class RenderTargetExtensions
    {
        public static SolidColorBrush CreateSolidColorBrush(this RenderTarget target, ColorF color, BrushProperties? properties)
        {
            return SolidColorBrush.Create(target, color);
        }

        public static void SetColor(this SolidColorBrush brush, ColorF color) => brush.Color = color;

        /// <summary>
        /// A line one pixel wide, solid.
        /// </summary>
        public static void DrawLine(this RenderTarget target, Point2F p0, Point2F p1, Brush brush) => target.DrawLine(p0, p1, brush, 1f, null);
    }
}
