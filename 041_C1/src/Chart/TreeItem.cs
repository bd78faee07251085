/*
 * A node of the tree built by HierarchicalUtils, holding a name, a numeric value, its child nodes,
 * a parent link and the source objects it came from. Setting RootIndex, or setting IsSelected to
 * true, pushes the value down through every descendant. Setting IsSelected to false changes only
 * this node.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart
{
    public class TreeItem
    {
        private bool _isSelected;
        private int _rootIndex;
        public TreeItem()
        {
            Items = new List<TreeItem>();
            // Both lists start empty, so parsing code can add to them and HasItems can test Items
            // without null checks.
            OriginalFlatItems = new List<object>();
        }
        public string Name { get; set; }
        public double Value { get; set; }
        public List<TreeItem> Items { get; set; }
        public string NameField { get; set; }      

        public TreeItem ParentItem { get; set; }

        public int RootIndex 
        { 
            get
            {
                return _rootIndex;
            }
            set
            {
                _rootIndex = value;
                Items.ForEach(val =>
                {
                    val.RootIndex = _rootIndex;  
                });
            }
        }
        
        public int Index { get; set; }
        public bool IsSelected 
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                if (_isSelected)
                {
                    Items.ForEach(val =>
                    {
                        val.IsSelected = true;  
                    });
                }
            }
        }
        public bool HasItems 
        {
            get
            {
                return Items.Any();
            }
        }
        public object OriginalItem { get; set; }
        public List<object> OriginalFlatItems { get; set; }
    }
}
