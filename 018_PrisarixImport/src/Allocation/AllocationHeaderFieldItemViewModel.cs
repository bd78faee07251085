/*
 * Wraps one header-field mapping row so it can be edited in a grid. Most properties are two-way
 * synchronized with the model, so edits in the view and changes to the model stay in step.
 * Foreground and SelectedTerm are separate properties fed by subscriptions. Changing the info type
 * rebuilds TermList from the enabled-term table, a term chosen after construction is written back
 * to the model, and the remove command asks the model to remove itself. Every property and
 * subscription goes into one CompositeDisposable, which Dispose releases.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Windows.Controls;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Linq;

namespace Prisarix.Import.Allocation
{
    public class AllocationHeaderFieldItemViewModel : NotifyBase, IDisposable
    {
        /// <summary>
        /// Guards Dispose(bool) so that a second call does nothing.
        /// </summary>
        private bool disposedValue;

        public AllocationHeaderFieldItem Model { get; }

        public ReactiveProperty<int> Order { get; set; }
        public ReactivePropertySlim<InfoTypes> SelectedInfoType { get; set; }
        public ReactivePropertySlim<RelationTypes> RelationType { get; set; }

        public ReactiveProperty<int> TermId { get; set; }
        public ReactiveProperty<int> TermNo { get; set; }

        public ReactiveProperty<bool> IsCollation { get; set; }

        public ReactiveProperty<string> Field1 { get; set; }
        public ReactiveProperty<string> Field2 { get; set; }
        public ReactiveProperty<string> Field3 { get; set; }
        public ReactiveProperty<string> Field4 { get; set; }
        public ReactiveProperty<string> Field5 { get; set; }

        public ReactiveProperty<string> Preview { get; set; }
        public ReactiveProperty<bool> IsError { get; set; }
        public ReactiveProperty<string> Foreground { get; set; }

        public ObservableCollection<Term> TermList { get; set; }
        public ReactiveProperty<Term?> SelectedTerm { get; set; }

        public AllocationHeaderFieldItemViewModel(AllocationHeaderFieldItem model)
        {
            Model = model;

            // Each property is two-way with the mapping row, so the import reads what the grid
            // shows.
            Order = Model.ToReactivePropertyAsSynchronized(x => x.Order).AddTo(Disposable);
            SelectedInfoType = Model.ToReactivePropertySlimAsSynchronized(x => x.InfoType).AddTo(Disposable);
            RelationType = Model.ToReactivePropertySlimAsSynchronized(x => x.RelationType).AddTo(Disposable);
            TermId = Model.ToReactivePropertyAsSynchronized(x => x.TermId).AddTo(Disposable);
            TermNo = Model.ToReactivePropertyAsSynchronized(x => x.TermNo).AddTo(Disposable);
            IsCollation = Model.ToReactivePropertyAsSynchronized(x => x.IsCollation).AddTo(Disposable);
            Field1 = Model.ToReactivePropertyAsSynchronized(x => x.Field1).AddTo(Disposable);
            Field2 = Model.ToReactivePropertyAsSynchronized(x => x.Field2).AddTo(Disposable);
            Field3 = Model.ToReactivePropertyAsSynchronized(x => x.Field3).AddTo(Disposable);
            Field4 = Model.ToReactivePropertyAsSynchronized(x => x.Field4).AddTo(Disposable);
            Field5 = Model.ToReactivePropertyAsSynchronized(x => x.Field5).AddTo(Disposable);
            Preview = Model.ToReactivePropertyAsSynchronized(x => x.Preview).AddTo(Disposable);
            IsError = Model.ToReactivePropertyAsSynchronized(x => x.IsError).AddTo(Disposable);
            Foreground = new ReactiveProperty<string>().AddTo(Disposable);
            // IsError replays its current value on subscribe, so Foreground is already set when
            // construction ends; for example, IsError true gives "Red".
            IsError.Subscribe(_ => SetForeground()).AddTo(Disposable);

            // The term list follows the row's table; the chosen term goes back to the row.
            TermList = new ObservableCollection<Term>();
            // Starts from a snapshot of the model's current term; unlike the synchronized
            // properties, later changes on the model do not reach it.
            SelectedTerm = new ReactiveProperty<Term?>(Model.SelectedTerm).AddTo(Disposable);
            // This also runs once at subscription with the current info type, so TermList is
            // already filled when construction ends.
            SelectedInfoType.Subscribe(SetTermList).AddTo(Disposable);
            // Skip(1) drops the value replayed on subscribe, so building the view model does not
            // write the term back into the model; only later selections do.
            SelectedTerm.Skip(1).Subscribe(_ => SetSelectedTerm()).AddTo(Disposable);
            ButtonRemoveItem.Subscribe(_ => RemoveItem()).AddTo(Disposable);
        }

        private void SetForeground()
        {
            Foreground.Value = IsError.Value ? "Red" : "Black";
        }


        /// <summary>
        /// Clears and refills the same collection instance instead of replacing it, so bindings to
        /// TermList see the change. An info type with no entry in the enabled-type dictionary
        /// leaves the list empty.
        /// </summary>
        private void SetTermList(InfoTypes infoType)
        {
            TermList.Clear();
            if (!TermMain.Instance.TermListOfEnabledTypeDict.ContainsKey((int)infoType))
                return;
            foreach (var term in TermMain.Instance.TermListOfEnabledTypeDict[(int)infoType])
            {
                TermList.Add(term);
            }
        }

        private void SetSelectedTerm()
        {
            Model.SelectedTerm = SelectedTerm.Value;
        }

        #region プロパティ変更
        private CompositeDisposable Disposable { get; } = new();
        #endregion

        #region Button

        /// <summary>
        /// The command parameter is ignored; RemoveItem hands the model itself to the model's own
        /// RemoveItem.
        /// </summary>
        public ReactiveCommand<AllocationHeaderFieldItemViewModel> ButtonRemoveItem { get; } = new();

        private void RemoveItem()
        {
            Model.RemoveItem(Model);
        }
        #endregion

        #region IDisposable support
        /// <summary>
        /// Only the managed CompositeDisposable is released; with disposing false nothing is freed,
        /// but the object is still marked disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposable.Dispose();

                }
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
