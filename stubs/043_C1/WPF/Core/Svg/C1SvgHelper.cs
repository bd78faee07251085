// Stand-in for C1.WPF.Core's C1SvgHelper, the SVG renderer that C1SvgIcon draws its document
// with. A renderer: plain stand-in that draws nothing (the icon files that C1IconTemplate points
// at are not in the assembly either).
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core.Svg
{
    internal static class C1SvgHelper
    {
        /// <summary>
        /// Draws the parsed SVG document (a C1SvgDoc) into <paramref name="bounds"/>, painted with
        /// <paramref name="foreground"/>. Draws nothing here.
        /// </summary>
        internal static void DrawSvg(DrawingContext drawingContext, object doc, Brush foreground, Rect bounds)
        {
        }
    }
}
