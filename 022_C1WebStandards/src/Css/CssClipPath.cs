using System;
using System.Linq;

namespace C1.WebStandards.Css
{
    /// <summary>
    /// Represents a <a href="https://developer.mozilla.org/en-US/docs/Web/CSS/clip-path">css &lt;clip-path&gt;</a>.
    /// </summary>
    public class CssClipPath : CssValue
    {
        /// <summary>
        /// Gets the kind of the clip path.
        /// </summary>
        public CssClipPathKind Kind { get; internal set; }

        /// <summary>
        /// Gets the URL reference of an SVG clip path element if <see cref="Kind"/> is <see cref="CssClipPathKind.Url"/>.
        /// </summary>
        /// <remarks>
        /// The value of this property does not include the &quot;url(&quot; prefix or the &quot;)&quot; suffix.
        /// </remarks>
        public string Url { get; internal set; }

        /// <summary>
        /// Gets the shape of this clip path.
        /// </summary>
        public CssBasicShape Shape { get; internal set; }

        /// <summary>
        /// The keyword passed to the base holds the text written for keyword-only kinds, and the
        /// box keyword for the box-plus-shape form.
        /// </summary>
        private CssClipPath(CssClipPathKind kind, string keyword) : base(keyword)
        {
            Kind = kind;
        }

        /// <summary>
        /// Defines an implicit conversion of a <see cref="CssGlobalValue"/> to a <see cref="CssClipPath"/>.
        /// </summary>
        /// <param name="global">
        /// The <see cref="CssGlobalValue"/> to convert.
        /// </param>
        public static implicit operator CssClipPath(CssGlobalValue global)
        {
            return new CssClipPath(CssClipPathKind.Global, global.Keyword);
        }

