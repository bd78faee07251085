using System;
using System.Globalization;
using System.Windows.Media;
using Prisarix.Core.Utils;

namespace Prisarix.Core.ControlProperties
{
    static class PropertyUtils
    {
        /// <summary>
        /// Only a SolidColorBrush yields text (#AARRGGBB); anything else gives null.
        /// </summary>
        public static string GetColorBrushString(Brush value)
        {
            if (value == null) return null;
            Type type = value.GetType();
            if (type != typeof(SolidColorBrush)) return null;
            return value.ToString();
        }

        /// <summary>
        /// Reads a size's text (HeightS, MaxWidthS ...), which the setters write with the invariant
        /// culture ("12.5", "Infinity"). Text that a culture wrote before still reads: a size is
        /// never written with a group separator, so a comma is the decimal separator of a culture
        /// such as de-DE ("12,5" reads as 12.5 on any machine), and "∞" reads where the current
        /// culture has that symbol. Null, the text that an object made by a parameterless
        /// constructor saves, reads as 0, the number that such an object holds. Other text that is
        /// no number throws, as double.Parse does.
        /// </summary>
        public static double ParseSize(string value) =>
            value == null ? 0 :
            double.TryParse(value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var result)
                ? result
                : double.Parse(value);
    }
}
