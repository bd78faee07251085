using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Chart.Palettes
{
    /// <summary>
    /// <para>Represents a collection of diverging color palettes to provide color sequences useful for visualization of quantitative data with a meanigful mid-point (e.g. 0 or an average value).</para>
    /// <para>For a detailed information about ColorBrewer, see http://colorbrewer2.org/.</para>
    /// </summary>
    /// <remarks>
    /// <para>The Diverging collection provides the following diverging palettes:</para>
    /// <list type="bullet">
    /// <item> <description>BrBG defines a list of 11 colors (#543005, #8C510A, #BF812D, #DFC27D, #F6E8C3, #F5F5F5, #C7EAE5, #80CDC1, #35978F, #01665E, #003C30);</description> </item>
    /// <item> <description>PiYG defines a list of 11 colors (#8E0152, #C51B7D, #DE77AE, #F1B6DA, #FDE0EF, #F7F7F7, #E6F5D0, #B8E186, #7FBC41, #4D9221, #276419);</description> </item>
    /// <item> <description>PRGn defines a list of 11 colors (#40004B, #762A83, #9970AB, #C2A5CF, #E7D4E8, #F7F7F7, #D9F0D3, #A6DBA0, #5AAE61, #1B7837, #00441B);</description> </item>
    /// <item> <description>PuOr defines a list of 11 colors (#7F3B08, #B35806, #E08214, #FDB863, #FEE0B6, #F7F7F7, #D8DAEB, #B2ABD2, #8073AC, #542788, #2D004B);</description> </item>
    /// <item> <description>RdBu defines a list of 11 colors (#67001F, #B2182B, #D6604D, #F4A582, #FDDBC7, #F7F7F7, #D1E5F0, #92C5DE, #4393C3, #2166AC, #053061);</description> </item>
    /// <item> <description>RdGy defines a list of 11 colors (#67001F, #B2182B, #D6604D, #F4A582, #FDDBC7, #FFFFFF, #E0E0E0, #BABABA, #878787, #4D4D4D, #1A1A1A);</description> </item>
    /// <item> <description>RdYlBu defines a list of 11 colors (#A50026, #D73027, #F46D43, #FDAE61, #FEE090, #FFFFBF, #E0F3F8, #ABD9E9, #74ADD1, #4575B4, #313695);</description> </item>
    /// <item> <description>RdYlGn defines a list of 11 colors (#A50026, #D73027, #F46D43, #FDAE61, #FEE08B, #FFFFBF, #D9EF8B, #A6D96A, #66BD63, #1A9850, #006837);</description> </item>
    /// <item> <description>Spectral defines a list of 11 colors (#9E0142, #D53E4F, #F46D43, #FDAE61, #FEE08B, #FFFFBF, #E6F598, #ABDDA4, #66C2A5, #3288BD, #5E4FA2).</description> </item>
    /// </list>
    /// </remarks>
    public class Diverging : ExtendedPalette
    {
        /// <summary />
        public Diverging()
        {
        }

        // read-only info about inner Palettes
        static Dictionary<string, IList<int>> colors =
            new Dictionary<string, IList<int>>()
            {
                {"BrBG", new List<int>(){ 0x543005, 0x8c510a, 0xbf812d, 0xdfc27d, 0xf6e8c3, 0xf5f5f5, 0xc7eae5, 0x80cdc1, 0x35978f, 0x01665e, 0x003c30 } },
                {"PiYG", new List<int>(){ 0x8e0152, 0xc51b7d, 0xde77ae, 0xf1b6da, 0xfde0ef, 0xf7f7f7, 0xe6f5d0, 0xb8e186, 0x7fbc41, 0x4d9221, 0x276419 } },
                {"PRGn", new List<int>(){ 0x40004b, 0x762a83, 0x9970ab, 0xc2a5cf, 0xe7d4e8, 0xf7f7f7, 0xd9f0d3, 0xa6dba0, 0x5aae61, 0x1b7837, 0x00441b } },
                {"PuOr", new List<int>(){ 0x7f3b08, 0xb35806, 0xe08214, 0xfdb863, 0xfee0b6, 0xf7f7f7, 0xd8daeb, 0xb2abd2, 0x8073ac, 0x542788, 0x2d004b } },
                {"RdBu", new List<int>(){ 0x67001f, 0xb2182b, 0xd6604d, 0xf4a582, 0xfddbc7, 0xf7f7f7, 0xd1e5f0, 0x92c5de, 0x4393c3, 0x2166ac, 0x053061 } },
                {"RdGy", new List<int>(){ 0x67001f, 0xb2182b, 0xd6604d, 0xf4a582, 0xfddbc7, 0xffffff, 0xe0e0e0, 0xbababa, 0x878787, 0x4d4d4d, 0x1a1a1a } },
                {"RdYlBu", new List<int>(){ 0xa50026, 0xd73027, 0xf46d43, 0xfdae61, 0xfee090, 0xffffbf, 0xe0f3f8, 0xabd9e9, 0x74add1, 0x4575b4, 0x313695 } },
                {"RdYlGn", new List<int>(){ 0xa50026, 0xd73027, 0xf46d43, 0xfdae61, 0xfee08b, 0xffffbf, 0xd9ef8b, 0xa6d96a, 0x66bd63, 0x1a9850, 0x006837 } },
                {"Spectral", new List<int>(){ 0x9e0142, 0xd53e4f, 0xf46d43, 0xfdae61, 0xfee08b, 0xffffbf, 0xe6f598, 0xabdda4, 0x66c2a5, 0x3288bd, 0x5e4fa2 } },
            };

        // cache of resulting palettes
        protected static Dictionary<string, IList<Brush>> brushes = new Dictionary<string, IList<Brush>>();

        /// <summary>
        /// The key defaults to the caller's member name, so each property name must match a key in
        /// this class's colors dictionary.
        /// </summary>
        protected static IList<Brush> GetBrushes([CallerMemberName] string key = "")
        {
            // Diverging keeps its own colors and cache, so a name such as "RdBu" is resolved only
            // here.
            return GetBrushes(colors, brushes, key);
        }

        /// <summary>
        /// Gets all color palettes from this collection by name.
        /// </summary>
        /// <returns>A dictionary containing all color sequences in the named palettes collection, where keys are the palette names, and values are the palette color collections.</returns>
        public static IDictionary<string, IList<Brush>> Brushes{
            // Builds every palette before returning the shared cache. Changes made to the returned
            // dictionary persist across calls.
            get
            {
                foreach (var k in colors.Keys){
                    GetBrushes(colors, brushes, k);
                }
                return brushes;
            }
        }

        /// <summary>
        /// Colour Brewer 11-class BrBG.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #543005, #8C510A, #BF812D, #DFC27D, #F6E8C3, #F5F5F5, #C7EAE5, #80CDC1, #35978F, #01665E, #003C30.</para>
        /// </value>
        public static IList<Brush> BrBG
        {
            get
            {
                // The key comes from the property name "BrBG". The list is built once and then
                // shared on every read.
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 11-class PiYG.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #8E0152, #C51B7D, #DE77AE, #F1B6DA, #FDE0EF, #F7F7F7, #E6F5D0, #B8E186, #7FBC41, #4D9221, #276419.</para>
        /// </value>
        public static IList<Brush> PiYG
        {
            get
            {
                // The key comes from the property name "PiYG". Renaming the property breaks the
                // lookup.
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 11-class PRGn.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #40004B, #762A83, #9970AB, #C2A5CF, #E7D4E8, #F7F7F7, #D9F0D3, #A6DBA0, #5AAE61, #1B7837, #00441B.</para>
        /// </value>
        public static IList<Brush> PRGn
        {
            get
            {
                // The key comes from the property name "PRGn", and the casing must match exactly.
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 11-class PuOr.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #7F3B08, #B35806, #E08214, #FDB863, #FEE0B6, #F7F7F7, #D8DAEB, #B2ABD2, #8073AC, #542788, #2D004B.</para>
        /// </value>
        public static IList<Brush> PuOr
        {
            get
            {
                // The key comes from the property name "PuOr".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 11-class RdBu.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #67001F, #B2182B, #D6604D, #F4A582, #FDDBC7, #F7F7F7, #D1E5F0, #92C5DE, #4393C3, #2166AC, #053061.</para>
        /// </value>
        public static IList<Brush> RdBu
        {
            get
            {
                // The key comes from the property name "RdBu".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 11-class RdGy.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #67001F, #B2182B, #D6604D, #F4A582, #FDDBC7, #FFFFFF, #E0E0E0, #BABABA, #878787, #4D4D4D, #1A1A1A.</para>
        /// </value>
        public static IList<Brush> RdGy
        {
            get
            {
                // The key comes from the property name "RdGy".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 11-class RdYlBu.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #A50026, #D73027, #F46D43, #FDAE61, #FEE090, #FFFFBF, #E0F3F8, #ABD9E9, #74ADD1, #4575B4, #313695.</para>
        /// </value>
        public static IList<Brush> RdYlBu
        {
            get
            {
                // The key comes from the property name "RdYlBu".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 11-class RdYlGn.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #A50026, #D73027, #F46D43, #FDAE61, #FEE08B, #FFFFBF, #D9EF8B, #A6D96A, #66BD63, #1A9850, #006837.</para>
        /// </value>
        public static IList<Brush> RdYlGn
        {
            get
            {
                // The key comes from the property name "RdYlGn".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 11-class Spectral.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #9E0142, #D53E4F, #F46D43, #FDAE61, #FEE08B, #FFFFBF, #E6F598, #ABDDA4, #66C2A5, #3288BD, #5E4FA2.</para>
        /// </value>
        public static IList<Brush> Spectral
        {
            get
            {
                // The key comes from the property name "Spectral".
                return GetBrushes();
            }
        }
    }
}
