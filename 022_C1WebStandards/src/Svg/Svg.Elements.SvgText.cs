using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using C1.WebStandards.Css;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represents an SVG text element.
    /// </summary>
    public class SvgText : SvgParent
    {
        /// <summary>
        /// Gets all TSPAN children.
        /// </summary>
        public IReadOnlyList<SvgTextSpan> Spans => Children.OfType<SvgTextSpan>().ToList();

        /// <summary>
        /// Returns a concatenated string of all spans’ text values.
        /// </summary>
        public override string ToString()
        {
            // Only tspan children add text. Other child elements are skipped, so a text element
            // with no spans yields an empty string.
            var stringBuilder = new StringBuilder();
            foreach (var child in this.Spans)
            {
                stringBuilder.Append(child.Text);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gets the text-anchor attribute.
        /// </summary>
        public string? TextAnchor { get; internal set; }

        /// <summary>
        /// Gets the dominant-baseline attribute.
        /// </summary>
        public string? DominantBaseline { get; internal set; }

        /// <summary>
        /// Gets the font-family attribute.
        /// </summary>
        public string? FontFamily { get; internal set; }

        /// <summary>
        /// Gets the font-style attribute.
        /// </summary>
        public CssFontStyle FontStyle { get; internal set; }

        /// <summary>
        /// Gets the font-weight attribute.
        /// </summary>
        public CssFontWeight FontWeight { get; internal set; }

        /// <summary>
        /// Gets the font-variant attribute.
        /// </summary>
        public string? FontVariant { get; internal set; }

        /// <summary>
        /// Gets the font-stretch attribute.
        /// </summary>
        public string? FontStretch { get; internal set; }

        /// <summary>
        /// Gets the font-size attribute.
        /// </summary>
        public CssFontSize FontSize { get; internal set; }

        /// <summary>
        /// Gets the font-size-adjust attribute.
        /// </summary>
        public string? FontSizeAdjust { get; internal set; }

        /// <summary>
        /// Gets the letter-spacing attribute.
        /// </summary>
        public string? LetterSpacing { get; internal set; }

        /// <summary>
        /// Gets the word-spacing attribute.
        /// </summary>
        public string? WordSpacing { get; internal set; }

        /// <summary>
        /// Gets the text-decoration attribute.
        /// </summary>
        public string? TextDecoration { get; internal set; }

        /// <summary>
        /// Gets the text.
        /// </summary>
        public string Text
        {
            // The getter builds the same concatenation as ToString. Spans builds a new list on
            // each access, so every read allocates.
            get
            {
                var stringBuilder = new StringBuilder();

                foreach (var child in Spans)
                {
                    stringBuilder.Append(child.Text);
                }

                return stringBuilder.ToString();
            }
        }

        /// <summary>
        /// All the font and text properties above are never written here. The markup holds only
        /// what the base writes, plus the span children.
        /// </summary>
        internal override XElement ToXml()
        {
            return base.ToXml();
        }

        internal override string GetXmlName() => "text";
    }

    /// <summary>
    /// Represents an SVG tspan element.
    /// </summary>
    public class SvgTextSpan : SvgElement
    {
        /// <summary>
        /// Gets the tspan’s textual content.
        /// </summary>
        public string Text { get; internal set; }

        internal override XElement ToXml()
        {
            // Assigning Value replaces any child content of the element produced by the base with
            // this text as a single text node.
            var result = base.ToXml();
            result.Value = Text;
            return result;
        }

        internal override string GetXmlName() => "tspan";
    }

    /// <summary>
    /// Represents an SVG textPath element.
    /// </summary>
    public class SvgTextPath
    {
    }
}
