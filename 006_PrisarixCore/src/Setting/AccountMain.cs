/*
 * Holds the signed-in account and turns its role into the visibility and enabled flags that the UI
 * binds to. The constructor caches every account by Id and signs in the first account row.
 * ChangeUser later swaps in an active account found by name, optionally checking its password.
 * ChangeUser and the IsViewOnly setter both call ChangeVisibility, which raises VisibilityChanged
 * and recomputes the flags from IsViewOnly and the role's Input and Config securables. Because of
 * that, LoginAccount must be set with its Role reachable before IsViewOnly is assigned.
 */
using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Prisarix.Core.Setting;

public class AccountMain : NotifyBase, IAccountMain
{
    /// <summary>
    /// LoginAccount, LoginId and LoginName are assigned together in the constructor and in
    /// ChangeUser, so the id and name mirror the account unless a caller sets one of them alone.
    /// </summary>
    private Account _loginAccount;
    private int _loginId;
    private string _loginName;
    private bool _isViewOnly;
    private Visibility _editRibbonGroupVisibility;
    private Visibility _configRibbonTabItemVisibility;
    /// <summary>
    /// Only this visibility starts Collapsed, and ChangeVisibility never sets it.
    /// IsEnabledEvmetoSetting is likewise never set there.
    /// </summary>
    private Visibility _evmetoConfigRibbonTabItemVisibility = Visibility.Collapsed;
    private Visibility _importRibbonGroupVisibility;
    private Visibility _addChildVisibility;
    private Visibility _saveButtonVisibility;
    private Visibility _removeButtonVisibility;
    private Visibility _moveButtonVisibility;
    private Visibility _configVisibility;
    private Visibility _inputVisibility;
    private bool _isInput;
    private bool _isConfigRole;
    private bool _isEnabledGeneralSetting;
    private bool _isEnabledTermSetting;
    private bool _isEnabledCategorySetting;
    private bool _isEnabledCalendarSetting;
    private bool _isEnabledDisplaySetting;
    private bool _isEnabledAccountSetting;
    private bool _isEnabledServerSetting;
    private bool _isEnabledPeriodSetting;
    private bool _isEnabledEvmetoSetting;

    private bool _isEnabledEditRibbonGroup;

    public Account LoginAccount
    {
        get => _loginAccount;
        set => SetField(ref _loginAccount, value);
    }

    public int LoginId
    {
        get => _loginId;
        set => SetField(ref _loginId, value);
    }

    public string LoginName
    {
        get => _loginName;
        set => SetField(ref _loginName, value);
    }

    /// <summary>
    /// Filled by LoadAccounts with every row, inactive accounts included, unlike the active-only
    /// lookup in ChangeUser.
    /// </summary>
    public Dictionary<int, Account> AccountDict { get; private set; } = [];

    /// <summary>
    /// ChangeVisibility runs on every assignment, even when the value is unchanged, so the flags
    /// and VisibilityChanged follow each set.
    /// </summary>
    public bool IsViewOnly
    {
        get => _isViewOnly;
        set
        {
            SetField(ref _isViewOnly, value);
            ChangeVisibility();
        }
    }

    public bool IsNotViewOnly
    {
        get => !_isViewOnly;
    }

    /// <summary>
    /// Resolved from the DryIoc container when the field initializer runs, before the constructor
    /// body, so AccountUtils must be registered before any AccountMain is created.
    /// </summary>
    private readonly AccountUtils _accountUtils = ContainerLocator.Container.Resolve<AccountUtils>();

    /// <summary>
    /// Raised at the start of ChangeVisibility, before any flag is reassigned, so a handler that
    /// reads the flags sees the values from the previous pass.
    /// </summary>
    public event EventHandler VisibilityChanged;

    /// <summary>
    /// Throws when the Accounts table is empty; otherwise the first row the query returns becomes
    /// the login account. ChangeVisibility is not called here, so until IsViewOnly is assigned or
    /// ChangeUser succeeds, the Visibility flags keep their default Visible and the bool flags stay
    /// false.
    /// </summary>
    public AccountMain()
    {
        LoadAccounts();

        var prisarix = new PrisarixEntities();
        LoginAccount = prisarix.Accounts.FirstOrDefault();
        if (LoginAccount == null)
        {
            throw new Exception("Account is null");
        }
        LoginId = LoginAccount.Id;
        LoginName = LoginAccount.Name;

    }

