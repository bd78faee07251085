namespace C1.WebStandards.Css
{
    /// <summary>
    /// Specifies font weight as either a predefined keyword, or a numeric font weight.
    /// </summary>
    /// <remarks>
    /// See <see href="https://developer.mozilla.org/en-US/docs/Web/CSS/font-weight" />.
    /// </remarks>
    public class CssFontWeight : CssValue
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="CssFontWeight"/> class. 
        /// </summary>
        /// <param name="weight">The weight of the font.
        /// Standard font weights usually are within the range 100 to 900.
        /// </param>
        public CssFontWeight(int weight)
        {
            // Numeric weights carry no keyword, so equality and ToString rely on Kind and Weight
            // alone.
            Kind = CssFontWeightKind.Numeric;
            Weight = weight;
        }
        /// <summary>
        /// Keyword instances keep Weight at 0, so two keywords compare equal only when Kind and
        /// keyword text both match.
        /// </summary>
        private CssFontWeight(string keywork, CssFontWeightKind kind) : base(keywork)
        {
            Kind = kind;
            Weight = 0;
        }

        /// <summary>
        /// Gets the kind of font weight.
        /// </summary>
        public CssFontWeightKind Kind { get; }
        /// <summary>
        /// Gets the weight of the font.
        /// </summary>
        public int Weight { get; }


        /// <summary>
        /// Implicit type conversion from int type weight.
        /// This allows assigning weight as integer value.
        /// </summary>
        /// <example>
        /// <code>
        /// CssFontWeight weight = 500;
        /// </code>
        /// </example>
        public static implicit operator CssFontWeight(int weight)
        {
            return new CssFontWeight(weight);
        }

        /// <summary>
        /// Implicit type conversion from a string that represents the weight in text format.
        /// This allows assigning weight as string value from CSS text.
        /// </summary>
        /// <example>
        /// <code>
        /// CssFontWeight weight = "700";
        /// CssFontWeight family = "bold";
        /// </code>
        /// </example>
        public static implicit operator CssFontWeight(string weightString)
        {
            // Stays null when the text cannot be parsed, so assigning an unknown string yields a
            // null reference rather than an exception.
            var weight = null as CssFontWeight;
            TryParse(weightString, out weight);
            return weight;
        }

        /// <summary>
        /// Implicit type conversion from global CSS values (initial, inherit, unset, etc.).
        /// This allows assigning global keyword values to CssFontWeight properties.
        /// </summary>
        public static implicit operator CssFontWeight(CssGlobalValue global)
        {
            return new CssFontWeight(global.Keyword, CssFontWeightKind.Global);
        }

        /// <summary>
        /// Tries to parse the text and convert to a <see cref="CssFontWeight"/> instance.
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <param name="fontWeight">On return, contains the <see cref="CssFontWeight"/> instance.</param>
        /// <returns>true if <paramref name="text"/> in string format was converted successfully to a <see cref="CssFontWeight"/>; otherwise, false.</returns>
        public static bool TryParse(ReadOnlySpan<char> text, out CssFontWeight fontWeight)
        {
            // Global keywords are checked first so that "inherit" or "unset" is never taken for a
            // weight keyword; this call trims the text, but the keyword and number checks below do
            // not.
            if (CssGlobalValue.TryParse(text, out var global))
            {
                fontWeight = (CssFontWeight)global;
                return true;
            }

            // Keyword matching ignores case, so "BOLD" maps to the shared Bold instance.
            if (text.Equals(Normal.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontWeight = Normal;
                return true;
            }

            if (text.Equals(Bold.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontWeight = Bold;
                return true;
            }

            if (text.Equals(Bolder.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontWeight = Bolder;
                return true;
            }

            if (text.Equals(Lighter.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                fontWeight = Lighter;
                return true;
            }

            // Accepts any integer from 1 to 1000, wider than the usual 100 to 900; 0, negatives
            // and 1001 fail, and so does "500.5", since int parsing rejects a fraction.
            if (int.TryParse(text, out int weight) && weight > 0 && weight <= 1000) // standards 100 to 900
            {
                fontWeight = new CssFontWeight(weight);
                return true;
            }

            fontWeight = null;
            return false;
        }

        /// <summary>
        /// Converts the specified string representation to its <see cref="CssFontWeight"/> equivalent and returns it.
        /// </summary>
        /// <param name="text">Text in CSS format.</param>
        /// <returns>A <see cref="CssFontWeight"/> equivalent to the text contained in <paramref name="text"/>, or <see langword="null"/> if it cannot be parsed.</returns>
        public static CssFontWeight Parse(string text)
        {
            if (TryParse(text, out var fontWeight))
            {
                return fontWeight;
            }
            return null;
        }

        /// <summary>
        /// Indicates whether the specified instances are equal.
        /// </summary>
        public static bool operator ==(CssFontWeight c1, CssFontWeight c2)
        {
            // Reference check first makes two nulls equal and avoids member access on null.
            if (ReferenceEquals(c1, c2))
            {
                return true;
            }
            if (c1 is null || c2 is null)
            {
                return false;
            }
            // Keyword is compared as well, so a numeric 400 and the "normal" keyword stay unequal
            // even though both have Kind-specific meanings.
            return c1.Kind == c2.Kind && c1.Weight == c2.Weight && c1.Keyword == c2.Keyword;
        }

        /// <summary>
        /// Indicates whether the specified instances are not equal.
        /// </summary>
        public static bool operator !=(CssFontWeight c1, CssFontWeight c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is CssFontWeight)
            {
                var c = (CssFontWeight)obj;
                return (c.Kind == Kind) && (c.Weight == Weight) && (c.Keyword == Keyword);
            }

            return false;
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Keyword is left out of the hash; equal instances still hash alike because equality
            // is stricter than the hash.
            return Kind.GetHashCode() ^ Weight.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="CssFontWeight"/>.
        /// </summary>
        public override string ToString()
        {
            // Numeric weights are written as the number, for example 700 gives "700"; every other
            // kind writes its keyword.
            if (Kind == CssFontWeightKind.Numeric)
            {
                return Weight.ToString();
            }
            return base.ToString();
        }

        /// <summary>
        /// Gets a <see cref="CssFontWeight"/> for font weight: normal.
        /// </summary>
        public static CssFontWeight Normal { get; private set; } = new CssFontWeight("normal", CssFontWeightKind.Absolute);
        /// <summary>
        /// Gets a <see cref="CssFontWeight"/> for font weight: bold.
        /// </summary>
        public static CssFontWeight Bold { get; private set; } = new CssFontWeight("bold", CssFontWeightKind.Absolute);
        /// <summary>
        /// Gets a <see cref="CssFontWeight"/> for font weight: heavier.
        /// </summary>
        public static CssFontWeight Bolder { get; private set; } = new CssFontWeight("bolder", CssFontWeightKind.Relative);
        /// <summary>
        /// Gets a <see cref="CssFontWeight"/> for font weight: lighter.
        /// </summary>
        public static CssFontWeight Lighter { get; private set; } = new CssFontWeight("lighter", CssFontWeightKind.Relative);
    }
}
