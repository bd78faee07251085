/*
 * Models a CSS length as either a number with a unit or a keyword (auto, min-content, max-content
 * or a CSS-wide global), and converts between it, text and double. TryParse trims the text and
 * tries the global and fixed keywords. It then splits off a leading run of digits, dots and minus
 * signs as the number and passes the rest to CssStyleLengthUnitEx.TryParse for the unit. ToString
 * reverses this using the same helper's unit text. Keyword lengths carry HasValue false and Value
 * NaN, which equality, the double conversion and ToString all test.
 */
using System.Globalization;

namespace C1.WebStandards.Css
{
    internal static class CssStyleLengthUnitEx
    {
        /// <summary>
        /// This helper is called as CssStyleLengthUnitEx.ToString(unit) rather than
        /// unit.ToString(), because instance-call syntax binds to Enum.ToString and never reaches
        /// this extension. Any enum value without a case falls back to "px".
        /// </summary>
        public static string ToString(this CssLengthUnit unit)
        {
            switch (unit)
            {
                case CssLengthUnit.Px:
                    return "px";
                case CssLengthUnit.Cm:
                    return "cm";
                case CssLengthUnit.Mm:
                    return "mm";
                case CssLengthUnit.In:
                    return "in";
                case CssLengthUnit.Pt:
                    return "pt";
                case CssLengthUnit.Pc:
                    return "pc";
                case CssLengthUnit.Em:
                    return "em";
                case CssLengthUnit.Ex:
                    return "ex";
                case CssLengthUnit.Ch:
                    return "ch";
                case CssLengthUnit.Rem:
                    return "rem";
                case CssLengthUnit.Vw:
                    return "vw";
                case CssLengthUnit.Vh:
                    return "vh";
                case CssLengthUnit.VMin:
                    return "vmin";
                case CssLengthUnit.VMax:
                    return "vmax";
                case CssLengthUnit.Percent:
                    return "%";
            }
            return "px";
        }

        /// <summary>
        /// Enum.TryParse is called with ignoreCase true, so "EM" gives Em and "vmin" gives VMin.
        /// Only "%" needs its own branch, because it is not an enum name. On failure the out value
        /// is Px and the result is false.
        /// </summary>
        public static bool TryParse(ReadOnlySpan<char> text, out CssLengthUnit unit)
        {
            if (text.Length == 0 || text == "px")
            {
                // An empty unit counts as px, so a bare "12" parses as 12px.
                unit = CssLengthUnit.Px;
                return true;
            }
            else if (text.Equals("%", StringComparison.Ordinal))
            {
                unit = CssLengthUnit.Percent;
                return true;
            }
            else if (Enum.TryParse<CssLengthUnit>(text.ToString(), true, out var enumUnit))
            {
                unit = enumUnit;
                return true;
            }
            else
            {
                unit = CssLengthUnit.Px;
                return false;
            }
        }
    }

    public class CssLength : CssValue
    {
        #region Fixed values
        /// <summary>
        /// These are shared instances: three keyword lengths, plus FitParent at 100% and HalfParent
        /// at 50%, both with HasValue true.
        /// </summary>
        public static CssLength Auto { get; private set; } = new CssLength("auto");
        public static CssLength MinContent { get; private set; } = new CssLength("min-content");
        public static CssLength MaxContent { get; private set; } = new CssLength("max-content");
        public static CssLength FitParent { get; private set; } = new CssLength(100, CssLengthUnit.Percent);
        public static CssLength HalfParent { get; private set; } = new CssLength(50, CssLengthUnit.Percent);
        #endregion

        /// <summary>
        /// Builds a numeric length, and no keyword is passed to the base. With the default unit,
        /// new CssLength(3) means 3px.
        /// </summary>
        public CssLength(double value, CssLengthUnit unit = CssLengthUnit.Px)
        {
            HasValue = true;
            Value = value;
            Unit = unit;
        }

        /// <summary>
        /// Keyword lengths store NaN and Px, so equality and hashing see a fixed value and unit,
        /// and only the keyword tells them apart.
        /// </summary>
        public CssLength(CssGlobalValue global) : base(global.Keyword)
        {
            HasValue = false;
            Value = double.NaN;
            Unit = CssLengthUnit.Px;
        }

        private CssLength(string keyword) : base(keyword)
        {
            HasValue = false;
            Value = double.NaN;
            Unit = CssLengthUnit.Px;
        }

        public bool HasValue { get; }

        public CssLengthUnit Unit { get; }

        /// <summary>
        /// Returns value as number by the unit specified, returns <c>NaN</c> if the length has no value (keywords like <c>auto</c>).
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// Returns true if the length is an absolute one, i.e. not relate to other values.
        /// </summary>
        public bool IsAbsolute { get { return HasValue && Unit == CssLengthUnit.Px; } }

