/*
 * Builds a tree of TreeItem nodes for hierarchical charts from one of three source shapes, checked
 * in this order. A grouped collection view makes each group level a tree level. A non-empty
 * childItemsPath reads nested objects, where comma-separated paths name the child collection at
 * each depth. Otherwise a flat list is read, where each comma-separated name field adds a level
 * and items with equal names share a node. Leaf values come from the binding property, with
 * missing or invalid numbers read as 0. Group and flat parsing fill OriginalFlatItems, while
 * nested parsing stores each node's own object in OriginalItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using C1.Chart.Extended;

namespace C1.Chart
{
    class HierarchicalUtils
    {
        /// <summary>
        /// A grouped view wins even when childItemsPath is set, and bindingName plays no part for
        /// groups. An empty bindingName gives an empty name list.
        /// </summary>
        public static List<TreeItem> ParseDataToHierarchical(object itemsSource, string binding, string bindingName, string childItemsPath)
        {
            List<TreeItem> rootItems = new List<TreeItem>();
            List<string> names = (string.IsNullOrEmpty(bindingName)) ? (new List<string>()) : bindingName.Split(',').ToList();

            ICollectionView dataView = itemsSource as ICollectionView;
            if (dataView != null && dataView.Groups != null && dataView.Groups.Count > 0)
            {
                return ParseGroupCV(dataView, binding);
            }
            else if (!string.IsNullOrEmpty(childItemsPath))
            {
                List<string> childItems = childItemsPath.Split(',').ToList();          
                rootItems = ParseItems(itemsSource, binding, names, childItems);
            }
            else
            {
                rootItems = ParseFlatItems(itemsSource, binding, names);
            }
            return rootItems;
        }

        /// <summary>
        /// Each top-level group becomes one root node, converted recursively by ParseGroup.
        /// </summary>
        public static List<TreeItem> ParseGroupCV(ICollectionView view, string binding)
        {
            List<TreeItem> rootItems = new List<TreeItem>();
            ReadOnlyObservableCollection<object> groups = view.Groups;
            for (int i = 0; i < groups.Count; i++)
            {
                var group = groups[i] as CollectionViewGroup;
                rootItems.Add(ParseGroup(group, binding));
            }

            return rootItems;
        }        

        // nested tree
        public static TreeItem ParseGroup(CollectionViewGroup group, string binding)
        {
            TreeItem root = new TreeItem()
            {
                Name = group.Name.ToString()
            };
            if (group.Items.Count > 0 && group.Items[0] is CollectionViewGroup)
            {
                foreach (var item in group.Items)
                {
                    var g = item as CollectionViewGroup;
                    // A subgroup with a null Name does not become a child. Instead, the first item
                    // found beneath it sets this node's own Value; if several such subgroups
                    // exist, the last one processed sets it.
                    if (g != null && g.Name == null)
                    {
                        var data = ParseGroupWithNullableName(g, binding);
                        root.Value = GetValidDouble(data, binding);
                        root.OriginalFlatItems.Add(data);
                    }
                    else
                    {
                        TreeItem newItem = ParseGroup(g, binding);
                        root.Items.Add(newItem);
                        root.OriginalFlatItems.AddRange(newItem.OriginalFlatItems);
                    }
                }
            }
            else
            {
                var data = group.Items[0];
                root.Value = GetValidDouble(data, binding);
                root.OriginalFlatItems.Add(data);
            }
            return root;
        }

        /// <summary>
        /// Follows the first subgroup down each level until a bottom-level group is reached, then
        /// returns that group's first item.
        /// </summary>
        static object ParseGroupWithNullableName(CollectionViewGroup group, string binding)
        {
            if (group.IsBottomLevel)
            {
                return group.Items[0];
            }

            return ParseGroupWithNullableName(group.Items[0] as CollectionViewGroup, binding);
        }

        /// <summary>
        /// Every item is merged into the same list, so items sharing name values collect under
        /// shared nodes level by level. A source that is not enumerable gives an empty list.
        /// </summary>
        public static List<TreeItem> ParseFlatItems(object itemsSource, string binding, List<string> bindingName)
        {
            List<TreeItem> items = new List<TreeItem>();
            var iterator = itemsSource as IEnumerable;
            if (iterator != null)
            {
                foreach (object item in iterator)
                {
                    ParseFlatItem(items, item, binding, bindingName);
                }
            }
            return items;
        }

        private static List<TreeItem> ParseItems(object itemsSource, string binding, List<string> bindingName, List<string> childItemsPath, TreeItem parentItem = null)
        {
            List<TreeItem> items = new List<TreeItem>();

            var iterator = itemsSource as IEnumerable;
            if (iterator != null)
            {
                foreach (object item in iterator)
                {
                    // Each child receives the same name and path lists; the head of each list is
                    // taken off inside ParseItem.
                    TreeItem newItem = ParseItem(item, binding, bindingName, childItemsPath);
                    if (parentItem != null)
                    {
                        newItem.ParentItem = parentItem;
                    }
                    items.Add(newItem);
                }
            }
            return items;
        }

        /// <summary>
        /// The first binding name and the first child path apply to this item, and the remaining
        /// lists go to its children. Once one path is left, it keeps being reused. For example,
        /// names "Region,City" with path "Cities" name the item from Region and parse its Cities
        /// collection with the name "City". A node gets a Value only when no children were parsed
        /// for it.
        /// </summary>
        private static TreeItem ParseItem(object item, string binding, List<string> bindingName, List<string> childItemsPath)
        {
            TreeItem root = new TreeItem()
            {
                OriginalItem = item
            };

            List<string> childNames;
            string child = string.Empty;
            child = childItemsPath.First();
            if (childItemsPath.Count > 1)
            {
                childNames = Slice(childItemsPath); 
                child = Shift(childNames);
            }
            else
            {
                childNames = childItemsPath;
                child = childItemsPath.First();
            }

            if (bindingName.Count > 1)
            {
                List<string> names = Slice(bindingName);
                string name = Shift(names);
                root.NameField = name;
                root.Name = DataUtils.GetValue(item, name) as string;
                object originalItems = DataUtils.GetValue(item, child);
                if (names.Count == 0)
                {
                    root.Value = GetValidDouble(item, binding);
                }
                else if ((originalItems != null) && originalItems is IEnumerable)
                {
                    IEnumerable childItems = originalItems as IEnumerable;
                    // A fresh enumerator's MoveNext only checks for at least one child, so an
                    // empty collection makes this node a leaf.
                    if (childItems.GetEnumerator().MoveNext())
                    {
                        root.Items = ParseItems(childItems, binding, names, childNames, root);                      
                    }
                    else
                    {
                        root.Value = GetValidDouble(item, binding);
                    }
                }
                else
                {
                    root.Value = GetValidDouble(item, binding);
                }
            }
            else
            {
                // With one name or none left, the list is passed down unchanged, so the same name
                // field applies at every deeper level and uniform objects can nest to any depth.
                if (bindingName.Count > 0)
                {
                    root.NameField = bindingName.First();
                    root.Name = DataUtils.GetValue(item, root.NameField) as string;
                }
                
                var originalItems = DataUtils.GetValue(item, child) as IEnumerable;
                if (originalItems != null && originalItems.GetEnumerator().MoveNext())
                {
                    root.Items = ParseItems(originalItems, binding, bindingName, childNames, null);
                }
                else
                {
                    root.Value = GetValidDouble(item, binding);
                }
                
                // ParseItems was called here without a parent, so parent links are set afterwards;
                // a leaf has an empty Items list and the loop does nothing.
                foreach(TreeItem tItem in root.Items)
                {
                    tItem.ParentItem = root;
                }
            }
            return root;
        }

        /// <summary>
        /// Takes the item's value for the first remaining name field. At the last level the item
        /// always gets a new leaf. At higher levels it joins the existing node whose name matches,
        /// or creates one whose Value comes from that first item, and then recurses into that
        /// node's children with the remaining names. For example, names "Region,City" and rows
        /// (North,A), (North,B) give one North node with leaves A and B. An item whose name value
        /// is null is dropped at that level and every deeper one.
        /// </summary>
        private static void ParseFlatItem(List<TreeItem> items, object item, string binding, List<string> bindingName)
        {
            List<string> names = Slice(bindingName);
            // Trimming lets bindingName have spaces after its commas.
            string name = Shift(names).Trim();
            var itemObj = DataUtils.GetValue(item, name);
            string itemName = itemObj != null ? itemObj.ToString() : null;
            if (itemName != null)
            {
                TreeItem newItem;
                if (names.Count == 0)
                {
                    newItem = new TreeItem()
                    {
                        Name = itemName,
                        NameField = name,
                        Value = GetValidDouble(item, binding)
                    };
                    items.Add(newItem);
                    newItem.OriginalFlatItems.Add(item);
                    return;
                }

                // Name matching is exact, case-sensitive string equality.
                var availableItems = items.Where(bi => { return bi.Name.Equals(itemName); });
                if (availableItems.Any())
                {
                    newItem = availableItems.First();
                }
                else
                {
                    newItem = new TreeItem()
                    {
                        Name = itemName,
                        NameField = name,
                        Value = GetValidDouble(item, binding)
                    };
                    items.Add(newItem);
                }
                
                newItem.OriginalFlatItems.Add(item);
                ParseFlatItem(newItem.Items, item, binding, names);
            }
        }

        /// <summary>
        /// Returns a shallow copy, so Shift can take off the head without changing the caller's
        /// list.
        /// </summary>
        private static List<string> Slice(List<string> source)
        {
            List<string> target = new List<string>();
            source.ForEach(item =>
            {
                target.Add(item);
            });
            return target;
        }

        /// <summary>
        /// Removes and returns the first element; First throws if the list is empty.
        /// </summary>
        private static string Shift(List<string> list)
        {
            string result = list.First();
            list.RemoveAt(0);
            return result;
        }

        /// <summary>
        /// Returns 0 for an empty property name and for any value DataUtils.IsValid rejects.
        /// </summary>
        private static double GetValidDouble(object obj, string property)
        {
            if (string.IsNullOrEmpty(property))
            {
                return 0;
            }

            var value = DataUtils.ToDouble(DataUtils.GetValue(obj, property));
            if (!DataUtils.IsValid(value))
            {
                return 0;
            }
            else
            {
                return value;
            }
        }
    }
}
