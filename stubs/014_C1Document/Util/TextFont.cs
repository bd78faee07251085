// Stand-in for the font subset base of the suite's document engine (C1.Util: FontSubSet, FontKey,
// FontBuilder's table list and font file, BigEndianBinaryReader), written from the platform font subsets that
// derive from it (C1.WPF.Document's DXFontSubSet): a subset reads a font's tables to learn its
// family and style, and subsets with glyphs are kept by family and style.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace C1.Util
{
    /// <summary>
    /// A font family with its style.
    /// </summary>
    public struct FontKey : IEquatable<FontKey>
    {
        public readonly string Name;
        public readonly bool Bold;
        public readonly bool Italic;

        public FontKey(string name, bool bold, bool italic)
        {
            Name = name;
            Bold = bold;
            Italic = italic;
        }

        public bool Equals(FontKey other) => string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase) && Bold == other.Bold && Italic == other.Italic;
        public override bool Equals(object obj) => obj is FontKey k && Equals(k);
        public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Name ?? string.Empty) ^ (Bold ? 1 : 0) ^ (Italic ? 2 : 0);
    }

    /// <summary>
    /// Reads big-endian (OpenType) numbers.
    /// </summary>
    public class BigEndianBinaryReader : BinaryReader
    {
        public BigEndianBinaryReader(Stream input)
            : base(input)
        {
        }

        public override short ReadInt16() => (short)ReadUInt16();

        public override ushort ReadUInt16()
        {
            byte[] b = ReadBytes(2);
            if (b.Length < 2)
                throw new EndOfStreamException();
            return (ushort)(b[0] << 8 | b[1]);
        }

        public override int ReadInt32() => (int)ReadUInt32();

        public override uint ReadUInt32()
        {
            byte[] b = ReadBytes(4);
            if (b.Length < 4)
                throw new EndOfStreamException();
            return (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
        }
    }

    public class FontBuilder
    {
        /// <summary>
        /// The tables a font is built from: the character map, the glyphs and what describes them.
        /// </summary>
        public static readonly string[] s_tableNamesCMap = new string[]
        {
            "OS/2", "cmap", "cvt ", "fpgm", "glyf", "head", "hhea", "hmtx", "loca", "maxp", "name", "post", "prep",
        };

        /// <summary>
        /// The tables a font can't be drawn without.
        /// </summary>
        internal static readonly string[] s_tableNamesRequired = new string[]
        {
            "cmap", "glyf", "head", "hhea", "hmtx", "loca", "maxp",
        };

        /// <summary>
        /// A TrueType font file made of the tables of <paramref name="subSet"/> (those of
        /// <see cref="s_tableNamesCMap"/> that it has).
        /// </summary>
        public byte[] GetFontData(FontSubSet subSet)
        {
            var tables = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);
            foreach (string name in s_tableNamesCMap)
            {
                using (var stream = subSet.GetFontTableStream(name))
                {
                    if (stream == null)
                        continue;
                    var data = new MemoryStream();
                    stream.CopyTo(data);
                    tables[name] = data.ToArray();
                }
            }
            int count = tables.Count;
            int entrySelector = 0;
            while (2 << entrySelector <= count)
                entrySelector++;
            int searchRange = 16 << entrySelector;
            int offset = 12 + 16 * count;
            int size = offset;
            foreach (var table in tables.Values)
                size += (table.Length + 3) & ~3;
            var result = new byte[size];
            PutUInt32(result, 0, 0x00010000);
            PutUInt16(result, 4, count);
            PutUInt16(result, 6, searchRange);
            PutUInt16(result, 8, entrySelector);
            PutUInt16(result, 10, count * 16 - searchRange);
            int record = 12, headOffset = -1;
            foreach (var table in tables)
            {
                if (table.Key == "head" && table.Value.Length >= 12)
                {
                    headOffset = offset;
                    Array.Clear(table.Value, 8, 4);
                }
                for (int i = 0; i < 4; i++)
                    result[record + i] = (byte)table.Key[i];
                Array.Copy(table.Value, 0, result, offset, table.Value.Length);
                PutUInt32(result, record + 4, CheckSum(result, offset, table.Value.Length));
                PutUInt32(result, record + 8, (uint)offset);
                PutUInt32(result, record + 12, (uint)table.Value.Length);
                record += 16;
                offset += (table.Value.Length + 3) & ~3;
            }
            if (headOffset >= 0)
                PutUInt32(result, headOffset + 8, 0xB1B0AFBA - CheckSum(result, 0, result.Length));
            return result;
        }

        static uint CheckSum(byte[] data, int offset, int length)
        {
            uint sum = 0;
            for (int i = 0; i < length; i++)
                sum += (uint)data[offset + i] << (24 - 8 * (i & 3));
            return sum;
        }

        static void PutUInt16(byte[] data, int offset, int value)
        {
            data[offset] = (byte)(value >> 8);
            data[offset + 1] = (byte)value;
        }

        static void PutUInt32(byte[] data, int offset, uint value)
        {
            PutUInt16(data, offset, (int)(value >> 16));
            PutUInt16(data, offset + 2, (int)value);
        }
    }

    /// <summary>
    /// The part of a font that a document uses, read through its tables.
    /// </summary>
    public abstract class FontSubSet
    {
        static readonly Dictionary<FontKey, FontSubSet> s_subSets = new Dictionary<FontKey, FontSubSet>();

        /// <summary>
        /// The family and style the subset stands for; re-keyed when a run asks for a style the
        /// font itself lacks (simulated bold or italic).
        /// </summary>
        public FontKey FontKey { get; set; }

        public bool FontBold => FontKey.Bold;
        public bool FontItalic => FontKey.Italic;

        /// <summary>
        /// The PANOSE classification of the OS/2 table (10 bytes; null when the font has none).
        /// </summary>
        public byte[] Panose { get; private set; }

        /// <summary>
        /// The family name of the font's name table (empty when the font has none).
        /// </summary>
        public string FontFamilyName { get; private set; } = string.Empty;

        public string FontName => FontFamilyName;

        /// <summary>
        /// Whether the font itself is bold or italic (not simulated).
        /// </summary>
        public bool CoreFontBold { get; private set; }
        public bool CoreFontItalic { get; private set; }

        /// <summary>
        /// The name of the font's own file (its PostScript name, else its full name, else its
        /// family name): one per face, whatever style a run asks of it.
        /// </summary>
        public string FontFileName { get; private set; } = string.Empty;

        /// <summary>
        /// Whether the subset lacks a table that drawing its glyphs needs (a subset read for its
        /// information only).
        /// </summary>
        public bool IsInvalid
        {
            get
            {
                foreach (string name in FontBuilder.s_tableNamesRequired)
                {
                    using (var stream = GetFontTableStream(name))
                    {
                        if (stream == null)
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The data of the table <paramref name="name"/>, or null when the font has no such table.
        /// </summary>
        public abstract Stream GetFontTableStream(string name);

        /// <summary>
        /// Reads the family name and the style from the name, head and OS/2 tables.
        /// </summary>
        protected virtual void Init()
        {
            FontFamilyName = ReadName(1) ?? string.Empty;
            FontFileName = ReadName(6) ?? ReadName(4) ?? FontFamilyName;
            using (var head = GetFontTableStream("head"))
            {
                if (head != null && head.Length >= 46)
                {
                    var reader = new BigEndianBinaryReader(head);
                    head.Position = 44;
                    int macStyle = reader.ReadUInt16();
                    CoreFontBold = (macStyle & 1) != 0;
                    CoreFontItalic = (macStyle & 2) != 0;
                }
            }
            using (var os2 = GetFontTableStream("OS/2"))
            {
                if (os2 != null && os2.Length >= 64)
                {
                    var reader = new BigEndianBinaryReader(os2);
                    os2.Position = 4;
                    int weight = reader.ReadUInt16();
                    os2.Position = 62;
                    int selection = reader.ReadUInt16();
                    CoreFontBold = weight >= 600 || (selection & 0x20) != 0;
                    CoreFontItalic = (selection & 0x201) != 0;
                    os2.Position = 32;
                    Panose = reader.ReadBytes(10);
                }
            }
            FontKey = new FontKey(FontFamilyName, CoreFontBold, CoreFontItalic);
        }

        /// <summary>
        /// Name <paramref name="id"/> (1: family): the en-US Windows name, else the first Windows
        /// name, else the Macintosh one.
        /// </summary>
        string ReadName(int id)
        {
            using (var stream = GetFontTableStream("name"))
            {
                if (stream == null || stream.Length < 6)
                    return null;
                var reader = new BigEndianBinaryReader(stream);
                reader.ReadUInt16();
                int count = reader.ReadUInt16();
                int stringOffset = reader.ReadUInt16();
                string windows = null, mac = null;
                for (int i = 0; i < count && stream.Position + 12 <= stream.Length; i++)
                {
                    int platform = reader.ReadUInt16();
                    reader.ReadUInt16();
                    int language = reader.ReadUInt16();
                    int nameId = reader.ReadUInt16();
                    int length = reader.ReadUInt16();
                    int offset = reader.ReadUInt16();
                    if (nameId != id || stringOffset + offset + length > stream.Length)
                        continue;
                    long position = stream.Position;
                    stream.Position = stringOffset + offset;
                    byte[] bytes = reader.ReadBytes(length);
                    stream.Position = position;
                    if (platform == 3 && (windows == null || language == 0x409))
                        windows = Encoding.BigEndianUnicode.GetString(bytes);
                    else if (platform == 1 && mac == null)
                        mac = Encoding.Latin1.GetString(bytes);
                }
                return windows ?? mac;
            }
        }

        /// <summary>
        /// Keeps <paramref name="subSet"/> as the subset of its family and style.
        /// </summary>
        protected static void SetFontSubSet(FontSubSet subSet)
        {
            lock (s_subSets)
                s_subSets[subSet.FontKey] = subSet;
        }

        /// <summary>
        /// The subset kept for the family and style, or null.
        /// </summary>
        public static FontSubSet GetFontSubSet(string fontName, bool bold, bool italic)
        {
            lock (s_subSets)
                return s_subSets.TryGetValue(new FontKey(fontName, bold, italic), out var subSet) ? subSet : null;
        }
    }
}