        public static implicit operator CssLength(double lengthValue)
        {
            return new CssLength(lengthValue, CssLengthUnit.Px);
        }

        public static implicit operator double(CssLength length)
        {
            // Keyword lengths convert to NaN, so arithmetic on them yields NaN rather than a
            // number.
            if (!length.HasValue)
            {
                return double.NaN;
            }
            return length.Value;
        }

        public static implicit operator CssLength(CssGlobalValue global)
        {
            return new CssLength(global);
        }

        public static implicit operator CssLength(string lengthString)
        {
            // Starts from 0px and then lets TryParse overwrite the result. For example, "2.5em"
            // gives 2.5 with unit Em.
            var length = new CssLength(0, CssLengthUnit.Px);
            TryParse(lengthString.AsSpan(), out length);
            return length;
        }

        public static bool TryParse(ReadOnlySpan<char> text, out CssLength? length)
        {
            // Trimming lets " 10px " parse, and blank text fails before any keyword check.
            text = text.Trim();
            if (text.Length == 0)
            {
                length = default;
                return false;
            }

            if (CssGlobalValue.TryParse(text, out var global))
            {
                length = new CssLength(global!);
                return true;
            }

            if (text.Equals(Auto.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                length = Auto;
                return true;
            }

            if (text.Equals(MinContent.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                length = MinContent;
                return true;
            }

            if (text.Equals(MaxContent.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                length = MaxContent;
                return true;
            }

            // numberEnd counts the leading characters that can belong to a number, and the first
            // other character ends the scan. For "-12.5rem" the scan stops at 'r', so the number
            // is "-12.5" and the unit is "rem".
            int numberEnd = 0;

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (!char.IsDigit(c) && c != '.' && c != '-')
                {
                    break;
                }

                numberEnd++;
            }

            var numberSpan = text.Slice(0, numberEnd);
            var unitSpan = text.Slice(numberSpan.Length);

            // Parsing uses the invariant culture, so '.' is always the decimal point. With no
            // leading number, as in "abc", numberSpan is empty, this parse fails and the method
            // returns false with a null length.
            if (double.TryParse(numberSpan, NumberStyles.Number, CultureInfo.InvariantCulture, out var d))
            {
                if (CssStyleLengthUnitEx.TryParse(unitSpan, out var unit))
                {
                    length = new CssLength(d, unit);
                }
                else
                {
                    // An unrecognised unit still succeeds as px, so "10foo" becomes 10px.
                    length = new CssLength(d, CssLengthUnit.Px);
                }

                return true;
            }
            else
            {
                length = null;
                return false;
            }
        }

        public static CssLength? Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var length))
            {
                return length!;
            }
            return null;
        }

        public static bool operator ==(CssLength c1, CssLength c2)
        {
            // Reference equality first covers two nulls and the same instance, so a single null
            // then gives false.
            if (ReferenceEquals(c1, c2))
            {
                return true;
            }

            if (c1 is null || c2 is null)
            {
                return false;
            }

            // Keyword lengths have NaN values, which Equals compares as equal, so their keywords
            // decide, as in Equals.
            return c1.HasValue == c2.HasValue && c1.Unit == c2.Unit && c1.Value.Equals(c2.Value)
                && (c1.HasValue || string.Equals(c1.Keyword, c2.Keyword));
        }

#pragma warning disable CS8602
        public static bool operator !=(CssLength c1, CssLength c2)
        {
            return !(c1 == c2);
        }

        public override bool Equals(object? obj)
        {
            if (obj is CssLength length)
            {
                return length.HasValue == HasValue && length.Unit == Unit && length.Value.Equals(Value)
                    && (HasValue || string.Equals(length.Keyword, Keyword));
            }

            return false;
        }
#pragma warning restore CS8602

        public override int GetHashCode()
        {
            // The hash uses the same fields Equals checks except the keyword, so equal lengths
            // hash alike and all keyword lengths share one hash.
            return HasValue.GetHashCode() ^ Unit.GetHashCode() ^ Value.GetHashCode();
        }

        public override string ToString()
        {
            // Keyword lengths defer to the base class. Zero is written without a unit, so 0em
            // prints as "0". Other numbers use the invariant culture plus the unit text, so 12.5
            // in Vh gives "12.5vh".
            if (!HasValue)
            {
                return base.ToString();
            }
            else if (Value == 0)
            {
                return "0";
            }
            else
            {
                return $"{Value.ToString(CultureInfo.InvariantCulture)}{CssStyleLengthUnitEx.ToString(Unit)}";
            }
        }
    }
}
