/*
 * Lets chart code that works with an IList of C1.Chart.ISeries use the typed Series collection
 * directly. Each explicit interface member forwards to the matching member of the base
 * OwnedCollection and casts ISeries arguments to Series. An argument that is not a Series throws
 * InvalidCastException, even in Contains, IndexOf and Remove, where a false or -1 result might be
 * expected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.WPF.Chart;
using GrapeCity.Documents.Text;

namespace C1.WPF.Document.FlexChart
{
	/// <summary>
	/// Represents a collection of <see cref="Series"/> objects.
	/// </summary>
	public class SeriesCollection : OwnedCollection<Series>, 
        IList<C1.Chart.ISeries>
    {
        #region Implementations
        C1.Chart.ISeries IList<C1.Chart.ISeries>.this[int index]
        {
            get { return this[index]; }
            // A value that is not a Series fails the cast before the collection is changed.
            set { this[index] = (Series)value; }
        }

        int ICollection<C1.Chart.ISeries>.Count
        {
            get { return this.Count; }
        }

        bool ICollection<C1.Chart.ISeries>.IsReadOnly
        {
            get { return false; }
        }

        void ICollection<C1.Chart.ISeries>.Add(C1.Chart.ISeries item)
        {
            Add((Series)item);
        }

        void ICollection<C1.Chart.ISeries>.Clear()
        {
            Clear();
        }

        bool ICollection<C1.Chart.ISeries>.Contains(C1.Chart.ISeries item)
        {
            return Contains((Series)item);
        }

        void ICollection<C1.Chart.ISeries>.CopyTo(C1.Chart.ISeries[] array, int arrayIndex)
        {
            // Copies Count items starting at arrayIndex. If the array is too short, it throws
            // partway through, after some slots have already been written.
            for (int i = 0; i < this.Count; i++)
            {
                array[i + arrayIndex] = this[i];
            }
        }

        IEnumerator<C1.Chart.ISeries> IEnumerable<C1.Chart.ISeries>.GetEnumerator()
        {
            return GetEnumerator();
        }

        int IList<C1.Chart.ISeries>.IndexOf(C1.Chart.ISeries item)
        {
            return IndexOf((Series)item);
        }

        void IList<C1.Chart.ISeries>.Insert(int index, C1.Chart.ISeries item)
        {
            Insert(index, (Series)item);
        }

        bool ICollection<C1.Chart.ISeries>.Remove(C1.Chart.ISeries item)
        {
            return Remove((Series)item);
        }

        void IList<C1.Chart.ISeries>.RemoveAt(int index)
        {
            this.RemoveAt(index);
        }
        #endregion
    }
}
