/*
 * Sits between the allocation list window and AllocationListMain. The ButtonShowMainView command
 * receives the AllocationRoot bound to the clicked row and asks the model to open its setting
 * view. Any exception from that call is shown in an error dialog on the window instead of
 * propagating. Closing forwards to the model, and Dispose releases the command subscription.
 */
using System;
using Reactive.Bindings;
using System.Reactive.Disposables;
using Reactive.Bindings.Extensions;
//TMPusing Reactive.Bindings.ObjectExtensions;


namespace Prisarix.Import.Allocation
{
    public class AllocationListViewModel : Core.NotifyBase, IDisposable
    {
        private bool disposedValue;
        public AllocationListMain Model { get; }

        #region ButtonUp
        public ReactiveCommand<Import.Allocation.AllocationRoot> ButtonShowMainView { get; } = new();
        #endregion

        #region プロパティ変更
        private CompositeDisposable Disposable { get; } = new();
        #endregion

        #region コンストラクタ
        public AllocationListViewModel(AllocationListMain model)
        {
            Model = model;

            // The subscription is kept in Disposable, so after Dispose the command no longer opens
            // views.
            ButtonShowMainView.Subscribe(x => { ShowAllocationView(x); }).AddTo(Disposable);
        }

        #endregion
        #region 表示メソッド

        private void ShowAllocationView(Import.Allocation.AllocationRoot allocationRoot)
        {
            try
            {
                Model.ShowAllocationView(allocationRoot);
            }
            catch (Exception e)
            {
                // e.ToString() puts the exception type, message and stack trace into the dialog
                // detail.
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString());
            }
        }

        #endregion

        #region Window制御メソッド
        public void Closing()
        {
            Model.Closing();
        }
        #endregion

        #region IDisposable Support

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
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
