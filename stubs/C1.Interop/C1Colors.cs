// Stand-in for the suite's C1.Interop.C1Colors helper, written from the calls of the document and
// report engines: named colours and ARGB helpers over System.Drawing.Color.
using System.Drawing;

namespace C1.Interop
{
    public static class C1Colors
    {
        public static Color Black => Color.Black;
        public static Color White => Color.White;
        public static Color Red => Color.Red;
        public static Color Blue => Color.Blue;
        public static Color Transparent => Color.Transparent;

        public static Color FromArgb(int argb) => Color.FromArgb(argb);
        public static Color FromArgb(int a, int r, int g, int b) => Color.FromArgb(a, r, g, b);
        public static Color FromArgb(int a, Color c) => Color.FromArgb(a, c);
        public static int ToArgb(Color c) => c.ToArgb();

        public static bool AreColorsEqual(Color a, Color b) => a.ToArgb() == b.ToArgb();
        public static bool IsTransparent(Color c) => c.A == 0;
        public static bool IsVisible(Color c) => c.A != 0;
    }
}
