/*
 * Collects selector-and-style rules in insertion order and renders them as CSS text. Rules is a
 * read-only wrapper over the same list, so rules added later show up in it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace C1.WebStandards.Css
{
    public class CssStyleSheet
    {
        List<CssRule> _rules;

        public CssStyleSheet()
        {
            _rules = new List<CssRule>();
            Rules = new ReadOnlyCollection<CssRule>(_rules);
        }

        public IReadOnlyList<CssRule> Rules { get; }

        public void AddRule(string selector, CssStyle style)
        => AddRule(new CssRule() { Selector = selector, Style = style});

        internal void AddRule(CssRule rule) 
        => _rules.Add(rule);

        /// <summary>
        /// Matches only a selector that is exactly a dot plus the name, so a compound selector such
        /// as div.name is not returned.
        /// </summary>
        public IEnumerable<CssRule> GetRulesByClassName(string className)
        {
            foreach (var rule in _rules)
            {
                if (rule.Selector == "." + className)
                    yield return rule;
            }
        }

        public IEnumerable<CssRule> GetRulesById(string id)
        {
            foreach (var rule in _rules)
            {
                if (rule.Selector == "#" + id)
                    yield return rule;
            }
        }

        public override string ToString()
        => ToString(false);

        /// <summary>
        /// Compact output writes each rule as "selector { style }" with no separator between rules;
        /// pretty output gives one tab-indented declaration per line.
        /// </summary>
        public string ToString(bool prettyPrint)
        {
            var sb = new StringBuilder();
            foreach (var r in _rules)
            {
                if (prettyPrint)
                {
                    sb.AppendLine($"{r.Selector} {{");
                    foreach (var (att, value) in r.Style.GetAttributes())
                        sb.AppendLine($"\t{att}: {value};");
                    sb.AppendLine($"}}");
                }
                else
                    sb.Append($"{r.Selector} {{ {r.Style} }}");
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Setters are internal, so outside the assembly a rule is built only through AddRule.
    /// </summary>
    public class CssRule
    {
        public string Selector { get; internal set; }
        public CssStyle Style { get; internal set; }
    }
}
