/*
 * Holds the account and role lists for the account settings window, loaded from one
 * PrisarixEntities context and sorted by Order, plus an auto-login user name copied from
 * application settings. The view model binds to these collections, and the context's change
 * tracker decides whether saving asks anything at all. PreSave renumbers Order from list position,
 * asks for confirmation only when the context reports changes or the auto-login name differs from
 * settings, and then writes the database, the settings file and the shared user setting. Reload
 * swaps in a fresh context and refills the lists from it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Microsoft.EntityFrameworkCore;
using DryIoc;
using System.Collections.ObjectModel;
using Prisarix.Config.Properties;

namespace Prisarix.Config.AccountConfig
{
    public class AccountListMain : NotifyBase, IDisposable
    {
        /// <summary>
        /// Owned by this object: Reload replaces it and Dispose releases it, so a reference kept by
        /// a caller across Reload points to a disposed context.
        /// </summary>
        public PrisarixEntities Context { get; set; }
        private string _autoLoginUserName;
        public string AutoLoginUserName { get { return _autoLoginUserName; } set { SetField(ref _autoLoginUserName, value); } }
        // インターフェースサービスを挿入
        public IDialogService DialogService { get; set; }

        public ObservableCollection<Account> AccountList { get; set; } = new ObservableCollection<Account>();
        public ObservableCollection<Role> RoleList { get; set; } = new ObservableCollection<Role>();

        private readonly IAccountMain _account;
        /// <summary>
        /// Resolved once when the object is built; PreSave writes the saved auto-login name into
        /// its UserSetting so the in-memory setting matches the settings file.
        /// </summary>
        private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();

        public AccountListMain(IAccountMain account)
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            // コンストラクタ
            _account = account;
            Context = new PrisarixEntities();
            LoadAccountList();
            LoadRoleList();
            // Starts equal to the stored setting, so PreSave's comparison reports no change until
            // the user edits it.
            AutoLoginUserName = Prisarix.Config.Properties.Settings.Default.AutoLoginUserName;
        }

        /// <summary>
        /// アカウント一覧をコンテキストから取得して更新する。
        /// </summary>
        private void LoadAccountList()
        {
            // Cleared and refilled rather than replaced, so anything bound to this collection
            // instance keeps seeing updates.
            AccountList.Clear();

            // ToList runs the query once, before any item is added to the observable collection.
            foreach (var a in Context.Accounts.OrderBy(x=>x.Order).ToList())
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

        public void Reload()
        {
            // The old context goes first; the lists still hold its entities until the two loads
            // below refill them from the new context.
            Context?.Dispose();
            Context = new PrisarixEntities();
            LoadAccountList();
            LoadRoleList();
        }

        public void PreSave()
        {
            // Order is rewritten from the current list position starting at 1: accounts listed
            // with Order 5, 2, 9 in that sequence become 1, 2, 3. These assignments can themselves
            // make the change tracker report changes.
            int order = 1;
            foreach (var a in AccountList)
            {
                a.Order = order;
                order++;
            }
            // Compared with the stored setting rather than tracked by a flag, so editing the name
            // and then restoring it counts as no change.
            bool isAutoLoginPropertyChanged = (Prisarix.Config.Properties.Settings.Default.AutoLoginUserName != AutoLoginUserName);
            if (Context.ChangeTracker.HasChanges() || isAutoLoginPropertyChanged)
            {
                // On Cancel nothing is written and the pending context changes stay in memory.
                var msg = DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存", "キャンセル");
                if (msg == MessageBoxResult.OK)
                {
                    // Database first, then settings file, then the in-memory user setting. Save
                    // catches database errors itself and shows a dialog, so the settings steps
                    // still run after a failed database save.
                    Save();
                    Prisarix.Config.Properties.Settings.Default.AutoLoginUserName = AutoLoginUserName;
                    Prisarix.Config.Properties.Settings.Default.Save();
                    _userSettingMain.UserSetting.AutoLoginUserName = AutoLoginUserName;
                }
            }
        }

        public void Save()
        {
            try
            {
                EntityUtils.ModifyEntities(Context);
                Context.SaveChanges();
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("保存できませんでした。", ex.Message);
            }
            // Outside the try, so it runs whether or not SaveChanges succeeded and _account
            // reloads its accounts either way.
            _account.LoadAccounts();
        }

        public void Closing()
        {
            // Closing the window runs the same confirm-and-save path as the save command.
            PreSave();
        }

        #region IDisposable サポート
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Only the context is released; the collections keep their entities.
                    Context.Dispose();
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
