using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using C1.WebStandards.Css;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represent the SVG data.
    /// </summary>
    public class C1SvgDoc : SvgViewboxElement
    {
        private readonly Dictionary<string, SvgElement> _definitions = new Dictionary<string, SvgElement>();
        private readonly List<CssStyleSheet> _styleSheets = new List<CssStyleSheet>();

        /// <summary>
        /// The public views wrap the private collections, so definitions and style sheets added
        /// later through the internal methods show up in them.
        /// </summary>
        internal C1SvgDoc()
        {
            StyleSheets = new ReadOnlyCollection<CssStyleSheet>(_styleSheets);
            Definitions = new ReadOnlyDictionary<string, SvgElement>(_definitions);
        }

        /// <summary>
        /// Gets collection of SVG <see cref="CssStyleSheet"/>.
        /// </summary>
        public IReadOnlyList<CssStyleSheet> StyleSheets { get; internal set; }

        /// <summary>
        /// Gets collection of SVG <see cref="SvgElement"/> definitions in the <see cref="C1SvgDoc"/>.
        /// </summary>
        public IReadOnlyDictionary<string, SvgElement> Definitions { get; internal set; }

        /// <summary>
        /// First registration of an id wins; a later element with the same id is not stored and
        /// false is returned.
        /// </summary>
        internal bool AddDefinition(string id, SvgElement element)
        {
            return _definitions.TryAdd(id, element);
        }

        internal void AddStyleSheet(CssStyleSheet styleSheet)
        {
            _styleSheets.Add(styleSheet);
        }

        /// <summary>
        /// Gets all rules by specified class name.
        /// </summary>
        /// <param name="className">Name of <see cref="SvgElement"/> class.</param>
        /// <returns>List of <see cref="CssRule"/> with given class name.</returns>
        public IEnumerable<CssRule> GetRulesByClassName(string className)
        {
            foreach (var styleSheet in StyleSheets)
            {
                var rules = styleSheet.GetRulesByClassName(className);
                foreach (var rule in rules)
                {
                    yield return rule;
                }
            }
        }

        /// <summary>
        /// Gets all rules by specified id.
        /// </summary>
        /// <param name="className">Id of <see cref="SvgElement"/>.</param>
        /// <returns>List of <see cref="CssRule"/> with given id.</returns>
        public IEnumerable<CssRule> GetRulesById(string className)
        {
            foreach (var styleSheet in StyleSheets)
            {
                var rules = styleSheet.GetRulesById(className);
                foreach (var rule in rules)
                {
                    yield return rule;
                }
            }
        }

        /// <summary>
        /// Parse the SVG stream and create <see cref="C1SvgDoc"/>.
        /// </summary>
        /// <param name="stream">The SVG <see cref="Stream"/>.</param>
        /// <returns>The <see cref="C1SvgDoc"/> instance.</returns>
        public static C1SvgDoc Parse(Stream stream)
        {
            return SvgParser.Parse(stream);
        }

        /// <summary>
        /// Convert to Xml document.
        /// </summary>
        /// <returns>Xml document</returns>
        public System.Xml.Linq.XDocument ToXmlDoc()
        {
            // The document wraps only the root element; no XML declaration is added here.
            System.Xml.Linq.XDocument doc = new System.Xml.Linq.XDocument();
            doc.Add(ToXml());

            return doc;
        }

        internal override System.Xml.Linq.XElement ToXml()
        {
            return base.ToXml();
        }

        internal override string GetXmlName()
        {
            return "svg";
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            System.Xml.Linq.XDocument doc = new System.Xml.Linq.XDocument();

            System.Xml.Linq.XElement element = ToXml();
            doc.Add(element);

            return doc.ToString();
        }
    }
}
