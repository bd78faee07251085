using System.Collections.Generic;
using System.Xml.Linq;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represents an SVG pattern element.
    /// </summary>
    /// <seealso cref="C1.WebStandards.Svg.SvgViewboxElement" />
    public class SvgPattern : SvgViewboxElement
    {
        /// <summary>
        /// Gets the units used for the pattern.
        /// </summary>
        public SvgUnits? PatternUnits { get; internal set; }

        /// <summary>
        /// Gets the transform applied to the pattern.
        /// </summary>
        public SvgMatrixTransform? PatternTransform { get; internal set; }

        /// <summary>
        /// Commands are the children's commands in child order. The pattern adds none of its own,
        /// so a pattern with no children yields an empty list.
        /// </summary>
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            var result = new List<SvgCommand>();
            foreach (var child in Children)
            {
                result.AddRange(child.Commands);
            }
            return result;
        }

        internal override XElement ToXml()
        {
            var result = base.ToXml();

            // PatternUnits is written only when set, so an unset value leaves no attribute in the
            // markup.
            if (PatternUnits.HasValue)
                result.SetAttributeValue("patternUnits", PatternUnits.ToString());

            // PatternTransform is written only when it has a value; the text comes from the
            // transform's own ToString.
            if (PatternTransform.HasValue)
                result.SetAttributeValue("patternTransform", PatternTransform.ToString());

            return result;
        }

        internal override string GetXmlName() => "pattern";
    }
}
