#region Using Directives

using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

#endregion

namespace C1.WPF.Calendar
{
    /// <summary>
    /// ObservableCollection that postpones notifications between BeginUpdate and EndUpdate.
    /// </summary>
    public class DeferrableObservableCollection<T> : ObservableCollection<T>
    {
        #region | Members |

        private const string IndexerName = "Item[]";
        private int _updateCounter;
        private bool _hasDeferredChanges;

        #endregion

        #region | Methods |

        /// <summary>
        /// Calls nest; only the outermost EndUpdate flushes.
        /// </summary>
        public void BeginUpdate()
        {
            _updateCounter++;
        }

        public void EndUpdate()
        {
            if (_updateCounter > 0)
            {
                _updateCounter--;
                if (_updateCounter == 0 && _hasDeferredChanges)
                {
                    _hasDeferredChanges = false;
                    // The deferred changes are replaced by Count, Item[] and a single Reset. The
                    // base methods are called so the overrides do not defer these as well.
                    base.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                    base.OnPropertyChanged(new PropertyChangedEventArgs(IndexerName));
                    base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        public bool InUpdate
        {
            get { return _updateCounter > 0; }
        }

        #region | Overrides |

        /// <summary>
        /// Raises the <see cref="System.Collections.ObjectModel.ObservableCollection{T}.CollectionChanged" /> event with the provided arguments in case we are not in update, and postpones it otherwise.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_updateCounter > 0)
            {
                _hasDeferredChanges = true;
                return;
            }
            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// Raises the PropertyChanged event with the provided arguments in case we are not in update, and postpones it otherwise.
        /// </summary>
        /// <param name="e">Arguments of the event being raised.</param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_updateCounter > 0)
            {
                _hasDeferredChanges = true;
                return;
            }
            base.OnPropertyChanged(e);
        }

        #endregion

        #endregion
    }
}