    /// <summary>
    /// Rebuilds the cache from a fresh query. Clearing first drops accounts that no longer exist,
    /// and Add throws if two rows share an Id.
    /// </summary>
    public void LoadAccounts()
    {
        AccountDict.Clear();
        var prisarix = new PrisarixEntities();
        foreach (var account in prisarix.Accounts.ToList())
        {
            AccountDict.Add(account.Id, account);
        }
    }

    /// <summary>
    /// Returns false and leaves the current login untouched when no active account has exactly this
    /// name or the password check fails. Passing false for the last argument skips the check, so
    /// any active name signs in.
    /// </summary>
    public bool ChangeUser(string inputPassword, string userName, bool isNeedPassowrd = true)
    {
        using (var prisarix = new PrisarixEntities())
        {
            // Role and AccountOther are loaded eagerly because ChangeVisibility reads
            // Role.Securables and the password check reads AccountOther.Password. If several
            // active accounts share the name, the first one returned is used.
            var account = prisarix.Accounts.Where(x => x.Name == userName && x.IsActive).Include(x => x.Role).Include(x => x.AccountOther).FirstOrDefault();

            if (account == null)
            {
                return false;
            }

            // The && short-circuits, so with isNeedPassowrd false neither VerifyPassword nor
            // AccountOther.Password is touched.
            if (isNeedPassowrd && (!_accountUtils.VerifyPassword(inputPassword, account.AccountOther.Password)))
            {
                return false;
            }

            // The login fields change only after both checks pass, and the flags are recomputed
            // for the new role before true is returned.
            LoginAccount = account;
            LoginId = account.Id;
            LoginName = account.Name;

            ChangeVisibility();

            return true;
        }
    }

    /// <summary>
    /// View-only collapses and disables the editing controls and the config ribbon tab, but
    /// ConfigVisibility, IsConfigRole, InputVisibility, IsInput and the settings flags follow the
    /// role alone. Example: a view-only user whose role has Input and Config gets the edit buttons
    /// and config tab collapsed, yet ConfigVisibility and InputVisibility stay Visible and all
    /// eight settings flags are true.
    /// </summary>
    private void ChangeVisibility()
    {
        VisibilityChanged?.Invoke(this, System.EventArgs.Empty);

        //基本的に、ビューオンリーならメニュー表示は、私が見る場合は、非表示にしている。
        if (IsViewOnly || !LoginAccount.Role.Securables.Input)
        {
            EditRibbonGroupVisibility = Visibility.Collapsed;
            ImportRibbonGroupVisibility = Visibility.Collapsed;
            AddChildVisibility = Visibility.Collapsed;
            SaveButtonVisibility = Visibility.Collapsed;
            RemoveButtonVisibility = Visibility.Collapsed;
            MoveButtonVisibility = Visibility.Collapsed;
        }
        else
        {
            EditRibbonGroupVisibility = Visibility.Visible;
            ImportRibbonGroupVisibility = Visibility.Visible;
            AddChildVisibility = Visibility.Visible;
            SaveButtonVisibility = Visibility.Visible;
            RemoveButtonVisibility = Visibility.Visible;
            MoveButtonVisibility = Visibility.Visible;
        }

        if (IsViewOnly || !LoginAccount.Role.Securables.Config)
        {
            ConfigRibbonTabItemVisibility = Visibility.Collapsed;
        }
        else
        {
            ConfigRibbonTabItemVisibility = Visibility.Visible;
        }

        // Unlike the ribbon tab above, this pair ignores IsViewOnly and follows the Config
        // securable only.
        if (!LoginAccount.Role.Securables.Config)
        {
            ConfigVisibility = Visibility.Collapsed;
            IsConfigRole = false;
        }
        else
        {
            ConfigVisibility = Visibility.Visible;
            IsConfigRole = true;
        }

        // Follows only the Input securable; IsInput below carries the same fact as a bool.
        if (!LoginAccount.Role.Securables.Input)
        {
            InputVisibility = Visibility.Collapsed;
        }
        else
        {
            InputVisibility = Visibility.Visible;
        }

        IsInput = LoginAccount.Role.Securables.Input;

        // 入力がない人、または表示のみの人はコントロールが編集できないようにする
        if (!LoginAccount.Role.Securables.Input || IsViewOnly)
        {
            IsEnabledEditRibbonGroup = false;
        }
        else
        {
            IsEnabledEditRibbonGroup = true;
        }

        // 設定がない人は、設定ウインドウを開けないようにする
        var isEnabled = LoginAccount.Role.Securables.Config;
        // All eight flags share one value, so a role with Config enables every one of them and a
        // role without it disables all eight.
        IsEnabledGeneralSetting = isEnabled;
        IsEnabledTermSetting = isEnabled;
        IsEnabledCategorySetting = isEnabled;
        IsEnabledCalendarSetting = isEnabled;
        IsEnabledDisplaySetting = isEnabled;
        IsEnabledPeriodSetting = isEnabled;
        IsEnabledAccountSetting = isEnabled;
        IsEnabledServerSetting = isEnabled;
    }




