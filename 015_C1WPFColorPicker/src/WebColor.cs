/*
 * Turns a hex string, with or without a leading '#', into a Color. Six digits are read as RRGGBB
 * with the given alpha, and eight digits as AARRGGBB. Null, empty, wrong-length or non-hex input
 * yields a default Color instead of throwing.
 */
using System;
using System.Windows.Media;

namespace C1.WPF.ColorPicker
{
    /// <summary>
    /// Utility class providing values for common color strings. Not intended for public use.
    /// </summary>
    public static class WebColor
    {
        /// <summary>
        /// Converts a web hex color string to Color.
        /// </summary>
        /// <param name="hexColor">Six digit hexadecimal color string</param>
        /// <returns>Color</returns>
        public static Color ToColor(string hexColor)
        {
            // Six-digit input gets full alpha, 0xFF.
            return ToColor(hexColor, 0xFF);
        }

        /// <summary>
        /// Converts a web hex color string to Color.
        /// </summary>
        /// <param name="hexColor">Six digit hexadecimal color string</param>
        /// <param name="alpha">value of alpha channel</param>
        /// <returns>Color</returns>
        public static Color ToColor(string hexColor, byte alpha)
        {
            string a, r, g, b;
            if (string.IsNullOrEmpty(hexColor))
                return new Color();

            if (hexColor.StartsWith("#"))
                hexColor = hexColor.Substring(1);

            // After '#' is stripped, "#1A2B3C" has length 6 and is accepted, while "#ABC" has
            // length 3 and returns a default Color.
            if (hexColor.Length != 6 && hexColor.Length != 8)
                return new Color();

            // With eight digits, the first two are alpha and the rest are RRGGBB. With six, alpha
            // is formatted as two hex digits, so 128 becomes "80".
            if (hexColor.Length == 8)
            {
                a = hexColor.Substring(0, 2);
                hexColor = hexColor.Substring(2);
            }
            else
                a = string.Format("{0:X2}", alpha);

            r = hexColor.Substring(0, 2);
            g = hexColor.Substring(2, 2);
            b = hexColor.Substring(4, 2);

            Color color = new Color();
            try
            {
                // Each two-digit pair parses to a value from 0 to 255, and any non-hex character
                // throws FormatException, which the catch below handles. Each value then goes
                // through a decimal string into byte.Parse, which gives back the same number.
                int alphaValue = int.Parse(a, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                int redValue = int.Parse(r, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                int greenValue = int.Parse(g, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                int blueValue = int.Parse(b, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                color = Color.FromArgb(
                    byte.Parse(alphaValue.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture),
                    byte.Parse(redValue.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture),
                    byte.Parse(greenValue.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture),
                    byte.Parse(blueValue.ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture));
            }
            catch
            {
                return new Color();
            }
            return color;
        }
    }
}
