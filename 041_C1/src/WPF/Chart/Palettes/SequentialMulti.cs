using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Chart.Palettes
{
    /// <summary>
    /// <para>Represents a collection of sequential multi-hue color palettes to provide an ordered sequence useful for visualization of quantitative data.</para>
    /// <para>For a detailed information about ColorBrewer, see http://colorbrewer2.org/.</para>
    /// </summary>
    /// <remarks>
    /// <para>The following sequential palettes are provided:</para>
    /// <list type="bullet">
    /// <item> <description>BuGn defines a list of 9 colors (#F7FCFD, #E5F5F9, #CCECE6, #99D8C9, #66C2A4, #41AE76, #238B45, #006D2C, #00441B);</description> </item>
    /// <item> <description>BuPu defines a list of 9 colors (#F7FCFD, #E0ECF4, #BFD3E6, #9EBCDA, #8C96C6, #8C6BB1, #88419D, #810F7C, #4D004B);</description> </item>
    /// <item> <description>GnBu defines a list of 9 colors (#F7FCF0, #E0F3DB, #CCEBC5, #A8DDB5, #7BCCC4, #4EB3D3, #2B8CBE, #0868AC, #084081);</description> </item>
    /// <item> <description>OrRd defines a list of 9 colors (#FFF7EC, #FEE8C8, #FDD49E, #FDBB84, #FC8D59, #EF6548, #D7301F, #B30000, #7F0000);</description> </item>
    /// <item> <description>PuBu defines a list of 9 colors (#FFF7FB, #ECE7F2, #D0D1E6, #A6BDDB, #74A9CF, #3690C0, #0570B0, #045A8D, #023858);</description> </item>
    /// <item> <description>PuBuGn defines a list of 9 colors (#FFF7FB, #ECE2F0, #D0D1E6, #A6BDDB, #67A9CF, #3690C0, #02818A, #016C59, #014636);</description> </item>
    /// <item> <description>PuRd defines a list of 9 colors (#F7F4F9, #E7E1EF, #D4B9DA, #C994C7, #DF65B0, #E7298A, #CE1256, #980043, #67001F);</description> </item>
    /// <item> <description>RdPu defines a list of 9 colors (#FFF7F3, #FDE0DD, #FCC5C0, #FA9FB5, #F768A1, #DD3497, #AE017E, #7A0177, #49006A);</description> </item>
    /// <item> <description>YlGn defines a list of 9 colors (#FFFFE5, #F7FCB9, #D9F0A3, #ADDD8E, #78C679, #41AB5D, #238443, #006837, #004529);</description> </item>
    /// <item> <description>YlGnBu defines a list of 9 colors (#FFFFD9, #EDF8B1, #C7E9B4, #7FCDBB, #41B6C4, #1D91C0, #225EA8, #253494, #081D58);</description> </item>
    /// <item> <description>YlOrBr defines a list of 9 colors (#FFFFE5, #FFF7BC, #FEE391, #FEC44F, #FE9929, #EC7014, #CC4C02, #993404, #662506);</description> </item>
    /// <item> <description>YlOrRd defines a list of 9 colors (#FFFFCC, #FFEDA0, #FED976, #FEB24C, #FD8D3C, #FC4E2A, #E31A1C, #BD0026, #800026).</description> </item>
    /// </list>
    /// </remarks>
    public class SequentialMulti : ExtendedPalette
    {
        /// <summary />
        public SequentialMulti()
        {
        }

        // read-only info about inner Palettes
        static Dictionary<string, IList<int>> colors =
            new Dictionary<string, IList<int>>()
            {
                {"BuGn", new List<int>(){ 0xf7fcfd, 0xe5f5f9, 0xccece6, 0x99d8c9, 0x66c2a4, 0x41ae76, 0x238b45, 0x006d2c, 0x00441b } },
                {"BuPu", new List<int>(){ 0xf7fcfd, 0xe0ecf4, 0xbfd3e6, 0x9ebcda, 0x8c96c6, 0x8c6bb1, 0x88419d, 0x810f7c, 0x4d004b } },
                {"GnBu", new List<int>(){ 0xf7fcf0, 0xe0f3db, 0xccebc5, 0xa8ddb5, 0x7bccc4, 0x4eb3d3, 0x2b8cbe, 0x0868ac, 0x084081 } },
                {"OrRd", new List<int>(){ 0xfff7ec, 0xfee8c8, 0xfdd49e, 0xfdbb84, 0xfc8d59, 0xef6548, 0xd7301f, 0xb30000, 0x7f0000 } },
                {"PuBu", new List<int>(){ 0xfff7fb, 0xece7f2, 0xd0d1e6, 0xa6bddb, 0x74a9cf, 0x3690c0, 0x0570b0, 0x045a8d, 0x023858 } },
                {"PuBuGn", new List<int>(){ 0xfff7fb, 0xece2f0, 0xd0d1e6, 0xa6bddb, 0x67a9cf, 0x3690c0, 0x02818a, 0x016c59, 0x014636 } },
                {"PuRd", new List<int>(){ 0xf7f4f9, 0xe7e1ef, 0xd4b9da, 0xc994c7, 0xdf65b0, 0xe7298a, 0xce1256, 0x980043, 0x67001f } },
                {"RdPu", new List<int>(){ 0xfff7f3, 0xfde0dd, 0xfcc5c0, 0xfa9fb5, 0xf768a1, 0xdd3497, 0xae017e, 0x7a0177, 0x49006a } },
                {"YlGn", new List<int>(){ 0xffffe5, 0xf7fcb9, 0xd9f0a3, 0xaddd8e, 0x78c679, 0x41ab5d, 0x238443, 0x006837, 0x004529 } },
                {"YlGnBu", new List<int>(){ 0xffffd9, 0xedf8b1, 0xc7e9b4, 0x7fcdbb, 0x41b6c4, 0x1d91c0, 0x225ea8, 0x253494, 0x081d58 } },
                {"YlOrBr", new List<int>(){ 0xffffe5, 0xfff7bc, 0xfee391, 0xfec44f, 0xfe9929, 0xec7014, 0xcc4c02, 0x993404, 0x662506 } },
                {"YlOrRd", new List<int>(){ 0xffffcc, 0xffeda0, 0xfed976, 0xfeb24c, 0xfd8d3c, 0xfc4e2a, 0xe31a1c, 0xbd0026, 0x800026 } },
            };

        // cache of resulting palettes
        protected static Dictionary<string, IList<Brush>> brushes = new Dictionary<string, IList<Brush>>();

        /// <summary>
        /// The key defaults to the caller's member name, so each property name must match its key
        /// in colors exactly.
        /// </summary>
        protected static IList<Brush> GetBrushes([CallerMemberName] string key = "")
        {
            // SequentialMulti keeps its own colors and cache, separate from SequentialSingle.
            return GetBrushes(colors, brushes, key);
        }

        /// <summary>
        /// Gets all color palettes from this collection by name.
        /// </summary>
        /// <returns>
        /// A dictionary containing all color sequences in the named palettes collection, where keys are the palette names, and values are the palette color collections.
        /// </returns>
        public static IDictionary<string, IList<Brush>> Brushes{
            // Fills all twelve palettes into the cache and returns the shared dictionary. Changes
            // made to it affect later reads.
            get
            {
                foreach (var k in colors.Keys){
                    GetBrushes(colors, brushes, k);
                }
                return brushes;
            }
        }

        /// <summary>
        /// Colour Brewer 9-class BuGn.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #F7FCFD, #E5F5F9, #CCECE6, #99D8C9, #66C2A4, #41AE76, #238B45, #006D2C, #00441B.</para>
        /// </value>
        public static IList<Brush> BuGn
        {
            get
            {
                // The key comes from the property name "BuGn". The list is created on first access
                // only.
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class BuPu.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #F7FCFD, #E0ECF4, #BFD3E6, #9EBCDA, #8C96C6, #8C6BB1, #88419D, #810F7C, #4D004B.</para>
        /// </value>
        public static IList<Brush> BuPu
        {
            get
            {
                // The key comes from the property name "BuPu".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class GnBu.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #F7FCF0, #E0F3DB, #CCEBC5, #A8DDB5, #7BCCC4, #4EB3D3, #2B8CBE, #0868AC, #084081.</para>
        /// </value>
        public static IList<Brush> GnBu
        {
            get
            {
                // The key comes from the property name "GnBu".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class OrRd.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFF7EC, #FEE8C8, #FDD49E, #FDBB84, #FC8D59, #EF6548, #D7301F, #B30000, #7F0000.</para>
        /// </value>
        public static IList<Brush> OrRd
        {
            get
            {
                // The key comes from the property name "OrRd".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class PuBu.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFF7FB, #ECE7F2, #D0D1E6, #A6BDDB, #74A9CF, #3690C0, #0570B0, #045A8D, #023858.</para>
        /// </value>
        public static IList<Brush> PuBu
        {
            get
            {
                // The key comes from the property name "PuBu".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class PuBuGn.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFF7FB, #ECE2F0, #D0D1E6, #A6BDDB, #67A9CF, #3690C0, #02818A, #016C59, #014636.</para>
        /// </value>
        public static IList<Brush> PuBuGn
        {
            get
            {
                // The key comes from the property name "PuBuGn".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class PuRd.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #F7F4F9, #E7E1EF, #D4B9DA, #C994C7, #DF65B0, #E7298A, #CE1256, #980043, #67001F.</para>
        /// </value>
        public static IList<Brush> PuRd
        {
            get
            {
                // The key comes from the property name "PuRd".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class RdPu.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFF7F3, #FDE0DD, #FCC5C0, #FA9FB5, #F768A1, #DD3497, #AE017E, #7A0177, #49006A.</para>
        /// </value>
        public static IList<Brush> RdPu
        {
            get
            {
                // The key comes from the property name "RdPu".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class YlGn.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFFFE5, #F7FCB9, #D9F0A3, #ADDD8E, #78C679, #41AB5D, #238443, #006837, #004529.</para>
        /// </value>
        public static IList<Brush> YlGn
        {
            get
            {
                // The key comes from the property name "YlGn".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class YlGnBu.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFFFD9, #EDF8B1, #C7E9B4, #7FCDBB, #41B6C4, #1D91C0, #225EA8, #253494, #081D58.</para>
        /// </value>
        public static IList<Brush> YlGnBu
        {
            get
            {
                // The key comes from the property name "YlGnBu".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class YlOrBr.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFFFE5, #FFF7BC, #FEE391, #FEC44F, #FE9929, #EC7014, #CC4C02, #993404, #662506.</para>
        /// </value>
        public static IList<Brush> YlOrBr
        {
            get
            {
                // The key comes from the property name "YlOrBr".
                return GetBrushes();
            }
        }

        /// <summary>
        /// Colour Brewer 9-class YlOrRd.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FFFFCC, #FFEDA0, #FED976, #FEB24C, #FD8D3C, #FC4E2A, #E31A1C, #BD0026, #800026.</para>
        /// </value>
        public static IList<Brush> YlOrRd
        {
            get
            {
                // The key comes from the property name "YlOrRd".
                return GetBrushes();
            }
        }
    }
}
