/*
 * Exposes a HistoryMain model to the history view by mirroring its flow document and paging
 * counters as two-way synchronized reactive properties. It also shares the model's item list by
 * reference. Navigation and show commands are routed to the matching model methods, and any
 * exception is turned into an error dialog. All subscriptions are gathered in one
 * CompositeDisposable, which is released before the model itself on dispose.
 */
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Windows.Documents;
using Prisarix.Core;
using Prisarix.Core.Entity;

namespace Prisarix.History
{
    public class HistoryViewModel : NotifyBase, IDisposable
    {
        public HistoryMain Model { get; }
        public InfoTypes InfoType { get; }
        public ReactiveCommand<InfoInterface> ButtonMove { get; } = new ReactiveCommand<InfoInterface>();
        public ReactiveProperty<InfoInterface> SelectedInfo { get; set; } = new ReactiveProperty<InfoInterface>();
        public ReactivePropertySlim<int> CurrentPageNo { get; set; } = new ReactivePropertySlim<int>();
        public ReactivePropertySlim<int> LastPageNo { get; set; } = new ReactivePropertySlim<int>();
        public ReactivePropertySlim<int> AllItemsCount { get; set; } = new ReactivePropertySlim<int>();
        public ReactivePropertySlim<FlowDocument> HistFlowDoc { get; set; } = new ReactivePropertySlim<FlowDocument>();
        public ObservableCollection<InfoInterface> InfoList { get; set; } = new ObservableCollection<InfoInterface>();
        public ReactiveCommand<string> ShowCommand { get; } = new ReactiveCommand<string>();
        public ReactiveCommand GoFirstCommand { get; } = new ReactiveCommand();
        public ReactiveCommand GoPreviousCommand { get; } = new ReactiveCommand();
        public ReactiveCommand GoNextCommand { get; } = new ReactiveCommand();
        public ReactiveCommand GoLastCommand { get; } = new ReactiveCommand();


        /// <summary>
        /// Holds every command subscription and synchronized property; disposing it stops all of
        /// them at once.
        /// </summary>
        private CompositeDisposable Disposable { get; } = new CompositeDisposable();
        public HistoryViewModel(HistoryMain model)
        {
            Model = model;
            // Two-way sync: setting either the model's `HistFlowDoc` or this property updates the
            // other, and the initial instance is replaced.
            HistFlowDoc = Model.ToReactivePropertySlimAsSynchronized(x => x.HistFlowDoc).AddTo(Disposable);
            // The model's collection instance is shared, so items the model adds or removes show
            // up in the view without copying.
            InfoList = Model.InfoList;

            //Commandを登録
            ShowCommand.Subscribe(x => { ShowInfo(x); }).AddTo(Disposable);
            GoFirstCommand.Subscribe(_ => { GoFirst(); }).AddTo(Disposable);
            GoPreviousCommand.Subscribe(_ => { GoPrevious(); }).AddTo(Disposable);
            GoNextCommand.Subscribe(_ => { GoNext(); }).AddTo(Disposable);
            GoLastCommand.Subscribe(_ => { GoLast(); }).AddTo(Disposable);

            //変数を登録
            CurrentPageNo = Model.ToReactivePropertySlimAsSynchronized(x => x.NaviClass.CurrentPageNo).AddTo(Disposable);
            LastPageNo = Model.ToReactivePropertySlimAsSynchronized(x => x.NaviClass.LastPageNo).AddTo(Disposable);
            AllItemsCount = Model.ToReactivePropertySlimAsSynchronized(x => x.NaviClass.AllItemsCount).AddTo(Disposable);
        }
        /// <summary>
        /// ShowCommandを通して情報を表示する
        /// </summary>
        private void ShowInfo(object x)
        {
            // Each command handler catches here, so a model error becomes a dialog instead of
            // escaping from the command's `Execute` call.
            try
            {
                Model.ShowInfo(x);
            }
            catch(Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }


        /// <summary>
        /// 最初のページへ移動する
        /// </summary>
        private void GoFirst()
        {
            try
            {
                // Every move runs in the model; the view model only forwards it and relies on the
                // synced page properties for display.
                Model.GoFirst();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        /// <summary>
        /// 一つ前のページへ
        /// </summary>
        private void GoPrevious()
        {
            try
            {
                Model.GoPrevious();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        /// <summary>
        /// 一つ次のページへ
        /// </summary>
        private void GoNext()
        {
            try
            {
                Model.GoNext();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        /// <summary>
        /// 最後のページへ
        /// </summary>
        private void GoLast()
        {
            try
            {
                Model.GoLast();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Subscriptions are released first so the synchronized properties stop
                    // listening before the model is disposed.
                    Disposable.Dispose();
                    Model.Dispose();
                }
                // The flag makes repeated `Dispose` calls no-ops, which matters because
                // `HistoryView` also calls this.
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }

}
