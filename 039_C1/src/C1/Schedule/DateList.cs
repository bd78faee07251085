/*
 * Keeps a sorted, duplicate-free list of dates with the time of day stripped, and uses binary
 * search to insert, look up and find neighbouring dates. Changes made through its methods raise
 * the internal Changed event. Items returns the live underlying list, so changes made through it
 * bypass both the sorting and the event.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Schedule
{
    public class DateList
	{
        public DateList()
        {
            _list = new List<DateTime>();
        }

        public void Add(DateTime item)
        {
            // Example: adding 5 Mar 14:00 stores 5 Mar 00:00; adding the same day again finds it,
            // so nothing is inserted and Changed is not raised.
            item = item.Date;
            int index = _list.BinarySearch(item);
            if (index < 0)
            {
                // A negative BinarySearch result is the complement of the insertion point, and
                // inserting there keeps the list sorted for later searches.
                index = ~index;
                _list.Insert(index, item);
                OnChanged();
            }
        }

        public void Clear()
        {
            _list.Clear();
            OnChanged();
        }

        public void Remove(DateTime item)
        {
            // Changed is raised even when the date was not in the list.
            _list.Remove(item.Date);
            OnChanged();
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
            OnChanged();
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        public List<DateTime> Items
        {
            get
            {
                return _list;
            }
        }

        public bool Contains(DateTime item)
        {
            return _list.BinarySearch(item.Date) >= 0;
        }

        /// <summary>
        /// Returns true as soon as any one of the given days is present, not only when all of them
        /// are.
        /// </summary>
        public bool Contains(DateTime[] days)
        {
            foreach (DateTime d in days)
            {
                if (_list.BinarySearch(d.Date) >= 0)
                    return true;
            }
            return false;
        }

        public bool Contains(IList<DateTime> days)
        {
            foreach (DateTime d in days)
            {
                if (_list.BinarySearch(d.Date) >= 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the latest stored date strictly before the given day. With {1 Mar, 5 Mar}, a
        /// query for 5 Mar finds index 1 and returns 1 Mar, a query for 3 Mar gets insertion point
        /// 1 and also returns 1 Mar, and a query for 1 Mar returns DateTime.MinValue.
        /// </summary>
        public DateTime GetPreviousDate(DateTime item)
        {
            int index = _list.BinarySearch(item.Date);
            if (index < 0)
                index = ~index;
            if (index == 0)
                return DateTime.MinValue;
            return _list[index - 1];
        }

        public DateTime GetNextDate(DateTime item)
        {
            // Searching for the following day makes the result strictly later: with {1 Mar, 5
            // Mar}, a query for 5 Mar searches 6 Mar, gets insertion point 2, which equals Count,
            // and returns DateTime.MaxValue.
            int index = _list.BinarySearch(item.Date.AddDays(1));
            if (index < 0)
                index = ~index;
            if (index == _list.Count)
                return DateTime.MaxValue;
            return _list[index];
        }


        internal event EventHandler Changed;
        private void OnChanged()
        {
            if (Changed != null)
            {
                // Handlers receive null instead of EventArgs.Empty.
                Changed(this, null);
            }
        }

        private List<DateTime> _list;
    }
}
