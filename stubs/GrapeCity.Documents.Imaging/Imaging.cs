// Stand-in for the bitmap types of GcImaging (GrapeCity.Documents.Imaging), written from the
// calls of the suite's document and report engines. A bitmap holds no pixels: nothing is drawn.
using System;

namespace GrapeCity.Documents.Imaging
{
    public enum FlipRotateAction
    {
        None,
    }

    public class GcBitmap : IDisposable
    {
        public GcBitmap()
        {
        }

        public GcBitmap(int pixelWidth, int pixelHeight, bool opaque, float dpiX, float dpiY, bool premultiplied)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
        }

        public int PixelWidth { get; }
        public int PixelHeight { get; }

        /// <summary>
        /// Writes the bitmap as PNG; the stand-in holds no pixels and writes nothing.
        /// </summary>
        public void SaveAsPng(System.IO.Stream stream)
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace GrapeCity.Documents.Imaging.Exif
{
    public class ExifProfile
    {
    }
}
