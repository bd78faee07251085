// Stand-in for the suite's document engine's image conversions (C1.Document.Util: IImage.ToImage,
// ToBytes): a GcImaging image as an encoded image and its bytes. The stand-in's images are encoded
// images; a bitmap holds no pixels to encode.
using System;
using GrapeCity.Documents.Drawing;

namespace C1.Document.Util
{
    public static class ImageExtensions
    {
        public static Image ToImage(this IImage image)
        {
            return image as Image ?? throw new NotSupportedException("Only encoded images are converted here.");
        }

        /// <summary>
        /// The encoded bytes of the image.
        /// </summary>
        public static byte[] ToBytes(this IImage image)
        {
            return image.ToImage().Bytes;
        }
    }
}
