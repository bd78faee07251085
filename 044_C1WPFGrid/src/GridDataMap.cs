/*
 * Maps key values stored in grid cells to the display values shown for them, using the items of
 * ItemsSource as a lookup table. Assigning ItemsSource rebuilds DataCollection, which every lookup
 * scans in order until the first match. DataCollection stays unset until ItemsSource is assigned,
 * so ItemsSource must be set before any lookup. GetDisplayValue matches on the SelectedValuePath
 * property and reads DisplayMemberPath, while GetKeyValue matches the other way round.
 */
using System;
using C1.DataCollection;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using C1.WPF.Core;
using System.Windows;

namespace C1.WPF.Grid
{
    public class GridDataMap : DependencyObject
    {
        /// <summary>
        /// Each change of the source, including setting it back to null, rebuilds DataCollection
        /// through OnItemsSourceChanged.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyPropertyEx.Register<GridDataMap, IEnumerable>(
            "ItemsSource", (IEnumerable)null, null,
            (dm, o, n) =>
            {
                dm.OnItemsSourceChanged();
            });

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public IDataCollection<object> DataCollection { get; private set; }

        public static readonly DependencyProperty SelectedValuePathProperty = DependencyPropertyEx.Register<GridDataMap, string>(
            "SelectedValuePath", "",null);

        public string SelectedValuePath
        {
            get { return (string)GetValue(SelectedValuePathProperty); }
            set { SetValue(SelectedValuePathProperty, value); }
        }

        public static readonly DependencyProperty DisplayMemberPathProperty = DependencyPropertyEx.Register<GridDataMap, string>(
            "DisplayMemberPath", "", null);

        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        /// <summary>
        /// Returns the display member of the first item whose key equals value, or null when value
        /// is null or no item matches.
        /// </summary>
        public object GetDisplayValue(object value)
        {
            if (value != null)
            {
                var item = DataCollection.FirstOrDefault(i => i?.GetPropertyValue<object>(SelectedValuePath)?.Equals(value) == true);

                if (item != null)
                {
                    return item.GetPropertyValue<object>(DisplayMemberPath);
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike GetDisplayValue, an unmatched or null input is returned as is, so text that names
        /// no item passes through unchanged as the key.
        /// </summary>
        public object GetKeyValue(object value)
        {
            if (value != null)
            {
                var item = DataCollection.FirstOrDefault(i => i?.GetPropertyValue<object>(DisplayMemberPath)?.Equals(value) == true);

                if (item != null)
                {
                    return item.GetPropertyValue<object>(SelectedValuePath);
                }
            }

            return value;
        }

        /// <summary>
        /// A new projection over DataCollection is built on each read, converting each item's
        /// display member to a string.
        /// </summary>
        internal IDataCollection<string> DisplayValues => new C1SelectDataCollection<object, string>(DataCollection, (index, item) => item.GetPropertyValue<string>(DisplayMemberPath, new DefaultValueConverter()));

        internal IDataCollection<object> KeyValues => new C1SelectDataCollection<object, object>(DataCollection, (index, item) => item.GetPropertyValue<object>(SelectedValuePath));

        private void OnItemsSourceChanged()
        {
            // A source that already is an IDataCollection<object> is used directly; any other
            // enumerable is wrapped.
            DataCollection = ItemsSource as IDataCollection<object>;
            if (DataCollection == null)
            {
                DataCollection = new C1DataCollection<object>(ItemsSource);
            }
        }
    }
}
