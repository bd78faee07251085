/*
 * Exposes button commands for the condition root list, each carrying the row's ConditionRoot, plus
 * a command to add a root. The constructor subscribes each command to a private handler that calls
 * the matching ConditionConfigMain method. Any exception is shown in an error dialog through the
 * model's ConditionMain.DialogService. All subscriptions and the synchronized IsAvailableScript
 * property are collected in one CompositeDisposable, which Dispose releases.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using DryIoc;

namespace Prisarix.Search.Base
{
    public class ConditionConfigViewModel : NotifyBase, IDisposable
    {
        private bool disposedValue;

        /// <summary>
        /// Holds every subscription made in the constructor so one Dispose call detaches all
        /// commands from the model.
        /// </summary>
        private CompositeDisposable Disposable
        {
            get;
        } = new CompositeDisposable();

        public ConditionConfigMain Model { get; }

        /// <summary>
        /// Resolved from the global container when the instance is created, before the constructor
        /// body runs.
        /// </summary>
        public IAccountMain AccountMainInstance { get; } = ContainerLocator.Container.Resolve<IAccountMain>();

        public ReactiveCommand<ConditionRoot> ButtonExeSearch { get; } = new ReactiveCommand<ConditionRoot>();

        public ReactiveCommand<ConditionRoot> ButtonEdit { get; } = new ReactiveCommand<ConditionRoot>();

        public ReactiveCommand<ConditionRoot> ButtonDuplicate { get; } = new ReactiveCommand<ConditionRoot>();

        public ReactiveCommand<ConditionRoot> ButtonRemove { get; } = new ReactiveCommand<ConditionRoot>();

        public ReactiveCommand ButtonAddConditionRoot { get; } = new ReactiveCommand();

        /// <summary>
        /// This initial instance is replaced in the constructor by one synchronized with
        /// Model.IsAvailableScript.
        /// </summary>
        public ReactivePropertySlim<bool> IsAvailableScript { get; set; } = new ReactivePropertySlim<bool>(false);

        public ConditionConfigViewModel(ConditionConfigMain model)
        {
            this.Model = model;

            // ReactiveCommand<ConditionRoot> hands its execution parameter, the bound row's root,
            // to the handler.
            ButtonExeSearch.Subscribe(x => Search(x)).AddTo(Disposable);
            ButtonEdit.Subscribe(x => Edit(x)).AddTo(Disposable);
            ButtonDuplicate.Subscribe(x => Duplicate(x)).AddTo(Disposable);
            ButtonRemove.Subscribe(x => Remove(x)).AddTo(Disposable);

            ButtonAddConditionRoot.Subscribe(_ => AddConditionRoot()).AddTo(Disposable);

            // Changes flow both ways: setting Value updates the model property, and model changes
            // update Value.
            this.IsAvailableScript = this.Model.ToReactivePropertySlimAsSynchronized(x => x.IsAvailableScript).AddTo(Disposable);
        }

        #region Private
        private void Search(ConditionRoot x)
        {
            try
            {
                this.Model.Search(x);
            }
            catch (Exception ex)
            {
                // The exception is caught here, so a failing search shows its message in a dialog
                // instead of escaping the command handler.
                this.Model.ConditionMainInstance.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void Edit(ConditionRoot x)
        {
            try
            {
                this.Model.Edit(x);
            }
            catch (Exception ex)
            {
                this.Model.ConditionMainInstance.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void Duplicate(ConditionRoot x)
        {
            try
            {
                this.Model.Duplicate(x);
            }
            catch (Exception ex)
            {
                this.Model.ConditionMainInstance.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void Remove(ConditionRoot x)
        {
            try
            {
                this.Model.Remove(x);
            }
            catch (Exception ex)
            {
                this.Model.ConditionMainInstance.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        private void AddConditionRoot()
        {
            try
            {
                this.Model.AddConditionRoot();
            }
            catch (Exception ex)
            {
                this.Model.ConditionMainInstance.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// Forwards to the model, whose Closing is empty.
        /// </summary>
        public void Closing()
        {
            this.Model.Closing();
        }
        #endregion

        #region Protected
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    // After this, the buttons no longer reach the model and IsAvailableScript
                    // stops syncing.
                    this.Disposable.Dispose();
                }

                this.disposedValue = true;
            }
        }
        #endregion

        #region Public
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
