/*
 * Turns a data collection into the item list a C1MultiSelect displays. A flat source maps each
 * object to a generated C1MultiSelectItem. A grouped source expands recursively into, for each
 * group, a header item followed by that group's children. The grouped collection gives each group
 * a sequence whose first part wraps the C1MultiSelectGroupItem and whose second part holds either
 * bound leaf items, at the last level, or another grouped collection one level down. The bound
 * collection caches generated items and shifts their DataIndex on source changes, so they keep
 * pointing at their source positions.
 */
using C1.DataCollection;
using System.Collections.Generic;
using System.Collections.Specialized;
using C1.WPF.Core;
using System;

namespace C1.WPF.Input
{
    /// <summary>
    /// A group header item in C1MultiSelect.Items
    /// </summary>
    public class C1MultiSelectGroupItem : C1MultiSelectItem
    {
        /// <summary>
        /// Set only by the two-argument constructor; GroupText reads its Group.
        /// </summary>
        private IDataCollectionGroup<object, object> _group;

        /// <summary>
        /// Parameterless contructor (for XAML parsing).
        /// </summary>
        public C1MultiSelectGroupItem()
        {
        }

        /// <summary>
        /// Construct <see cref="C1MultiSelectGroupItem"/> with a group.
        /// </summary>
        /// <param name="group">The group represented by this item.</param>
        /// <param name="dataIndex">Index of the group.</param>
        public C1MultiSelectGroupItem(IDataCollectionGroup<object, object> group, int dataIndex)
        {
            // Here DataIndex is the group's position within its parent grouped collection, as
            // passed by CreateGroupCollection.
            DataIndex = dataIndex;
            _group = group;
        }

