/*
 * Turns named tables of integer RGB colors into brush lists on demand and caches them per name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Chart.Palettes
{
    /// <summary>
    /// Provides customized collections of predefined colors, brushes.
    /// </summary>
    public class ExtendedPalette
    {
        /// <summary />
        public ExtendedPalette()
        {
        }

        protected static List<Brush> CreateBrushes(IList<int> colors)
        {
            var n = colors.Count;
            var brushes = new List<Brush>(n);

            for (var i = 0; i < n; i++)
            {
                // On a little-endian machine byte 0 is blue and byte 2 is red; for example
                // 0x543005 becomes R 0x54, G 0x30, B 0x05 with alpha 255, and the top byte is
                // ignored.
                var rgba = BitConverter.GetBytes(colors[i]);
                // flip RGB order
                var color = Color.FromArgb(255, rgba[2], rgba[1], rgba[0]);
                brushes.Add(new SolidColorBrush(color));
            }

            return brushes;
        }
        
        protected static IList<Brush> GetBrushes(Dictionary<string, IList<int>> colors, Dictionary<string, IList<Brush>> brushes, string key)
        {
            IList<Brush> b;
            // The brush list is built only on the first request for a key and the same list is
            // returned afterwards; an unknown key makes the colors lookup throw.
            brushes.TryGetValue(key, out b);
            if (b == null)
            {
                brushes[key] = b = CreateBrushes(colors[key]);
            }
            return b;
        }
    }
}
