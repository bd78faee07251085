using System;

namespace C1.Report
{
    /// <summary>
    /// Represents a collection of <see cref="ParagraphItem"/> objects the <see cref="ParagraphField"/> contains.
    /// </summary>
    public class ParagraphItemCollection : ReportObjectList<ParagraphItem>
    {
        private ParagraphField _field;

        internal ParagraphItemCollection(ParagraphField field)
        {
            _field = field;
        }

        internal override void ClearItems()
        {
            // Owners are detached before the list is cleared, so the removed items can be added to
            // another field later.
            foreach (ParagraphItem item in ItemList)
                item.Owner = null;
            ItemList.Clear();
        }

        internal override void AddItem(ParagraphItem item)
        {
            // Ownership is set before the item is inserted. This also gives the item's font its
            // parent font from the field.
            item.Owner = _field;
            ItemList.Add(item);
        }

        internal override void RemoveItemAt(int index)
        {
            ItemList[index].Owner = null;
            ItemList.RemoveAt(index);
        }

        internal override void MoveItem(int index1, int index2)
        {
            RelocateItem(index1, index2);
        }

        internal override void AddAndNotify(ParagraphItem component)
        {
            // An item may belong to only one field at a time. Move an item by removing it first,
            // which resets its Owner to null.
            if (component.Owner != null)
                throw new Exception(Strings.ParagraphItemAlreadyHasParentParagraphField);
            base.AddAndNotify(component);
        }

        /// <summary>
        /// Creates a <see cref="ParagraphText"/> with specified text and adds it to the end of the collection.
        /// </summary>
        /// <param name="text">Text to use in the created <see cref="ParagraphText"/>.</param>
        /// <returns>The created <see cref="ParagraphText"/>.</returns>
        public ParagraphText Add(string text)
        {
            var p = new ParagraphText();
            p.Text.Value = text;
            AddAndNotify(p);
            return p;
        }
        /// <summary>
        /// Adds a ParagraphItem to the end of the collection.
        /// </summary>
        /// <param name="item">The object to be added to the end of the ParagraphItemCollection.</param>
        public void Add(ParagraphItem item)
        {
            AddAndNotify(item);
        }

        /// <summary>
        /// Removes an item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public void RemoveAt(int index)
        {
            RemoveAtAndNotify(index);
        }

        /// <summary>
        /// Removes an item.
        /// </summary>
        /// <param name="item">The object to remove.</param>
        public void Remove(ParagraphItem item)
        {
            int index = IndexOf(item);
            // Removing an item that is not in the collection does nothing.
            if (index >= 0)
                RemoveAtAndNotify(index);
        }

        /// <summary>
        /// Removes all objects from the collection.
        /// </summary>
        public void Clear()
        {
            // Clear goes through ClearItems directly, so unlike RemoveAt it does not use the
            // notifying path.
            ClearItems();
        }

        /// <summary>
        /// Gets the owner report.
        /// </summary>
        public override FlexReport Report
        {
            get { return _field != null ? _field.ParentReport : null; }
        }
    }
}
