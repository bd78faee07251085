// Stand-in for the C1.DataCollection.BindingList extension methods (assembly not in the first
// commit), written from their callers: 012 BindingPathResolver, 030 CollectionEditorControl.
using System.ComponentModel;
using System.Data;

namespace C1.DataCollection.BindingList
{
    public static class BindingListEx
    {
        /// <summary>Wraps a binding list as a data collection of its items.</summary>
        public static IDataCollection<object> AsDataCollection(this IBindingList list)
        {
            return new C1DataCollection<object>(list);
        }

        /// <summary>Wraps a table as a data collection of the rows of its default view.</summary>
        public static IDataCollection<object> AsDataCollection(this DataTable table)
        {
            return new C1DataCollection<object>(table.DefaultView);
        }
    }
}
