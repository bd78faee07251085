/*
 * Keeps up to Capacity items in arrival order, oldest first, and drops the oldest when a new item
 * arrives at full capacity. Enqueue does not check for duplicates. ForceEnqueue moves an item that
 * is already present to the newest end and does nothing otherwise.
 */
using System;
using System.Collections.Generic;

namespace C1.WPF.ColorPicker
{
    // A FIFO collection that wouldn't discard items while dequeuing.
    // used to keep recently used color list.
    internal class FixedQueue<T>
    {
        private List<T> _queue = new List<T>();

        public int Capacity { get; private set; }

        public FixedQueue(int capacity)
        {
            Capacity = capacity;
        }
        public void Enqueue(T item)
        {
            // With capacity 3 holding a, b, c, Enqueue(d) removes a and leaves b, c, d.
            if (_queue.Count == Capacity)
            {
                _queue.RemoveAt(0);
            }
            _queue.Add(item);
        }

        public void Clear()
        {
            _queue.Clear();
        }

        public bool Contains(T item)
        {
            return _queue.Contains(item);
        }

        public void ForceEnqueue(T item)
        {
            if (_queue.Contains(item))
            {
                // Remove takes out the first occurrence only; Add then puts the item at the newest
                // end.
                _queue.Remove(item);
                _queue.Add(item);
            }
        }

        public IList<T> ToList()
        {
            // Returns a copy, so later changes to the queue do not affect the returned list.
            return new List<T>(_queue);
        }

        public int Count
        {
            get
            {
                return _queue.Count;
            }
        }
    }
}
