// The rest of the suite's C1.WPF.C1Colors helper that C1.WPF.Document's text layout calls: tests of
// System.Drawing colours (as C1.Interop.C1Colors makes them) and white.
using DrawingColor = System.Drawing.Color;

namespace C1.WPF
{
    internal static partial class C1Colors
    {
        internal static DrawingColor White => C1.Interop.C1Colors.White;

        internal static bool IsVisible(DrawingColor color) => C1.Interop.C1Colors.IsVisible(color);

        internal static bool IsTransparent(DrawingColor color) => C1.Interop.C1Colors.IsTransparent(color);

        internal static bool IsOpaque(DrawingColor color) => color.A == 255;
    }
}
