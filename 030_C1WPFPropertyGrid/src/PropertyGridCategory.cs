/*
 * Wraps a grouping of property groups under one category key. Name reads the key live, while the
 * groups are copied into a list at construction, and Count is one more than their number.
 */
using System.Collections.Generic;
using System.Linq;

namespace C1.WPF.PropertyGrid
{
    internal class PropertyGridCategory
    {
        private IGrouping<string, PropertyGroup> g;

        public PropertyGridCategory(IGrouping<string, PropertyGroup> g)
        {
            this.g = g;
            Groups = g.ToList();
        }

        public bool IsCollapsed { get; set; }

        public int Count 
        { 
            get
            {
                return Groups.Count + 1;
            }
        }

        public string Name => g.Key;

        public IReadOnlyList<PropertyGroup> Groups { get; internal set; }
    }
}
