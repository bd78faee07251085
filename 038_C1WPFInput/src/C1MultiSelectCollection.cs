/*
 * An observable object list tied to a C1MultiSelect that, by default, ignores inserts of items it
 * already holds and offers a per-item clear and a one-shot clear.
 */
using System.Collections.ObjectModel;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    internal class C1MultiSelectCollection : ObservableCollection<object>
    {
        C1MultiSelect _multiSelect;

        public C1MultiSelectCollection(C1MultiSelect multiSelect)
        {
            _multiSelect = multiSelect;
        }

        internal bool CheckDuplicate { get; set; } = true;
        protected override void ClearItems()
        {
            lock (this)
            {
                // Removing from the front one at a time raises a Remove notification for each item
                // instead of one Reset.
                while (Count > 0)
                {
                    RemoveAt(0);
                }
            }
        }

        public void FastClearItems()
        {
            // Calls the base clear directly, skipping the per-item override, and does nothing when
            // the list is empty or read-only.
            if (Count > 0 && !((System.Collections.IList)this).IsReadOnly)
            {
                base.ClearItems();
            }
        }

        protected override void InsertItem(int index, object item)
        {
            // With CheckDuplicate on, an item equal to one already present is dropped silently.
            if (CheckDuplicate && Contains(item))
            {
                return;
            }

            base.InsertItem(index, item);
        }
    }
}
