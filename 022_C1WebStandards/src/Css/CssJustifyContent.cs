/*
 * Represents a justify-content value as either one of twelve shared keyword instances or a wrapped
 * CSS-wide global keyword, and turns text into such a value. TryParse first lets
 * CssGlobalValue.TryParse try the text, then compares it against each fixed keyword in turn,
 * ignoring case. Parse wraps TryParse for callers that want null on failure. Parsed fixed keywords
 * come back as the same static instances, while every global value produces a new object.
 */
namespace C1.WebStandards.Css
{
    public class CssJustifyContent : CssValue
    {
        #region Fixed values
        /// <summary>
        /// Each fixed value is a single shared instance, and its Keyword is also the text that
        /// TryParse matches against, so renaming a keyword here changes what parses.
        /// </summary>
        public static CssJustifyContent Center { get; } = new CssJustifyContent("center");
        public static CssJustifyContent Start { get; } = new CssJustifyContent("start");
        public static CssJustifyContent End { get; } = new CssJustifyContent("end");
        public static CssJustifyContent FlexStart { get; } = new CssJustifyContent("flex-start");
        public static CssJustifyContent FlexEnd { get; } = new CssJustifyContent("flex-end");
        public static CssJustifyContent Left { get; } = new CssJustifyContent("left");
        public static CssJustifyContent Right { get; } = new CssJustifyContent("right");
        public static CssJustifyContent Normal { get; } = new CssJustifyContent("normal");
        public static CssJustifyContent SpaceBetween { get; } = new CssJustifyContent("space-between");
        public static CssJustifyContent SpaceAround { get; } = new CssJustifyContent("space-around");
        public static CssJustifyContent SpaceEvenly { get; } = new CssJustifyContent("space-evenly");
        public static CssJustifyContent Stretch { get; } = new CssJustifyContent("stretch");
        #endregion

        /// <summary>
        /// The constructor is private, so a value can come only from the fixed instances, the
        /// global conversion or TryParse.
        /// </summary>
        private CssJustifyContent(string keyword) : base(keyword)
        {
        }


        /// <summary>
        /// Copies the global's keyword into a fresh instance, so two conversions of the same global
        /// give two distinct objects.
        /// </summary>
        public static implicit operator CssJustifyContent(CssGlobalValue global)
        {
            return new CssJustifyContent(global.Keyword);
        }

        /// <summary>
        /// The text is not trimmed here, so surrounding whitespace, as in " center", makes every
        /// comparison fail and the method returns false with a null result.
        /// </summary>
        public static bool TryParse(ReadOnlySpan<char> text, out CssJustifyContent? justifyContent)
        {
            // Global keywords are tested before the fixed ones, so a global match wins over any
            // fixed keyword.
            if (CssGlobalValue.TryParse(text, out CssGlobalValue? global))
            {
                justifyContent = global;
                return true;
            }

            // The comparison is ordinal and case-insensitive, so "CENTER" and "Center" both yield
            // the shared Center instance.
            if (text.Equals(Center.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = Center;
                return true;
            }

            if (text.Equals(Start.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = Start;
                return true;
            }

            if (text.Equals(End.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = End;
                return true;
            }

            if (text.Equals(FlexStart.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = FlexStart;
                return true;
            }

            if (text.Equals(FlexEnd.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = FlexEnd;
                return true;
            }

            if (text.Equals(Left.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = Left;
                return true;
            }

            if (text.Equals(Right.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = Right;
                return true;
            }

            if (text.Equals(Normal.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = Normal;
                return true;
            }

            if (text.Equals(SpaceBetween.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = SpaceBetween;
                return true;
            }

            if (text.Equals(SpaceAround.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = SpaceAround;
                return true;
            }

            if (text.Equals(SpaceEvenly.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = SpaceEvenly;
                return true;
            }

            if (text.Equals(Stretch.Keyword.AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                justifyContent = Stretch;
                return true;
            }

            // No keyword matched, so the out value is null whenever the result is false.
            justifyContent = null;
            return false;
        }

        internal static CssJustifyContent? Parse(string text)
        {
            // The null-forgiving operator relies on TryParse setting a non-null value whenever it
            // returns true.
            if (TryParse(text.AsSpan(), out var justifyContent))
            {
                return justifyContent!;
            }
            return null;
        }
    }
}
