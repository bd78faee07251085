// Stand-in for the suite's platform-neutral font description (C1.Util.Font, C1.Util.FontStyle),
// written from the report engine's calls: name, size in points, style flags and GDI character set.
using System;

namespace C1.Util
{
    [Flags]
    public enum FontStyle : byte
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8,
    }

    public class Font
    {
        public Font(string name, float size)
            : this(name, size, FontStyle.Regular)
        {
        }

        public Font(string name, float size, FontStyle style)
        {
            Name = name;
            Size = size;
            Style = style;
            GdiCharSet = 1;
        }

        public Font(Font prototype, FontStyle style)
            : this(prototype.Name, prototype.Size, style)
        {
            GdiCharSet = prototype.GdiCharSet;
        }

        public string Name { get; }

        /// <summary>
        /// The size in points.
        /// </summary>
        public float Size { get; }

        public FontStyle Style { get; }

        public byte GdiCharSet { get; set; }

        public bool Bold => (Style & FontStyle.Bold) != 0;
        public bool Italic => (Style & FontStyle.Italic) != 0;
        public bool Underline => (Style & FontStyle.Underline) != 0;
        public bool Strikeout => (Style & FontStyle.Strikeout) != 0;

        public override bool Equals(object obj)
        {
            return obj is Font f && f.Name == Name && f.Size == Size && f.Style == Style && f.GdiCharSet == GdiCharSet;
        }

        public override int GetHashCode() => HashCode.Combine(Name, Size, Style, GdiCharSet);
    }
}
