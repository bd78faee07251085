// Stand-in for the member of C1.WPF.Core's ColorEx that the viewer (C1.WPF.Viewer) uses besides
// those in ColorEx.cs: a WPF colour as a System.Drawing colour (for the document engine's
// highlights).
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static partial class ColorEx
    {
        public static System.Drawing.Color ToDrawingColor(this Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
