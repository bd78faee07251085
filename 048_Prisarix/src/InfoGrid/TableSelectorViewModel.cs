/*
 * Connects two reactive commands to the model. Select passes the chosen table to the model and
 * then runs CloseAction, which the view supplies so the view model can close its window. Help
 * opens a help page in the browser. Exceptions from either command are shown as an error dialog
 * through the model's dialog service instead of propagating. Both subscriptions are gathered in
 * one CompositeDisposable, and Dispose clears CloseAction, ends the subscriptions and then
 * disposes the model.
 */
using Prisarix.Core.Entity;
using Prisarix.Core.Utils;

using Reactive.Bindings;
using Reactive.Bindings.Extensions;

using System.Reactive.Disposables;

namespace Prisarix.InfoGrid
{
    public class TableSelectorViewModel : Core.NotifyBase, IDisposable
    {
        public TableSelectorMain Model { get; }

        #region command
        public ReactiveCommand<Table> SelectCommand { get; } = new();
        public ReactiveCommand HelpCommand { get; } = new();
        #endregion

        #region Close
        /// <summary>
        /// Stays null until a view assigns it, and the invoke is null-conditional, so selecting
        /// without a view does not close anything.
        /// </summary>
        public Action CloseAction { get; set; }
        #endregion

        #region Disposable
        /// <summary>
        /// ReactivePropertyのdisposeをview側に回して、サブスクリプションが維持されないようにする。
        /// </summary>
        private CompositeDisposable Disposable
        {
            get;
        } = new CompositeDisposable();
        #endregion

        #region Constructor
        public TableSelectorViewModel(TableSelectorMain model)
        {
            this.Model = model;


            // SelectCommandがExecuteされると、ラムダ式が呼び出される
            this.SelectCommand.Subscribe(x =>
            {
                this.Select(x);
            })
            .AddTo(this.Disposable);

            this.HelpCommand.Subscribe(_ =>
            {
                this.Help();
            })
           .AddTo(this.Disposable);
        }
        #endregion
        private void Select(Table x)
        {
            try
            {
                this.Model.Select(x);
                // The window closes only after Model.Select succeeds, so IsCancelled is already
                // false when it closes. If Select throws, the window stays open and the error is
                // shown.
                this.CloseAction?.Invoke();
            }
            catch (Exception ex)
            {
                this.Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }
        private void Help()
        {
            try
            {
                CoreUtil.OpenBrowser("https://help.example/customer/help2/table-selector/");
            }
            catch (Exception ex)
            {
                this.Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }
        #region Dispose
        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The close callback is dropped first, so the view model no longer references
                    // the window's Close. Subscriptions end before the model is disposed, so no
                    // command can reach a disposed model.
                    this.CloseAction = null;

                    this.Disposable.Dispose();

                    this.Model.Dispose();
                }

                disposedValue = true;
            }
        }

        // Code added to implement the Dispose method of the disposable pattern correctly.
        public void Dispose()
        {
            // Do not change this code. Put the cleaning code in Dispose (bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
