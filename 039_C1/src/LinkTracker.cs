/*
 * Keeps an ordered list of entries, each pairing a persistable item with a table row, an action
 * kind and a direction flag. The lookups scan this list from the start and return the first match.
 * ReplaceItemLink merges the entry for an item with the entry for a row. Alongside the list it
 * keeps a nesting counter for update batches and a mode that starts as Active; Reset sets the mode
 * to Idle and clears the list, and SetModeB and SetModeC set it to Pending and Active. No order
 * between these calls is enforced.
 */
using System.Collections.Generic;
using C1.Schedule;

internal class LinkTracker
{
    public enum LinkAction
    {
        Insert,
        Delete,
        Move,
        Update,
        None
    }

    public LinkEntry AddLink(LinkAction eventType, ItemRow row, BasePersistableObject item)
    {
        // None produces no entry, so callers must allow for a null return.
        if (eventType == LinkAction.None)
        {
            return null;
        }

        LinkEntry proxy = new LinkEntry();
        proxy.Reversed = false;
        proxy.Kind = eventType;
        proxy.Item = item;
        proxy.Row = row;

        _proxies.Add(proxy);

        return proxy;
    }

    /// <summary>
    /// Builds the same entry as AddLink, except that Reversed is set to true.
    /// </summary>
    public LinkEntry AddReverseLink(LinkAction eventType, BasePersistableObject item, ItemRow row)
    {
        if (eventType == LinkAction.None)
        {
            return null;
        }

        LinkEntry proxy = new LinkEntry();
        proxy.Reversed = true;
        proxy.Kind = eventType;
        proxy.Item = item;
        proxy.Row = row;

        _proxies.Add(proxy);

        return proxy;
    }

    public void ReplaceItemLink(BasePersistableObject oldItem, ItemRow row)
    {
        if (oldItem == null || row == null)
        {
            return;
        }

        int oldIndex = -1;
        int rowIndex = -1;
        // The loop stops once both the first entry with oldItem and the first entry with row have
        // been found.
        for (int i = 0; i < _proxies.Count && (oldIndex < 0 || rowIndex < 0); i++)
        {
            LinkEntry proxy = GetLinkAt(i);
            if (oldIndex < 0 && proxy.Item == oldItem)
            {
                oldIndex = i;
            }
            if (rowIndex < 0 && proxy.Row == row)
            {
                rowIndex = i;
            }
        }

        // When both indexes are equal, either one entry already pairs the item with the row, or
        // neither was found, and nothing changes.
        if (oldIndex != rowIndex)
        {
            if (oldIndex >= 0)
            {
                // Example: with entries [A–r1, B–r2], ReplaceItemLink(A, r2) rebinds entry 0 to r2
                // and removes entry 1, which leaves [A–r2].
                GetLinkAt(oldIndex).Row = row;
                if (rowIndex >= 0)
                {
                    _proxies.RemoveAt(rowIndex);
                }
            }
            else
            {
                // With no entry for the item, the row's entry takes over oldItem.
                if (rowIndex >= 0) // found -  bind it
                {
                    GetLinkAt(rowIndex).Item = oldItem;
                }
            }
        }
    }

    public LinkEntry FindLinkByItem(BasePersistableObject item)
    {
        if (item == null)
        {
            return null;
        }
        for (int i = 0; i < _proxies.Count; i++)
        {
            if (GetLinkAt(i).Item == item)
            {
                return GetLinkAt(i);
            }
        }
        return null;
    }

    public LinkEntry FindLinkByRow(ItemRow row)
    {
        if (row == null)
        {
            return null;
        }
        for (int i = 0; i < _proxies.Count; i++)
        {
            if (GetLinkAt(i).Row == row)
            {
                return GetLinkAt(i);
            }
        }
        return null;
    }

    public void BeginUpdate()
    {
        _updateCount++;
    }

    /// <summary>
    /// The counter never goes below zero, so an unmatched call also returns true. Example: after
    /// two BeginUpdate calls, EndUpdate returns false and then true.
    /// </summary>
    public bool EndUpdate()
    {
        if (_updateCount > 0)
        {
            _updateCount--;
        }
        return _updateCount == 0;
    }

    public bool IsUpdating
    {
        get { return _updateCount > 0; }
    }

    public void ClearLinks()
    {
        _proxies.Clear();
    }

    public int LinkCount
    {
        get { return _proxies.Count; }
    }

    public LinkEntry GetLinkAt(int index)
    {
        return _proxies[index];
    }

    public bool RemoveLink(LinkEntry proxy)
    {
        return _proxies.Remove(proxy);
    }

    public LinkMode Mode
    {
        get
        { return _mode; }
    }

    public void Reset()
    {
        _proxies.Clear();
        _mode = LinkMode.Idle;
    }

    public void SetModeB()
    {
        _mode = LinkMode.Pending;
    }

    public void SetModeC()
    {
        _mode = LinkMode.Active;
    }

    #region privates
    private int _updateCount;
    private readonly List<LinkEntry> _proxies = new List<LinkEntry>();
    private LinkMode _mode = LinkMode.Active;
    #endregion privates

    /// <summary>
    /// A single pairing of an item with a row; the Mode of an entry is separate from the tracker's
    /// own Mode.
    /// </summary>
    public class LinkEntry
    {
        private BasePersistableObject _objectOldVersion;
        private LinkAction _eventType;
        private ItemRow _row;
        private LinkMode _state;
        private bool _reversed;

        public LinkAction Kind
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        public BasePersistableObject Item
        {
            get { return _objectOldVersion; }
            set { _objectOldVersion = value; }
        }

        public ItemRow Row
        {
            get { return _row; }
            set { _row = value; }
        }
        public LinkMode Mode
        {
            get { return _state; }
            set { _state = value; }
        }

        public bool Reversed
        {
            get { return _reversed; }
            set { _reversed = value; }
        }
    }

    public enum LinkMode
    {
        Idle,
        Pending,
        Active,
    }
}
