/*
 * Finds CSS function calls of the form name(args) with a source-generated regex and returns each
 * call's name and trimmed argument text. Arguments cannot contain parentheses, so only the
 * innermost calls match: "a(b(1))" yields just ("b", "1").
 */
using System.Text.RegularExpressions;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Provides base class for CSS functions.
    /// </summary>
    public abstract partial class CssFunction
    {
        [GeneratedRegex("\\b(?<name>[a-zA-Z_][\\w\\-]*)\\s*\\((?<args>[^()]*)\\)")]
        public static partial Regex GetFunctionRegex();
        private static Regex FunctionRegex { get { return GetFunctionRegex(); } }

        /// <summary>
        /// Gets the function name.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Returns false with a null list when nothing matches, including for empty text. The span
        /// is copied to a string because the regex runs on strings.
        /// </summary>
        internal static bool TryParse(ReadOnlySpan<char> value, out IReadOnlyList<(string name, string arguments)> functions)
        {
            var _functions = new List<(string name, string arguments)>();
            foreach (var match in FunctionRegex.Matches(value.ToString()).Cast<Match>())
            {
                _functions.Add((match.Groups["name"].Value, match.Groups["args"].Value.Trim()));
            }
            if (_functions.Count > 0)
            {
                functions = _functions;
                return true;
            }
            functions = null;
            return false;
        }
    }
}
