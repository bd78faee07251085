using C1.DataCollection;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace C1.WPF.DataCollection
{
    internal class C1CollectionViewGroup : CollectionViewGroup
    {
        /// <summary>
        /// Builds a CollectionViewGroup tree from a data-collection group, named after group.Group.
        /// </summary>
        public C1CollectionViewGroup(IDataCollectionGroup<object, object> group) : base(group.Group)
        {
            // The count is the source group's direct child count, so a subgroup counts as one
            // entry.
            ProtectedItemCount = ((IReadOnlyCollection<object>)group).Count;
            ProtectedItems.Clear();
            foreach (var item in group)
            {
                // Nested groups are wrapped recursively, and other entries are added as leaf
                // items.
                if (item is IDataCollectionGroup<object, object> subGroup)
                {
                    ProtectedItems.Add(new C1CollectionViewGroup(subGroup));
                }
                else
                {
                    ProtectedItems.Add(item);
                }
            }
        }

        public override bool IsBottomLevel
        {
            get
            {
                // An empty group also counts as bottom level, because All returns true on no
                // items.
                return Items.All(item => !(item is C1CollectionViewGroup));
            }
        }
    }
}
