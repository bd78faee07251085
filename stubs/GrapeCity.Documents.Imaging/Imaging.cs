// Stand-in for the bitmap types of GcImaging (GrapeCity.Documents.Imaging), written from the
// calls of the suite's document and report engines. A bitmap holds no pixels: nothing is drawn.
using System;

namespace GrapeCity.Documents.Imaging
{
    public enum FlipRotateAction
    {
        None,
    }

    public class GcBitmap : GrapeCity.Documents.Drawing.IImage
    {
        public bool Disposed { get; private set; }
        int GrapeCity.Documents.Drawing.IImage.Width => PixelWidth;
        int GrapeCity.Documents.Drawing.IImage.Height => PixelHeight;
        public float HorizontalResolution => 96f;
        public float VerticalResolution => 96f;
        public FlipRotateAction Rotation => FlipRotateAction.None;
        public Exif.ExifProfile ExifProfile => null;

        public GcBitmap ToGcBitmap(out bool isNew)
        {
            isNew = false;
            return this;
        }

        public GcBitmap ToGcBitmap(bool applyRotation, out bool isNew) => ToGcBitmap(out isNew);

        public void ToGcBitmap(GcBitmap bitmap)
        {
        }

        /// <summary>
        /// A graphics that draws on the bitmap; nothing is drawn here.
        /// </summary>
        public GcBitmapGraphics CreateGraphics() => new GcBitmapGraphics(this);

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
            Disposed = true;
        }
    }

    public class GcBitmapGraphics : GrapeCity.Documents.Drawing.GcGraphics
    {
        internal GcBitmapGraphics(GcBitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public GcBitmap Bitmap { get; }
    }
}

namespace GrapeCity.Documents.Imaging.Exif
{
    public class ExifProfile
    {
    }
}
