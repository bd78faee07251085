/*
 * A Collection<T> that raises collection and property change notifications like
 * ObservableCollection<T>, with nested BeginUpdate/EndUpdate batching. Each insert, remove, set,
 * clear and move override updates the list and then raises the matching event. Inside a batch,
 * events are swallowed and only a flag is recorded; the last EndUpdate then raises Count, Item[]
 * and a single Reset. No reentrancy check is made, so a handler may change the collection while it
 * is being notified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace C1.WPF.Calendar
{
    public class ReentrantObservableCollection<T> : Collection<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        private const string IndexerName = "Item[]";

        private int _updateCounter;
        private bool _hasDeferredChanges;

        private NotifyCollectionChangedEventHandler _collectionChanged;

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            // Synchronized locks this instance, serializing subscribe and unsubscribe calls.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _collectionChanged += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _collectionChanged -= value; }
        }

        /// <summary>
        /// Kept protected; subscribers reach it only through the explicit INotifyPropertyChanged
        /// implementation below.
        /// </summary>
        protected event PropertyChangedEventHandler PropertyChanged;

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { PropertyChanged += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { PropertyChanged -= value; }
        }

        /// <summary>
        /// Calls nest. Begin, Begin, Add, Add, End leaves the counter at 1 and raises nothing; the
        /// second End then raises one Reset.
        /// </summary>
        public void BeginUpdate()
        {
            _updateCounter++;
        }

        public void EndUpdate()
        {
            // An unmatched EndUpdate is ignored, so the counter never goes negative.
            if (_updateCounter > 0)
            {
                _updateCounter--;
                if (_updateCounter == 0 && _hasDeferredChanges)
                {
                    _hasDeferredChanges = false;
                    // These run after the counter has reached zero, so they raise their events
                    // instead of deferring again.
                    OnPropertyChanged();
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        public bool InUpdate
        {
            get { return _updateCounter > 0; }
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_updateCounter > 0)
            {
                _hasDeferredChanges = true;
                return;
            }

            if (_collectionChanged != null)
            {
                _collectionChanged(this, e);
            }
        }

        /// <summary>
        /// Count and Item[] both change on insert, remove and clear.
        /// </summary>
        private void OnPropertyChanged()
        {
            if (_updateCounter > 0)
            {
                _hasDeferredChanges = true;
                return;
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Count"));
                PropertyChanged(this, new PropertyChangedEventArgs(IndexerName));
            }
        }

        private void OnPropertyChanged(string propName)
        {
            if (_updateCounter > 0)
            {
                _hasDeferredChanges = true;
                return;
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        protected override void RemoveItem(int index)
        {
            // Read before removal, because the Remove event needs the removed item.
            var item = this[index];
            base.RemoveItem(index);
            OnPropertyChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnPropertyChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void SetItem(int index, T item)
        {
            var oldItem = this[index];
            base.SetItem(index, item);
            // A replace leaves Count unchanged, so only the indexer is reported.
            OnPropertyChanged(IndexerName);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, oldItem, index));
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            OnPropertyChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        public void Move(int oldIndex, int newIndex)
        {
            MoveItem(oldIndex, newIndex);
        }

        /// <summary>
        /// Calls base.RemoveItem and base.InsertItem directly to bypass this class's overrides,
        /// which would raise a Remove and an Add instead of a single Move.
        /// </summary>
        protected virtual void MoveItem(int oldIndex, int newIndex)
        {
            var item = this[oldIndex];
            base.RemoveItem(oldIndex);
            base.InsertItem(newIndex, item);
            OnPropertyChanged(IndexerName);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, item, newIndex, oldIndex));
        }
    }
}