        /// <inheritdoc cref="System.Guid.TryParse(System.ReadOnlySpan{char}, out System.Guid)"/>.
        public static bool TryParse(ReadOnlySpan<char> text, out CssClipPath clipPath)
        {
            text = text.Trim();
            if (text.Length > 0)
            {
                // Global keywords are checked first, so they take precedence over every other
                // form.
                if (CssGlobalValue.TryParse(text, out var @global))
                {
                    clipPath = @global;
                    return true;
                }

                if (text.Equals(None.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
                {
                    clipPath = None;
                    return true;
                }

                if (text.StartsWith("url(".AsSpan(), StringComparison.OrdinalIgnoreCase) && text.EndsWith(")".AsSpan()))
                {
                    // The slice drops the four characters of "url(" and the closing ")", so
                    // "url(#clip)" (length 10) gives Slice(4, 5) = "#clip". The keyword is empty
                    // because ToString rebuilds the url() text from Url.
                    var url = text.Slice(4, text.Length - 5).ToString();
                    clipPath = new CssClipPath(CssClipPathKind.Url, "") { Url = url };
                    return true;
                }

                // A single box keyword is matched before the box-plus-shape forms, so such a value
                // never reaches the split below.
                if (TryParseGeometryBox(text, out var geometryBox))
                {
                    clipPath = new CssClipPath(CssClipPathKind.GeometryBox, geometryBox.Keyword);
                    return true;
                }

                // Only the space character separates tokens here. The tokens are used solely to
                // find a box keyword at either end, while the shape is taken from the untrimmed
                // span.
                var keywords = text.ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // A leading box is tried before a trailing one, so when both ends are box
                // keywords, the first token wins.
                if (keywords.Length > 1 &&
                    TryParseGeometryBox(keywords[0].AsSpan(), out var geometryBox1) &&
                    TryParseShape(text.Slice(geometryBox1.Keyword.Length), out var shape1))
                {
                    clipPath = new CssClipPath(CssClipPathKind.GeometryBox | CssClipPathKind.Shape, geometryBox1.Keyword) { Shape = shape1 };
                    return true;
                }

                if (keywords.Length > 1 &&
                    TryParseGeometryBox(keywords[keywords.Length - 1].AsSpan(), out var geometryBox2) &&
                    TryParseShape(text.Slice(0, text.Length - geometryBox2.Keyword.Length), out var shape2))
                {
                    clipPath = new CssClipPath(CssClipPathKind.GeometryBox | CssClipPathKind.Shape, geometryBox2.Keyword) { Shape = shape2 };
                    return true;
                }

                if (TryParseShape(text, out var shape))
                {
                    // A bare shape is stored with the view-box keyword, but ToString for
                    // Kind.Shape writes only the shape, so that keyword never appears in the
                    // output.
                    clipPath = new CssClipPath(CssClipPathKind.Shape, ViewBox.Keyword) { Shape = shape };
                    return true;
                }
            }

            // An empty or whitespace-only input, or one that matches no form, fails with a null
            // result.
            clipPath = null;
            return false;
        }

        internal static CssClipPath Parse(string text)
        {
            // Returns null instead of throwing when the text does not parse.
            return TryParse(text.AsSpan(), out var value) ? value : null;
        }

        private static bool TryParseGeometryBox(ReadOnlySpan<char> value, out CssClipPath geometryBox)
        {
            if (value.Equals(MarginBox.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                geometryBox = MarginBox;
                return true;
            }

            if (value.Equals(BorderBox.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                geometryBox = BorderBox;
                return true;
            }

            if (value.Equals(PaddingBox.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                geometryBox = PaddingBox;
                return true;
            }

            if (value.Equals(ContentBox.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                geometryBox = ContentBox;
                return true;
            }

            if (value.Equals(FillBox.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                geometryBox = FillBox;
                return true;
            }

            if (value.Equals(StrokeBox.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                geometryBox = StrokeBox;
                return true;
            }

            if (value.Equals(ViewBox.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                geometryBox = ViewBox;
                return true;
            }

            geometryBox = null;
            return false;
        }

        private static bool TryParseShape(ReadOnlySpan<char> value, out CssBasicShape shape)
        {
            // Exactly one function must be present, and its name must be one of BasicShapeNames,
            // compared ignoring case. The name is stored as written, so its original casing is
            // kept on output.
            if (CssFunction.TryParse(value, out var parameters) && parameters.Count == 1 && BasicShapeNames.Contains(parameters[0].Item1, StringComparer.OrdinalIgnoreCase))
            {
                shape = new CssBasicShape
                {
                    Name = parameters[0].Item1,
                    Arguments = parameters[0].Item2
                };
                return true;
            }

            shape = null;
            return false;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            if (Kind == CssClipPathKind.Url)
            {
                return "url(" + Url + ")";
            }

            if (Kind == CssClipPathKind.Shape)
            {
                return $"{Shape}";
            }

            // Kind is compared to the exact flag combination, so a value that sets only one of
            // these flags does not match here.
            if (Kind == (CssClipPathKind.GeometryBox | CssClipPathKind.Shape))
            {
                return $"{Keyword} {Shape}";
            }

            // Global, None and a single GeometryBox are written as their stored keyword.
            return base.ToString();
        }

        /// <summary>
        /// Gets a <see cref="CssClipPath"/> whose value is &quot;none&quot;.
        /// </summary>
        public static CssClipPath None { get; } = new CssClipPath(CssClipPathKind.None, "none");

        /// <summary>
        /// Gets a <see cref="CssClipPath"/> whose value is &quot;margin-box&quot;.
        /// </summary>
        public static CssClipPath MarginBox { get; } = new CssClipPath(CssClipPathKind.GeometryBox, "margin-box");

        /// <summary>
        /// Gets a <see cref="CssClipPath"/> whose value is &quot;border-box&quot;.
        /// </summary>
        public static CssClipPath BorderBox { get; } = new CssClipPath(CssClipPathKind.GeometryBox, "border-box");

        /// <summary>
        /// Gets a <see cref="CssClipPath"/> whose value is &quot;padding-box&quot;.
        /// </summary>
        public static CssClipPath PaddingBox { get; } = new CssClipPath(CssClipPathKind.GeometryBox, "padding-box");

        /// <summary>
        /// Gets a <see cref="CssClipPath"/> whose value is &quot;content-box&quot;.
        /// </summary>
        public static CssClipPath ContentBox { get; } = new CssClipPath(CssClipPathKind.GeometryBox, "content-box");

        /// <summary>
        /// Gets a <see cref="CssClipPath"/> whose value is &quot;fill-box&quot;.
        /// </summary>
        public static CssClipPath FillBox { get; } = new CssClipPath(CssClipPathKind.GeometryBox, "fill-box");

        /// <summary>
        /// Gets a <see cref="CssClipPath"/> whose value is &quot;stroke-box&quot;.
        /// </summary>
        public static CssClipPath StrokeBox { get; } = new CssClipPath(CssClipPathKind.GeometryBox, "stroke-box");

        /// <summary>
        /// Gets a <see cref="CssClipPath"/> whose value is &quot;view-box&quot;.
        /// </summary>
        public static CssClipPath ViewBox { get; } = new CssClipPath(CssClipPathKind.GeometryBox, "view-box");

        /// <summary>
        /// These are the function names accepted as basic shapes. Matching ignores case.
        /// </summary>
        static string[] BasicShapeNames =
        {
            "inset", "circle", "ellipse", "polygon", "path", "rect", "shape", "xywh"
        };
    }

    /// <summary>
    /// Represents a <a href="https://developer.mozilla.org/en-US/docs/Web/CSS/basic-shape">css &lt;basic-shape&gt;</a>.
    /// </summary>
    public class CssBasicShape : CssFunction
    {
        /// <summary>
        /// Gets the arguments, excluding the brackets, of the <see cref="CssFunction"/>.
        /// </summary>
        public string Arguments { get; internal set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Arguments exclude the brackets, so they are added back here.
            return Name + "(" + Arguments + ")";
        }
    }
}
