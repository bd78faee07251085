/*
 * Lets a collection editor work on a sequence of plain values by wrapping each item in a
 * WrapValue<T> that raises PropertyChanged. WrappedValueCollection2 projects each source item into
 * a wrapper and unwraps items again on insert and replace, so the source keeps raw T values. The
 * outer cache collection subscribes to each loaded wrapper. When one changes, it writes the
 * unwrapped value back at that index and asks the CollectionEditorControl to refresh the row.
 */
using C1.DataCollection;
using C1.WPF.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace C1.WPF.PropertyGrid
{
    internal class WrapValueCollection<T> : C1CacheDataCollection<object>
    {
        CollectionEditorControl _control;

        /// <summary>
        /// The base cache reads from a WrappedValueCollection2, so the items it loads are
        /// WrapValue&lt;T&gt; objects, not the raw source values.
        /// </summary>
        public WrapValueCollection(IEnumerable source, CollectionEditorControl control) : base(new WrappedValueCollection2(source))
        {
            _control = control;
            ItemLoaded += OnItemLoaded;
            ItemUnloaded += OnItemUnloaded;
        }

        /// <summary>
        /// Only loaded items are subscribed, and OnItemUnloaded removes the subscription, so
        /// wrappers that leave the cache stop pushing edits.
        /// </summary>
        private void OnItemLoaded(object sender, CacheDataCollectionItemEventArgs<object> e)
        {
            if (e.Item is INotifyPropertyChanged npc)
            {
                npc.PropertyChanged += OnItemPropertyChanged;
            }
        }


        private void OnItemUnloaded(object sender, CacheDataCollectionItemEventArgs<object> e)
        {
            if (e.Item is INotifyPropertyChanged npc)
            {
                npc.PropertyChanged -= OnItemPropertyChanged;
            }
        }

        /// <summary>
        /// The index is taken before the await, when the change is raised. The replace then runs
        /// with source notifications suppressed until the await finishes. A negative returned index
        /// skips the row refresh.
        /// </summary>
        private async void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var pos = IndexOf(sender);
            int i = -1;
            using (SuppressSourceNotifications())
            {
                i = await (Source as WrappedValueCollection2).ReplaceAsync(pos, sender);
            }

            if (i  >= 0)
            {
                _control.RefreshItem(i);
            }
        }

        /// <summary>
        /// Maps each source item to a new WrapValue&lt;T&gt; when it is read, and unwraps
        /// WrapValue&lt;T&gt; items before they reach the source.
        /// </summary>
        internal class WrappedValueCollection2 : C1SelectDataCollection<object, WrapValue<T>>
        {
            public WrappedValueCollection2(IEnumerable source) : base(source, OnSelect)
            {
            }

            private static WrapValue<T> OnSelect(int index, object item)
            {
                return new WrapValue<T>((T)item);
            }

            public override bool CanInsert(int index, object item)
            {
                return base.CanInsert(index, item);
            }

            public async override Task<int> InsertAsync(int index, object item, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                // The item must be a WrapValue<T>. Any other object makes the as cast null, and
                // reading .Value throws.
                return await base.InsertAsync(index, (item as WrapValue<T>).Value, cancellationToken);
            }

            public override bool CanReplace(int index, object item)
            {
                // Replacement is always allowed, because property edits are written back through
                // ReplaceAsync.
                return true;
            }

            public override async Task<int> ReplaceAsync(int index, object item, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
            {
                return await base.ReplaceAsync(index, (item as WrapValue<T>).Value, cancellationToken);
            }

            public override object CreateNewItem()
            {
                // The new element is built with the parameterless constructor of the source's item
                // type, then wrapped. A type without such a constructor makes Activator throw.
                return new WrapValue<T>((T)Activator.CreateInstance(TypeEx.GetItemType(Source)));
            }
        }
    }

    /// <summary>
    /// Holds one value and raises PropertyChanged for Value only when the new value differs under
    /// EqualityComparer&lt;T&gt;.Default. The constructor sets Value through the setter, but
    /// nothing can be subscribed yet, so no event reaches a listener.
    /// </summary>
    internal class WrapValue<T> : INotifyPropertyChanged
    {
        private T _value;
        public WrapValue(T value)
        {
            Value = value;
        }

        public T Value
        {
            get { return _value; }
            set
            {
                if (!EqualityComparer<T>.Default.Equals(value, _value))
                {
                    _value = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public override int GetHashCode()
        {
            // The hash follows the wrapped value, and a null value hashes to 0.
            return Value?.GetHashCode() ?? 0;
        }

        public override string ToString()
        {
            // A null value is shown with the resource text for null instead of an empty string.
            return Value?.ToString() ?? Resources.Resources.NullValue;

        }
    }
}
