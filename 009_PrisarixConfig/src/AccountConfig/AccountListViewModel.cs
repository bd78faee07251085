/*
 * Exposes the account list model to the window through reactive commands: editing an existing
 * account, adding one, saving and opening help. Each subscription and the synchronized
 * AutoLoginUserName property are added to one CompositeDisposable, released in Dispose together
 * with the model. Editing and adding open a modal AccountConfigView whose model receives this same
 * AccountListMain. Both SaveCommand and window closing end in the model's PreSave.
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
    public class AccountListViewModel : NotifyBase, IDisposable
    {
        public void Closing()
        {
            // Called from the window's Closing handler; unlike Save, exceptions from PreSave here
            // reach the caller instead of an error dialog.
            Model.Closing();
        }

        public AccountListMain Model { get; }

        #region Command

        public ReactiveCommand<Account> ShowAccountConfigCommand { get; } = new ReactiveCommand<Account>();
        public ReactiveCommand AddCommand { get; } = new ReactiveCommand();
        public ReactiveCommand SaveCommand { get; } = new ReactiveCommand();
        public ReactivePropertySlim<string> AutoLoginUserName { get; set; } = new ReactivePropertySlim<string>();

        public ReactiveCommand HelpCommand { get; } = new ReactiveCommand();

        #endregion コマンド

        // コンストラクタ
        public AccountListViewModel(AccountListMain model)
        {
            Model = model;

            #region 登録処理

            // ShowDialog blocks until the edit window closes; failures while building or showing
            // it are reported in an error dialog instead of propagating.
            ShowAccountConfigCommand.Subscribe(x => ShowAccountConfig(x)).AddTo(Disposable);
            AddCommand.Subscribe(x => Add()).AddTo(Disposable);
            SaveCommand.Subscribe(_ => Save()).AddTo(Disposable);

            // Two-way sync: a change on either this property or Model.AutoLoginUserName is copied
            // to the other, which is how an edit in the window reaches PreSave's comparison.
            AutoLoginUserName = Model.ToReactivePropertySlimAsSynchronized(x => x.AutoLoginUserName).AddTo(Disposable);

            HelpCommand.Subscribe(_ => Help()).AddTo(Disposable);
            #endregion 登録処理
        }

        private void ShowAccountConfig(Account account)
        {
            try
            {
                // The clicked account's Id and this model are passed down; a null command
                // parameter throws on account.Id and is reported by the catch below.
                new AccountConfigView(new AccountConfigViewModel(new AccountConfigMain(account.Id, Model))).ShowDialog();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        private void Add()
        {
            try
            {
                // Uses the AccountConfigMain constructor overload that takes no account Id.
                new AccountConfigView(new AccountConfigViewModel(new AccountConfigMain(Model))).ShowDialog();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        public void Save()
        {
            try
            {
                // Any exception from PreSave, including from the confirmation dialog or the
                // settings save, is shown with its full text.
                Model.PreSave();
            }
            catch (Exception ex)
            {
                Model.DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.ToString());
            }
        }
        private static void Help()
        {
            CoreUtil.OpenBrowser("https://help.example/customer/help2/account-config/");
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
                    // Subscriptions are released before the model, so no command or synchronized
                    // property touches the model after its context is gone.
                    Disposable.Dispose();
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
