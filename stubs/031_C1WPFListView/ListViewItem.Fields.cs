// Stand-in for the property helpers of C1.WPF.ListView's ListViewItem (GetField, SetField): the
// item keeps its values in its own fields and notifies each change; its Index is read as its place
// in the list view's items.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace C1.WPF.ListView
{
    public partial class ListViewItem
    {
        private void GetField<T>(ref T field, [CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(Index) && field is int && ListView?.Items is ListViewItemsCollection items)
                field = (T)(object)items.IndexOf(this);
        }

        /// <summary>
        /// Writes the field and raises PropertyChanged when the value changes; true then.
        /// </summary>
        protected internal virtual bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
