using System.Collections.Generic;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represent the svg clipPath which can contain shape or other elements
    /// for clipping.
    /// </summary>
    public class SvgClipPath : SvgParent
    {
        /// <summary>
        /// Gets a flag that indicates clip path should apply to the different elements.
        /// </summary>
        public SvgUnits? ClipPathUnits { get; internal set; }

        /// <inheritdoc/>
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            // Children's commands are concatenated in child order into one list with no separator
            // between shapes.
            List<SvgCommand> commands = new List<SvgCommand>();
            foreach (var child in Children)
            {
                commands.AddRange(child.Commands);
            }

            return commands;
        }

        internal override System.Xml.Linq.XElement ToXml()
        {
            System.Xml.Linq.XElement element = base.ToXml();

            if (ClipPathUnits.HasValue)
            {
                // The enum name is written as is, so the attribute text depends on how SvgUnits
                // members are named.
                element.SetAttributeValue("clipPathUnits", ClipPathUnits.ToString());
            }

            return element;
        }

        internal override string GetXmlName()
        {
            return "clipPath";
        }
    }
}
