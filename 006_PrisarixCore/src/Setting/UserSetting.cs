/*
 * Holds per-user application options as change-notifying properties, most of them stored through
 * the inherited SetField. A few setters derive other properties when they run: the ribbon and
 * pager flags set Visibility values, the two backup inputs recompute BackupStatus, and the JSON
 * text for the member search view is parsed into a CombinationViewOption object.
 * SetCombinationViewOptionJson writes edits made on that object back into the text, and
 * EqualsValue compares the stored values of two instances field by field.
 */
using System;
using System.Text.Json;
using System.Windows;

namespace Prisarix.Core.Setting
{
    public class UserSetting : NotifyBase
    {
        #region プロパティ

        private string _autoLoginUserName;

        /// <summary>
        /// 起動時にパスワード欄にデフォルト表示するユーザ名
        /// </summary>
        public string AutoLoginUserName
        {
            get { return _autoLoginUserName; }
            set { SetField(ref _autoLoginUserName, value); }
        }

        private bool _isVisibleRibbonMenu;
        public bool IsVisibleRibbonMenu
        {
            get { return _isVisibleRibbonMenu; }
            set
            {
                SetField(ref _isVisibleRibbonMenu, value);
                // The two menu visibilities are set as opposites: true gives ribbon Visible and
                // toolbar Collapsed, and false gives the reverse. Until this setter first runs,
                // both backing fields hold default(Visibility), which is Visible.
                VisibilityRibbonMenu = value ? Visibility.Visible : Visibility.Collapsed;
                VisibilityToolBarMenu = value ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        private bool _isColorIconsEnabledOnMenu;
        public bool IsColorIconsEnabledOnMenu
        {
            get { return _isColorIconsEnabledOnMenu; }
            set { SetField(ref _isColorIconsEnabledOnMenu, value); }
        }

        private Visibility _visibilityRibbonMenu;
        public Visibility VisibilityRibbonMenu
        {
            get { return _visibilityRibbonMenu; }
            set { SetField(ref _visibilityRibbonMenu, value); }
        }

        private Visibility _visibilityToolBarMenu;
        public Visibility VisibilityToolBarMenu
        {
            get { return _visibilityToolBarMenu; }
            set { SetField(ref _visibilityToolBarMenu, value); }
        }

        private bool _isEnabledPager;
        public bool IsEnabledPager
        {
            get { return _isEnabledPager; }
            set
            {
                SetField(ref _isEnabledPager, value);
                // PagerNaviVisibility follows the flag, Visible for true and Collapsed for false.
                // Before the first set it stays at the default Visible even though the flag is
                // false.
                PagerNaviVisibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        private Visibility _pagerNaviVisibility;
        public Visibility PagerNaviVisibility
        {
            get { return _pagerNaviVisibility; }
            set { SetField(ref _pagerNaviVisibility, value); }
        }

        /// <summary>
        /// The default of 500 applies when no stored value replaces it. The setter does no range
        /// check, so a zero or negative value is kept as given.
        /// </summary>
        private int _pagerLimit = 500;
        public int PagerLimit
        {
            get { return _pagerLimit; }
            set { SetField(ref _pagerLimit, value); }
        }

        private bool _isEnabledClosingCheck;

        /// <summary>
        /// 閉じる前に確認メッセージを表示する
        /// </summary>
        public bool IsEnabledClosingCheck
        {
            get { return _isEnabledClosingCheck; }
            set { SetField(ref _isEnabledClosingCheck, value); }
        }

        private double _homeHistWidth;
        public double HomeHistWidth
        {
            get { return _homeHistWidth; }
            set { SetField(ref _homeHistWidth, value); }
        }

        private string _designedExportFolderPath;
        public string DesignedExportFolderPath
        {
            get { return _designedExportFolderPath; }
            set { SetField(ref _designedExportFolderPath, value); }
        }

        private bool _isEnabledMultipleReportView;
        public bool IsEnabledMultipleReportView
        {
            get { return _isEnabledMultipleReportView; }
            set { SetField(ref _isEnabledMultipleReportView, value); }
        }

        private string _fudemamePath;
        public string FudemamePath
        {
            get { return _fudemamePath; }
            set { SetField(ref _fudemamePath, value); }
        }

        private string _convertFolderPath;
        public string ConvertFolderPath
        {
            get { return _convertFolderPath; }
            set { SetField(ref _convertFolderPath, value); }
        }

        private bool _isEnabledMultipleSearchView;
        public bool IsEnabledMultipleSearchView
        {
            get { return _isEnabledMultipleSearchView; }
            set { SetField(ref _isEnabledMultipleSearchView, value); }
        }

        private bool _isGroupAddedWithPerson;
        public bool IsGroupAddedWithPerson
        {
            get { return _isGroupAddedWithPerson; }
            set { SetField(ref _isGroupAddedWithPerson, value); }
        }

        private string _combinationViewOptionJson;
        public string CombinationViewOptionJson
        {
            get { return _combinationViewOptionJson; }
            // The text is deserialized before it is stored. If it is null or is not valid JSON for
            // CombinationViewOption, System.Text.Json throws and neither field changes. A JSON
            // literal null stores the text but sets CombinationViewOptionCurrent to null. Every
            // assignment replaces CombinationViewOptionCurrent with a new object, so references to
            // the previous object are no longer tied to this setting.
            set { CombinationViewOptionCurrent = JsonSerializer.Deserialize<Prisarix.Core.Others.CombinationViewOption>(value, Globals.JsonOptions);  SetField(ref _combinationViewOptionJson, value); }
        }

        /// <summary>
        /// This is a plain property without SetField. Edits made on this object are not in
        /// CombinationViewOptionJson, and so EqualsValue does not see them, until
        /// SetCombinationViewOptionJson runs.
        /// </summary>
        public Prisarix.Core.Others.CombinationViewOption CombinationViewOptionCurrent { get; set; }

        private bool _isBackupOnStart;
        public bool IsBackupOnStart
        {
            get { return _isBackupOnStart; }
            set { SetField(ref _isBackupOnStart, value); }
        }

        private bool _isBackupOnClose;
        public bool IsBackupOnClose
        {
            get { return _isBackupOnClose; }
            set { SetField(ref _isBackupOnClose, value); }
        }

        private string _backupFolderPath;
        public string BackupFolderPath
        {
            get { return _backupFolderPath; }
            set { SetField(ref _backupFolderPath, value); }
        }

        private string _lastSavedFolder;
        public string LastSavedFolder
        {
            get { return _lastSavedFolder; }
            set { SetField(ref _lastSavedFolder, value); }
        }

        private int _backupIntervalHours;
        public int BackupIntervalHours
        {
            get { return _backupIntervalHours; }
            // SetBackupStatus runs after the store, so it reads the new interval.
            // LastBackupDatetime does the same, so whichever of the two is set last decides the
            // status.
            set { SetField(ref _backupIntervalHours, value); SetBackupStatus(); }
        }

        private DateTime _lastBackupDatetime;
        public DateTime LastBackupDatetime
        {
            get { return _lastBackupDatetime; }
            set { SetField(ref _lastBackupDatetime, value); SetBackupStatus(); }
        }

        private bool _isEnabledBackupMessageShow;
        public bool IsEnabledBackupMessageShow
        {
            get { return _isEnabledBackupMessageShow; }
            set { SetField(ref _isEnabledBackupMessageShow, value); }
        }

        /// <summary>
        /// Builds BackupStatus from the interval and the last backup time as of DateTime.Now at the
        /// moment of the call, and the text does not refresh by itself as time passes. Example: an
        /// interval of 24 and a last backup 2 days 5 hours ago give 53 elapsed hours, which is past
        /// 24, so the message reads 2日5時間.
        /// </summary>
        private void SetBackupStatus()
        {
            // An interval of zero clears the status whatever the last backup time is.
            if (BackupIntervalHours != 0) 
            { 
                // While LastBackupDatetime is still default(DateTime), any positive interval has
                // passed, and the elapsed span counts from year 1. With a negative interval,
                // AddHours on that minimum value throws ArgumentOutOfRangeException.
                if(LastBackupDatetime.AddHours(BackupIntervalHours) < DateTime.Now)
                {
                    var timeSpan = DateTime.Now.Subtract(LastBackupDatetime);
                    // Only whole days and the remaining hours are shown and minutes are dropped,
                    // so 1 day 23 hours 59 minutes reads 1日23時間.
                    BackupStatus = $"前回のバックアップから、{timeSpan.Days}日{timeSpan.Hours}時間、経過しています。";
                }
                else
                    BackupStatus = "";
            }
            else
            {
                BackupStatus = "";
            }
        }

        private string _backupStatus;
        /// <summary>
        /// 読み取り専用。 (BackupIntervalHours, LastBackupDatetimeプロパティにより決定）
        /// </summary>
        public string BackupStatus
        {
            get { return _backupStatus; }
            // The setter is public, but the next set of BackupIntervalHours or LastBackupDatetime
            // overwrites any value assigned here.
            set { SetField(ref _backupStatus, value); }
        }

        private Prisarix.Core.Entity.PostalCodeToAddressTypes _postalCodeToAddressType;
        public Prisarix.Core.Entity.PostalCodeToAddressTypes PostalCodeToAddressType
        {
            get { return _postalCodeToAddressType; }
            set { SetField(ref _postalCodeToAddressType, value); }
        }

        private Prisarix.Core.Entity.AddressToPostalCodeTypes _addressToPostalCodeType;
        public Prisarix.Core.Entity.AddressToPostalCodeTypes AddressToPostalCodeType
        {
            get { return _addressToPostalCodeType; }
            set { SetField(ref _addressToPostalCodeType, value); }
        }

        private string _jpAPIClientId;
        public string JPAPIClientId
        {
            get { return _jpAPIClientId; }
            set { SetField(ref _jpAPIClientId, value); }
        }

        private string _jpAPISecretKey;
        public string JPAPISecretKey
        {
            get { return _jpAPISecretKey; }
            set { SetField(ref _jpAPISecretKey, value); }
        }

        private string _jpAPIIPAddress;
        public string JPAPIIPAddress
        {
            get { return _jpAPIIPAddress; }
            set { SetField(ref _jpAPIIPAddress, value); }
        }

        private bool _isEnabledCTI;
        public bool IsEnabledCTI
        {
            get { return _isEnabledCTI; }
            set { SetField(ref _isEnabledCTI, value); }
        }

        #region CTI設計
        private bool _isEnabledCTIOnReceivedUnregisteredTelScript;
        public bool IsEnabledCTIOnReceivedUnregisteredTelScript
        {
            get { return _isEnabledCTIOnReceivedUnregisteredTelScript; }
            set { SetField(ref _isEnabledCTIOnReceivedUnregisteredTelScript, value); }
        }

        private bool _isEnabledCTIStartOnPrisarixOpen;
        public bool IsEnabledCTIStartOnPrisarixOpen
        {
            get { return _isEnabledCTIStartOnPrisarixOpen; }
            set { SetField(ref _isEnabledCTIStartOnPrisarixOpen, value); }
        }

        #endregion
        #endregion プロパティ

        #region コンストラクタ
        /// <summary>
        /// Fields keep their initializers or defaults. Derived values such as the Visibility
        /// properties and BackupStatus are set only once their source setters run.
        /// </summary>
        public UserSetting()
        {
        }

        #endregion コンストラクタ

        public void SetCombinationViewOptionJson()
        {
            // The object is serialized with Globals.JsonOptions and the text goes through the
            // CombinationViewOptionJson setter, which parses it again. That replaces
            // CombinationViewOptionCurrent with a new copy holding the same values.
            CombinationViewOptionJson = JsonSerializer.Serialize(CombinationViewOptionCurrent, Globals.JsonOptions);
        }

        /// <summary>
        /// 値が等しいか。
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool EqualsValue(UserSetting other)
        {
            // Null is never equal, and the same reference is equal without any field check.
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            // The runtime types must match exactly, so a derived type holding the same values is
            // not equal.
            if (other.GetType() != GetType()) return false;

            if (AutoLoginUserName != other.AutoLoginUserName) return false;
            if (IsVisibleRibbonMenu != other.IsVisibleRibbonMenu) return false;
            if (IsColorIconsEnabledOnMenu != other.IsColorIconsEnabledOnMenu) return false;
            if (IsEnabledPager != other.IsEnabledPager) return false;
            if (PagerLimit != other.PagerLimit) return false;
            if (IsEnabledClosingCheck != other.IsEnabledClosingCheck) return false;
            // This is a plain double comparison, so two NaN widths count as different because NaN
            // never equals NaN.
            if (HomeHistWidth != other.HomeHistWidth) return false;
            if (DesignedExportFolderPath != other.DesignedExportFolderPath) return false;
            if (IsEnabledMultipleReportView != other.IsEnabledMultipleReportView) return false;
            if (FudemamePath != other.FudemamePath) return false;
            if (ConvertFolderPath != other.ConvertFolderPath) return false;
            if (IsEnabledMultipleSearchView != other.IsEnabledMultipleSearchView) return false;
            if (IsGroupAddedWithPerson != other.IsGroupAddedWithPerson) return false;
            // This compares the JSON text, not CombinationViewOptionCurrent, so edits on that
            // object count only after SetCombinationViewOptionJson. The Visibility properties and
            // BackupStatus are not compared; they are derived from fields that are.
            if (CombinationViewOptionJson != other.CombinationViewOptionJson) return false;
            if (IsBackupOnStart != other.IsBackupOnStart) return false;
            if (IsBackupOnClose != other.IsBackupOnClose) return false;
            if (BackupFolderPath != other.BackupFolderPath) return false;
            if (BackupIntervalHours != other.BackupIntervalHours) return false;
            // DateTime equality compares ticks only, so the same instant with a different Kind
            // still counts as equal.
            if (LastBackupDatetime != other.LastBackupDatetime) return false;
            if (IsEnabledBackupMessageShow != other.IsEnabledBackupMessageShow) return false;
            if (PostalCodeToAddressType != other.PostalCodeToAddressType) return false;
            if (AddressToPostalCodeType != other.AddressToPostalCodeType) return false;
            if (JPAPIClientId != other.JPAPIClientId) return false;
            if (JPAPISecretKey != other.JPAPISecretKey) return false;
            if (JPAPIIPAddress != other.JPAPIIPAddress) return false;
            if (IsEnabledCTI != other.IsEnabledCTI) return false;
            if (IsEnabledCTIOnReceivedUnregisteredTelScript != other.IsEnabledCTIOnReceivedUnregisteredTelScript) return false;
            if (IsEnabledCTIStartOnPrisarixOpen != other.IsEnabledCTIStartOnPrisarixOpen) return false;

            return true;
        }
    }
}
