// Stand-in for the image types of GcImaging's GrapeCity.Documents.Drawing namespace, written from
// the calls of the suite's document and report engines. An image keeps the bytes it was made
// from (so that a report definition can write it back); it decodes and draws nothing, and its
// size is unknown (0).
using System;
using System.IO;

namespace GrapeCity.Documents.Drawing
{
    public enum ImageEncoding
    {
        Png,
        Jpeg,
    }

    public interface IImage : IDisposable
    {
        bool Disposed { get; }
        int Width { get; }
        int Height { get; }
        float HorizontalResolution { get; }
        float VerticalResolution { get; }
        GrapeCity.Documents.Imaging.FlipRotateAction Rotation { get; }
        GrapeCity.Documents.Imaging.Exif.ExifProfile ExifProfile { get; }
        GrapeCity.Documents.Imaging.GcBitmap ToGcBitmap(out bool isNew);
        GrapeCity.Documents.Imaging.GcBitmap ToGcBitmap(bool applyRotation, out bool isNew);
        void ToGcBitmap(GrapeCity.Documents.Imaging.GcBitmap bitmap);
    }

    public class Image : IImage
    {
        readonly byte[] _bytes;

        protected Image(byte[] bytes)
        {
            _bytes = bytes;
        }

        /// <summary>
        /// The encoded bytes the image was made from.
        /// </summary>
        public byte[] Bytes => _bytes;

        public bool Disposed { get; private set; }
        public int Width => 0;
        public int Height => 0;
        public float HorizontalResolution => 96f;
        public float VerticalResolution => 96f;
        public GrapeCity.Documents.Imaging.FlipRotateAction Rotation => GrapeCity.Documents.Imaging.FlipRotateAction.None;
        public GrapeCity.Documents.Imaging.Exif.ExifProfile ExifProfile => null;

        /// <summary>
        /// No image is decoded here: the bitmap is empty.
        /// </summary>
        public GrapeCity.Documents.Imaging.GcBitmap ToGcBitmap(out bool isNew)
        {
            isNew = true;
            return new GrapeCity.Documents.Imaging.GcBitmap();
        }

        public GrapeCity.Documents.Imaging.GcBitmap ToGcBitmap(bool applyRotation, out bool isNew) => ToGcBitmap(out isNew);

        public void ToGcBitmap(GrapeCity.Documents.Imaging.GcBitmap bitmap)
        {
        }

        public static Image FromBytes(byte[] bytes) => new Image(bytes);

        /// <summary>
        /// The format of the encoded bytes: PNG unless they start as a JPEG does.
        /// </summary>
        public ImageEncoding Encoding => _bytes != null && _bytes.Length > 2 && _bytes[0] == 0xFF && _bytes[1] == 0xD8 ? ImageEncoding.Jpeg : ImageEncoding.Png;

        public MemoryStream ToStream() => new MemoryStream(_bytes ?? new byte[0]);

        public static Image FromStream(Stream stream, bool disposeStream, int frameIndex) => FromStream(stream);

        public static Image FromStream(Stream stream)
        {
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return new Image(ms.ToArray());
            }
        }

        public static Image FromFile(string fileName) => new Image(File.ReadAllBytes(fileName));

        public void Dispose()
        {
            Disposed = true;
        }
    }
}

namespace GrapeCity.Documents.Text
{
    public enum TextAlignment
    {
        Leading,
        Trailing,
        Center,
        Justified,
        Distributed,
    }
}
