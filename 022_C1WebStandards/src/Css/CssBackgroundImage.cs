/*
 * Parses and models CSS background-image values: global keywords, none, and linear or radial
 * gradients with an optional repeating- prefix. TryParse tries these in that order. One regex
 * splits a gradient into its top-level comma-separated arguments, and a second splits each color
 * stop into space-separated tokens. The first argument is taken as a direction or radial shape
 * when it parses as one, and otherwise counts as a stop. Equality and hashing go through Kind and
 * ToString, so values compare by the text they write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace C1.WebStandards.Css
{
    public class CssBackgroundImage : CssValue
    {
        /// <summary>
        /// Used for none and for global keywords, which carry their keyword text.
        /// </summary>
        private CssBackgroundImage(string keyword, CssBackgroundImageKind kind) : base(keyword)
        {
            this.Kind = kind;
        }

        /// <summary>
        /// Takes no keyword, for derived values that are built from parts rather than from keyword
        /// text.
        /// </summary>
        protected CssBackgroundImage(CssBackgroundImageKind kind)
        {
            this.Kind = kind;
        }

        public CssBackgroundImageKind Kind { get; }

        /// <summary>
        /// Matches a whole linear gradient, and each param capture is one top-level argument. The
        /// balancing groups keep commas inside nested parentheses, so in linear-gradient(to right,
        /// rgb(0,0,0) 10%, red) the captures are "to right", " rgb(0,0,0) 10%" and " red".
        /// </summary>
        private static Regex LINEAR_BACKGROUND_REGEX = new Regex(@"^(?<repeating>repeating-)?linear-gradient\(((?<param>[^,\(\)]+((?<open>\([^(]*)+(?<-open>\))+(?(open)(?!)))*[^,\(\)]*),?)+\)$", RegexOptions.Compiled);
        /// <summary>
        /// Splits one argument into whitespace-separated tokens and keeps parenthesized parts
        /// whole, so " rgb(0,0,0) 10%" gives rgb(0,0,0) and 10%.
        /// </summary>
        private static Regex LINEAR_BACKGROUND_PARAMETER_REGEX = new Regex(@"^(\s*(?<param>[^,\(\)\s]+((?<open>\([^(]*)+(?<-open>\))+(?(open)(?!)))*)+\s*)*$", RegexOptions.Compiled);
        /// <summary>
        /// Same shape as the linear pattern, but for radial-gradient.
        /// </summary>
        private static Regex RADIAL_BACKGROUND_REGEX = new Regex(@"^(?<repeating>repeating-)?radial-gradient\(((?<param>[^,\(\)]+((?<open>\([^(]*)+(?<-open>\))+(?(open)(?!)))*[^,\(\)]*),?)+\)$", RegexOptions.Compiled);

        /// <summary>
        /// Gets a CssBackgroundImage instance representing the none value.
        /// </summary>
        public static CssBackgroundImage None { get; private set; } = new CssBackgroundImage("none", CssBackgroundImageKind.Keyword);

        /// <summary>
        /// A string that fails to parse converts to null rather than throwing.
        /// </summary>
        public static implicit operator CssBackgroundImage(string backgroundString)
        {
            TryParse(backgroundString.AsSpan(), out var result);
            return result;
        }

        public static implicit operator CssBackgroundImage(CssGlobalValue global)
        {
            return new CssBackgroundImage(global.Keyword, CssBackgroundImageKind.Global);
        }

        public static bool TryParse(ReadOnlySpan<char> text, out CssBackgroundImage backgroundImage)
        {
            // Whitespace-only input ends up empty and is rejected before any pattern runs.
            text = text.Trim();

            if (text.Length == 0)
            {
                backgroundImage = null;
                return false;
            }

            // Global keywords are checked first, so they take precedence over every other form.
            if (CssGlobalValue.TryParse(text, out var result))
            {
                backgroundImage = (CssBackgroundImage)result;
                return true;
            }

            if (text.Equals(None.Keyword, StringComparison.OrdinalIgnoreCase))
            {
                backgroundImage = None;
                return true;
            }

            // Regex works on strings, so the span is copied here, and copied again for the radial
            // attempt.
            var match = LINEAR_BACKGROUND_REGEX.Match(text.ToString());

            if(match.Success)
            {
                var repeating = match.Groups["repeating"].Success;
                var paramGroup = match.Groups["param"];

                if (paramGroup.Success)
                {
                    var parameters = paramGroup.Captures.Cast<Capture>().Select(c => c.Value).ToArray();

                    // If the first argument is not a direction, it stays in the list and is parsed
                    // as a stop, and direction keeps whatever the failed TryParse set.
                    if (CssLinearGradientDirection.TryParse(parameters[0], out var direction))
                    {
                        parameters = parameters.Skip(1).ToArray();
                    }

                    var stops = ParseGradientStops(parameters);

                    backgroundImage = new CssLinearGradient(direction, stops, repeating);
                    return true;
                }
            }

            match = RADIAL_BACKGROUND_REGEX.Match(text.ToString());

            if (match.Success)
            {
                var repeating = match.Groups["repeating"].Success;
                var paramGroup = match.Groups["param"];

                if (paramGroup.Success)
                {
                    var parameters = paramGroup.Captures.Cast<Capture>().Select(c => c.Value).ToArray();

                    if (CssRadialGradientDefinition.TryParse(parameters[0], out var radialGradientDefinition))
                    {
                        parameters = parameters.Skip(1).ToArray();
                    }

                    var stops = ParseGradientStops(parameters);

                    backgroundImage = new CssRadialGradient(radialGradientDefinition, stops, repeating);
                    return true;
                }
            }

            backgroundImage = null;
            return false;
        }

        /// <summary>
        /// Each argument yields at most one stop. Its first token must parse as a color or the
        /// argument is dropped; a second token that parses as a length becomes the location, and
        /// any further tokens are ignored. An argument the pattern can't split has no captures and
        /// is skipped.
        /// </summary>
        private static List<CssGradientStop> ParseGradientStops(string[] parameters)
        {
            var stops = new List<CssGradientStop>();

            foreach (var parameter in parameters)
            {
                var match = LINEAR_BACKGROUND_PARAMETER_REGEX.Match(parameter);
                var group = match.Groups["param"];
                var stopParameters = group.Captures.Cast<Capture>().Select(c => c.Value).ToArray();

                if (stopParameters.Length == 0)
                    continue;

                CssLength location = null;

                if (stopParameters.Length > 1 && CssLength.TryParse(stopParameters[1].AsSpan(), out var sl))
                    location = sl;

                if (CssColor.TryParse(stopParameters[0].AsSpan(), out var color))
                {
                    stops.Add(new CssGradientStop(location, color));
                }
            }

            return stops;
        }

        public static CssBackgroundImage Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Determines whether two instances are of the same kind and write the same value.
        /// </summary>
        public static bool operator ==(CssBackgroundImage c1, CssBackgroundImage c2)
        {
            // Equality compares Kind and the written value, so two keywords, or two gradients
            // with different stops or directions, are not equal.
            if (object.ReferenceEquals(c1, c2)) return true;
            if (c1 is null || c2 is null) return false;
            return c1.Kind == c2.Kind && c1.ToString() == c2.ToString();
        }

        /// <summary>
        /// Determines whether two instances differ in kind or value.
        /// </summary>
        public static bool operator !=(CssBackgroundImage c1, CssBackgroundImage c2)
        {
            return !(c1 == c2);
        }

        /// <summary>
        /// Consistent with ==, this compares Kind and the written value, and the hash uses both.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is CssBackgroundImage c && c.Kind == this.Kind && c.ToString() == this.ToString();
        }

        public override int GetHashCode()
        {
            // A null from ToString hashes as zero, and combining it with Kind matches Equals,
            // which compares both.
            return this.Kind.GetHashCode() ^ (this.ToString()?.GetHashCode() ?? 0);
        }

        public override string ToString()
        {
            // Values of Url kind write empty text here instead of the base keyword.
            if(this.Kind == CssBackgroundImageKind.Url)
            {
                return "";
            }
            return base.ToString();
        }
    }
}
