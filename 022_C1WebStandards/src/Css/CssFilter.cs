using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a filter that is applied to the given element.
    /// </summary>
    public class CssFilter : CssValue
    {
        CssFilter(CssFilterKind kind, string keyword) : base(keyword)
        {
            this.Kind = kind;
        }

        /// <summary>
        /// Gets a list of filter functions that are applied to the element.
        /// </summary>
        public IReadOnlyList<CssFilterFunction> Functions { get; private set; }
        /// <summary>
        /// Gets a kind of this filter.
        /// </summary>
        public CssFilterKind Kind { get; private set; }
        /// <summary>
        /// Gets an svg URL to be applied to this item.
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// Specifies that no filter is applied.
        /// </summary>
        public static CssFilter None { get; } = new CssFilter(CssFilterKind.None, "none");

        /// <summary>
        /// Initializes a new instance of the <see cref="CssFilter"/> class from a global value.
        /// </summary>
        /// <param name="global">Global value.</param>
        public static implicit operator CssFilter(CssGlobalValue global)
        {
            return new CssFilter(CssFilterKind.Global, global.Keyword);
        }

        /// <summary>
        /// Attempts to parse a filter from a string into a new instance of the <see cref="CssFilter"/> class.
        /// </summary>
        /// <param name="text">String to parse.</param>
        /// <param name="filter">When this method returns, contains a new instance of the <see cref="CssFilter"/> class.</param>
        /// <returns>True if the text was parsed correctly.</returns>
        public static bool TryParse(ReadOnlySpan<char> text, out CssFilter filter)
        {
            // Unlike the other value parsers, filter text is trimmed before it is matched.
            text = text.Trim();

            if (text.Length == 0)
            {
                filter = null;
                return false;
            }

            if (CssGlobalValue.TryParse(text, out var global))
            {
                filter = (CssFilter)global;
                return true;
            }

            if (text.Equals(None.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                filter = CssFilter.None;
                return true;
            }

            if (CssFunction.TryParse(text, out var methods))
            {
                var functions = new List<CssFilterFunction>();

                // A single url function is stored as a URL with an empty keyword; the name test is
                // case-sensitive here, unlike the list check below.
                if (methods.Count == 1 && methods[0].Item1 == "url")
                {
                    filter = new CssFilter(CssFilterKind.Url, "") { Url = methods[0].Item2 };
                    return true;
                }

                foreach (var method in methods)
                {
                    // Any function name outside the list rejects the whole filter, so a single
                    // unknown function makes parsing fail.
                    if (!FilterFunctions.Contains(method.Item1, StringComparer.OrdinalIgnoreCase))
                    {
                        filter = null;
                        return false;
                    }

                    functions.Add(new CssFilterFunction(method.Item1, method.Item2));
                }

                // The keyword is empty, so ToString writes these filters from their function list.
                filter = new CssFilter(CssFilterKind.Functions, "") { Functions = functions };
                return true;
            }


            filter = null;
            return false;
        }
        /// <summary>
        /// These are the function names a filter list accepts, compared without regard to case.
        /// </summary>
        static string[] FilterFunctions = new[] { "url", "blur", "brightness", "contrast", "drop-shadow", "grayscale", "hue-rotate", "invert", "opacity", "saturate", "sepia" };

        internal static CssFilter Parse(string text)
        {
            if (TryParse(text.AsSpan(), out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Gets a string description of the item.
        /// </summary>
        public override string ToString()
        {
            if (Kind == CssFilterKind.Functions)
            {
                // Functions are joined with single spaces, e.g. "blur(2px) sepia(1)".
                return string.Join(" ", Functions.Select(f => f.ToString()));
            }
            else if (Kind == CssFilterKind.Url)
            {
                return new CssFilterFunction("url", Url).ToString();
            }
            else
            {
                return base.ToString();
            }
        }
    }
}
