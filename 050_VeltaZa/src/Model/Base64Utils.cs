/*
 * Converts WPF bitmaps to and from Base64 text and into System.Drawing bitmaps. ToBase64 encodes
 * an image through Encode in a named format. FromBase64 returns a MemoryStream rewound to its
 * start, which ToBitmapImage can decode back into a BitmapImage. GetBitmap copies raw pixels into
 * a GDI+ bitmap.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;

namespace VeltaZa.Model
{
    public static class Base64Utils
    {
        /// <summary>
        /// BitmapImage から Base64Stringへの変換
        /// </summary>
        /// <param name="image"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string ToBase64(this BitmapImage image, string format)
        {
            // For an unrecognised format, Encode returns null, which Convert.ToBase64String
            // rejects with ArgumentNullException.
            return Convert.ToBase64String(Encode(image, format));
        }

        /// <summary>
        /// Base64String から Streamへの変換
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static Stream FromBase64(this string content)
        {
            var arry = Convert.FromBase64String(content);
            var stream = new MemoryStream();
            // The stream is not disposed here; the caller owns it.
            stream.Write(arry, 0, arry.Length);

            // Rewinds the stream so a reader starts at byte 0 instead of at the end left by Write.
            stream.Seek(0, SeekOrigin.Begin);

            return stream;
        }

        /// <summary>
        /// BitmapImage->Byte配列
        /// </summary>
        /// <param name="bitmapImage"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        private static byte[] Encode(BitmapImage bitmapImage, string format)
        {
            byte[] bytes = null;

            BitmapEncoder encoder = null;

            // Matching is case-insensitive through ToUpper. Only PNG, GIF, BMP and JPG are
            // accepted; "JPEG", for instance, falls to default and leaves encoder null.
            switch (format.ToUpper())
            {
                case "PNG":
                    encoder = new PngBitmapEncoder();
                    break;
                case "GIF":
                    encoder = new GifBitmapEncoder();
                    break;
                case "BMP":
                    encoder = new BmpBitmapEncoder();
                    break;
                case "JPG":
                    encoder = new JpegBitmapEncoder();
                    break;
                default:
                    break;
            }
            if (encoder != null)
            {
                // The encoder writes a single frame built from the whole image.
                encoder.Frames.Add(BitmapFrame.Create(bitmapImage));
                using (MemoryStream ms = new MemoryStream())
                {
                    encoder.Save(ms);
                    ms.Seek(0, SeekOrigin.Begin);
                    bytes = ms.ToArray();
                }
            }

            return bytes;
        }

        /// <summary>
        /// Stream to BitmapImage 
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static BitmapImage ToBitmapImage(this Stream stream)
        {
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                // PreservePixelFormat keeps the decoded data in the stream's own pixel format
                // instead of a converted one.
                image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                // OnLoad decodes everything during EndInit, so the stream can be closed once this
                // returns.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                return image;
            }
            catch (Exception)
            {
            }
            // Any failure while decoding returns null instead of throwing.
            return null;
        }

        /// <summary>
        /// System.Drawing.Bitmap にして返す・
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap GetBitmap(BitmapSource source)
        {
            // The target is 32-bit premultiplied ARGB. CopyPixels writes the source's bytes
            // unconverted, so the result is correct only for a source that already has that 4-byte
            // layout.
            var bmp = new System.Drawing.Bitmap(
                source.PixelWidth,
                source.PixelHeight,
                System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            var data = bmp.LockBits(
                new System.Drawing.Rectangle(System.Drawing.Point.Empty, bmp.Size),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // Int32Rect.Empty copies the whole image. The buffer is sized as Height × Stride; for
            // a 27×30 image that is 30 × 108 = 3240 bytes.
            source.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
            // The bits must be unlocked before the bitmap is used. The returned Bitmap is
            // disposable and owned by the caller.
            bmp.UnlockBits(data);
            return bmp;
        }
    }
}
