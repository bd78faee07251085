// Stand-in for C1.WPF.Document's C1Image: an image of the document model that keeps its encoded
// bytes and their format (a System.Drawing image is kept as PNG bytes, as the document model's
// images are kept), and that the export graphics draw as their native image. It decodes nothing,
// so its size is unknown (0).
using System;
using System.Drawing.Imaging;
using System.IO;
using C1.Document.Util;

namespace C1.WPF.Document
{
    /// <summary>
    /// The encoding of a <see cref="C1Image"/>'s bytes.
    /// </summary>
    public enum C1ImageFormat
    {
        Png,
        Emf,
    }

    public class C1Image : GrapeCity.Documents.Drawing.Image, INativeImage
    {
        public C1Image(System.Drawing.Image image) : base(ToPng(image))
        {
            Format = C1ImageFormat.Png;
        }

        public C1Image(byte[] data, C1ImageFormat format) : base(data)
        {
            Format = format;
        }

        /// <summary>
        /// A C1Image of the bytes of <paramref name="image"/>.
        /// </summary>
        [CLSCompliant(false)]
        public C1Image(GrapeCity.Documents.Drawing.IImage image) : base((image as GrapeCity.Documents.Drawing.Image)?.Bytes)
        {
            Format = image is C1Image c1Image ? c1Image.Format : C1ImageFormat.Png;
        }

        public C1ImageFormat Format { get; }

        /// <summary>
        /// The encoded bytes, as a new stream.
        /// </summary>
        public MemoryStream GetData() => ToStream();

        public Stream Data => GetData();

        public C1.Interop.Size GetSize() => new C1.Interop.Size(Width, Height);

        /// <summary>
        /// The image as a GcImaging image of the same bytes.
        /// </summary>
        public GrapeCity.Documents.Drawing.Image ToGcImage() => FromBytes(Bytes);

        /// <summary>
        /// The image as PNG bytes; a metafile is converted through System.Drawing.
        /// </summary>
        public byte[] ToPngBytes()
        {
            if (Format == C1ImageFormat.Png)
                return Bytes;
            using (var ms = GetData())
            using (var image = System.Drawing.Image.FromStream(ms))
                return ToPng(image);
        }

        private static byte[] ToPng(System.Drawing.Image image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
