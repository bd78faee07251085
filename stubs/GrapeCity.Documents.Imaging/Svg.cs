// Stand-in for the SVG document of GcSvg (GrapeCity.Documents.Svg), written from the calls of the
// suite's report engine: a renderer; it holds no drawing.
namespace GrapeCity.Documents.Svg
{
    public class GcSvgDocument
    {
    }

    /// <summary>
    /// A graphics that records a drawing as an SVG document; a renderer: nothing is recorded.
    /// </summary>
    public class GcSvgGraphics
    {
        public GcSvgGraphics(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; }
        public float Height { get; }

        public GcSvgDocument ToSvgDocument() => new GcSvgDocument();
    }
}
