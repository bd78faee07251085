using System;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a font style value.
    /// </summary>
    public class CssFontStyle : CssValue
    {
        /// <summary>
        /// Instances come only from the three statics or from global values, so a parsed keyword is
        /// one of the shared objects.
        /// </summary>
        CssFontStyle(string keyword) : base(keyword) { }

        /// <summary>
        /// Normal font style.
        /// </summary>
        public static CssFontStyle Normal { get; } = new CssFontStyle("normal");

        /// <summary>
        /// Italic font style.
        /// </summary>
        public static CssFontStyle Italic { get; } = new CssFontStyle("italic");

        /// <summary>
        /// Oblique font style.
        /// </summary>
        public static CssFontStyle Oblique { get; } = new CssFontStyle("oblique");

        /// <summary>
        /// Initializes a new instance of the <see cref="CssFontStyle"/> class using a global value.
        /// </summary>
        /// <param name="global">Global value.</param>
        public static implicit operator CssFontStyle(CssGlobalValue global)
        {
            return new CssFontStyle(global.Keyword);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssFontStyle"/> class using a string.
        /// </summary>
        /// <param name="text">Font style text.</param>
        public static implicit operator CssFontStyle(string text)
        {
            // Unrecognized text converts to null rather than throwing.
            return Parse(text);
        }

        /// <summary>
        /// Attempts to parse a font style from a string into a new instance of the <see cref="CssFontStyle"/> class.
        /// </summary>
        /// <param name="text">String to parse.</param>
        /// <param name="fontStyle">When this method returns, contains a new instance of the <see cref="CssFontStyle"/> class.</param>
        /// <returns>True if the text was parsed correctly.</returns>
        public static bool TryParse(ReadOnlySpan<char> text, out CssFontStyle fontStyle)
        {
            // Global keywords are tested first; matching is case-insensitive and the text is not
            // trimmed.
            if (CssGlobalValue.TryParse(text, out var global))
            {
                fontStyle = (CssFontStyle)global;
                return true;
            }
            else if (text.Equals(CssFontStyle.Normal.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontStyle = CssFontStyle.Normal;
                return true;
            }
            else if (text.Equals(CssFontStyle.Italic.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontStyle = CssFontStyle.Italic;
                return true;
            }
            else if (text.Equals(CssFontStyle.Oblique.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontStyle = CssFontStyle.Oblique;
                return true;
            }

            fontStyle = null;
            return false;
        }

        internal static CssFontStyle Parse(string text)
        {
            // A null string becomes an empty span and yields null.
            if (TryParse(text.AsSpan(), out var result))
            {
                return result;
            }

            return null;
        }
    }
}
