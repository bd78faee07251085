// Stand-in for C1.WPF.Rendering's XamlFont: a font given by WPF font values (the chart's XamlFont
// derives from it), and those values on the DirectWrite scales for the Direct2D engine.
using System.Windows;
using System.Windows.Media;
using DW = C1.Util.DX.DirectWrite;

namespace C1.WPF.Rendering
{
    public class XamlFont
    {
        public FontFamily FontFamily { get; set; }
        public double FontSize { get; set; }
        public FontStyle FontStyle { get; set; }
        public FontWeight FontWeight { get; set; }
        public FontStretch FontStretch { get; set; }

        internal DW.FontWeight DXFontWeight => (DW.FontWeight)FontWeight.ToOpenTypeWeight();

        internal DW.FontStretch DXFontStretch => (DW.FontStretch)FontStretch.ToOpenTypeStretch();

        internal DW.FontStyle DXFontStyle
        {
            get
            {
                if (FontStyle == FontStyles.Italic)
                    return DW.FontStyle.Italic;
                if (FontStyle == FontStyles.Oblique)
                    return DW.FontStyle.Oblique;
                return DW.FontStyle.Normal;
            }
        }
    }
}
