/*
 * Wraps one HeaderFieldItem for the header-row grid and exposes its four values as
 * ReactiveProperties synchronized in both directions with the item. Edits made in the grid reach
 * the item, and changes raised by the item reach the grid.
 */
using Reactive.Bindings.Extensions;
using Reactive.Bindings;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Disposables;

namespace Prisarix.Export
{
    public class HeaderFieldItemViewModel : System.ComponentModel.INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The wrapped item, which RemoveRow in the window view model passes back to the model to
        /// identify the row.
        /// </summary>
        public HeaderFieldItem Model { get; }

        /// <summary>
        /// 順番
        /// </summary>
        public ReactiveProperty<int> Order { get; set; }

        /// <summary>
        /// 見出し
        /// </summary>
        public ReactiveProperty<string> Header { get; set; }

        /// <summary>
        /// テーブル1	
        /// </summary>
        public ReactiveProperty<string> Field1 { get; set; }

        /// <summary>
        /// テーブル2	
        /// </summary>
        public ReactiveProperty<string> Field2 { get; set; }

        /// <summary>
        /// Disposable is created first because each synchronized property is added to it as it is
        /// made.
        /// </summary>
        public HeaderFieldItemViewModel(HeaderFieldItem model)
        {
            Disposable = new CompositeDisposable();

            Model = model;
            // With no mode argument the default mode applies, so equal consecutive values are not
            // pushed again.
            Order = Model.ToReactivePropertyAsSynchronized(x => x.Order).AddTo(Disposable);
            Header = Model.ToReactivePropertyAsSynchronized(x => x.Header).AddTo(Disposable);
            Field1 = Model.ToReactivePropertyAsSynchronized(x => x.Field1).AddTo(Disposable);
            Field2 = Model.ToReactivePropertyAsSynchronized(x => x.Field2).AddTo(Disposable);
        }
        private CompositeDisposable Disposable { get; }

        /// <summary>
        /// Stops the four synchronizations but does not dispose the wrapped HeaderFieldItem.
        /// </summary>
        public void Dispose()
        {
            Disposable.Dispose();
        }

        #region プロパティ変更時の通知
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyname = null)
        {
            PropertyChanged?.Invoke(this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }
}
