using System.Xml.Linq;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represents an SVG viewbox element.
    /// </summary>
    /// <seealso cref="C1.WebStandards.Svg.SvgParent" />
    public abstract class SvgViewboxElement : SvgParent
    {
        /// <summary>
        /// Gets the viewbox, if any.
        /// </summary>
        public (double MinX, double MinY, double Width, double Height)? ViewBox { get; internal set; }

        /// <summary>
        /// Gets the preserveAspectRatio, if any.
        /// </summary>
        public SvgPreserveAspectRatio? PreserveAspectRatio { get; internal set; }

        /// <summary>
        /// ViewBox is never written here; only preserveAspectRatio is added. Its text comes from
        /// the struct's ToString, so a defer flag is dropped.
        /// </summary>
        internal override XElement ToXml()
        {
            var result = base.ToXml();

            if (PreserveAspectRatio.HasValue)
                result.SetAttributeValue("preserveAspectRatio", PreserveAspectRatio.ToString());

            return result;
        }
    }
}
