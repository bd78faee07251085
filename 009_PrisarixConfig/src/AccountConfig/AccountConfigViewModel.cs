/*
 * Exposes an account editor model to the window as reactive properties and commands. Each field is
 * synchronized in both directions with the model property of the same name, so the model reads the
 * user's input directly and its Status messages reach the screen. Commands call the model's Add,
 * Update and Remove, and any exception that escapes the model is shown as an error dialog with its
 * text. Disposal releases the bindings and commands first, then the model.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using Prisarix.Core.Entity;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Prisarix.Core.Utils;

namespace Prisarix.Config.AccountConfig
{
    public class AccountConfigViewModel : Core.NotifyBase, IDisposable
    {
        public AccountConfigMain Model { get; }
        public ReactivePropertySlim<string> UserName { get; set; }
        public ReactivePropertySlim<string> Password { get; set; }
        public ReactivePropertySlim<string> Memo { get; set; }
        public ReactivePropertySlim<int> RoleId { get; set; }
        public ReactivePropertySlim<bool> IsActive { get; set; }
        public ReactivePropertySlim<string> Status { get; set; }
        public ReactiveProperty<Account> SelectedAccount { get; set; }


        public ReactiveCommand AddCommand { get; }
        public ReactiveCommand UpdateCommand { get; }
        public ReactiveCommand RemoveCommand { get; }
        public ReactivePropertySlim<Visibility> UpdateVisibility { get; set; }
        public ReactivePropertySlim<Visibility> AddVisibility { get; set; }
        public ReactiveCommand HelpCommand { get; }
        public Action? CloseAction { get; set; }

        /// <summary>
        /// Binds the fields to the model both ways; Add shows for a new account, Update and Remove
        /// for an existing one. The model closes the window through CloseAction.
        /// </summary>
        public AccountConfigViewModel(AccountConfigMain model)
        {
            Model = model;
            UserName = Model.ToReactivePropertySlimAsSynchronized(x => x.UserName).AddTo(Disposable);
            Password = Model.ToReactivePropertySlimAsSynchronized(x => x.Password).AddTo(Disposable);
            Memo = Model.ToReactivePropertySlimAsSynchronized(x => x.Memo).AddTo(Disposable);
            RoleId = Model.ToReactivePropertySlimAsSynchronized(x => x.RoleId).AddTo(Disposable);
            IsActive = Model.ToReactivePropertySlimAsSynchronized(x => x.IsActive).AddTo(Disposable);
            Status = Model.ToReactivePropertySlimAsSynchronized(x => x.Status).AddTo(Disposable);
            SelectedAccount = Model.ToReactivePropertyAsSynchronized(x => x.SelectedAccount).AddTo(Disposable);
            // Decided once: the model's edit-mode constructor has already loaded SelectedAccount
            // and the new-account one has not. The Add and Update buttons therefore do not switch
            // later, even after Add succeeds.
            var isNew = Model.SelectedAccount == null;
            AddVisibility = new ReactivePropertySlim<Visibility>(isNew ? Visibility.Visible : Visibility.Collapsed).AddTo(Disposable);
            UpdateVisibility = new ReactivePropertySlim<Visibility>(isNew ? Visibility.Collapsed : Visibility.Visible).AddTo(Disposable);
            AddCommand = new ReactiveCommand().WithSubscribe(Add).AddTo(Disposable);
            UpdateCommand = new ReactiveCommand().WithSubscribe(Update).AddTo(Disposable);
            RemoveCommand = new ReactiveCommand().WithSubscribe(Remove).AddTo(Disposable);
            HelpCommand = new ReactiveCommand().WithSubscribe(Help).AddTo(Disposable);
            // The model only knows its own CloseAction. This lambda forwards to whatever the
            // window assigns here, reading it at call time, so the window may set it after
            // construction.
            Model.CloseAction = () => CloseAction?.Invoke();
        }
        /// <summary>
        /// Copies the selected account's name into the editor and clears Status; it does nothing
        /// when there is no selection.
        /// </summary>
        public void SelectAccount()
        {
            try
            {
                if (SelectedAccount.Value == null) return;
                UserName.Value = SelectedAccount.Value.Name;
                Status.Value = "";
            }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }
        #region メソッド
        /// <summary>
        /// The model turns its own failures into Status messages or warnings; this catch shows
        /// anything that still escapes as an error dialog.
        /// </summary>
        private void Add()
        {
            try { Model.Add(); }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }

        private void Update()
        {
            try { Model.Update(); }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }


        private void Remove()
        {
            try { Model.Remove(); }
            catch (Exception e) { Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", e.ToString()); }
        }

        private static void Help()
            => CoreUtil.OpenBrowser("https://vendor.example/customer/help2/user-change/");

        public void Closing()
        {
            Model.Closing();
        }


        #endregion

        #region IDisposable Support
        private CompositeDisposable Disposable { get; } = [];
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Bindings are released before the model is disposed, so no synchronization
                    // reaches a model whose context is gone.
                    Disposable.Dispose();
                    CloseAction = null;
                    Model.CloseAction = null;
                    Model.Dispose();
                }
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
