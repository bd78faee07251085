/*
 * Holds the open state and result of a modal OK/Cancel dialog, plus a title and number shown in
 * it. Opening resets the result to null, OK sets it to true and Cancel sets it to false, and both
 * close the dialog. All subscriptions are gathered in one CompositeDisposable that Dispose
 * releases.
 */
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;

namespace Prisarix.Import
{
    internal class AllocationDialogViewModel : INotifyPropertyChanged, System.IDisposable
    {
        public ReactiveProperty<bool> IsOpen { get; } = new ReactiveProperty<bool>(false);
        public ReactiveProperty<bool?> IsOK { get; } = new ReactiveProperty<bool?>(default(bool?));
        public ReactiveCommand OkCommand { get; } = new ReactiveCommand();
        public ReactiveCommand CancelCommand { get; } = new ReactiveCommand();
        public ReactiveProperty<string> ConditionRootTitle { get; set; } = new ReactiveProperty<string>("");
        public ReactiveProperty<int> ConditionRootNo { get; set; } = new ReactiveProperty<int>(0);
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        public AllocationDialogViewModel()
        {
            // Only transitions to true pass the filter, so each opening clears the previous
            // answer, while closing leaves the answer readable.
            this.IsOpen.Where(x => x).Subscribe(_ =>
            {
                this.IsOK.Value = default(bool?);
            }).AddTo(this.Disposable);

            this.OkCommand.Subscribe(() =>
            {

                // The result is set before IsOpen goes false, so anything reacting to the close
                // already sees the answer.
                this.IsOK.Value = true;
                this.IsOpen.Value = false;
            }).AddTo(this.Disposable);

            CancelCommand.Subscribe(() =>
            {

                this.IsOK.Value = false;
                this.IsOpen.Value = false;
            }).AddTo(this.Disposable);
        }

        public void Dispose()
        {
            this.Disposable.Dispose();
        }

        #region 変更通知 -
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyname = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        #endregion
    }
}
