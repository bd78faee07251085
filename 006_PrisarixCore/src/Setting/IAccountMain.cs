/*
 * Contract for the signed-in account: it holds the login account, id and name, a view-only flag
 * with its read-only inverse, and an id-keyed account dictionary that LoadAccounts fills.
 * ChangeUser takes a password and user name, has isNeedPassowrd defaulting to true, and returns a
 * bool. The remaining members are Visibility and bool flags for ribbon groups, buttons and
 * settings pages.
 */
using Prisarix.Core.Entity;
using System.Collections.Generic;
using System.Windows;


namespace Prisarix.Core.Setting {
    public interface IAccountMain {
        Account LoginAccount { get; set; }
        int LoginId { get; set; }
        string LoginName { get; set; }
        bool IsViewOnly { get; set; }
        bool IsNotViewOnly { get; }
        Dictionary<int, Account> AccountDict { get; }
        void LoadAccounts();
        bool ChangeUser(string inputPassword, string userName, bool isNeedPassowrd = true);

        /// <summary>
        /// These Visibility values come from System.Windows, which ties implementers to WPF.
        /// </summary>
        Visibility EditRibbonGroupVisibility { get; set; }
        Visibility ConfigRibbonTabItemVisibility { get; set; }
        Visibility EvmetoConfigRibbonTabItemVisibility { get; set; }
        Visibility ImportRibbonGroupVisibility { get; set; }
        Visibility AddChildVisibility { get; set; }
        Visibility SaveButtonVisibility { get; set; }
        Visibility RemoveButtonVisibility { get; set; }
        Visibility MoveButtonVisibility { get; set; }
        Visibility ConfigVisibility { get; set; }
        Visibility InputVisibility { get; set; }
        bool IsInput { get; set; }
        bool IsConfigRole { get; set; }
        /// <summary>
        /// Enable flags, one for each settings area.
        /// </summary>
        bool IsEnabledGeneralSetting { get; set; }
        bool IsEnabledTermSetting { get; set; }
        bool IsEnabledCategorySetting { get; set; }
        bool IsEnabledCalendarSetting { get; set; }
        bool IsEnabledDisplaySetting { get; set; }
        bool IsEnabledAccountSetting { get; set; }
        bool IsEnabledServerSetting { get; set; }
        bool IsEnabledPeriodSetting { get; set; }
        bool IsEnabledEvmetoSetting { get; set; }
        bool IsEnabledEditRibbonGroup { get; set; }
        /// <summary>
        /// VisibilityChanged carries nothing beyond the standard EventHandler arguments.
        /// </summary>
        event System.EventHandler VisibilityChanged;
    }
}
