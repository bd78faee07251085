// Stand-in for the members of C1.WPF.Core's ColorEx that the grid and its Excel export use besides
// those in ColorEx.cs: the channels of a colour, and a colour laid with its own alpha over a
// background.
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static partial class ColorEx
    {
        public static void GetArgb(this Color color, out byte a, out byte r, out byte g, out byte b)
        {
            a = color.A;
            r = color.R;
            g = color.G;
            b = color.B;
        }

        /// <summary>
        /// <paramref name="color"/> drawn over <paramref name="background"/> (the colour itself
        /// when there is none): a half-transparent red over opaque white gives opaque pink.
        /// </summary>
        public static Color BlendWithAlpha(this Color color, Color? background)
        {
            if (background == null)
                return color;
            var back = background.Value;
            double alpha = color.A / 255d, backAlpha = back.A / 255d * (1d - alpha), total = alpha + backAlpha;
            if (total <= 0d)
                return Colors.Transparent;
            byte Mix(byte c, byte b) => (byte)System.Math.Round((c * alpha + b * backAlpha) / total);
            return Color.FromArgb((byte)System.Math.Round(total * 255d), Mix(color.R, back.R), Mix(color.G, back.G), Mix(color.B, back.B));
        }
    }
}
