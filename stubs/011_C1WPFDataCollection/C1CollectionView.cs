// Stand-in for C1.WPF.DataCollection's C1CollectionView: a WPF collection view over a data
// collection, which hands that data collection on (the list view binds to it directly).
using System.Windows.Data;
using C1.DataCollection;

namespace C1.WPF.DataCollection
{
    public class C1CollectionView : CollectionView
    {
        public C1CollectionView(IDataCollection<object> dataCollection)
            : base(dataCollection)
        {
            DataCollection = dataCollection;
        }

        public IDataCollection<object> DataCollection { get; }
    }
}
