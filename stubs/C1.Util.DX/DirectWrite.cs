// Stand-in for the DirectWrite part of the suite's DirectX interop layer (C1.Util.DX.DirectWrite):
// factory, text format and text layout, with the members that C1.WPF.Rendering calls. A plain
// stand-in: no text is shaped, so a layout measures 0 x 0.
namespace C1.Util.DX.DirectWrite
{
    public class Factory : ComObject
    {
    }

    public class FontCollection : ComObject
    {
    }

    /// <summary>
    /// Weights on the OpenType scale (100..950).
    /// </summary>
    public enum FontWeight
    {
        Normal = 400,
    }

    public enum FontStyle
    {
        Normal = 0,
        Oblique = 1,
        Italic = 2,
    }

    /// <summary>
    /// Stretches on the OpenType scale (1..9).
    /// </summary>
    public enum FontStretch
    {
        Normal = 5,
    }

    public struct TextMetrics
    {
        public float Width;
        public float Height;
    }

    public class TextFormat : ComObject
    {
        public static TextFormat Create(Factory factory, string fontFamilyName, FontCollection fontCollection,
            FontWeight fontWeight, FontStyle fontStyle, FontStretch fontStretch, float fontSize, string localeName)
        {
            return new TextFormat();
        }
    }

    public class TextLayout : ComObject
    {
        public static TextLayout Create(Factory factory, string text, TextFormat format, float maxWidth, float maxHeight)
        {
            return new TextLayout();
        }

        public void GetMetrics(out TextMetrics metrics)
        {
            metrics = default;
        }
    }
}
