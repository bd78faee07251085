using C1.DataCollection;
using System.Collections.ObjectModel;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Represents a collection of <see cref="GridAggregateFunction"/> objects.
    /// </summary>
    public class GridAggregateFunctionCollection : C1DataCollectionList<GridAggregateFunction>
    {
        /// <summary>
        /// Field initializers run before the base constructor, so DataCollection is already set
        /// when base(null) executes.
        /// </summary>
        IDataCollection<GridAggregateFunction> _collection = new C1WrapDataCollection<GridAggregateFunction>(new ObservableCollection<GridAggregateFunction>());

        /// <summary>
        /// Gets a collection of elements.
        /// </summary>
        protected override IDataCollection<GridAggregateFunction> DataCollection => _collection;

        public GridAggregateFunctionCollection()
            :base(null)
            { }
    }
}
