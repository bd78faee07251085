/*
 * Converts raw image bytes into a WPF bitmap and scales bitmaps, either by the ratio of a target
 * resolution to the source's horizontal DPI or to fit inside a given box. Each method builds a
 * fresh object and keeps no state.
 */
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Prisarix.Utilities;

public class ImageUtils
{
    public BitmapImage? ConvertToBitMapImage(byte[] bytes, int? decodePixelWidth = null)
    {
        if (bytes == null || bytes.Length == 0)
        {
            return null;
        }

        var image = new BitmapImage();
        using (MemoryStream ms = new MemoryStream(bytes))
        {
            try
            {
                ms.Position = 0;
                image.BeginInit();
                image.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                // OnLoad decodes the whole image during EndInit, which lets the memory stream be
                // disposed when the using block ends; a decoding failure returns null instead of
                // throwing.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = null;
                image.StreamSource = ms;
                if (decodePixelWidth != null)
                {
                    image.DecodePixelWidth = (int)decodePixelWidth;
                }
                image.EndInit();
            }
            catch (Exception)
            {
                return null;
            }
        }

        return image;
    }
    public BitmapSource Resize(BitmapSource source, int resolution)
    {
        // For example, resolution 96 with a 300 DPI source gives a scale of 0.32 on both axes.
        double scale = resolution / source.DpiX;
        var transformedBmp = new TransformedBitmap();
        transformedBmp.BeginInit();
        transformedBmp.Source = source;
        transformedBmp.Transform = new ScaleTransform(scale, scale);
        transformedBmp.EndInit();
        return transformedBmp;
    }

    public BitmapSource Resize(BitmapSource source, double x, double y)
    {
        var xScale = (double)1;
        if (source.Width > x)
        {
            xScale = x / source.Width;
        }

        var yScale = (double)1;
        if (source.Height > y)
        {
            yScale = y / source.Height;
        }

        // The smaller ratio keeps the aspect ratio and never enlarges: an 800x600 source in a
        // 400x400 box gives 0.5 and 0.667, so 0.5 is used and the result is 400x300.
        var scale = xScale < yScale ? xScale : yScale;

        var transformedBmp = new TransformedBitmap();
        transformedBmp.BeginInit();
        transformedBmp.Source = source;
        transformedBmp.Transform = new ScaleTransform(scale, scale);
        transformedBmp.EndInit();
        return transformedBmp;
    }
}
