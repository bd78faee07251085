// Stand-in for C1.WPF.Document's RTF renderer (C1RichText), which draws RTF through the Windows
// rich edit control: a renderer, so it draws nothing. No metafile can be made (the callers then
// fall back to a bitmap), and the bitmap has no bytes, so the callers draw no image.
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Rect = C1.Interop.Rect;
using Size = C1.Interop.Size;

namespace C1.WPF.Document.Util
{
    public class C1RichText
    {
        public static Metafile GetRtfMetafile(Graphics measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls)
        {
            throw new ExternalException("RTF metafiles need the rich edit control.");
        }

        /// <summary>
        /// The RTF drawn as an EMF metafile's bytes; <paramref name="realSize"/> gets the size the
        /// text needs.
        /// </summary>
        public static byte[] GetRtfMetafileBytes(Graphics measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, out Size realSize)
        {
            throw new ExternalException("RTF metafiles need the rich edit control.");
        }

        /// <summary>
        /// The RTF drawn on a bitmap; <paramref name="realSize"/> gets the size the text needs.
        /// </summary>
        public static byte[] GetRtfImageBytes(Graphics measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, out Size realSize)
        {
            realSize = bounds.Size;
            return null;
        }
    }
}
