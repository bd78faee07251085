// Stand-in for the SVG document of GcSvg (GrapeCity.Documents.Svg), written from the calls of the
// suite's report engine: a renderer; it holds no drawing.
namespace GrapeCity.Documents.Svg
{
    public class GcSvgDocument
    {
    }
}
