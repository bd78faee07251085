using System;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a font size.
    /// </summary>
    public class CssFontSize : CssValue
    {
        CssFontSize(string keyword, CssFontSizeKind kind)
            : base(keyword)
        {
            // Keyword sizes carry no length, which is why the hash code and ToString guard against
            // a null Length.
            this.Kind = kind;
            this.Length = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssFontSize"/> class.
        /// </summary>
        /// <param name="length">The length to use.</param>
        public CssFontSize(CssLength length)
        {
            // A length size has no keyword; ToString uses Kind to decide which one to write.
            this.Kind = CssFontSizeKind.Length;
            this.Length = length;
        }

        /// <summary>
        /// Gets the kind of this font size.
        /// </summary>
        public CssFontSizeKind Kind { get; }

        /// <summary>
        /// Gets the length of this font size.
        /// </summary>
        public CssLength Length { get; }

        /// <summary>
        /// Represents a absolute size relative to the parent, used for inheritance.
        /// </summary>
        public static CssFontSize Medium { get; private set; } = new CssFontSize("medium", CssFontSizeKind.Absolute);

        /// <summary>
        /// Represents a absolute size relative to the parent, used for inheritance.
        /// </summary>
        public static CssFontSize Small { get; private set; } = new CssFontSize("small", CssFontSizeKind.Absolute);

        /// <summary>
        /// Represents a absolute size relative to the parent, used for inheritance.
        /// </summary>
        public static CssFontSize XSmall { get; private set; } = new CssFontSize("x-small", CssFontSizeKind.Absolute);

        /// <summary>
        /// Represents a absolute size relative to the parent, used for inheritance.
        /// </summary>
        public static CssFontSize XXSmall { get; private set; } = new CssFontSize("xx-small", CssFontSizeKind.Absolute);

        /// <summary>
        /// Represents a absolute size relative to the parent, used for inheritance.
        /// </summary>
        public static CssFontSize Large { get; private set; } = new CssFontSize("large", CssFontSizeKind.Absolute);

        /// <summary>
        /// Represents a absolute size relative to the parent, used for inheritance.
        /// </summary>
        public static CssFontSize XLarge { get; private set; } = new CssFontSize("x-large", CssFontSizeKind.Absolute);

        /// <summary>
        /// Represents a absolute size relative to the parent, used for inheritance.
        /// </summary>
        public static CssFontSize XXLarge { get; private set; } = new CssFontSize("xx-large", CssFontSizeKind.Absolute);

        /// <summary>
        /// Represents a relative size, to the parent, used for inheritance.
        /// </summary>
        public static CssFontSize Smaller { get; private set; } = new CssFontSize("smaller", CssFontSizeKind.Relative);

        /// <summary>
        /// Represents a relative size, to the parent, used for inheritance.
        /// </summary>
        public static CssFontSize Larger { get; private set; } = new CssFontSize("larger", CssFontSizeKind.Relative);

        /// <summary>
        /// Initializes a new instance of the <see cref="CssFontSize"/> class.
        /// </summary>
        /// <param name="lengthValue">The length to use.</param>
        public static implicit operator CssFontSize(double lengthValue)
        {
            // The number is turned into a CssLength through that type's conversion from double.
            return new CssFontSize((CssLength)lengthValue);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssFontSize"/> class.
        /// </summary>
        /// <param name="lengthString">String to use. May contain a length value, as well as the following keywords: medium, small, x-small, xx-small, large, x-large, xx-large, smaller, or larger.
        /// </param>
        public static implicit operator CssFontSize(string lengthString)
        {
            // The parse result is discarded, so unparseable text gives null rather than an
            // exception.
            TryParse(lengthString.AsSpan(), out var result);
            return result;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CssFontSize"/> class using a global value.
        /// </summary>
        /// <param name="global">Global value.</param>
        public static implicit operator CssFontSize(CssGlobalValue global)
        {
            // Each call makes a new Global-kind instance, and equality compares Kind, Keyword and
            // Length, so two global font sizes compare equal only when their keyword matches.
            return new CssFontSize(global.Keyword, CssFontSizeKind.Global);
        }

        /// <summary>
        /// Attempts to parse a font size from a string into a new instance of the <see cref="CssFontSize"/> class.
        /// </summary>
        /// <param name="text">String to parse.</param>
        /// <param name="fontSize">When this method returns, contains a new instance of the <see cref="CssFontSize"/> class.</param>
        /// <returns>True if the text was parsed correctly.</returns>
        public static bool TryParse(ReadOnlySpan<char> text, out CssFontSize fontSize)
        {
            // Globals and keywords are tested before lengths, so a keyword is never handed to the
            // length parser.
            if (CssGlobalValue.TryParse(text, out var global))
            {
                fontSize = (CssFontSize)global;
                return true;
            }

            // Keyword matches return the shared static instance rather than a new object.
            if (text.Equals(Medium.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontSize = Medium;
                return true;
            }

            if (text.Equals(Small.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontSize = Small;
                return true;
            }

            if (text.Equals(XSmall.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontSize = XSmall;
                return true;
            }

            if (text.Equals(XXSmall.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontSize = XXSmall;
                return true;
            }

            if (text.Equals(Large.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontSize = Large;
                return true;
            }

            if (text.Equals(XLarge.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontSize = XLarge;
                return true;
            }

            if (text.Equals(XXLarge.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontSize = XXLarge;
                return true;
            }

            if (text.Equals(Smaller.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontSize = Smaller;
                return true;
            }

            if (text.Equals(Larger.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontSize = Larger;
                return true;
            }

            // Any text that is not a global value or a size keyword falls through to length
            // parsing.
            if (CssLength.TryParse(text, out var length))
            {
                fontSize = new CssFontSize(length);
                return true;
            }

            fontSize = null;
            return false;
        }

        /// <summary>
        /// Parses a font size from a string into a new instance of the <see cref="CssFontSize"/> class.
        /// </summary>
        /// <param name="text">String to parse.</param>
        /// <returns>The parsed font size, or null if the text could not be parsed.</returns>
        public static CssFontSize Parse(string text)
        {
            // A null string becomes an empty span, which matches no keyword, so the result depends
            // on what the length parser does with empty text.
            if (TryParse(text.AsSpan(), out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Compares if two CssFontSize values are equal to each other.
        /// </summary>
        /// <param name="c1">CssFontSize 1</param>
        /// <param name="c2">Another CssFontSize, which should be compared to this one.</param>
        /// <returns>True, if both CssFontSize values are equal.</returns>
        public static bool operator ==(CssFontSize c1, CssFontSize c2)
        {
            // Both sides are cast to object so this check compares references and does not call
            // this operator again.
            if ((object)c1 == (object)c2)
            {
                return true;
            }

            if (((object)c1 == null) || ((object)c2 == null))
            {
                return false;
            }

            // Keyword sizes of the same kind all have a null Length, so the keyword is compared
            // too, and, for example, small and large are not equal here.
            return c1.Kind == c2.Kind && string.Equals(c1.Keyword, c2.Keyword, StringComparison.Ordinal) && c1.Length == c2.Length;
        }

        /// <summary>
        /// Compares if two CssFontSize values are different from each other.
        /// </summary>
        /// <param name="c1">CssFontSize 1</param>
        /// <param name="c2">Another CssFontSize, which should be compared to this one.</param>
        /// <returns>False, if both CssFontSize values are equal.</returns>
        public static bool operator !=(CssFontSize c1, CssFontSize c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Compares this instance with a specified value to determine whether they are equal.
        /// </summary>
        /// <param name="obj">Font size to be compared with the current font size.</param>
        /// <returns>True, if both font sizes are equal.</returns>
        public override bool Equals(object obj)
        {
            if (obj is CssFontSize fontSize)
            {
                // Equals has the same rule as ==, so keyword sizes of the same kind are equal only
                // when their keyword matches.
                return fontSize.Kind == this.Kind && string.Equals(fontSize.Keyword, this.Keyword, StringComparison.Ordinal) && fontSize.Length == this.Length;
            }

            return false;
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // A null Length or Keyword adds zero, and the keyword is hashed, in line with Equals.
            return this.Kind.GetHashCode() ^ (this.Keyword?.GetHashCode() ?? 0) ^ (this.Length?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Returns a string description of the font size.
        /// </summary>
        public override string ToString()
        {
            if (this.Kind == CssFontSizeKind.Length)
            {
                // Length sizes have no keyword, so the length text is written instead.
                return this.Length.ToString();
            }

            return base.ToString();
        }
    }
}
