/*
 * Caches numeric arrays read from an items source, one array per member path, for a chart series.
 * Values are built lazily: the first request allocates the per-path slots, and each slot is filled
 * only when its index is asked for. A CollectionHelper raises change notifications, which set a
 * flag and invoke the owner's callback. The owner reads that flag to decide when to reset the
 * cache. Clearing and rebinding are left to the owner.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Chart;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Index 0 of every array holds the Y path and index 1 the X path, in the order
    /// Series.MemberPaths builds them.
    /// </summary>
    internal class BoundSeriesArrays : IDisposable
    {
        string[] _memberPaths;
        double[][] _values;
        Type[] _dataTypes;

        object _itemsSource;
        CollectionHelper _collectionHelper;
        /// <summary>
        /// Owner callback, invoked after the changed flag is set.
        /// </summary>
        Action _processCollectionChanged;
        /// <summary>
        /// Stays true after any collection change until ItemsSource is assigned a different object.
        /// </summary>
        bool _collectionChanged;

        public BoundSeriesArrays(string[] mp, object itemsSource, Action processCollectionChanged)
        {
            _memberPaths = mp;

            _itemsSource = itemsSource;
            if (_collectionHelper == null)
            {
                // The helper is subscribed here and unsubscribed only in Dispose.
                _collectionHelper = new CollectionHelper(_itemsSource);
                _collectionHelper.CollectionChanged += OnCollectionChanged;
            }
            _processCollectionChanged = processCollectionChanged;
        }

        private void OnCollectionChanged(object sender, EventArgs e)
        {
            _collectionChanged = true;
            if (_processCollectionChanged != null)
            {
                _processCollectionChanged();
            }
        }

        public string[] MemberPaths
        {
            get { return _memberPaths; }
            // Does not clear cached values; callers reset or clear the affected slots first.
            set
            { 
                _memberPaths = value; 
            }
        }

        public object ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (_itemsSource != value)
                    {
                    _itemsSource = value;
                    // Resetting the flag here lets the owner's next comparison treat the new
                    // source as up to date.
                    _collectionChanged = false;
                    _collectionHelper.ItemsSource = _itemsSource;
                }
            }
        }

        public bool IsCollectionChanged
        {
            get { return _collectionChanged; }
        }

        /// <summary>
        /// Returns null when there is no source or dim is out of range. The slot can also be null
        /// when the path is blank or the values are strings.
        /// </summary>
        public double[] GetValus(int dim)
        {
            if (!BuildCache(dim))
            {
                return null;
            }
            return _values[dim];
        }

        /// <summary>
        /// May trigger binding of the slot as a side effect, because it goes through BuildCache.
        /// </summary>
        public Type GetDataType(int dim)
        {
            if (!BuildCache(dim))
            {
                return null;
            }
            return _dataTypes[dim];
        }

        /// <summary>
        /// Also nulls MemberPaths, so the owner must assign MemberPaths again before the next value
        /// request.
        /// </summary>
        public void ResetAll()
        {
            ClearCache();
        }

        private bool InitBoundSeries()
        {
            // Without a source, _values stays null, so every later request retries this
            // initialisation.
            if (_itemsSource == null)
            {
                return false;
            }

            _values = new double[_memberPaths.Length][];
            _dataTypes = new Type[_memberPaths.Length];
            return true;
        }

        private void ClearCache()
        {
            _memberPaths = null;
            _values = null;
            _dataTypes = null;
        }

        /// <summary>
        /// Only the slot is dropped; the next request for that dim rebinds it from the current
        /// path.
        /// </summary>
        public void ClearCache(int dim)
        {
            _values[dim] = null;
            _dataTypes[dim] = null;
        }

        /// <summary>
        /// For example, with paths ["Sales","Date"] a request for dim 0 binds Sales once; later
        /// calls return the cached array until it is cleared.
        /// </summary>
        private bool BuildCache(int dim)
        {
            if (_values == null)
            {
                if (InitBoundSeries()==false) return false;
            }

            if (dim < 0 || dim >= MemberPaths.Length)
            {
                return false;
            }

            if (_values[dim] == null)
            {
                BindValues(dim);
            }

            return true;
        }

        private bool BindValues(int dim)
        {
            _values[dim] = GetDoubleValues(_itemsSource, dim);

            // String-typed columns cannot be plotted as numbers, so their array is discarded and
            // the request yields null.
            if (_dataTypes[dim] == typeof (string))
            {
                _values[dim] = null;
            }

            return _values[dim] != null;
        }

        /// <summary>
        /// Returns an empty array when the source is not IEnumerable, and null when the path is
        /// blank. The recorded type is that of the last non-null value.
        /// </summary>
        private double[] GetDoubleValues(object itemsSource, int dim)
        {
            var values = new List<double>();
            var newValues = itemsSource as IEnumerable;
            Type dataType = null;

            if (newValues != null)
            {
                var desc = _memberPaths[dim].Trim();

                if (string.IsNullOrEmpty(desc))
                {
                    return null;
                }

                foreach (var item in newValues)
                {
                    // Items that raise property change notifications are attached, so edits to
                    // item properties also mark the collection as changed.
                    var newsrc = item as INotifyPropertyChanged;
                    if (newsrc != null && _collectionHelper != null)
                    {
                        _collectionHelper.AttachPropertyChangedEvent(newsrc);
                    }

                    var value = DataUtils.GetValue(item, desc);

                    if (value != null)
                    {
                        dataType = value.GetType();
                    }

                    values.Add(DataUtils.ToDouble(value));
                }

                _dataTypes[dim] = dataType;

                // For the X slot, a column with no non-null value yields an empty array instead of
                // a run of converted nulls.
                if (dataType==null && dim ==1)
                    values.Clear();
            }

            return values.ToArray();
        }

        /// <summary>
        /// Only the helper is released; the cached arrays remain until the object is dropped.
        /// </summary>
        public void Dispose()
        {
            if (_collectionHelper != null)
            {
                _collectionHelper.CollectionChanged -= OnCollectionChanged;
                _collectionHelper.Dispose();
                _collectionHelper = null;
            }
        }
    }


}
