/*
 * Flattens grouped data into one ListViewItem sequence for each grouping level. Each top-level
 * group becomes a header item followed by its content. At level 1 that content is a
 * BoundItemsDataCollection of the group's data rows; at higher levels it is another
 * GroupedItemsDataCollection with the level reduced by one. With two levels, for example, group A
 * yields A's header, then each subgroup's header, each followed by its rows. Dispose walks these
 * per-group sequences and disposes the content collection of each.
 */
using C1.DataCollection;
using System.Collections.Generic;

namespace C1.WPF.ListView
{
    internal class GroupedItemsDataCollection : C1SelectManyDataCollection<object, ListViewItem>
    {
        #region Ctor
        public GroupedItemsDataCollection(int level, ListViewGroupItem parentRow, IDataCollection<object> groups, C1ListView owner)
            : base(groups, (source, index) => CreateGroupCollection(level, parentRow, index, source[index], owner))
        {
        }

        private static IReadOnlyList<ListViewItem> CreateGroupCollection(int level, ListViewGroupItem parentRow, int index, object item, C1ListView owner)
        {
            // The header item takes this group's position in the parent collection as its
            // DataIndex.
            var group = item as IDataCollectionGroup<object, object>;
            var groupCollection = new C1SequenceDataCollection<ListViewItem>(null);
            var rowGroup = new ListViewGroupItem(group, index)
            {
                Parent = parentRow,
                ListView = owner
            };

            // Level counts the grouping levels still to expand; at 1 the group's children are data
            // rows, not subgroups.
            if (level == 1)
            {
                groupCollection.Collections.Add(new BoundItemsDataCollection(group, rowGroup, owner));
            }
            else
            {
                groupCollection.Collections.Add(new GroupedItemsDataCollection(level - 1, rowGroup, group, owner));
            }
            // The header goes in at position 0 after the content is added, so it comes first and
            // the content ends up at position 1. Dispose relies on that layout.
            groupCollection.Collections.Insert(0, new C1WrapDataCollection<ListViewItem>(new[] { rowGroup }));

            return groupCollection;
        }
        #endregion Ctor

        #region DisposeAll

        protected override void Dispose(bool disposing)
        {
            foreach (var parentCollection in InternalCollections)
            {
                // Position 1 holds the content collection; position 0 is the header wrapper, which
                // is not disposed here.
                var obsoleteCollection = ((C1SequenceDataCollection<ListViewItem>)parentCollection).Collections[1];
                if (obsoleteCollection is GroupedItemsDataCollection childGroup)
                {
                    childGroup.Dispose();
                }
                if (obsoleteCollection is BoundItemsDataCollection content)
                {
                    content.Dispose();
                }
            }
        }
        #endregion Private
    }
}
