using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Chart.Palettes
{
    /// <summary>
    /// <para>Represents a collection of sequential single-hue color palettes to provide an ordered sequence useful for visualization of quantitative data.</para>
    /// <para>For a detailed information about ColorBrewer, see http://colorbrewer2.org/.</para>
    /// </summary>
    /// <remarks>
    /// <para>The following sequential single-hue palettes are provided:</para>
    /// <list type="bullet">
    /// <item> <description>Blues defines a list of 9 colors (#F7FBFF, #DEEBF7, #C6DBEF, #9ECAE1, #6BAED6, #4292C6, #2171B5, #08519C, #08306B);</description> </item>
    /// <item> <description>Greens defines a list of 9 colors (#F7FCF5, #E5F5E0, #C7E9C0, #A1D99B, #74C476, #41AB5D, #238B45, #006D2C, #00441B);</description> </item>
    /// <item> <description>Greys defines a list of 9 colors (#FFFFFF, #F0F0F0, #D9D9D9, #BDBDBD, #969696, #737373, #525252, #252525, #000000);</description> </item>
    /// <item> <description>Oranges defines a list of 9 colors (#FFF5EB, #FEE6CE, #FDD0A2, #FDAE6B, #FD8D3C, #F16913, #D94801, #A63603, #7F2704);</description> </item>
    /// <item> <description>Purples defines a list of 9 colors (#FCFBFD, #EFEDF5, #DADAEB, #BCBDDC, #9E9AC8, #807DBA, #6A51A3, #54278F, #3F007D);</description> </item>
    /// <item> <description>Reds defines a list of 9 colors (#FFF5F0, #FEE0D2, #FCBBA1, #FC9272, #FB6A4A, #EF3B2C, #CB181D, #A50F15, #67000D).</description> </item>
    /// </list>
    /// </remarks>
    public class SequentialSingle : ExtendedPalette
    {
        /// <summary />
        public SequentialSingle()
        {
        }

        // read-only info about inner Palettes
        static Dictionary<string, IList<int>> colors =
            new Dictionary<string, IList<int>>()
            {
                {"Blues", new List<int>(){ 0xf7fbff, 0xdeebf7, 0xc6dbef, 0x9ecae1, 0x6baed6, 0x4292c6, 0x2171b5, 0x08519c, 0x08306b } },
                {"Greens", new List<int>(){ 0xf7fcf5, 0xe5f5e0, 0xc7e9c0, 0xa1d99b, 0x74c476, 0x41ab5d, 0x238b45, 0x006d2c, 0x00441b } },
                {"Greys", new List<int>(){ 0xffffff, 0xf0f0f0, 0xd9d9d9, 0xbdbdbd, 0x969696, 0x737373, 0x525252, 0x252525, 0x000000 } },
                {"Oranges", new List<int>(){ 0xfff5eb, 0xfee6ce, 0xfdd0a2, 0xfdae6b, 0xfd8d3c, 0xf16913, 0xd94801, 0xa63603, 0x7f2704 } },
                {"Purples", new List<int>(){ 0xfcfbfd, 0xefedf5, 0xdadaeb, 0xbcbddc, 0x9e9ac8, 0x807dba, 0x6a51a3, 0x54278f, 0x3f007d } },
                {"Reds", new List<int>(){ 0xfff5f0, 0xfee0d2, 0xfcbba1, 0xfc9272, 0xfb6a4a, 0xef3b2c, 0xcb181d, 0xa50f15, 0x67000d } },
            };

        // cache of resulting palettes
        protected static Dictionary<string, IList<Brush>> brushes = new Dictionary<string, IList<Brush>>();

        /// <summary>
        /// The key defaults to the caller's member name, so the property names must match the keys
        /// in colors exactly.
        /// </summary>
        protected static IList<Brush> GetBrushes([CallerMemberName] string key = "")
        {
            // SequentialSingle uses its own colors and cache.
            return GetBrushes(colors, brushes, key);
        }

        /// <summary>
        /// Gets all color palettes from this collection by name.
        /// </summary>
        /// <returns>
        /// A dictionary containing all color sequences in the named palettes collection, where keys are the palette names, and values are the palette color collections.
        /// </returns>
        public static IDictionary<string, IList<Brush>> Brushes{
            // Fills all six palettes into the cache and returns the shared, mutable dictionary.
            get
            {
                foreach (var k in colors.Keys){
                    GetBrushes(colors, brushes, k);
                }
                return brushes;
            }
        }

        /// <summary>
        /// Gets the 9-class Blues palette.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #F7FBFF, #DEEBF7, #C6DBEF, #9ECAE1, #6BAED6, #4292C6, #2171B5, #08519C, #08306B.</para>
        /// </value>
        public static IList<Brush> Blues
        {
            get
            {
                // The key comes from the property name "Blues". The brush list is built once and
                // then reused.
                return GetBrushes();
            }
        }

        /// <summary>
        /// Gets the 9-class Greens palette.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #F7FCF5, #E5F5E0, #C7E9C0, #A1D99B, #74C476, #41AB5D, #238B45, #006D2C, #00441B.</para>
        /// </value>
        public static IList<Brush> Greens
        {
            get
            {
                // The key comes from the property name "Greens".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Gets the 9-class Greys palette.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFFFFF, #F0F0F0, #D9D9D9, #BDBDBD, #969696, #737373, #525252, #252525, #000000.</para>
        /// </value>
        public static IList<Brush> Greys
        {
            get
            {
                // The key comes from the property name "Greys". The value 0x000000 still becomes
                // an opaque brush, because the alpha is always 255.
                return GetBrushes();
            }
        }

        /// <summary>
        /// Gets the 9-class Oranges palette.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFF5EB, #FEE6CE, #FDD0A2, #FDAE6B, #FD8D3C, #F16913, #D94801, #A63603, #7F2704.</para>
        /// </value>
        public static IList<Brush> Oranges
        {
            get
            {
                // The key comes from the property name "Oranges".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Gets the 9-class Purples palette.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FcFBFD, #EFEDF5, #DADAEB, #BCBDDC, #9E9AC8, #807DBA, #6A51A3, #54278F, #3F007D.</para>
        /// </value>
        public static IList<Brush> Purples
        {
            get
            {
                // The key comes from the property name "Purples".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Gets the 9-class Reds palette.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFF5F0, #FEE0D2, #FCBBA1, #FC9272, #FB6A4A, #EF3B2C, #CB181D, #A50F15, #67000D.</para>
        /// </value>
        public static IList<Brush> Reds
        {
            get
            {
                // The key comes from the property name "Reds".
                return GetBrushes();
            }
        }
    }
}
