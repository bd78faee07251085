// Stand-in for C1.WPF.Core's Range<T>, IOrderedSet<T>, SelectionChangedEventArgs<T> and
// C1SelectionMode, with the members that C1OrderedSet and C1RangeSelectionManager use.
using System;
using System.Collections.Generic;

namespace C1.WPF.Core
{
    /// <summary>
    /// An inclusive range of values, from LowerBound to UpperBound.
    /// </summary>
    public class Range<T> : IComparable<Range<T>> where T : IComparable<T>
    {
        public Range(T lowerBound, T upperBound)
        {
            LowerBound = lowerBound;
            UpperBound = upperBound;
        }

        public T LowerBound { get; }

        public T UpperBound { get; }

        /// <summary>
        /// Number of values in the range, both bounds included (numeric types).
        /// </summary>
        public int Length => Convert.ToInt32(UpperBound) - Convert.ToInt32(LowerBound) + 1;

        /// <summary>
        /// Whether the two ranges share at least one value.
        /// </summary>
        public bool Overlaps(Range<T> other)
        {
            return LowerBound.CompareTo(other.UpperBound) <= 0 && other.LowerBound.CompareTo(UpperBound) <= 0;
        }

        /// <summary>
        /// Whether the two ranges form one run: they overlap or, for whole numbers, one ends right
        /// before the other begins (1-3 and 4-6).
        /// </summary>
        public bool IsContiguousWith(Range<T> other)
        {
            if (Overlaps(other))
                return true;
            if (!IsWholeNumber)
                return false;
            return Convert.ToDecimal(UpperBound) + 1 == Convert.ToDecimal(other.LowerBound)
                || Convert.ToDecimal(other.UpperBound) + 1 == Convert.ToDecimal(LowerBound);
        }

        private static bool IsWholeNumber
        {
            get
            {
                switch (Type.GetTypeCode(typeof(T)))
                {
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The values common to both ranges; the ranges must overlap.
        /// </summary>
        public Range<T> Intersect(Range<T> other)
        {
            return new Range<T>(Max(LowerBound, other.LowerBound), Min(UpperBound, other.UpperBound));
        }

        /// <summary>
        /// The values of this range not in <paramref name="other"/>: none, one or two ranges, lower
        /// first. <paramref name="next"/> and <paramref name="previous"/> step one value up or down.
        /// </summary>
        public IEnumerable<Range<T>> Substract(Range<T> other, Func<T, T> next, Func<T, T> previous)
        {
            if (!Overlaps(other))
            {
                yield return new Range<T>(LowerBound, UpperBound);
                yield break;
            }
            if (LowerBound.CompareTo(other.LowerBound) < 0)
                yield return new Range<T>(LowerBound, previous(other.LowerBound));
            if (other.UpperBound.CompareTo(UpperBound) < 0)
                yield return new Range<T>(next(other.UpperBound), UpperBound);
        }

        /// <summary>
        /// The smallest range that covers both.
        /// </summary>
        public static Range<T> operator |(Range<T> range1, Range<T> range2)
        {
            return new Range<T>(Min(range1.LowerBound, range2.LowerBound), Max(range1.UpperBound, range2.UpperBound));
        }

        /// <summary>
        /// Orders by lower bound, then by upper bound.
        /// </summary>
        public int CompareTo(Range<T> other)
        {
            if (other == null)
                return 1;
            int c = LowerBound.CompareTo(other.LowerBound);
            return c != 0 ? c : UpperBound.CompareTo(other.UpperBound);
        }

        public override string ToString()
        {
            return $"{LowerBound}-{UpperBound}";
        }

        private static T Min(T a, T b) => a.CompareTo(b) <= 0 ? a : b;

        private static T Max(T a, T b) => a.CompareTo(b) >= 0 ? a : b;
    }

    /// <summary>
    /// An ordered set of values held as runs of consecutive values.
    /// </summary>
    public interface IOrderedSet<T> : IReadOnlyList<T> where T : IComparable<T>
    {
        /// <summary>
        /// The runs of the set, in ascending order.
        /// </summary>
        IReadOnlyList<Range<T>> Ranges { get; }

        bool Contains(T item);

        void Clear();
    }

    /// <summary>
    /// The event data of a selection change: the values added to and removed from the selection.
    /// </summary>
    public class SelectionChangedEventArgs<T> : EventArgs where T : IComparable<T>
    {
        public SelectionChangedEventArgs(IOrderedSet<T> addedItems, IOrderedSet<T> removedItems)
        {
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        public IOrderedSet<T> AddedItems { get; }

        public IOrderedSet<T> RemovedItems { get; }
    }

    /// <summary>
    /// How items can be selected.
    /// </summary>
    public enum C1SelectionMode
    {
        /// <summary>No item can be selected.</summary>
        None,
        /// <summary>One item at a time.</summary>
        Single,
        /// <summary>Several items, each click toggling one.</summary>
        Multiple,
        /// <summary>Several items, with Ctrl and Shift.</summary>
        Extended,
        /// <summary>Several items, each shown with a check box: Multiple's bit and one of its own.</summary>
        MultipleBox = Multiple | 4
    }
}
