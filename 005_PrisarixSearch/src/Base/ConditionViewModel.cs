/*
 * View model for the search condition window that wraps a ConditionMain. It mirrors the model's
 * selected condition root, status, tab index and executed script as two-way reactive properties.
 * It also projects the model's condition items into ConditionItemViewModel wrappers and routes the
 * button commands to model methods. Every handler except Help catches any exception and shows its
 * message in an error dialog on the window instead of letting it escape. Everything built in the
 * constructor is added to one CompositeDisposable, which Dispose releases after disposing each
 * item wrapper.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System.Reactive.Linq;
using DryIoc;
using Prisarix.Core.Service;

namespace Prisarix.Search.Base
{
    public class ConditionViewModel : NotifyBase, IDisposable
    {
        #region プロパティ

        public ConditionMain Model { get; }
        public IAccountMain AccountMainInstance { get; }
        public ReactiveProperty<ConditionItemViewModel?> SelectedConditionItem { get; }

        public ReactiveProperty<ConditionRoot?> SelectedCondition { get; set; }
        public ReadOnlyReactiveCollection<ConditionItemViewModel> ConditionItemList { get; }

        public ReactiveCommand ExecuteSearchCommand { get; }
        public ReactiveCommand ButtonAddConditionRoot { get; }
        public ReactiveCommand ButtonDuplicateConditionRoot { get; }
        public ReactiveCommand ButtonRemoveConditionRoot { get; }
        public ReactiveCommand ButtonAddExpression { get; }
        public ReactiveCommand ButtonAddExpressionGroup { get; }
        public ReactiveProperty<string> Status { get; set; }
        public ReactiveCommand ButtonSaveCondition { get; }
        public ReactiveCommand ButtonHelp { get; }

        public ReactivePropertySlim<int> SelectedTabIndex { get; set; }

        public ReactivePropertySlim<string> ExecutedScript { get; set; }
        public ReactivePropertySlim<bool> IsAvailableScript { get; set; }

        #endregion

        public ConditionViewModel(ConditionMain model)
        {
            Model = model;
            // Resolved from the DryIoc container reached through ContainerLocator rather than
            // passed to the constructor.
            AccountMainInstance = ContainerLocator.Container.Resolve<IAccountMain>();
            Disposable = new CompositeDisposable();

            // Two-way sync: writing SelectedCondition sets the model's SelectedConditionRoot, and
            // model changes flow back into this property.
            SelectedCondition = Model.ToReactivePropertyAsSynchronized(x => x.SelectedConditionRoot).AddTo(Disposable);
            SelectedConditionItem = new ReactiveProperty<ConditionItemViewModel?>().AddTo(Disposable);
            // Each model item is wrapped in a new ConditionItemViewModel, and the collection
            // follows additions and removals on the model list.
            ConditionItemList = Model.ConditionItemList.ToReadOnlyReactiveCollection(x => new ConditionItemViewModel(x)).AddTo(Disposable);
            Status = Model.ToReactivePropertyAsSynchronized(x => x.Status).AddTo(Disposable);
            SelectedTabIndex = Model.ToReactivePropertySlimAsSynchronized(x => x.SelectedTabIndex).AddTo(Disposable);
            ExecutedScript = Model.ToReactivePropertySlimAsSynchronized(x => x.ExecutedScript).AddTo(Disposable);
            // A local flag starting at false, not synchronized with the model.
            IsAvailableScript = new ReactivePropertySlim<bool>(false).AddTo(Disposable);

            // Picking a condition loads its expressions for editing.
            SelectedCondition.Skip(1).Subscribe(_ => SelectCondition()).AddTo(Disposable);

            // WithSubscribe attaches the handler and returns the command itself, so both the
            // command and its subscription end up owned by Disposable.
            ExecuteSearchCommand = new ReactiveCommand().WithSubscribe(ExecuteSearch).AddTo(Disposable);
            ButtonAddConditionRoot = new ReactiveCommand().WithSubscribe(AddConditionRoot).AddTo(Disposable);
            ButtonDuplicateConditionRoot = new ReactiveCommand().WithSubscribe(DuplicateConditionRoot).AddTo(Disposable);
            ButtonRemoveConditionRoot = new ReactiveCommand().WithSubscribe(RemoveConditionRoot).AddTo(Disposable);
            ButtonAddExpression = new ReactiveCommand().WithSubscribe(AddExpression).AddTo(Disposable);
            ButtonAddExpressionGroup = new ReactiveCommand().WithSubscribe(AddExpressionGroup).AddTo(Disposable);
            ButtonSaveCondition = new ReactiveCommand().WithSubscribe(SaveCondition).AddTo(Disposable);
            ButtonHelp = new ReactiveCommand().WithSubscribe(Help).AddTo(Disposable);
        }

        #region コマンド

        void SelectCondition()
        {
            try
            {
                // A null selection is ignored; the model is asked to load only when a condition
                // root is actually selected.
                if (SelectedCondition.Value == null)
                {
                    return;
                }

                Model.SelectConditionRoot();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        void AddConditionRoot()
        {
            try
            {
                Model.AddConditionRoot(false);
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        void DuplicateConditionRoot()
        {
            try
            {
                Model.DuplicateConditionRoot();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        void RemoveConditionRoot()
        {
            try
            {
                Model.RemoveConditionRoot();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        void AddExpression()
        {
            try
            {
                // AddExpression(false) here versus AddExpression(true) in AddExpressionGroup is
                // the only difference between the two buttons.
                Model.AddExpression(false);
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        void AddExpressionGroup()
        {
            try
            {
                Model.AddExpression(true);
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        void ExecuteSearch()
        {
            try
            {
                // The search always runs with a null argument from this command.
                Model.ExecuteSearch(null);
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        void SaveCondition()
        {
            try
            {
                Model.SaveCondition();
            }
            catch (Exception e)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.Message);
            }
        }

        /// <summary>
        /// Unlike the other handlers it has no try/catch, so a failure to open the browser is not
        /// turned into an error dialog.
        /// </summary>
        private static void Help()
        {
            CoreUtil.OpenBrowser(@"https://help.example/customer/help2/search-window/");
        }

        void Cancel()
        {
            Model.Cancel();
        }

        #endregion

        #region Public メソッド

        /// <summary>
        /// ReactiveCommand を解放する
        /// </summary>
        public void OnWindowClosing()
        {
            // This view model is disposed before Model.Close runs, so its reactive subscriptions
            // have stopped by then.
            Dispose();
            Model.Close();
        }
        public void Closing()
        {
            // The window calls this from its Closing event. It only notifies the model; disposal
            // happens separately when the window calls Dispose after Closed.
            Model.Closing();
        }

        #endregion

        #region IDisposable の実装

        /// <summary>
        /// Owns every reactive property, the item collection and every command created in the
        /// constructor.
        /// </summary>
        private CompositeDisposable Disposable { get; }

        private bool disposedValue;
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The item wrappers are disposed while ConditionItemList is still live, before
                    // Disposable tears the collection down.
                    for (var i = 0; i < ConditionItemList.Count; i++)
                    {
                        ConditionItemList[i].Dispose();
                    }

                    Disposable.Dispose();
                }

                // The flag is set even when disposing is false, so any later call skips all
                // cleanup.
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
