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
        public int PixelWidth { get; }
        public int PixelHeight { get; }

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
