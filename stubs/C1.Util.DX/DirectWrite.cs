// Stand-in for the DirectWrite part of the suite's DirectX interop layer (C1.Util.DX.DirectWrite):
// factory, fonts (system collection, families, fonts, faces, loader, fallback), text format and text
// layout, with the members that C1.WPF.Rendering and C1.WPF.Document's text layout call. A plain
// stand-in: the system font collection lists the font files of the machine's font folders under the
// names, weights and styles their tables give, and a face hands out its file's tables; no glyph is
// shaped or drawn. A face measures as a plain model font (ascent 0.8 em, descent 0.2 em, advances of
// half an em, a quarter em for spaces, a whole em for wide characters). A TextLayout measures 0 x 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace C1.Util.DX.DirectWrite
{
    public enum FactoryType
    {
        Shared,
        Isolated,
    }

    public enum MeasuringMode
    {
        Natural,
        GdiClassic,
        GdiNatural,
    }

    public class Factory : ComObject
    {
        /// <summary>
        /// One list of families for the whole process, shared by every factory made here, isolated
        /// ones included; in DirectWrite an isolated factory keeps its cached state apart from
        /// other factories.
        /// </summary>
        static List<FontFamily> s_systemFamilies;

        /// <summary>
        /// The factory type is ignored and every call gives a new Factory1, so Shared and Isolated
        /// behave alike here.
        /// </summary>
        public static Factory Create(FactoryType factoryType) => new Factory1();

        /// <summary>
        /// The fonts installed on the machine: the font files of its font folders, grouped by family.
        /// </summary>
        public FontCollection GetSystemFontCollection(bool checkForUpdates)
        {
            lock (typeof(Factory))
            {
                if (s_systemFamilies == null || checkForUpdates)
                    s_systemFamilies = FontCollection.ReadFamilies(SystemFontFiles());
                return new FontCollection(s_systemFamilies);
            }
        }

        static IEnumerable<string> SystemFontFiles()
        {
            var folders = new List<string> { Environment.GetFolderPath(Environment.SpecialFolder.Fonts) };
            string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            folders.Add("/usr/share/fonts");
            folders.Add("/usr/local/share/fonts");
            if (!string.IsNullOrEmpty(home))
            {
                folders.Add(Path.Combine(home, ".fonts"));
                folders.Add(Path.Combine(home, ".local", "share", "fonts"));
            }
            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                    continue;
                foreach (string file in Directory.EnumerateFiles(folder, "*", SearchOption.AllDirectories))
                {
                    string ext = Path.GetExtension(file).ToLowerInvariant();
                    if (ext == ".ttf" || ext == ".otf" || ext == ".ttc")
                        yield return file;
                }
            }
        }

        public override void Dispose() => Release();
    }

    public class Factory1 : Factory
    {
        public static new Factory1 Create(FactoryType factoryType) => new Factory1();
    }

    /// <summary>
    /// Weights on the OpenType scale (100..950).
    /// </summary>
    public enum FontWeight
    {
        Thin = 100,
        ExtraLight = 200,
        Light = 300,
        SemiLight = 350,
        Normal = 400,
        Medium = 500,
        SemiBold = 600,
        Bold = 700,
        ExtraBold = 800,
        Black = 900,
        ExtraBlack = 950,
    }

    public enum FontStyle
    {
        Normal = 0,
        Oblique = 1,
        Italic = 2,
    }

    /// <summary>
    /// Stretches on the OpenType scale (1..9).
    /// </summary>
    public enum FontStretch
    {
        Undefined = 0,
        UltraCondensed = 1,
        ExtraCondensed = 2,
        Condensed = 3,
        SemiCondensed = 4,
        Normal = 5,
        SemiExpanded = 6,
        Expanded = 7,
        ExtraExpanded = 8,
        UltraExpanded = 9,
    }

    public enum InformationalStringId
    {
        None = 0,
        Win32FamilyNames = 3,
        Win32SubFamilyNames = 4,
        PreferredFamilyNames = 5,
    }

    /// <summary>
    /// Names of a font by locale.
    /// </summary>
    public class LocalizedStrings : ComObject
    {
        readonly List<KeyValuePair<string, string>> _strings;

        internal LocalizedStrings(List<KeyValuePair<string, string>> strings)
        {
            _strings = strings;
        }

        public int Count => _strings.Count;

        public bool FindLocaleName(string localeName, ref int index)
        {
            for (int i = 0; i < _strings.Count; i++)
                if (string.Equals(_strings[i].Key, localeName, StringComparison.OrdinalIgnoreCase))
                {
                    index = i;
                    return true;
                }
            // When the locale is missing, index keeps the value the caller passed in;
            // DirectWrite's FindLocaleName sets it to UINT_MAX.
            return false;
        }

        public string GetString(int index) => _strings[index].Value;

        public string GetLocaleName(int index) => _strings[index].Key;

        public override void Dispose() => Release();
    }

    public struct FontMetrics
    {
        public short DesignUnitsPerEm;
        public short Ascent;
        public short Descent;
        public short LineGap;
        public short CapHeight;
        public short XHeight;
        public short UnderlinePosition;
        public short UnderlineThickness;
        public short StrikethroughPosition;
        public short StrikethroughThickness;
    }

    public struct GlyphMetrics
    {
        public int LeftSideBearing;
        public int AdvanceWidth;
        public int RightSideBearing;
        public int TopSideBearing;
        public int AdvanceHeight;
        public int BottomSideBearing;
        public int VerticalOriginY;
    }

    public struct Panose
    {
        public byte FamilyKind;
        public byte[] Values;
    }

    public class FontCollection : ComObject
    {
        readonly List<FontFamily> _families;

        internal FontCollection(List<FontFamily> families)
        {
            _families = families;
        }

        public int GetFontFamilyCount() => _families.Count;

        internal FontFamily GetFontFamily(int index) => _families[index].QueryInterface<FontFamily>();

        /// <summary>
        /// Finds a family by any of its names, case-insensitively.
        /// </summary>
        public bool FindFamilyName(string familyName, out int index)
        {
            for (index = 0; index < _families.Count; index++)
                if (_families[index].HasName(familyName))
                    return true;
            index = -1;
            return false;
        }

        public override void Dispose() => Release();

        /// <summary>
        /// Reads the faces of the files and groups them by family name.
        /// </summary>
        internal static List<FontFamily> ReadFamilies(IEnumerable<string> files)
        {
            var families = new List<FontFamily>();
            var byName = new Dictionary<string, FontFamily>(StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                List<FontFileFace> faces;
                try
                {
                    faces = FontFileFace.Read(file);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
                {
                    continue;
                }
                foreach (var face in faces)
                {
                    var familyNames = face.GetNames(16);
                    if (familyNames.Count == 0)
                        familyNames = face.GetNames(1);
                    if (familyNames.Count == 0)
                        continue;
                    string name = familyNames[0].Value;
                    if (!byName.TryGetValue(name, out var family))
                    {
                        family = new FontFamily(familyNames);
                        byName.Add(name, family);
                        families.Add(family);
                    }
                    family.Fonts.Add(new Font1(family, face));
                }
            }
            return families;
        }
    }

    /// <summary>
    /// Internal, as in each assembly that compiles the interop layer: the name would clash with
    /// WPF's FontFamily where both namespaces are imported.
    /// </summary>
    internal class FontFamily : ComObject
    {
        readonly List<KeyValuePair<string, string>> _names;

        internal FontFamily(List<KeyValuePair<string, string>> names)
        {
            _names = names;
        }

        internal List<Font> Fonts { get; } = new List<Font>();

        internal bool HasName(string name)
        {
            foreach (var kvp in _names)
                if (string.Equals(kvp.Value, name, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        public int GetFontCount() => Fonts.Count;

        public Font GetFont(int index) => Fonts[index].QueryInterface<Font>();

        public LocalizedStrings GetFamilyNames() => new LocalizedStrings(_names);

        /// <summary>
        /// The font nearest to the weight, stretch and style asked for: style first, then stretch,
        /// then weight.
        /// </summary>
        public Font GetFirstMatchingFont(FontWeight weight, FontStretch stretch, FontStyle style)
        {
            Font best = null;
            int bestScore = int.MaxValue;
            foreach (var font in Fonts)
            {
                int score = (font.Style == style ? 0 : 100000) + Math.Abs(font.Stretch - stretch) * 1000 + Math.Abs(font.Weight - weight);
                if (score < bestScore)
                {
                    best = font;
                    bestScore = score;
                }
            }
            return best?.QueryInterface<Font>();
        }

        public override void Dispose() => Release();
    }

    public class Font : ComObject
    {
        internal readonly FontFileFace Face;

        internal Font(FontFamily family, FontFileFace face)
        {
            Family = family;
            Face = face;
            Weight = face.Weight;
            Style = face.Style;
            Stretch = face.Stretch;
        }

        internal FontFamily Family { get; }

        public FontWeight Weight { get; }
        public FontStyle Style { get; }
        public FontStretch Stretch { get; }

        internal FontFamily GetFontFamily() => Family.QueryInterface<FontFamily>();

        public FontFace CreateFontFace() => new FontFace1(Face);

        public bool GetInformationalStrings(InformationalStringId informationalStringId, ref LocalizedStrings informationalStrings)
        {
            int nameId;
            switch (informationalStringId)
            {
                case InformationalStringId.Win32FamilyNames: nameId = 1; break;
                case InformationalStringId.Win32SubFamilyNames: nameId = 2; break;
                case InformationalStringId.PreferredFamilyNames: nameId = 16; break;
                default: return false;
            }
            var names = Face.GetNames(nameId);
            if (names.Count == 0)
                return false;
            informationalStrings = new LocalizedStrings(names);
            return true;
        }

        public override void Dispose() => Release();
    }

    public class Font1 : Font
    {
        internal Font1(FontFamily family, FontFileFace face)
            : base(family, face)
        {
        }

        /// <summary>
        /// The PANOSE classification of the font's OS/2 table (all zero when it has none).
        /// </summary>
        public void GetPanose(ref Panose panose)
        {
            byte[] os2 = Face.GetTable(FontFileFace.Tag("OS/2"));
            var values = new byte[10];
            if (os2 != null && os2.Length >= 42)
                Array.Copy(os2, 32, values, 0, 10);
            panose.FamilyKind = values[0];
            panose.Values = values;
        }
    }

    public class FontFace : ComObject
    {
        const short UnitsPerEm = 1000;

        internal readonly FontFileFace Face;

        internal FontFace(FontFileFace face)
        {
            Face = face;
        }

        /// <summary>
        /// The plain model font's metrics in design units.
        /// </summary>
        public FontMetrics Metrics => new FontMetrics
        {
            DesignUnitsPerEm = UnitsPerEm,
            Ascent = 800,
            Descent = 200,
            LineGap = 0,
            CapHeight = 700,
            XHeight = 500,
            UnderlinePosition = -100,
            UnderlineThickness = 50,
            StrikethroughPosition = 300,
            StrikethroughThickness = 50,
        };

        public void GetMetrics(ref FontMetrics fontMetrics)
        {
            fontMetrics = Metrics;
        }

        /// <summary>
        /// The metrics with each value rounded to whole pixels at <paramref name="emSize"/>.
        /// </summary>
        public FontMetrics GetGdiCompatibleMetrics(float emSize, float pixelsPerDip, Matrix3x2? transform)
        {
            // The transform is ignored here and only emSize and pixelsPerDip set the rounding,
            // whereas DirectWrite also takes the transform into account.
            FontMetrics m = Metrics;
            if (emSize <= 0)
                return m;
            double scale = emSize * pixelsPerDip / m.DesignUnitsPerEm;
            short Round(short v) => (short)Math.Round(Math.Round(v * scale) / scale);
            m.Ascent = Round(m.Ascent);
            m.Descent = Round(m.Descent);
            m.LineGap = Round(m.LineGap);
            m.UnderlinePosition = Round(m.UnderlinePosition);
            m.UnderlineThickness = Math.Max((short)1, Round(m.UnderlineThickness));
            m.StrikethroughPosition = Round(m.StrikethroughPosition);
            m.StrikethroughThickness = Math.Max((short)1, Round(m.StrikethroughThickness));
            return m;
        }

        /// <summary>
        /// The model font maps each character to the glyph of its code; code 0 has no glyph.
        /// </summary>
        public short[] GetGlyphIndices(int[] codePoints)
        {
            var result = new short[codePoints.Length];
            for (int i = 0; i < codePoints.Length; i++)
                result[i] = GlyphOf(codePoints[i]);
            return result;
        }

        internal static short GlyphOf(int codePoint) => codePoint > 0xFFFF ? (short)-1 : unchecked((short)codePoint);

        /// <summary>
        /// isSideways is ignored and every bearing stays zero here; DirectWrite reads each glyph's
        /// bearings from the font.
        /// </summary>
        public GlyphMetrics[] GetDesignGlyphMetrics(short[] glyphIndices, bool isSideways)
        {
            var result = new GlyphMetrics[glyphIndices.Length];
            for (int i = 0; i < glyphIndices.Length; i++)
            {
                int advance = GetDesignAdvance(glyphIndices[i]);
                result[i] = new GlyphMetrics
                {
                    AdvanceWidth = advance,
                    AdvanceHeight = UnitsPerEm,
                    VerticalOriginY = Metrics.Ascent,
                };
            }
            return result;
        }

        /// <summary>
        /// The advance of a glyph in design units: a whole em for wide (East Asian) characters,
        /// a quarter em for spaces, half an em otherwise.
        /// </summary>
        internal int GetDesignAdvance(short glyphIndex)
        {
            int ch = (ushort)glyphIndex;
            if (ch == 0)
                return 0;
            if (ch == ' ' || ch == 0xA0)
                return UnitsPerEm / 4;
            if (IsWide(ch))
                return UnitsPerEm;
            return UnitsPerEm / 2;
        }

        internal static bool IsWide(int ch)
        {
            return ch >= 0x1100 && ch <= 0x115F || ch >= 0x2E80 && ch <= 0xA4CF || ch >= 0xAC00 && ch <= 0xD7A3
                || ch >= 0xF900 && ch <= 0xFAFF || ch >= 0xFE30 && ch <= 0xFE4F || ch >= 0xFF00 && ch <= 0xFF60 || ch >= 0xFFE0 && ch <= 0xFFE6
                || ch == 0xFFFF;
        }

        /// <summary>
        /// A table of the face's font file; false when the face has no such table.
        /// </summary>
        public bool TryGetFontTable(int openTypeTableTag, out DataPointer tableData, out IntPtr tableContext)
        {
            // The context is always zero here; in DirectWrite it is a handle that the caller
            // passes back to release the table.
            tableContext = IntPtr.Zero;
            byte[] data = Face?.GetTable(openTypeTableTag);
            tableData = new DataPointer(data);
            return data != null;
        }

        public override void Dispose() => Release();
    }

    public class FontFace1 : FontFace
    {
        internal FontFace1(FontFileFace face)
            : base(face)
        {
        }
    }

    /// <summary>
    /// Loads faces from font data held in memory (fonts embedded in documents).
    /// </summary>
    public class FontLoader : ComObject
    {
        public FontLoader(Factory factory)
        {
        }

        public FontFace LoadFontFace(byte[] fontData)
        {
            var faces = FontFileFace.Read(fontData);
            if (faces.Count == 0)
                throw new ArgumentException("No font in the data.", nameof(fontData));
            return new FontFace1(faces[0]);
        }

        public override void Dispose() => Release();
    }

    /// <summary>
    /// Picks fonts for characters that a font lacks. The model fonts lack none, so the font asked
    /// for maps the whole text.
    /// </summary>
    public class FontFallback : ComObject
    {
        public Font MapCharacters(IntPtr analysisSource, int textPosition, int textLength, FontCollection baseFontCollection,
            string baseFamilyName, FontWeight baseWeight, FontStyle baseStyle, FontStretch baseStretch,
            ref int mappedLength, ref float scale)
        {
            // The whole range is reported as mapped with scale 1, even when null is returned;
            // DirectWrite picks fonts from its fallback list and may map only part of the range to
            // one font.
            mappedLength = textLength;
            scale = 1;
            // A null font here means only that the base family is not in the collection.
            if (baseFontCollection == null || !baseFontCollection.FindFamilyName(baseFamilyName, out int index))
                return null;
            using (var family = baseFontCollection.GetFontFamily(index))
                return family.GetFirstMatchingFont(baseWeight, baseStretch, baseStyle);
        }

        public override void Dispose() => Release();
    }

    /// <summary>
    /// One face of a TrueType/OpenType file (or of a collection): its table directory, read from
    /// the file or from data in memory.
    /// </summary>
    internal sealed class FontFileFace
    {
        readonly string _path;
        readonly byte[] _data;
        readonly Dictionary<int, KeyValuePair<int, int>> _tables = new Dictionary<int, KeyValuePair<int, int>>();

        FontFileFace(string path, byte[] data)
        {
            _path = path;
            _data = data;
        }

        public FontWeight Weight { get; private set; } = FontWeight.Normal;
        public FontStyle Style { get; private set; } = FontStyle.Normal;
        public FontStretch Stretch { get; private set; } = FontStretch.Normal;

        public static int Tag(string tag) => tag[3] << 24 | tag[2] << 16 | tag[1] << 8 | tag[0];

        public static List<FontFileFace> Read(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                return Read(stream, path, null);
        }

        public static List<FontFileFace> Read(byte[] data)
        {
            using (var stream = new MemoryStream(data, false))
                return Read(stream, null, data);
        }

        static List<FontFileFace> Read(Stream stream, string path, byte[] data)
        {
            var faces = new List<FontFileFace>();
            byte[] header = ReadAt(stream, 0, 12);
            if (header == null)
                return faces;
            var offsets = new List<int>();
            if (header[0] == 't' && header[1] == 't' && header[2] == 'c' && header[3] == 'f')
            {
                int count = (int)U32(header, 8);
                byte[] list = ReadAt(stream, 12, count * 4);
                if (list == null)
                    return faces;
                for (int i = 0; i < count; i++)
                    offsets.Add((int)U32(list, i * 4));
            }
            else
                offsets.Add(0);
            foreach (int offset in offsets)
            {
                byte[] offsetTable = ReadAt(stream, offset, 12);
                if (offsetTable == null)
                    continue;
                int numTables = U16(offsetTable, 4);
                byte[] records = ReadAt(stream, offset + 12, numTables * 16);
                if (records == null)
                    continue;
                var face = new FontFileFace(path, data);
                for (int i = 0; i < numTables; i++)
                {
                    int r = i * 16;
                    int tag = records[r + 3] << 24 | records[r + 2] << 16 | records[r + 1] << 8 | records[r];
                    face._tables[tag] = new KeyValuePair<int, int>((int)U32(records, r + 8), (int)U32(records, r + 12));
                }
                face.ReadStyle(stream);
                faces.Add(face);
            }
            return faces;
        }

        void ReadStyle(Stream stream)
        {
            byte[] os2 = GetTable(Tag("OS/2"), stream);
            if (os2 != null && os2.Length >= 64)
            {
                int weight = U16(os2, 4);
                if (weight >= 1 && weight <= 1000)
                    Weight = (FontWeight)weight;
                int width = U16(os2, 6);
                if (width >= 1 && width <= 9)
                    Stretch = (FontStretch)width;
                int selection = U16(os2, 62);
                if ((selection & 0x200) != 0)
                    Style = FontStyle.Oblique;
                else if ((selection & 1) != 0)
                    Style = FontStyle.Italic;
                return;
            }
            byte[] head = GetTable(Tag("head"), stream);
            if (head != null && head.Length >= 46)
            {
                int macStyle = U16(head, 44);
                if ((macStyle & 1) != 0)
                    Weight = FontWeight.Bold;
                if ((macStyle & 2) != 0)
                    Style = FontStyle.Italic;
            }
        }

        public byte[] GetTable(int tag)
        {
            if (!_tables.ContainsKey(tag))
                return null;
            if (_data != null)
                return GetTable(tag, null);
            using (var stream = new FileStream(_path, FileMode.Open, FileAccess.Read, FileShare.Read))
                return GetTable(tag, stream);
        }

        byte[] GetTable(int tag, Stream stream)
        {
            if (!_tables.TryGetValue(tag, out var entry))
                return null;
            if (_data != null)
            {
                if (entry.Key < 0 || entry.Value < 0 || entry.Key + entry.Value > _data.Length)
                    return null;
                var result = new byte[entry.Value];
                Array.Copy(_data, entry.Key, result, 0, entry.Value);
                return result;
            }
            return ReadAt(stream, entry.Key, entry.Value);
        }

        /// <summary>
        /// The strings of a name ID by locale: the Windows (Unicode) records, or else the Macintosh
        /// Roman ones as en-US.
        /// </summary>
        public List<KeyValuePair<string, string>> GetNames(int nameId)
        {
            var result = new List<KeyValuePair<string, string>>();
            byte[] name = GetTable(Tag("name"));
            if (name == null || name.Length < 6)
                return result;
            int count = U16(name, 2);
            int stringOffset = U16(name, 4);
            string macName = null;
            for (int i = 0; i < count && 6 + i * 12 + 12 <= name.Length; i++)
            {
                int r = 6 + i * 12;
                int platform = U16(name, r), language = U16(name, r + 4), id = U16(name, r + 6);
                int length = U16(name, r + 8), offset = stringOffset + U16(name, r + 10);
                if (id != nameId || offset + length > name.Length)
                    continue;
                if (platform == 3)
                {
                    var chars = new char[length / 2];
                    for (int c = 0; c < chars.Length; c++)
                        chars[c] = (char)U16(name, offset + c * 2);
                    string locale;
                    try
                    {
                        locale = CultureInfo.GetCultureInfo(language).Name;
                    }
                    catch (CultureNotFoundException)
                    {
                        continue;
                    }
                    result.Add(new KeyValuePair<string, string>(locale, new string(chars)));
                }
                else if (platform == 1 && language == 0 && macName == null)
                {
                    var chars = new char[length];
                    for (int c = 0; c < length; c++)
                        chars[c] = (char)name[offset + c];
                    macName = new string(chars);
                }
            }
            if (result.Count == 0 && macName != null)
                result.Add(new KeyValuePair<string, string>("en-US", macName));
            // The en-US name comes first: it names the family.
            int us = result.FindIndex(kvp => kvp.Key == "en-US");
            if (us > 0)
            {
                var kvp = result[us];
                result.RemoveAt(us);
                result.Insert(0, kvp);
            }
            return result;
        }

        static byte[] ReadAt(Stream stream, long offset, int length)
        {
            if (offset < 0 || length < 0 || offset + length > stream.Length)
                return null;
            stream.Position = offset;
            var buffer = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(buffer, read, length - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        static int U16(byte[] b, int i) => b[i] << 8 | b[i + 1];

        static uint U32(byte[] b, int i) => (uint)(b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]);
    }

    public struct TextMetrics
    {
        public float Width;
        public float Height;
    }

    public class TextFormat : ComObject
    {
        public static TextFormat Create(Factory factory, string fontFamilyName, FontCollection fontCollection,
            FontWeight fontWeight, FontStyle fontStyle, FontStretch fontStretch, float fontSize, string localeName)
        {
            // Every argument is ignored and the format holds no family, size, weight or locale;
            // DirectWrite's format keeps them for the layouts made from it.
            return new TextFormat();
        }
    }

    public class TextLayout : ComObject
    {
        public static TextLayout Create(Factory factory, string text, TextFormat format, float maxWidth, float maxHeight)
        {
            // The text, format and size limits are ignored and no lines are laid out; DirectWrite
            // lays the text out within maxWidth and maxHeight.
            return new TextLayout();
        }

        public void GetMetrics(out TextMetrics metrics)
        {
            metrics = default;
        }
    }
}