        internal string GroupPath
        {
            get
            {
                var groupDescriptions = ListView.DataCollection.GetGroupDescriptions();
                // Level selects the matching group description: with two descriptions, Level 1
                // gives the second description's path and Level 2 gives null.
                if (Level < groupDescriptions.Count)
                {
                    return groupDescriptions[Level].GroupPath;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the text of the group.
        /// </summary>
        public string GroupText
        {
            // The header text is the ToString of the group's Group value.
            get { return _group.Group.ToString(); }
        }
    }

    /// <summary>
    /// Caches the generated items for one flat source or one innermost group, and keeps their
    /// DataIndex in step with source edits.
    /// </summary>
    internal class MultiSelectBoundItemsDataCollecction : C1CacheDataCollection<C1MultiSelectItem>, IDisposable
    {
        private class MultiSelectBoundItemsSelectDataCollection : C1SelectDataCollection<object, C1MultiSelectItem>
        {
            C1MultiSelect _owner;
            private C1MultiSelectGroupItem Parent { get; set; }

            public MultiSelectBoundItemsSelectDataCollection(IDataCollection<object> source, C1MultiSelectGroupItem parent, C1MultiSelect owner)
                : base(source)
            {
                Parent = parent;
                _owner = owner;
                // Select makes an item from a source position, and SelectBack maps an item back to
                // its source object.
                Select = OnSelect;
                SelectBack = OnSelectBack;
            }

            private C1MultiSelectItem OnSelect(IReadOnlyList<object> source, int index)
            {
                // Each item records its parent header and owner and is marked generated; its
                // constructor takes Content from collection[index].
                return new C1MultiSelectItem(source as IDataCollection<object>, index)
                {
                    Parent = Parent,
                    IsGenerated = true,
                    Owner = _owner
                };
            }

            private object OnSelectBack(C1MultiSelectItem item) => item.Content;
        }

        /// <summary>
        /// Initialize a <see cref="MultiSelectBoundItemsDataCollecction"/>.
        /// </summary>
        /// <param name="source">The underlying <see cref="IEnumerable"/> object that is used to construct the collection.</param>
        /// <param name="parent">The parent group item.</param>
        /// <param name="owner">The parent C1MultiSelect.</param>
        public MultiSelectBoundItemsDataCollecction(IDataCollection<object> source, C1MultiSelectGroupItem parent, C1MultiSelect owner)
                    : base(new MultiSelectBoundItemsSelectDataCollection(source, parent, owner))
        {

        }

        protected override void Dispose(bool disposing)
        {
            // Disposal only detaches the source.
            Source = null;
        }

        protected override void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {

                // Each case moves the cached DataIndex values by the size of the shift the change
                // causes.
                case NotifyCollectionChangedAction.Add:
                    // Record position changes
                    foreach (var item in GetCachedItems(e.NewStartingIndex))
                    {
                        // Inserting 2 items at 3 moves a cached item from 3 to 5.
                        item.Item.DataIndex += e.NewItems.Count;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Record position changes
                    foreach (var item in GetCachedItems(e.OldStartingIndex + e.OldItems.Count))
                    {
                        // Removing 2 items at 4 moves a cached item from 6 back to 4.
                        item.Item.DataIndex -= e.OldItems.Count;
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    // Record position changes
                    int d = e.NewItems.Count - e.OldItems.Count;
                    // Only a change in count shifts later items; a same-size replace leaves every
                    // index alone.
                    if (d != 0)
                    {
                        foreach (var item in GetCachedItems(e.OldStartingIndex + e.OldItems.Count))
                        {
                            item.Item.DataIndex += d;
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    {
                        // Record position changes
                        int d0 = e.NewStartingIndex - e.OldStartingIndex;
                        // The moved block shifts by d0, and the items it jumps over shift the
                        // opposite way by its length.
                        foreach (var item in GetCachedItems(e.OldStartingIndex, e.OldStartingIndex + e.OldItems.Count - 1))
                        {
                            item.Item.DataIndex += d0;
                        }
                        bool moveFront = d0 > 0;
                        int rstart = moveFront ? e.OldStartingIndex + e.OldItems.Count : e.NewStartingIndex;
                        int rend = moveFront ? e.NewStartingIndex + e.OldItems.Count - 1 : e.OldStartingIndex - 1;
                        // Moving 1 item from 2 to 5 gives d0 = 3 and a range of 3 to 5, so those
                        // items drop to 2 to 4. Moving it from 5 to 2 gives a range of 2 to 4, and
                        // those items rise to 3 to 5.
                        foreach (var item in GetCachedItems(rstart, rend))
                        {
                            item.Item.DataIndex += moveFront ? -e.OldItems.Count : e.OldItems.Count;
                        }
                    }
                    break;
            }
            // The indexes are adjusted before the base handler processes the same change.
            base.OnSourceCollectionChanged(sender, e);
        }

    }

    // Grouped collection with split groups
    internal class MultiSelectGroupedItemsDataCollection : C1SelectManyDataCollection<object, C1MultiSelectItem>
    {
        /// <summary>
        /// Initialize a <see cref="MultiSelectGroupedItemsDataCollection"/>.
        /// </summary>
        /// <param name="level">Index of grouping property.</param>
        /// <param name="parentRow">Parent <see cref="C1MultiSelectGroupItem"/> row.</param>
        /// <param name="groups">Grouped collection.</param>
        /// <param name="owner">The parent C1MultiSelect.</param>
        public MultiSelectGroupedItemsDataCollection(int level, C1MultiSelectGroupItem parentRow, IDataCollection<object> groups, C1MultiSelect owner)
            : base(groups, (source, index) => CreateGroupCollection(level, parentRow, index, source[index], owner))
        {

        }

        /// <summary>
        /// Builds one group's slice: its header row, then its children.
        /// </summary>
        private static IReadOnlyList<C1MultiSelectItem> CreateGroupCollection(int level, C1MultiSelectGroupItem parentRow, int index, object item, C1MultiSelect owner)
        {
            // Each element of a grouped source is expected to be a group, which is then passed as
            // the children's source.
            var group = item as IDataCollectionGroup<object, object>;
            var sequence = new C1SequenceDataCollection<C1MultiSelectItem>(null);

            // group row
            var groupRow = new C1MultiSelectGroupItem(group, index)
            {
                Parent = parentRow,
                Owner = owner
            };

            // sub rows
            if (level == 1)
            {
                sequence.Collections.Add(new MultiSelectBoundItemsDataCollecction(group, groupRow, owner));
            }
            else
            {
                sequence.Collections.Add(new MultiSelectGroupedItemsDataCollection(level - 1, groupRow, group, owner));
            }

            // Construct group row
            sequence.Collections.Insert(0, new C1WrapDataCollection<C1MultiSelectItem>(new C1MultiSelectItem[] { groupRow }));

            // The header is inserted at 0 after the children are added, so the child collection
            // always sits at index 1, where Dispose looks for it.
            return sequence;
        }

        /// <summary>
        /// Handles the disposal to internal collections
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each internal collection is a sequence built by CreateGroupCollection.
                foreach (C1SequenceDataCollection<C1MultiSelectItem> item in InternalCollections)
                {
                    // Index 1 holds the child collection, which is disposed down through every
                    // nesting level before the base disposal runs.
                    var right = item.Collections[1];
                    if (right is MultiSelectGroupedItemsDataCollection)
                    {
                        (right as MultiSelectGroupedItemsDataCollection).Dispose();
                    }
                    if (right is MultiSelectBoundItemsDataCollecction)
                    {
                        (right as MultiSelectBoundItemsDataCollecction).Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }
    }
}
