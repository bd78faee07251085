using System;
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
    }
}
