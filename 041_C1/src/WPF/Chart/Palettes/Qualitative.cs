using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Chart.Palettes
{
    /// <summary>
    /// <para>Represents a collection of qualitative color palettes to provide color sequences useful in distinguishing discrete categories in visualizations.</para>
    /// <para>For a detailed information about ColorBrewer, see http://colorbrewer2.org/.</para>
    /// </summary>
    /// <remarks>
    /// <para>The following qualitative palettes are provided:</para>
    /// <list type="bullet">
    /// <item> <description>Accent defines a list of 8 colors (#7FC97F, #BEAED4, #FDC086, #FFFF99, #386CB0, #F0027F, #BF5B17, #666666);</description> </item>
    /// <item> <description>Dark2 defines a list of 8 colors (#1B9E77, #D95F02, #7570B3, #E7298A, #66A61E, #E6AB02, #A6761D, #666666);</description> </item>
    /// <item> <description>Paired defines a list of 8 colors (#A6CEE3, #1F78B4, #B2DF8A, #33A02C, #FB9A99, #E31A1C, #FDBF6F, #FF7F00);</description> </item>
    /// <item> <description>Pastel1 defines a list of 8 colors (#FBB4AE, #B3CDE3, #CCEBC5, #DECBE4, #FED9A6, #FFFFCC, #E5D8BD, #FDDAEC);</description> </item>
    /// <item> <description>Pastel2 defines a list of 8 colors (#B3E2CD, #FDCDAC, #CBD5E8, #F4CAE4, #E6F5C9, #FFF2AE, #F1E2CC, #CCCCCC);</description> </item>
    /// <item> <description>Set1 defines a list of 8 colors (#E41A1C, #377EB8, #4DAF4A, #984EA3, #FF7F00, #FFFF33, #A65628, #F781BF);</description> </item>
    /// <item> <description>Set2 defines a list of 8 colors (#66C2A5, #FC8D62, #8DA0CB, #E78AC3, #A6D854, #FFD92F, #E5C494, #B3B3B3);</description> </item>
    /// <item> <description>Set3 defines a list of 8 colors (#8DD3C7, #FFFFB3, #BEBADA, #FB8072, #80B1D3, #FDB462, #B3DE69, #FCCDE5).</description> </item>
    /// </list>
    /// </remarks>
    public class Qualitative : ExtendedPalette
    {
        /// <summary />
        public Qualitative()
        {
        }

        // read-only info about inner Palettes
        static Dictionary<string, IList<int>> colors =
            new Dictionary<string, IList<int>>()
            {
                {"Accent", new List<int>(){ 0x7fc97f, 0xbeaed4, 0xfdc086, 0xffff99, 0x386cb0, 0xf0027f, 0xbf5b17, 0x666666 } },
                {"Dark2", new List<int>(){ 0x1b9e77, 0xd95f02, 0x7570b3, 0xe7298a, 0x66a61e, 0xe6ab02, 0xa6761d, 0x666666 } },
                {"Paired", new List<int>(){ 0xa6cee3, 0x1f78b4, 0xb2df8a, 0x33a02c, 0xfb9a99, 0xe31a1c, 0xfdbf6f, 0xff7f00 } },
                {"Pastel1", new List<int>(){ 0xfbb4ae, 0xb3cde3, 0xccebc5, 0xdecbe4, 0xfed9a6, 0xffffcc, 0xe5d8bd, 0xfddaec } },
                {"Pastel2", new List<int>(){ 0xb3e2cd, 0xfdcdac, 0xcbd5e8, 0xf4cae4, 0xe6f5c9, 0xfff2ae, 0xf1e2cc, 0xcccccc } },
                {"Set1", new List<int>(){ 0xe41a1c, 0x377eb8, 0x4daf4a, 0x984ea3, 0xff7f00, 0xffff33, 0xa65628, 0xf781bf } },
                {"Set2", new List<int>(){ 0x66c2a5, 0xfc8d62, 0x8da0cb, 0xe78ac3, 0xa6d854, 0xffd92f, 0xe5c494, 0xb3b3b3 } },
                {"Set3", new List<int>(){ 0x8dd3c7, 0xffffb3, 0xbebada, 0xfb8072, 0x80b1d3, 0xfdb462, 0xb3de69, 0xfccde5 } },
            };

        // cache of resulting palettes
        protected static Dictionary<string, IList<Brush>> brushes = new Dictionary<string, IList<Brush>>();

        /// <summary>
        /// The key defaults to the caller's member name, so each palette property must be named
        /// exactly like its key in colors.
        /// </summary>
        protected static IList<Brush> GetBrushes([CallerMemberName] string key = "")
        {
            // Qualitative passes its own colors and cache, which stay separate from the other
            // palette classes.
            return GetBrushes(colors, brushes, key);
        }

        /// <summary>
        /// Gets all color palettes from this collection by name.
        /// </summary>
        /// <returns>
        /// A dictionary containing all color sequences in the named palettes collection, where keys are the palette names, and values are the palette color collections.
        /// </returns>
        public static IDictionary<string, IList<Brush>> Brushes{
            // Fills the cache for every palette before returning it. The caller gets the live
            // cache, so changes made to it affect later lookups.
            get
            {
                foreach (var k in colors.Keys){
                    GetBrushes(colors, brushes, k);
                }
                return brushes;
            }
        }

        /// <summary>
        /// 8-class Accent.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #7FC97F, #BEAED4, #FDC086, #FFFF99, #386CB0, #F0027F, #BF5B17, #666666.</para>
        /// </value>
        public static IList<Brush> Accent
        {
            get
            {
                // CallerMemberName supplies "Accent" as the key, so renaming this property breaks
                // the lookup.
                return GetBrushes();
            }
        }

        /// <summary>
        /// 8-class Dark2.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #1B9E77, #D95F02, #7570B3, #E7298A, #66A61E, #E6AB02, #A6761D, #666666.</para>
        /// </value>
        public static IList<Brush> Dark2
        {
            get
            {
                // The key comes from this property's name, "Dark2".
                return GetBrushes();
            }
        }

        /// <summary>
        /// 8-class Paired.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #A6CEE3, #1F78B4, #B2DF8A, #33A02C, #FB9A99, #E31A1C, #FDBF6F, #FF7F00.</para>
        /// </value>
        public static IList<Brush> Paired
        {
            get
            {
                // The key comes from this property's name, "Paired".
                return GetBrushes();
            }
        }

        /// <summary>
        /// 8-class Pastel1.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #FBB4AE, #B3CDE3, #CCEBC5, #DECBE4, #FED9A6, #FFFFCC, #E5D8BD, #FDDAEC.</para>
        /// </value>
        public static IList<Brush> Pastel1
        {
            get
            {
                // The key comes from this property's name, "Pastel1".
                return GetBrushes();
            }
        }

        /// <summary>
        /// 8-class Pastel2.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #B3E2CD, #FDCDAC, #CBD5E8, #F4CAE4, #E6F5C9, #FFF2AE, #F1E2CC, #CCCCCC.</para>
        /// </value>
        public static IList<Brush> Pastel2
        {
            get
            {
                // The key comes from this property's name, "Pastel2".
                return GetBrushes();
            }
        }

        /// <summary>
        /// 8-class Set1.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #E41A1C, #377EB8, #4DAF4A, #984EA3, #FF7F00, #FFFF33, #A65628, #F781BF.</para>
        /// </value>
        public static IList<Brush> Set1
        {
            get
            {
                // The key comes from this property's name, "Set1".
                return GetBrushes();
            }
        }

        /// <summary>
        /// 8-class Set2.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #66C2A5, #FC8D62, #8DA0CB, #E78AC3, #A6D854, #FFD92F, #E5C494, #B3B3B3.</para>
        /// </value>
        public static IList<Brush> Set2
        {
            get
            {
                // The key comes from this property's name, "Set2".
                return GetBrushes();
            }
        }

        /// <summary>
        /// 8-class Set3.
        /// </summary>
        /// <value>
        /// An ordered collection of brushes.
        /// <para>The colors are #8DD3C7, #FFFFB3, #BEBADA, #FB8072, #80B1D3, #FDB462, #B3DE69, #FCCDE5.</para>
        /// </value>
        public static IList<Brush> Set3
        {
            get
            {
                // The key comes from this property's name, "Set3".
                return GetBrushes();
            }
        }
    }
}
