/*
 * Loads WPF images from the clipboard or from a file. The file path decodes the whole image into
 * memory and freezes it, so no file handle stays open.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Prisarix.Utilities
{
    public class BitmapUtils
    {
        /// <summary>
        /// クリップボードの画像（無い場合はnull）
        /// </summary>
        public ImageSource? GetImageSource()
        {
            return Clipboard.ContainsImage() ? Clipboard.GetImage() : null;
        }

        /// <summary>
        /// ファイルの画像。読込後はファイルを開いたままにしません。
        /// </summary>
        public BitmapImage GetBitmapImageFromFile(string fileName)
        {
            var bitmap = new BitmapImage();
            using var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            bitmap.BeginInit();
            // OnLoad decodes during EndInit, which must finish before the using declaration
            // disposes the stream when the method returns.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.StreamSource = stream;
            bitmap.EndInit();
            // A frozen bitmap is read-only and can be used from threads other than the one that
            // loaded it.
            bitmap.Freeze();
            return bitmap;
        }
    }
}
