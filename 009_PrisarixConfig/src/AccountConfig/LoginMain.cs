/*
 * Backs the login window: it loads selectable accounts and all roles from its own context, holds
 * the entered user name, password and status text, and logs in through an IAccountMain resolved
 * from the container. Only active accounts other than Id 1 are listed, ordered by Order. On
 * success it invokes CloseOnLoginAction, which LoginViewModel relays to the window; on failure it
 * sets Status to a message for display. Disposing releases the context and drops the close
 * callback.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Microsoft.EntityFrameworkCore;
using DryIoc;
using System.Collections.ObjectModel;

namespace Prisarix.Config.AccountConfig
{
    /// <summary>
    /// ログインモデル
    /// </summary>
    public class LoginMain : NotifyBase, IDisposable
    {
        public PrisarixEntities Context { get; set; }
        private string _userName;
        public string UserName { get { return _userName; } set { SetField(ref _userName, value); } }

        private string _password;
        public string Password { get { return _password; } set { SetField(ref _password, value); } }

        private string _status;
        public string Status { get { return _status; } set { SetField(ref _status, value); } }

        private Account _selectedAccount;
        public Account SelectedAccount { get { return _selectedAccount; } set { SetField(ref _selectedAccount, value); } }

        /// <summary>
        /// Overwritten by each Login call; true only when ChangeUser accepted the credentials.
        /// </summary>
        public bool IsLogined { get; set; } = false;
        public ObservableCollection<Account> AccountList { get; set; } = new ObservableCollection<Account>();
        public ObservableCollection<Role> RoleList { get; set; } = new ObservableCollection<Role>();

        /// <summary>
        /// Assigned by LoginViewModel; invoked with a null check, so Login runs even with no
        /// handler set.
        /// </summary>
        public Action CloseOnLoginAction { get; set; }
        // インターフェースサービスを挿入
        public IDialogService DialogService { get; set; }

        /// <summary>
        /// Resolved when the object is built; Login hands the entered credentials to its
        /// ChangeUser.
        /// </summary>
        private readonly IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();
        public LoginMain()
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            // コンストラクタ
            Context = new PrisarixEntities();
            LoadAccountList();
            LoadRoleList();
        }
        /// <summary>
        /// アカウント一覧をコンテキストから取得して更新する。
        /// </summary>
        private void LoadAccountList()
        {
            AccountList.Clear();

            // The filter is part of the database query: inactive accounts and the account with Id
            // 1 never appear in this list.
            foreach (var a in Context.Accounts.Where(x => x.IsActive && x.Id != 1).OrderBy(x => x.Order).ToList())
            {
                AccountList.Add(a);
            }
        }
        /// <summary>
        /// 権限一覧をコンテキストから取得して更新する。
        /// </summary>
        private void LoadRoleList()
        {
            RoleList.Clear();

            foreach (var r in Context.Roles.OrderBy(x => x.Order).ToList())
            {
                RoleList.Add(r);
            }
        }

        public void Login()
        {
            // Arguments are passed password first, then user name, then true.
            IsLogined = _account.ChangeUser(Password, UserName, true);
            if (IsLogined)
            {
                // The window closes only on success; a failed attempt leaves it open with the
                // message in Status.
                CloseOnLoginAction?.Invoke();
            }
            else
            {
                Status = "ログインできませんでした。";
            }
        }

        public void Closing()
        {
        }

        #region IDisposable サポート
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Context.Dispose();
                    // Dropped so the disposed model no longer holds a delegate into the window.
                    CloseOnLoginAction = null;
                }
                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
