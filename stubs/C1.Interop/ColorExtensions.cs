// Stand-in for the colour helpers of the suite's C1.Interop namespace called as extension methods
// by the report engine.
using System.Drawing;

namespace C1.Interop
{
    public static class ColorExtensions
    {
        public static bool IsVisible(this Color c) => C1Colors.IsVisible(c);
        public static bool IsTransparent(this Color c) => C1Colors.IsTransparent(c);
        public static bool AreColorsEqual(this Color a, Color b) => C1Colors.AreColorsEqual(a, b);
    }
}
