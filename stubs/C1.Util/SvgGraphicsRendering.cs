// Stand-in for the suite's SVG rendering target (C1.Util.SvgGraphicsRendering) that the rich-text
// helper renders a Word document onto; a renderer: it records nothing and gives an empty SVG
// document of its size.
namespace C1.Util
{
    public class SvgGraphicsRendering
    {
        public SvgGraphicsRendering(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }

        public GrapeCity.Documents.Svg.GcSvgDocument ToDocument() => new GrapeCity.Documents.Svg.GcSvgDocument();
    }
}
