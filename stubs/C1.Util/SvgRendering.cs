// Stand-in for the suite's image helper (C1.Util.SvgRendering.ToImage): an encoded image (PNG, JPEG,
// SVG ...) read from a stream as a GcImaging image.
using System.IO;

namespace C1.Util
{
    public static class SvgRendering
    {
        /// <summary>
        /// The image encoded in <paramref name="stream"/>, read from its current position.
        /// </summary>
        public static GrapeCity.Documents.Drawing.IImage ToImage(Stream stream)
        {
            return GrapeCity.Documents.Drawing.Image.FromStream(stream);
        }
    }
}
