/*
 * Wraps LoginMain for binding: user name, password, status and selected account are
 * ReactiveProperties kept in two-way sync with the model, and their subscriptions go into one
 * CompositeDisposable. Selecting an account copies its Name into UserName and clears Status.
 * Login, account selection and help run inside try/catch blocks that show errors through the
 * dialog service instead of throwing. The close callback is relayed: the model calls a lambda that
 * invokes this object's CloseOnLoginAction, which the window sets.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Utils;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using Entity = Prisarix.Core.Entity;
using Service = Prisarix.Core.Service;
using Setting = Prisarix.Core.Setting;

namespace Prisarix.Config.AccountConfig
{
    public class LoginViewModel : NotifyBase, IDisposable
    {
        public LoginMain Model { get; }

        /// <summary>
        /// These starting instances are replaced in the constructor by properties synchronized with
        /// the model.
        /// </summary>
        public ReactiveProperty<string> UserName { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Password { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<string> Status { get; set; } = new ReactiveProperty<string>();
        public ReactiveProperty<Account> SelectedAccount { get; set; } = new ReactiveProperty<Account>();

        public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

        public Action CloseOnLoginAction { get; set; }

        // コンストラクタ
        public LoginViewModel(LoginMain model)
        {
            Model = model;
            // The lambda reads CloseOnLoginAction when it runs, not now, so the window can assign
            // it after this constructor; if it is still null then, the call throws and Login's
            // catch reports it.
            Model.CloseOnLoginAction ??= () => CloseOnLoginAction();
            #region Binding

            {
                // Each property copies model changes in and its own changes out, so
                // SelectAccount's write to UserName reaches the model that Login reads.
                UserName = Model.ToReactivePropertyAsSynchronized(x => x.UserName).AddTo(Disposable);
                Password = Model.ToReactivePropertyAsSynchronized(x => x.Password).AddTo(Disposable);
                Status = Model.ToReactivePropertyAsSynchronized(x => x.Status).AddTo(Disposable);
                SelectedAccount = Model.ToReactivePropertyAsSynchronized(x => x.SelectedAccount).AddTo(Disposable);
                // ReactiveProperty raises its current value on Subscribe, so SelectAccount runs
                // once right away and returns on the initial null.
                SelectedAccount.Subscribe(_ => SelectAccount()).AddTo(Disposable);
            }

            #endregion Binding

            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
        }

        public void Login()
        {
            try
            {
                Model.Login();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        public void SelectAccount()
        {
            try
            {
                // Null arrives from the initial subscription and from the grid's null-and-back
                // reselection; both leave the fields untouched.
                if (SelectedAccount.Value == null)
                {
                    return;
                }
                // The account's Name becomes the login user name; clearing Status removes a
                // previous failure message.
                UserName.Value = SelectedAccount.Value.Name;
                Status.Value = "";
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        private void Help()
        {
            try
            {
                // Errors from opening the browser are shown in a dialog rather than thrown.
                CoreUtil.OpenBrowser("https://help.example/customer/help2/user-change/");
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }

        public void Closing()
        {
            Model.Closing();
        }

        #region IDisposable

        private CompositeDisposable Disposable { get; } = new CompositeDisposable();
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Subscriptions go first so nothing writes to the model while it is disposed;
                    // both callback references are dropped before the model releases its context.
                    Disposable.Dispose();
                    CloseOnLoginAction = null;
                    Model.CloseOnLoginAction = null;
                    Model.Dispose();
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // このコードを変更しないでください
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable
    }
}
