// Stand-in for C1.WPF.Document's C1Image: an image of the document model made from a
// System.Drawing image (the report reader decodes stored images this way). It keeps the image as
// PNG bytes, as the document model's images are kept.
using System.Drawing.Imaging;
using System.IO;

namespace C1.WPF.Document
{
    public class C1Image : GrapeCity.Documents.Drawing.Image
    {
        public C1Image(System.Drawing.Image image) : base(ToPng(image))
        {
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
