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
        public static int ToArgb(byte a, byte r, byte g, byte b) => (a << 24) | (r << 16) | (g << 8) | b;

        public static void FromArgb(int argb, out byte a, out byte r, out byte g, out byte b)
        {
            a = (byte)(argb >> 24);
            r = (byte)(argb >> 16);
            g = (byte)(argb >> 8);
            b = (byte)argb;
        }

        public static bool AreColorsEqual(Color a, Color b) => a.ToArgb() == b.ToArgb();
        public static bool IsTransparent(Color c) => c.A == 0;
        public static bool IsVisible(Color c) => c.A != 0;
    }
}
