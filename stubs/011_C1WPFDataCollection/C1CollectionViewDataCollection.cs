// Stand-in for C1.WPF.DataCollection.C1CollectionViewDataCollection (class of C1.WPF.DataCollection
// missing from the first commit), written from its callers: 029 C1ToolStrip, 030
// CollectionEditorControl, 031 C1ListView (each passes a collection view and true).
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using C1.DataCollection;

namespace C1.WPF.DataCollection
{
    /// <summary>
    /// Shows the items of a collection view as a data collection. When editable, edits reach the
    /// view's source collection (a writable list).
    /// </summary>
    public class C1CollectionViewDataCollection : C1WrapDataCollection<object>
    {
        private readonly bool _editable;

        public C1CollectionViewDataCollection(ICollectionView collectionView, bool editable)
            : base(collectionView)
        {
            CollectionView = collectionView;
            _editable = editable;
        }

        public ICollectionView CollectionView { get; }

        private IList SourceItems => _editable && CollectionView?.SourceCollection is IList list && !list.IsReadOnly && !list.IsFixedSize ? list : null;

        private int ToSourceIndex(int index) => index >= 0 && index < Count ? SourceItems.IndexOf(this[index]) : SourceItems.Count;

        public override bool CanInsert(int index, object item) => SourceItems != null && index >= 0 && index <= Count;

        public override Task<int> InsertAsync(int index, object item, CancellationToken cancellationToken = default)
        {
            SourceItems.Insert(ToSourceIndex(index), item);
            return Task.FromResult(IndexOf(item));
        }

        public override bool CanRemove(int index) => SourceItems != null && index >= 0 && index < Count;

        public override Task RemoveAsync(int index, CancellationToken cancellationToken = default)
        {
            SourceItems.RemoveAt(ToSourceIndex(index));
            return Task.CompletedTask;
        }

        public override bool CanReplace(int index, object item) => CanRemove(index);

        public override Task<int> ReplaceAsync(int index, object item, CancellationToken cancellationToken = default)
        {
            SourceItems[ToSourceIndex(index)] = item;
            return Task.FromResult(IndexOf(item));
        }

        /// <summary>Items move only in a view that shows its source's order.</summary>
        public override bool CanMove(int fromIndex, int toIndex)
            => CanRemove(fromIndex) && CanRemove(toIndex) && CollectionView.SortDescriptions.Count == 0 && CollectionView.Filter == null;

        public override Task<int> MoveAsync(int fromIndex, int toIndex, CancellationToken cancellationToken = default)
        {
            var item = this[fromIndex];
            SourceItems.RemoveAt(fromIndex);
            SourceItems.Insert(toIndex, item);
            return Task.FromResult(toIndex);
        }
    }
}
