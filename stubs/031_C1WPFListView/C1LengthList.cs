// Stand-in for the length list of C1.WPF.ListView's panel: the length of each item along the
// scroll axis (the default length until one is set) and the running offsets of the items.
using System;
using System.Collections.Generic;

namespace C1.WPF.ListView
{
    internal class C1LengthList
    {
        private readonly List<double> _lengths;
        private readonly double _defaultLength;
        private double[] _offsets;

        /// <param name="blockSize">Accepted for the callers; the offsets are summed over the whole list.</param>
        public C1LengthList(int count, double defaultLength, int blockSize)
        {
            _defaultLength = defaultLength;
            _lengths = new List<double>(count);
            for (int i = 0; i < count; i++)
                _lengths.Add(defaultLength);
        }

        public int Count => _lengths.Count;

        public double this[int index] => _lengths[index];

        public double TotalLength => GetOffset(Count);

        /// <summary>
        /// The sum of the lengths of the items before <paramref name="index"/> (0..Count).
        /// </summary>
        public double GetOffset(int index)
        {
            if (_offsets == null)
            {
                _offsets = new double[_lengths.Count + 1];
                for (int i = 0; i < _lengths.Count; i++)
                    _offsets[i + 1] = _offsets[i] + _lengths[i];
            }
            return _offsets[index];
        }

        public void SetItem(int index, double length)
        {
            if (_lengths[index] != length)
            {
                _lengths[index] = length;
                _offsets = null;
            }
        }

        public void InsertRange(int index, int count)
        {
            for (int i = 0; i < count; i++)
                _lengths.Insert(index, _defaultLength);
            _offsets = null;
        }

        public void RemoveRange(int index, int count)
        {
            _lengths.RemoveRange(index, count);
            _offsets = null;
        }

        /// <summary>
        /// Puts the items of the range back to the default length.
        /// </summary>
        public void ClearRange(int index, int count)
        {
            for (int i = index; i < index + count; i++)
                _lengths[i] = _defaultLength;
            _offsets = null;
        }

        /// <summary>
        /// Moves <paramref name="count"/> items from <paramref name="oldIndex"/> so that they start
        /// at <paramref name="newIndex"/>.
        /// </summary>
        public void MoveRange(int oldIndex, int newIndex, int count)
        {
            var block = _lengths.GetRange(oldIndex, count);
            _lengths.RemoveRange(oldIndex, count);
            _lengths.InsertRange(newIndex, block);
            _offsets = null;
        }
    }
}
