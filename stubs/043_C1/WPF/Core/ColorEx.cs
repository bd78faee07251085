// Stand-in for C1.WPF.Core's ColorEx, FontStyleEx, CornerRadiusEx and TransformEx helpers, with
// the members that its files (and C1.WPF.Rendering's engines) call.
using System;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static partial class ColorEx
    {
        /// <summary>
        /// The "not set" colour: transparent black (#00000000).
        /// </summary>
        public static Color Default => default(Color);

        public static Color Transparent => Colors.Transparent;
        public static Color LightGray => Colors.LightGray;
        public static Color DarkGray => Colors.DarkGray;
        public static Color White => Colors.White;
        public static Color Black => Colors.Black;

        public static Color FromArgb(byte a, byte r, byte g, byte b) => Color.FromArgb(a, r, g, b);

        /// <summary>
        /// A colour from a packed 0xAARRGGBB value.
        /// </summary>
        public static Color FromArgb(int argb) => Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);

        /// <summary>
        /// The colour packed as 0xAARRGGBB.
        /// </summary>
        public static int ToArgb(this Color color) => (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;

        /// <summary>
        /// Mixes <paramref name="color"/> over <paramref name="background"/>: amount 1 gives the
        /// colour, 0 the background.
        /// </summary>
        public static Color Blend(this Color color, Color background, double amount)
        {
            amount = Math.Max(0d, Math.Min(1d, amount));
            byte Mix(byte c, byte b) => (byte)Math.Round(c * amount + b * (1d - amount));
            return Color.FromArgb(Mix(color.A, background.A), Mix(color.R, background.R), Mix(color.G, background.G), Mix(color.B, background.B));
        }

        public static Brush ToSolidBrush(this Color color, double opacity = 1d) => BrushEx.CreateSolidBrush(color, opacity);

        /// <summary>
        /// "#AARRGGBB", or "#RRGGBB" without alpha.
        /// </summary>
        public static string ToHexString(this Color color, bool includeAlpha = true)
        {
            return includeAlpha
                ? $"#{color.A:X2}{color.R:X2}{color.G:X2}{color.B:X2}"
                : $"#{color.R:X2}{color.G:X2}{color.B:X2}";
        }
    }

    internal static class FontStyleEx
    {
        public static FontStyle Normal => FontStyles.Normal;
    }

    internal static partial class CornerRadiusEx
    {
        /// <summary>
        /// Each corner raised to at least <paramref name="min"/>.
        /// </summary>
        public static CornerRadius Max(this CornerRadius radius, double min)
        {
            return new CornerRadius(Math.Max(min, radius.TopLeft), Math.Max(min, radius.TopRight),
                Math.Max(min, radius.BottomRight), Math.Max(min, radius.BottomLeft));
        }
    }

    internal static class TransformEx
    {
        public static bool IsIdentity(this Transform transform) => transform.Value.IsIdentity;
    }
}
