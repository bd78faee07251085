/*
 * Manages a section's sub-sections and a per-sub-section view of the report's fields. A field is
 * tied to a sub-section only by its Section type and SubSectionIndex, so moving or removing a
 * sub-section rewrites those indices across the report's RenderFields. The collection never lets
 * itself become empty: clearing always throws, and removing the last item throws.
 */
using System;
using C1.Document;
using C1.Report;

namespace C1.Report
{
    /// <summary>
    /// Represents a collection of <see cref="SubSection"/> objects.
    /// </summary>
    public class SubSectionCollection : ReportObjectList<SubSection>
    {
        private Section _owner;
        internal SubSectionCollection(Section owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Detaches each sub-section before emptying the list; the public clearing path throws
        /// before reaching this.
        /// </summary>
        internal override void ClearItems()
        {
            foreach (SubSection subSection in ItemList)
                subSection.ParentSection = null;
            ItemList.Clear();
        }

        internal override void AddItem(SubSection item)
        {
            // Adding a sub-section sets its parent section; AddAndNotify first rejects items that
            // already have one.
            item.ParentSection = _owner;
            ItemList.Add(item);
        }

        internal override void RemoveItemAt(int index)
        {
            ItemList[index].ParentSection = null;
            ItemList.RemoveAt(index);
        }

        internal override void MoveItem(int oldIndex, int newIndex)
        {
            // Shifts field indices to follow the move. Moving 1 to 3 sends fields at 1 to 3 and
            // fields at 2 and 3 down by one; moving 3 to 1 sends fields at 1 and 2 up by one.
            // Fields of the moved sub-section are written through _subSectionIndex, the others
            // through the SubSectionIndex property.
            FlexReport report = Report;
            for (int i = 0; i < report.RenderFields.Count; i++)
            {
                FieldBase field = report.RenderFields[i];
                if (field.Section == _owner.Type)
                {
                    if (field.SubSectionIndex == oldIndex)
                    {
                        field._subSectionIndex = newIndex;
                    }
                    else if (field.SubSectionIndex > oldIndex && field.SubSectionIndex <= newIndex)
                    {
                        field.SubSectionIndex = field.SubSectionIndex - 1;
                    }
                    else if (field.SubSectionIndex < oldIndex && field.SubSectionIndex >= newIndex)
                    {
                        field.SubSectionIndex = field.SubSectionIndex + 1;
                    }
                }
            }
            RelocateItem(oldIndex, newIndex);
        }

        internal override void AddAndNotify(SubSection item)
        {
            // A sub-section may belong to only one section.
            if (item.ParentSection != null)
                throw new Exception(Strings.SubSectionAlreadyHasParentSection);
            base.AddAndNotify(item);
        }

        internal override void RemoveAtAndNotify(int index)
        {
            // Refuses to remove the only remaining sub-section. Iterating backwards keeps RemoveAt
            // from skipping fields. Fields of the removed sub-section are detached and dropped,
            // and higher indices shift down: removing 1 of 3 turns fields at 2 into 1.
            if (ItemList.Count <= 1)
                throw new Exception(Strings.SubSectionCollectionCanNotBeEmpty);
            FlexReport report = Report;
            for (int i = report.RenderFields.Count - 1; i >= 0; i--)
            {
                FieldBase field = report.RenderFields[i];
                if (field.Section == _owner.Type)
                {
                    if (field.SubSectionIndex == index)
                    {
                        field.ParentReport = null;
                        report.RenderFields.RemoveAt(i);
                    }
                    else if (field.SubSectionIndex > index)
                        field.SubSectionIndex = field.SubSectionIndex - 1;
                }
            }
            base.RemoveAtAndNotify(index);
        }

        internal override void ClearAndNotify()
        {
            // Always throws, since a section must keep at least one sub-section.
            throw new Exception(Strings.SubSectionCollectionCanNotBeEmpty);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="SubSection"/> class and adds it to the collection.
        /// </summary>
        /// <returns>The new instance.</returns>
        public SubSection Add()
        {
            SubSection subSection = new SubSection();
            AddAndNotify(subSection);
            return subSection;
        }
        /// <summary>
        /// Removes the element at the specified index of the collection.
        /// </summary>
        /// <param name="index">The index of the element to remove.</param>
        public void RemoveAt(int index)
        {
            RemoveAtAndNotify(index);
        }
        /// <summary>
        /// Removes the specified object from the collection.
        /// </summary>
        /// <param name="item">The object to remove from the collection.</param>
        public void Remove(SubSection item)
        {
            // Does nothing when the item is not in the collection.
            int index = IndexOf(item);
            if (index >= 0)
                RemoveAtAndNotify(index);
        }
        /// <summary>
        /// Gets the report this collection belongs to.
        /// </summary>
        public override FlexReport Report
        {
            get
            {
                return _owner != null ? _owner.ParentReport : null;
            }
        }
    }
}

/// <summary>
/// Field view filtered to one sub-section. Adding stamps the field with the owner's section type
/// and current index. The owner must already be attached to a section, since ParentSection is
/// dereferenced.
/// </summary>
internal class SubSectionFieldCollection : FilteredFieldCollection
{
    private SubSection _owner;

    internal SubSectionFieldCollection(SubSection owner)
    {
        _owner = owner;
    }

    internal override void AddItem(FieldBase item)
    {
        base.AddItem(item);
        item._section = _owner.ParentSection.Type;
        item._subSectionIndex = _owner.Index;
    }

    internal override bool MatchesFilter(FieldBase item)
    {
        return item.Section == _owner.ParentSection.Type && item.SubSectionIndex == _owner.Index;
    }

    public override FlexReport Report
    {
        get { return _owner != null ? _owner.ParentReport : null; }
    }
}
