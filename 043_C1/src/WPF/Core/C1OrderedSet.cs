using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


namespace C1.WPF.Core
{
	/// <summary>
	/// A class to represent an ordered set of integers, capable to represent naively non-contiguous
	/// ranges.
	///<br></br>
	/// As this class is usually employed to express selected indexes, it is also capable of representing
	/// selected ranges of consecutive items using the syntax "n1,m1-n2,n3,..." 
	/// <list type="bullet">
	///  <item>
	///	    Elements separated by commas are individually taken to be integers indexes to be incorporated.
	///	 </item>
	/// 	<item>
	///		Values separated by a dash represent inclusive
	///		ranges of indexes. For example, 3-5 means 3,4,5, and 5-3 means the same.
	///	</item>
	///</list>
	/// </summary>
	public class C1OrderedSet: IOrderedSet<int>, ICollection<int>
    {
		/// <summary>
		/// Runs of consecutive items. Add, AddRange and Shrink leave them sorted by lower bound,
		/// with none overlapping or touching. The indexer, and so enumeration, returns items in
		/// ascending order only while that holds.
		/// </summary>
		List<Range<int>> ranges;

		/// <summary>
		/// Initializes a new instance of <see cref="C1OrderedSet"/>.
		/// </summary>
		public C1OrderedSet()
		{
			ranges = new List<Range<int>>();
		}

		/// <summary>
		/// Initializes a new instance of <see cref="C1OrderedSet"/>.
		/// </summary>
		/// <param name="set">An <see cref="IOrderedSet{T}"/> to be copied from.</param>
		public C1OrderedSet(IOrderedSet<int> set): this()
		{
			// Copied in the source's order without Coalesce, so the source's runs should already
			// be sorted and separate.
			foreach (var r in set.Ranges)
            {
				ranges.Add(new Range<int>(r.LowerBound, r.UpperBound));
            }
		}

		/// <summary>
		/// Initializes a new instance of <see cref="C1OrderedSet"/>.
		/// </summary>
		/// <param name="lowerBound">The lower bound of the first range to be incorporated.</param>
		/// <param name="upperBound">The upper bound of the first range to be incorporated.</param>
		public C1OrderedSet(int lowerBound, int upperBound) : this()
		{
			// Bounds are stored as given; unlike AddRange, they are not swapped.
			ranges.Add(new Range<int>(lowerBound, upperBound));
		}

		/// <summary>
		/// Gets the item at the specified position in the set.
		/// </summary>
		/// <param name="index">Zero-based position of the item.</param>
		/// <returns>The item at the position, or -1 if the position is out of the set.</returns>
		public int this[int index]
		{
			get
			{
				// Walks the runs adding up their lengths. With runs 2-4 and 7-8, position 3 lies
				// past the three items of the first run and returns 7. Each call costs one pass
				// over the runs.
				int offset = 0;
				foreach (var r in ranges)
				{
					int length = r.Length;
					if (offset + length > index)
					{
						return index - offset + r.LowerBound;
					}
					offset += length;
				}
				return -1;
			}
		}

		/// <summary>
		/// Adds an item to the set.
		/// </summary>
		/// <param name="item">Item to add.</param>
		public void Add(int item)
		{
			Add(new Range<int>(item, item));
		}

		internal void Add(IOrderedSet<int> r)
		{
			ranges.AddRange(r.Ranges);
			Coalesce();
			JoinRanges();
		}

		internal void Add(Range<int> range)
        {
			ranges.Add(range);
			Coalesce();
			JoinRanges();
		}

		/// <summary>
		/// Adds all items of another set to this set.
		/// </summary>
		/// <param name="set">The set whose items are added.</param>
		public void Add(C1OrderedSet set)
		{
			foreach (var r in set.ranges)
			{
				Add(r);
			}
		}

