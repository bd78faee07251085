/*
 * Keeps a sorted, duplicate-free list of dates with change notifications, using binary search for
 * both insertion and lookup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    public class DateList : ReentrantObservableCollection<DateTime>
    {
        private List<DateTime> _items;
        public DateList():base()
        {
            // The parameterless Collection<T> constructor wraps a List<T>, so this cast exposes it
            // for BinarySearch.
            _items = (List<DateTime>)Items;
        }
        public void Add(DateTime item)
        {
            // A miss returns the complement of the insertion point: adding d3 to [d1, d5] gives
            // ~1, which becomes index 1. A hit means the date is already present, so nothing is
            // added.
            int index = _items.BinarySearch(item);
            if (index < 0)
            {
                index = ~index;
            }
            else
            {
                return;
            }
            this.InsertItem(index, item);
        }
        public bool Contains(DateTime item)
        {
            // The time of day is stripped before searching, so only entries stored at midnight can
            // match.
            return _items.BinarySearch(item.Date) >= 0;
        }
        internal bool IsFullWeek(DayOfWeek firstDayOfWeek)
        {
            // Decided from two facts alone: the count is a positive multiple of seven, and the
            // first date falls on the given weekday.
            if (this.Count == 0 || this.Count % 7 != 0)
            {
                return false;
            }
            if (this[0].DayOfWeek != firstDayOfWeek)
            {
                return false;
            }
            return true;
        }
    }
}
