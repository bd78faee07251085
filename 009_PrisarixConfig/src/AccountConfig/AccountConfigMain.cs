/*
 * Edits one user account, or creates one, against its own database context, and reports outcomes
 * through the Status text rather than by throwing. Either constructor creates the context and
 * fills RoleList, then seeds the editable fields: a new account gets the first role by Order and
 * is active, while an existing one is loaded by id. Add, Update and Remove validate, change the
 * tracked entities and end in Save, which writes the changes and then reloads both the account
 * list screen and the shared account service. The account with Id 1 is protected: its name, role
 * and active flag stay fixed, and it cannot be removed.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.InterfaceLibrary;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using DryIoc;
using Prisarix.Core.Utils;
using Prisarix.Core.Service;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core.Setting;

namespace Prisarix.Config.AccountConfig
{
    /// <summary>
    /// Backs the account edit screen; owns its own PrisarixEntities context, created in Initialize
    /// and disposed in Dispose.
    /// </summary>
    public class AccountConfigMain : Core.NotifyBase, IDisposable
    {
        private string _userName;
        private string _password;
        private string _memo;
        private int _roleId;
        private bool _isActive;
        private string _status;
        private Account _selectedAccount;
        /// <summary>
        /// List screen that Save reloads after every successful write, so it shows committed data.
        /// </summary>
        private readonly AccountListMain _accountListMain;
        public PrisarixEntities Context { get; set; }
        public string UserName { get => _userName; set => SetField(ref _userName, value); }
        public string Password { get => _password; set => SetField(ref _password, value); }
        public string Memo { get => _memo; set => SetField(ref _memo, value); }
        public int RoleId { get => _roleId; set => SetField(ref _roleId, value); }
        public bool IsActive { get => _isActive; set => SetField(ref _isActive, value); }
        public string Status { get => _status; set => SetField(ref _status, value); }
        public Account SelectedAccount { get => _selectedAccount; set => SetField(ref _selectedAccount, value); }
        public Action? CloseAction { get; set; }
        public IDialogService DialogService { get; set; }
        public ObservableCollection<Role> RoleList { get; set; } = [];
        /// <summary>
        /// Resolved from the container during field initialization, before either constructor body
        /// runs; Save asks it to reload accounts.
        /// </summary>
        private readonly IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();
        private readonly AccountUtils _accountUtils = ContainerLocator.Container.Resolve<AccountUtils>();
        #region コンストラクタ

        /// <summary>
        /// New-account mode: SelectedAccount stays null, which the view model reads to show only
        /// Add. RoleList.First throws if the Roles table is empty.
        /// </summary>
        public AccountConfigMain(AccountListMain accountListMain)
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            _accountListMain = accountListMain;
            Initialize();
            RoleId = RoleList.First().Id;
            IsActive = true;

        }
        /// <summary>
        /// Edit mode: the password field is left null so that Update keeps the stored hash unless
        /// the box is edited. Find returns null for an unknown id, and the lines that follow then
        /// throw from this constructor.
        /// </summary>
        public AccountConfigMain(int accountId, AccountListMain accountListMain)
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            _accountListMain = accountListMain;

            Initialize();

            SelectedAccount = Context.Accounts.Find(accountId);

            UserName = SelectedAccount.Name;
            Memo = SelectedAccount.Memo;
            RoleId = SelectedAccount.RoleId;
            IsActive = SelectedAccount.IsActive;

        }
        /// <summary>
        /// Must run before anything touches Context or RoleList, which is why both constructors
        /// call it first.
        /// </summary>
        private void Initialize()
        {
            Context = new PrisarixEntities();

            LoadRoleList();
        }
        #endregion
        private void LoadRoleList()
        {
            RoleList.Clear();
            // Roles are listed in ascending Order, so the first entry becomes the default role for
            // a new account.
            foreach (Role role in Context.Roles.OrderBy(x => x.Order).ToList())
            {
                RoleList.Add(role);
            }
        }
        public void Add()
        {
            try
            {
                // Status is cleared first so that a message from an earlier attempt does not
                // linger after a success.
                Status = "";
                if (string.IsNullOrEmpty(UserName))
                {
                    Status = "ユーザー名は空にできません。";
                    return;
                }

                // Names must be unique, and this checks the stored rows through the context.
                // Example: adding "sales" when "sales" already exists sets the duplicate message
                // and writes nothing.
                if (Context.Accounts.Any(x => x.Name == UserName))
                {
                    Status = "同じユーザー名があります。追加できませんでした。";
                    return;
                }

                // Only the count is used here: with 3 existing accounts, the new one gets Order 4.
                List<Account> accounts = Context.Accounts.OrderBy(x => x.Order).ToList();


                // Only the hash is kept, on the linked AccountOther entity.
                string hashPassword = _accountUtils.GetHashPassword(Password);
                var accountOther = new AccountOther { Password = hashPassword };
                // A new account is always active and never default here, whatever the IsActive
                // property holds.
                var account = new Account
                {
                    Order = accounts.Count + 1,
                    Name = UserName,
                    IsActive = true,
                    IsDefault = false,
                    Memo = Memo,
                    RoleId = RoleId,
                    AccountOther = accountOther,
                    Ex = new AccountExtra(),
                };
                Context.Accounts.Add(account);

                Save();
            }
            catch (Exception)
            {
                // Any failure, including one from Save, ends as a Status message; nothing is
                // rethrown to the view model.
                Status = "追加できませんでした。";
            }
        }
        public void Update()
        {
            try
            {
                // Without a selection there is nothing to edit, so the method returns before
                // Status is even cleared.
                if (SelectedAccount == null) return;
                Status = "";
                // The duplicate check skips the account being edited, so saving it under its own
                // name passes.
                if (Context.Accounts.Any(x => x.Name == UserName && x.Id != SelectedAccount.Id))
                {
                    Status = "同じユーザー名があります。変更できませんでした。";
                    return;
                }

                // The password hash is overwritten only when the password box was edited; an
                // emptied box sets an empty password.
                if (Password != null)
                {
                    string hashPassword = _accountUtils.GetHashPassword(Password);
                    SelectedAccount.AccountOther.Password = hashPassword;
                }
                SelectedAccount.Memo = Memo;
                // Id 1 is the protected account: only its hash and memo are written, and Status
                // explains why the other fields were ignored. If Save then throws, the catch
                // replaces that message.
                if (SelectedAccount.Id != 1)
                {
                    SelectedAccount.Name = UserName;
                    SelectedAccount.RoleId = RoleId;
                    SelectedAccount.IsActive = IsActive;
                }
                else
                {
                    Status = "「Admin」は、パスワード・メモのみ変更しました。";
                }
                Save();
            }
            catch (Exception)
            {
                Status = "変更できませんでした。";
            }
        }
        public void Remove()
        {
            try
            {
                if (SelectedAccount == null) return;
                Status = "";
                // Id 1 is refused with a warning before any confirmation is shown.
                if (SelectedAccount.Id == 1)
                {
                    DialogService.ShowWarningDialogOnWindow("「Admin」のアカウントは削除できません。");
                    return;
                }

                var result = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(
                    "削除しますか？", "削除する", "キャンセル");

                // Any answer other than OK leaves the account untouched and the window open.
                if (result != MessageBoxResult.OK) return;

                Context.Accounts.Remove(SelectedAccount);

                Save();


            }
            catch (Exception)
            {
                // The warning text attributes any failure to the account still being used by
                // stored records. Returning here skips CloseAction, so the window stays open.
                DialogService.ShowWarningDialogOnWindow("アカウントが、なんらかの記録に利用されているようです。削除できません。");
                return;
            }
            // Reached only after a successful delete; the view model routes this call to closing
            // the window.
            CloseAction?.Invoke();


        }
        /// <summary>
        /// Shared by Add, Update and Remove. EntityUtils.ModifyEntities runs on the context before
        /// SaveChanges. The reloads come afterwards so that the list and the account service read
        /// the committed data.
        /// </summary>
        private void Save()
        {
            EntityUtils.ModifyEntities(Context);
            Context.SaveChanges();
            _accountListMain.Reload();
            _account.LoadAccounts();
        }

        public void Closing()
        {

        }

        #region IDisposable Support
        private bool disposedValue;

        /// <summary>
        /// Disposes the context and drops CloseAction at most once; the view model calls this from
        /// its own Dispose.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    CloseAction = null;
                    Context.Dispose();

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
