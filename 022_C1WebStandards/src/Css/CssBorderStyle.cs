/*
 * Parses and models CSS border-style values, given either as one keyword or as a two-, three- or
 * four-token shorthand of per-side styles. Keyword values are shared static instances, and the
 * shorthand constructor stores those same instances for Top, Right, Bottom and Left. ToString then
 * compares the sides by reference to choose how many tokens to write, so parsed shorthand writes
 * back as an equivalent shorthand.
 */
using System;

namespace C1.WebStandards.Css
{
    public class CssBorderStyle : CssValue
    {
        /// <summary>
        /// Builds keyword instances, whose side properties stay null.
        /// </summary>
        private CssBorderStyle(string? keyword) : base(keyword)
        {
        }

        /// <summary>
        /// Shorthand instances have no keyword of their own, and ToString builds their text from
        /// the four sides.
        /// </summary>
        private CssBorderStyle(CssBorderStyle top, CssBorderStyle right, CssBorderStyle bottom, CssBorderStyle left)
        {
            Top = top;
            Right = right;
            Bottom = bottom;
            Left = left;
        }

        /// <summary>
        /// Set only on shorthand instances and null on keyword and global instances.
        /// </summary>
        public CssBorderStyle? Top { get; }

        public CssBorderStyle? Right { get; }

        public CssBorderStyle? Bottom { get; }

        public CssBorderStyle? Left { get; }


        /// <summary>
        /// Gets a CssBorderStyle instance with the none property.
        /// </summary>
        public static CssBorderStyle None { get; } = new("none");

        /// <summary>
        /// Gets a CssBorderStyle instance with the hidden property.
        /// </summary>
        public static CssBorderStyle Hidden { get; } = new("hidden");

        /// <summary>
        /// Gets a CssBorderStyle instance with the dotted property.
        /// </summary>
        public static CssBorderStyle Dotted { get; } = new("dotted");

        /// <summary>
        /// Gets a CssBorderStyle instance with the dashed property.
        /// </summary>
        public static CssBorderStyle Dashed { get; } = new("dashed");

        /// <summary>
        /// Gets a CssBorderStyle instance with the solid property.
        /// </summary>
        public static CssBorderStyle Solid { get; } = new("solid");

        /// <summary>
        /// Gets a CssBorderStyle instance with the double property.
        /// </summary>
        public static CssBorderStyle Double { get; } = new("double");

        /// <summary>
        /// Gets a CssBorderStyle instance with the groove property.
        /// </summary>
        public static CssBorderStyle Groove { get; } = new("groove");

        /// <summary>
        /// Gets a CssBorderStyle instance with the ridge property.
        /// </summary>
        public static CssBorderStyle Ridge { get; } = new("ridge");

        /// <summary>
        /// Gets a CssBorderStyle instance with the inset property.
        /// </summary>
        public static CssBorderStyle Inset { get; } = new("inset");

        /// <summary>
        /// Gets a CssBorderStyle instance with the outset property.
        /// </summary>
        public static CssBorderStyle Outset { get; } = new("outset");

        /// <summary>
        /// Converts a css global keyword to the css border style with all the properties of the supplied keyword
        /// </summary>
        /// <param name="global">The css global keyword.</param>
        public static implicit operator CssBorderStyle(CssGlobalValue global)
            => new(global.Keyword);

        /// <summary>
        /// Tries a global keyword, then one style keyword, then 2, 3 or 4 space-separated keywords.
        /// Any other token count, or any unknown token, fails with null.
        /// </summary>
        public static bool TryParse(string text, out CssBorderStyle? borderStyle)
        {
            if (CssGlobalValue.TryParse(text.AsSpan(), out var result))
            {
                borderStyle = (CssBorderStyle?)result;
                return true;
            }

            if(TryParseKeyword(text, out borderStyle))
                return true;

            // Only the space character separates tokens; runs of spaces leave empty entries, which
            // are dropped.
            var keywords = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);

            // Two tokens give vertical then horizontal sides: "dotted solid" sets Top and Bottom
            // to Dotted and Right and Left to Solid.
            if (keywords.Length == 2 && TryParseKeyword(keywords[0], out var side1) && TryParseKeyword(keywords[1], out var side2))
            {
                borderStyle = new CssBorderStyle(side1, side2, side1, side2);
                return true;
            }

            // Three tokens give the top, then both horizontal sides, then the bottom.
            if (keywords.Length == 3 && TryParseKeyword(keywords[0], out var top) && TryParseKeyword(keywords[1], out var both) && TryParseKeyword(keywords[2], out var bottom))
            {
                borderStyle = new CssBorderStyle(top, both, bottom, both);
                return true;
            }

            // Four tokens run clockwise from the top.
            if (keywords.Length == 4 && TryParseKeyword(keywords[0], out var t) && TryParseKeyword(keywords[1], out var r) && TryParseKeyword(keywords[2], out var b) && TryParseKeyword(keywords[3], out var l))
            {
                borderStyle = new CssBorderStyle(t, r, b, l);
                return true;
            }

            borderStyle = null;
            return false;
        }

        /// <summary>
        /// Matches one token case-insensitively and returns the shared static instance, which the
        /// reference checks in ToString rely on.
        /// </summary>
        private static bool TryParseKeyword(string text, out CssBorderStyle? borderStyle)
        {
            if (text.Equals(None.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = None;
                return true;
            }

            if (text.Equals(Hidden.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = Hidden;
                return true;
            }

            if (text.Equals(Dotted.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = Dotted;
                return true;
            }

            if (text.Equals(Dashed.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = Dashed;
                return true;
            }

            if (text.Equals(Solid.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = Solid;
                return true;
            }

            if (text.Equals(Double.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = Double;
                return true;
            }

            if (text.Equals(Groove.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = Groove;
                return true;
            }

            if (text.Equals(Ridge.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = Ridge;
                return true;
            }

            if (text.Equals(Inset.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = Inset;
                return true;
            }

            if (text.Equals(Outset.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                borderStyle = Outset;
                return true;
            }

            borderStyle = null;
            return false;
        }

        /// <summary>
        /// Returns null instead of throwing when the text does not parse.
        /// </summary>
        internal static CssBorderStyle? Parse(string text)
        {
            if (TryParse(text, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Writes the fewest tokens the sides allow, and an instance without all four sides writes
        /// its keyword.
        /// </summary>
        public override string ToString()
        {
            if (this.Left is not null && this.Right is not null && this.Bottom is not null && this.Top is not null)
            {
                // Reference checks work because all sides are shared keyword instances. A top
                // equal to the bottom with a left unequal to the right falls through to four
                // tokens.
                if (object.ReferenceEquals(this.Top, this.Bottom) && object.ReferenceEquals(this.Left, this.Right))
                {
                    // "solid dotted solid dotted" parses to four sides that reuse two shared
                    // instances, so it writes back as "solid dotted".
                    return $"{this.Top} {this.Left}";
                }
                else if (object.ReferenceEquals(this.Left, this.Right))
                {
                    // Matching left and right with a differing top and bottom needs three tokens:
                    // top solid, sides dotted and bottom dashed write "solid dotted dashed".
                    return $"{this.Top} {this.Left} {this.Bottom}";
                }
                else
                {
                    // The left differs from the right, so all four sides are written clockwise.
                    return $"{this.Top} {this.Right} {this.Bottom} {this.Left}";
                }
            }

            return base.ToString();
        }
    }
}
