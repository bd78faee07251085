/*
 * Models an SVG use element that draws other elements. References are resolved once, on first
 * access. The bounding box merges the boxes of all references, while drawing commands come from
 * the first reference only. Serialization adds href only when it holds non-whitespace text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represents an SVG use element.
    /// </summary>
    public class SvgUse : SvgElement, IReferencingElement
    {
        /// <summary>
        /// Computed at most once, on the first read of References, and reused after that.
        /// </summary>
        private readonly Lazy<IReadOnlyList<SvgElement>> _references;

        internal SvgUse()
        {
            this._references = new Lazy<IReadOnlyList<SvgElement>>(((IReferencingElement)this).GetReferences);
        }

        /// <summary>
        /// Gets the reference (href attribute).
        /// </summary>
        public string? Href { get; internal set; }

        /// <summary>
        /// Gets the targets.
        /// </summary>
        public IReadOnlyList<SvgElement> References => this._references.Value;

        /// <summary>
        /// Computes the bounding box of the referenced elements.
        /// </summary>
        protected override SvgPathBoundingBox ComputeBoundingBox()
        {
            var result = new SvgPathBoundingBox();
            // Each reference's box widens the result; with no references the box stays as the new
            // SvgPathBoundingBox leaves it.
            foreach (var reference in this.References)
            {
                result.Include(reference.BoundingBox);
            }

            return result;
        }

        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            var result = new List<SvgCommand>();
            // Only the first reference contributes commands, and an empty list yields none.
            var reference = this.References.Count > 0 ? this.References[0] : null;
            if (reference != null)
            {
                result.AddRange(reference.Commands);
            }

            return result;
        }

        internal override XElement ToXml()
        {
            var result = base.ToXml();

            if (!string.IsNullOrWhiteSpace(Href))
                result.SetAttributeValue("href", Href);

            return result;
        }

        internal override string GetXmlName() => "use";
    }
}