    public Visibility EditRibbonGroupVisibility
    {
        get => _editRibbonGroupVisibility;
        set => SetField(ref _editRibbonGroupVisibility, value);
    }

    public Visibility ConfigRibbonTabItemVisibility
    {
        get => _configRibbonTabItemVisibility;
        set => SetField(ref _configRibbonTabItemVisibility, value);
    }

    public Visibility EvmetoConfigRibbonTabItemVisibility
    {
        get => _evmetoConfigRibbonTabItemVisibility;
        set => SetField(ref _evmetoConfigRibbonTabItemVisibility, value);
    }

    public Visibility ImportRibbonGroupVisibility
    {
        get => _importRibbonGroupVisibility;
        set => SetField(ref _importRibbonGroupVisibility, value);
    }

    public Visibility AddChildVisibility
    {
        get => _addChildVisibility;
        set => SetField(ref _addChildVisibility, value);
    }

    public Visibility SaveButtonVisibility
    {
        get => _saveButtonVisibility;
        set => SetField(ref _saveButtonVisibility, value);
    }

    public Visibility RemoveButtonVisibility
    {
        get => _removeButtonVisibility;
        set => SetField(ref _removeButtonVisibility, value);
    }

    public Visibility MoveButtonVisibility
    {
        get => _moveButtonVisibility;
        set => SetField(ref _moveButtonVisibility, value);
    }

    public Visibility ConfigVisibility
    {
        get => _configVisibility;
        set => SetField(ref _configVisibility, value);
    }

    public Visibility InputVisibility
    {
        get => _inputVisibility;
        set => SetField(ref _inputVisibility, value);
    }

    public bool IsInput
    {
        get => _isInput;
        set => SetField(ref _isInput, value);
    }

    public bool IsConfigRole
    {
        get => _isConfigRole;
        set => SetField(ref _isConfigRole, value);
    }

    public bool IsEnabledGeneralSetting
    {
        get => _isEnabledGeneralSetting;
        set => SetField(ref _isEnabledGeneralSetting, value);
    }

    public bool IsEnabledTermSetting
    {
        get => _isEnabledTermSetting;
        set => SetField(ref _isEnabledTermSetting, value);
    }

    public bool IsEnabledCategorySetting
    {
        get => _isEnabledCategorySetting;
        set => SetField(ref _isEnabledCategorySetting, value);
    }

    public bool IsEnabledCalendarSetting
    {
        get => _isEnabledCalendarSetting;
        set => SetField(ref _isEnabledCalendarSetting, value);
    }

    public bool IsEnabledDisplaySetting
    {
        get => _isEnabledDisplaySetting;
        set => SetField(ref _isEnabledDisplaySetting, value);
    }

    public bool IsEnabledAccountSetting
    {
        get => _isEnabledAccountSetting;
        set => SetField(ref _isEnabledAccountSetting, value);
    }

    public bool IsEnabledServerSetting
    {
        get => _isEnabledServerSetting;
        set => SetField(ref _isEnabledServerSetting, value);
    }

    public bool IsEnabledPeriodSetting
    {
        get => _isEnabledPeriodSetting;
        set => SetField(ref _isEnabledPeriodSetting, value);
    }

    public bool IsEnabledEvmetoSetting
    {
        get => _isEnabledEvmetoSetting;
        set => SetField(ref _isEnabledEvmetoSetting, value);
    }

    public bool IsEnabledEditRibbonGroup
    {
        get => _isEnabledEditRibbonGroup;
        set => SetField(ref _isEnabledEditRibbonGroup, value);
    }
}