		/// <summary>
		/// Adds a range of items to the set (inclusive of the bounds).
		/// </summary>
		/// <param name="from">One of the bounds.</param>
		/// <param name="to">One of the bounds.</param>
		public void AddRange(int from, int to)
        {
			// Only JoinRanges is called, but it ends with Coalesce, so the list is still sorted
			// and merged.
			ranges.Add(from < to
				? new Range<int>(from, to)
				: new Range<int>(to, from));
			JoinRanges();
		}

		/// <summary>
		/// Clears the contents of the set.
		/// </summary>
		public void Clear()
		{
			ranges.Clear();
		}

		/// <summary>
		/// Evaluates whether an integer is in the set.
		/// </summary>
		/// <param name="item">The integer to find.</param>
		/// <returns><c>true</c> if the integer is found, <c>false</c> otherwise.</returns>
		public bool Contains(int item)
        {
			foreach (var r in ranges)
			{
				if (item.CompareTo(r.LowerBound) >= 0 && item.CompareTo(r.UpperBound) <= 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Copies the set into an array.
		/// </summary>
		/// <param name="array">The array to copy into.</param>
		/// <param name="arrayIndex">Zero-based index where the copy should start.</param>
		public void CopyTo(int[] array, int arrayIndex)
		{
			int ai_Index = arrayIndex;
			foreach (int elem in this)
			{
				// Items that do not fit are dropped without error; the whole set is still
				// enumerated.
				if (ai_Index < array.Length)
				{
					array[ai_Index++] = elem;
				}
			}
		}

		/// <summary>
		/// Count of items in the set.
		/// </summary>
		/// <remarks>If the set contains ranges, it's the number of items in the ranges.</remarks>
		public int Count
		{
			get
			{
				int cnt = 0;
				//Add the length of each range to the running count:
				foreach (var r in ranges)
				{
					// Both bounds are included, so 1,4-7 counts 1 + 4 = 5.
					cnt += r.UpperBound - r.LowerBound + 1;
				}
				return cnt;
			}
		}

		/// <summary>
		/// This set supports element removal.
		/// </summary>
		public bool IsReadOnly
		{
			get { return false; }
		}
		/// <summary>
		/// Returns the live list, so later changes to the set show through.
		/// </summary>
		public IReadOnlyList<Range<int>> Ranges
		{
			get { return ranges; }
		}


		/// <summary>
		/// Removes a specified item from the set.
		/// </summary>
		/// <param name="item">The item to remove.</param>
		/// <returns><c>true</c> regardless of the item being in the set.</returns>
		public bool Remove(int item)
		{
			return Remove(new Range<int>(item, item));
		}


		/// <summary>
		/// Bounds are passed as given, not swapped as in AddRange, so from should not exceed to.
		/// </summary>
		public bool RemoveRange(int from, int to)
		{
			return Remove(new Range<int>(from, to));
		}

		internal bool Remove(Range<int> removedRange)
        {
			int i = 0;
			while (i < ranges.Count)
			{
				// Each run is replaced in place by what is left after subtracting, so 2-9 minus
				// 4-5 leaves 2-3 and 6-9. i moves past the inserted parts and stays put when
				// nothing is left.
				var ranges_i = ranges[i];
				var remaining = ranges_i.Substract(removedRange,
					number => number + 1,
					number => number - 1).ToArray(); //toArray() to prevent exploding while enumerating, since the removedRange might have been broken into ranges, which would then add to the cnt number
				ranges.RemoveAt(i);
				foreach (var r in remaining)
				{
					ranges.Insert(i, r);
					i++;
				}
			}
			return true;
		}

		internal bool Remove(IOrderedSet<int> removedRange)
        {
			foreach (var r in removedRange.Ranges)
            {
				Remove(r);
            }
			return true;
		}

		public bool Remove(C1OrderedSet removedItems)
		{
			if(removedItems.ranges.Count>0)
            {
				foreach (var r in removedItems.ranges)
					Remove(r);				
			}			
			return true;
		}


		/// <summary>
		/// Moves a range of items to a designated index, shifting the existing elements
		/// to accommodate.
		/// </summary>
		/// <param name="from">The first index to be moved.</param>
		/// <param name="to">The first index to be affected.</param>
		internal void Shift(int from, int to)
        {
			// Opens a gap of move.Length positions at from, moving items at or above from up by
			// that many. For example, 2-6 with Shift(4, 5) becomes 2-3 and 6-8, and 7-9 becomes
			// 9-11.
			var move = new Range<int>(from, to);

			// No joins are needed afterwards: every moved item shifts by the same amount, and the
			// gap keeps split halves apart.
			int i = 0;
			while (i < ranges.Count)
			{
				var r = ranges[i];
				if (r.UpperBound >= move.LowerBound)
				{
					//Remove:
					ranges.RemoveAt(i);

					//Adjust:
					Range<int>[] adjusteds;
					// A run that straddles from is split; the part below from stays put.
					if (r.LowerBound < move.LowerBound)
                    {
						adjusteds = new Range<int>[]{ 
							new Range<int>(r.LowerBound, move.LowerBound-1),
							new Range<int>(move.UpperBound+1, move.UpperBound + 1 + (r.UpperBound-move.LowerBound))
						};
					}
					else
                    {
						adjusteds = new Range<int>[] { new Range<int>(r.LowerBound + move.Length, r.UpperBound + move.Length) };
					}

					//Reinsert:
					foreach (var a in adjusteds)
					{
						ranges.Insert(i, a);
						
						i++;
					}
				}
				else
				{
					i++;
				}
			}
		}

		/// <summary>
		/// Removes a range of indexes from the set.
		/// </summary>
		/// <param name="from">One of the range bounds.</param>
		/// <param name="to">One of the range bounds.</param>
		internal void Shrink(int from, int to)
        {
			var removed = new Range<int>(from, to);

			int i = 0;
			while (i < ranges.Count)
			{
				var r = ranges[i];
				// Runs ending before removed.LowerBound are untouched; every other run is cut or
				// moved down.
				if (r.UpperBound >= removed.LowerBound)
				{
					//Remove:
					ranges.RemoveAt(i);

					//Adjust:
					Range<int>[] adjusteds;
					// A run that starts before the block and spans it loses removed.Length items:
					// 2-9 with Shrink(4, 5) becomes 2-7. A run starting inside the block keeps
					// only its tail, moved to removed.LowerBound: 5-8 with block 4-5 becomes 4-6.
					if (r.LowerBound < removed.LowerBound)
                    {
						// When r ends inside the block, only its part below the block is kept.
						if (r.UpperBound <= removed.UpperBound)
							adjusteds = new Range<int>[] {
								new Range<int>(r.LowerBound, removed.LowerBound - 1) };
						else
							adjusteds = new Range<int>[] {
								new Range<int>(r.LowerBound, r.UpperBound - removed.Length) };
					}
					else if (r.LowerBound <= removed.UpperBound)
						if (r.UpperBound <= removed.UpperBound)
							adjusteds = new Range<int>[0];
						else
							adjusteds = new Range<int>[] {
								new Range<int>(removed.LowerBound, removed.LowerBound + (r.UpperBound-removed.UpperBound-1)) };
					else
                    {
						// A run wholly after the block slides down by its length: 8-9 with block
						// 4-5 becomes 6-7.
						adjusteds = new Range<int>[] { new Range<int>(r.LowerBound - removed.Length, r.UpperBound - removed.Length) };
					}

					//Reinsert:
					foreach (var a in adjusteds)
					{
						ranges.Insert(i, a);

						i++;
					}
				}
				else
				{
					i++;
				}
			}

			// Closing the gap can make runs meet. For example, 2-3 and 6-7 after Shrink(4, 5)
			// become 2-3 and 4-5, which must be joined into 2-5.
			JoinRanges();
		}

		/// <summary>
		/// Enumerates all items in the set.
		/// </summary>
		/// <returns>An enumerator to the items in the set.</returns>
		public IEnumerator<int> GetEnumerator()
		{
			 return new OrderedSetEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}


		/// <summary>
		/// Sorts the runs and merges each one into the previous run whenever IsContiguousWith
		/// accepts them. It walks a snapshot because the list is edited inside the loop.
		/// </summary>
		private void Coalesce()
		{
			Range<int> prev = null;
			ranges.Sort();
			foreach (var r in ranges.ToArray())
			{
				if (prev == null)
				{
					prev = r;
				}
				else if (prev.IsContiguousWith(r))
				{
					// The merged run takes prev's place and becomes the new prev, so a chain of
					// runs collapses into one.
					var r1 = prev | r;

					var pos = ranges.IndexOf(prev);
					ranges.Remove(prev);
					ranges.Remove(r);
					ranges.Insert(pos, r1);
					prev = r1;
				}
				else
				{
					prev = r;
				}
			}
		}

		/// <summary>
		/// Only meaningful when IsJoinableWith holds; the bounds are taken from whichever run is on
		/// the left.
		/// </summary>
		private static Range<int> Join(Range<int> range1, Range<int> range2)
        {
            //if range1 is on the left, right end of range2 is where we want to be
            if (range1.UpperBound + 1 == range2.LowerBound)
                return new Range<int>(range1.LowerBound, range2.UpperBound);
            else //range2 is the one on the left
                return new Range<int>(range2.LowerBound, range1.UpperBound);
        }

        private static bool IsJoinableWith(Range<int> range1, Range<int> range2)
        {
            return range1.UpperBound + 1 == range2.LowerBound
                || range2.UpperBound + 1 == range1.LowerBound;
        }

		/// <summary>
		/// Merges runs that touch end to end, such as 3-5 and 6-8 into 3-8, then calls Coalesce,
		/// which also re-sorts.
		/// </summary>
		private void JoinRanges()
        {
            for (int i = 0; i < ranges.Count; i++)
            {
                var range1 = ranges[i];
                int j = i + 1;
                while (j < ranges.Count)
                {
                    var range2 = ranges[j];
                    if (IsJoinableWith(range1, range2))
                    {
                        var range1Index = ranges.IndexOf(range1);
                        var range2Index = ranges.IndexOf(range2);

                        // range2 always lies after range1 in the list, so it is removed first and
                        // range1Index still points at range1 for the second removal and the
                        // insert.
                        var range3 = Join(range1, range2);

                        //Delete the 2 originals:
                        ranges.RemoveAt(range2Index);
                        ranges.RemoveAt(range1Index);

                        //Correctly enter them joined:
                        ranges.Insert(range1Index, range3);

                        // j stays put: the removal moved the next candidate into position j, and
                        // the grown range1 is compared with it.
                        range1 = range3;
                    }
                    else
                    {
                        j++;
                    }
                }
            }
			Coalesce();
		}

		/// <summary>
		/// Parses the specified string to find all indexes and values.
		/// </summary>
		/// <param name="text">A string with indexes and inclusive ranges.</param>
		/// <returns>An C1OrderedSet with all mentioned elements.</returns>
		/// <remarks>
		///<para> The set notation is a comma-separated list of numbers and ranges represented with
		/// a minus hyphen symbol, for instance "5,8-10,15,20-18". The order of the numbers
		/// in the collection is not relevant, 10-1 is simply the same as 1-10.</para>
		///<para> Repetitions are not allowed.</para>
		/// </remarks>
		public static C1OrderedSet Parse(string text)
        {
			string message = null;
			var os = new C1OrderedSet();
			// Failures surface as a plain Exception carrying the TryParse message, which includes
			// the whole input text.
			if (!TryParse(text, out message, out os))
				throw new Exception(message);
			return os;
		}

		/// <summary>
		/// Tries to parse the specified string to find indexes and values.
		/// </summary>
		/// <param name="text">A string with indexes and inclusive ranges.</param>
		/// <param name="orderedSet">And C1OrderedSet with all mentioned elements.</param>
		/// <returns><c>true</c> if the parsing succeeds, <c>false</c> otherwise.</returns>
		/// <remarks>
		///<para> The set notation is a comma-separated list of numbers and ranges represented with
		/// a minus hyphen symbol, for instance "5,8-10,15,20-18". The order of the numbers
		/// in the collection is not relevant, 10-1 is simply the same as 1-10.</para>
		///<para> Repetitions are not allowed.</para>
		/// </remarks>
		public static bool TryParse(string text, out C1OrderedSet orderedSet)
        {
			string message;
			return TryParse(text, out message, out orderedSet);
		}

		private static bool TryParse(string text, out string message, out C1OrderedSet orderedSet)
        {
			orderedSet = new C1OrderedSet();
			// Empty entries are dropped, so "1,,3" and a trailing comma parse, and an empty string
			// gives an empty set. A null text throws from Split.
			var items = text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string item in items)
            {
				if (!item.Contains('-'))
                {
					//Take it to be a single integer:
					int cell;
					// int.TryParse accepts surrounding whitespace, so "1, 3" parses.
					if (!int.TryParse(item, out cell))
                    {
						message = "Some entry in the range being evaluated is not a valid integer. [" + text + "]";
						return false;
					}
					if (cell < 0)
                    {
						message = "Some entry in the range being evaluated is negative. [" + text + "]";
						return false;
					}
					else if (orderedSet.Contains(cell))
                    {
						message = "Some entry in the range being evaluated is duplicated. [" + text + "]";
						return false;
					}
					else
                    {
						orderedSet.Add(cell);
					}
				}
				else
                {
					//Take it as a range:
					var subitems = item.Split(new char[] { '-' }).ToList();
					// Since '-' separates the bounds, negative bounds cannot be written: "-3"
					// fails on its empty left part, and "2--5" has three parts.
					if (subitems.Count != 2)
                    {
						message = "Some inclusive range in the range being evaluated is malformed. [" + text + "]";
						return false;
					}

					int left, right;
					bool parseLeft = int.TryParse(subitems[0], out left);
					bool parseRight = int.TryParse(subitems[1], out right);
					//Parse both extremities of the interval
					if (!parseLeft || !parseRight)
                    {
						message = "Some inclusive range in the range being evaluated has some indexes that are not valid integers. [" + text + "]";
						return false;
					}
					// Only the endpoints are checked, so "3,1-5" is accepted and 3 merges into
					// 1-5, while "1-5,3" is rejected as a duplicate.
					if (orderedSet.Contains(left) || orderedSet.Contains(right))
                    {
						message = "Some inclusive range in the range being evaluated has some indexes that are duplicates. [" + text + "]";
						return false;
					}
					// AddRange swaps the bounds, so "20-18" equals "18-20".
					orderedSet.AddRange(left, right);
				}
			}
			message = null;
			return true;
		}

		/// <summary>
		/// Returns a string representing the ordered set.
		/// </summary>
		/// <returns>A comma-separated list of the first items in the set.</returns>
		public override string ToString()
        {
			var res = "";
			int cnt = 0;
			foreach (var i in this)
            {
				if (cnt > 0)
					res += ",";
				// At most 11 items are printed, each on its own, then ",-" is appended. A set of
				// 0-20 prints "0,1,2,3,4,5,6,7,8,9,10,-". Only output of 11 items or fewer parses
				// back.
				if (cnt > 10)
                {
					res += "-";
					break;
				}
				else
                {
					res += i.ToString();
				}
				cnt++;
			}
			return res;
		}

		/// <summary>
		/// Evaluates whether two sets intersect.
		/// </summary>
		/// <param name="set1">The first set.</param>
		/// <param name="set2">The second set.</param>
		/// <remarks>This check is very efficient.</remarks>
		/// <returns><c>true</c> if the sets intersect, <c>false</c> otherwise.</returns>
		public static bool Intersects(IOrderedSet<int> set1, IOrderedSet<int> set2)
        {
            new C1OrderedSet();
			foreach (var range1 in set1.Ranges)
            {
				foreach (var range2 in set2.Ranges)
                {
					if (range1.Overlaps(range2))
						return true;
                }
            }
			return false;
		}

		/// <summary>
		/// Obtains the set containing the items that are incorporated into both of the sets.
		/// </summary>
		/// <param name="set1">The first set.</param>
		/// <param name="set2">The second set.</param>
		/// <remarks>This operation is very efficient.</remarks>
		/// <returns>The intersecting set.</returns>
		public static C1OrderedSet Intersection(IOrderedSet<int> set1, IOrderedSet<int> set2)
        {
            var res = new C1OrderedSet();
            foreach (var range1 in set1.Ranges)
            {
                foreach (var range2 in set2.Ranges)
                {
                    // Each overlapping pair adds its common part; Add keeps the result sorted and
                    // merged.
                    if (range1.Overlaps(range2))
                        res.Add(range1.Intersect(range2));
                }
            }
			return res;
		}

        /// <summary>
        /// Obtains the set of elements in a specified set minus elements in other.
        /// </summary>
        /// <param name="baseSet">The original set.</param>
        /// <param name="excludedSet">The set with the items to exclude.</param>
        /// <remarks>This operation is very efficient.</remarks>
        /// <returns>The resulting first set minus the elements composing the second set.</returns>
        public static IOrderedSet<int> Exclude(IOrderedSet<int> baseSet, IOrderedSet<int> excludedSet)
        {
            // Works on a copy, so neither argument is changed.
            var res = new C1OrderedSet(baseSet);
            foreach (var range1 in baseSet.Ranges)
            {
                foreach (var range2 in excludedSet.Ranges)
                {
                    if (range1.Overlaps(range2))
                    {
                        //Remove the items of range2 still in the result:
                        res.Remove(range2);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Allows an implicit conversion from string to C1OrderedSet.
        /// </summary>
        /// <param name="text">The string representation of the set.</param>
        public static implicit operator C1OrderedSet (string text)
        {
			// Invalid text gives an empty set instead of throwing.
			if (TryParse(text, out var set))
				return set;
			else
				return new C1OrderedSet();
		}

		/// <summary>
		/// Allows an implicit conversion from integer to C1OrderedSet.
		/// </summary>
		/// <param name="index">The integer.</param>
		public static implicit operator C1OrderedSet (int index)
        {
			return new C1OrderedSet(index, index);
		}


		/// <summary>
		/// Allows an implicit conversion from an array of integers to C1OrderedSet.
		/// </summary>
		/// <param name="indexes">The array of integers.</param>
		public static implicit operator C1OrderedSet (int[] indexes)
        {
			var result = new C1OrderedSet();
			foreach (var i in indexes)
			{
				// Duplicates in the array merge into one item.
				result.Add(i);
			}
			return result;
		}
	}

	/// <summary>
	/// Yields items by position through the indexer, so each Current is a pass over the runs. It
	/// reads the live set: Count is checked on every MoveNext, and changes made during enumeration
	/// alter the items that follow.
	/// </summary>
	class OrderedSetEnumerator : IEnumerator<int>
	{
		private C1OrderedSet _set;
		/// <summary>
		/// A position, not a value. -1 means before the first item, where Current also returns -1.
		/// </summary>
		private int _current = -1;


		public OrderedSetEnumerator(C1OrderedSet set)
		{
			_set = set;
		}

		public int Current
		{
			get { return _current >= 0 ? _set[_current] : -1 ; }
		}

		public void Dispose()
		{
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			if (_current + 1 < _set.Count)
			{
				_current++;
				return true;
			}
			return false;
		}

		public void Reset()
		{
			_current = -1;
		}
	}
}
