/*
 * Models an SVG symbol element whose drawing commands are each child's commands joined in child
 * order, written out under the element name symbol.
 */
using System.Collections.Generic;
namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represents an SVG symbol element.
    /// </summary>
    public class SvgSymbol : SvgViewboxElement
    {
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            var result = new List<SvgCommand>();
            foreach (var child in Children)
            {
                result.AddRange(child.Commands);
            }
            return result;
        }

        internal override string GetXmlName() => "symbol";
    }
}
