/*
 * Wraps the .NET ApplicationSettingsBase store in typed per-user properties. Each accessor reads
 * or writes the base indexer under its own property name through nameof, so the property name is
 * the stored key; renaming a property stops it from finding values saved under the old name. When
 * no user value is stored, the DefaultSettingValue text is converted to the property type, so
 * "500" becomes the int 500 and "True" the bool true. Assignments change only the in-memory values
 * until Save on the base class persists them for the current user.
 */
namespace Prisarix.Config.Properties
{
    /// <summary>
    /// The user settings of the main program: the server setting (JSON of ServerSetting), the auto
    /// login user, the backup, postal code (Japan Post API) and view preferences that
    /// UserSettingUtils copies to and from UserSetting.
    /// </summary>
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created once by the static initializer and wrapped with Synchronized, so the instance
        /// handed out by Default serialises access to its values across threads.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ServerSetting
        {
            // Returns the raw JSON text as stored; this accessor neither parses nor validates it.
            get => (string)this[nameof(ServerSetting)];
            set => this[nameof(ServerSetting)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("2000-01-01")]
        public global::System.DateTime LastBackupDatetime
        {
            // The default text is converted to a DateTime whenever no backup time has been stored
            // for the user yet.
            get => (global::System.DateTime)this[nameof(LastBackupDatetime)];
            set => this[nameof(LastBackupDatetime)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool IsVisibleRibbonMenu
        {
            // The bool defaults here are written as "True" or "False" and parsed to the property
            // type on first read.
            get => (bool)this[nameof(IsVisibleRibbonMenu)];
            set => this[nameof(IsVisibleRibbonMenu)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool IsColorIconsEnabledOnMenu
        {
            get => (bool)this[nameof(IsColorIconsEnabledOnMenu)];
            set => this[nameof(IsColorIconsEnabledOnMenu)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string AutoLoginUserName
        {
            // Holds the user name as plain text; this class never checks it against any user list.
            get => (string)this[nameof(AutoLoginUserName)];
            set => this[nameof(AutoLoginUserName)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsEnabledPager
        {
            get => (bool)this[nameof(IsEnabledPager)];
            set => this[nameof(IsEnabledPager)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("500")]
        public int PagerLimit
        {
            // Defaults to 500, and like every setter in this class it stores whatever value it is
            // given without a range check.
            get => (int)this[nameof(PagerLimit)];
            set => this[nameof(PagerLimit)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsGroupAddedWithPerson
        {
            get => (bool)this[nameof(IsGroupAddedWithPerson)];
            set => this[nameof(IsGroupAddedWithPerson)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("{}")]
        public string CombinationViewOptionJson
        {
            // Defaults to "{}", an empty JSON object, so the value parses as JSON even before the
            // user changes any view option.
            get => (string)this[nameof(CombinationViewOptionJson)];
            set => this[nameof(CombinationViewOptionJson)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsBackupOnStart
        {
            get => (bool)this[nameof(IsBackupOnStart)];
            set => this[nameof(IsBackupOnStart)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsBackupOnClose
        {
            get => (bool)this[nameof(IsBackupOnClose)];
            set => this[nameof(IsBackupOnClose)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string BackupFolderPath
        {
            get => (string)this[nameof(BackupFolderPath)];
            set => this[nameof(BackupFolderPath)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int BackupIntervalHours
        {
            // A whole number of hours that defaults to 0; the accessor itself gives no special
            // meaning to any value.
            get => (int)this[nameof(BackupIntervalHours)];
            set => this[nameof(BackupIntervalHours)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsEnabledBackupMessageShow
        {
            get => (bool)this[nameof(IsEnabledBackupMessageShow)];
            set => this[nameof(IsEnabledBackupMessageShow)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int PostalCodeToAddressType
        {
            // Stored as a plain int that defaults to 0; this class maps no numbers to named
            // choices, so that meaning belongs to the code that reads it.
            get => (int)this[nameof(PostalCodeToAddressType)];
            set => this[nameof(PostalCodeToAddressType)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int AddressToPostalCodeType
        {
            get => (int)this[nameof(AddressToPostalCodeType)];
            set => this[nameof(AddressToPostalCodeType)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string JPAPIClientId
        {
            // The three JPAPI values are separate string settings; none of them is checked or
            // combined here.
            get => (string)this[nameof(JPAPIClientId)];
            set => this[nameof(JPAPIClientId)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string JPAPISecretKey
        {
            get => (string)this[nameof(JPAPISecretKey)];
            set => this[nameof(JPAPISecretKey)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string JPAPIIPAddress
        {
            get => (string)this[nameof(JPAPIIPAddress)];
            set => this[nameof(JPAPIIPAddress)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsEnabledCTI
        {
            get => (bool)this[nameof(IsEnabledCTI)];
            set => this[nameof(IsEnabledCTI)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsEnabledCTIOnReceivedUnregisteredTelScript
        {
            get => (bool)this[nameof(IsEnabledCTIOnReceivedUnregisteredTelScript)];
            set => this[nameof(IsEnabledCTIOnReceivedUnregisteredTelScript)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsEnabledCTIStartOnPrisarixOpen
        {
            get => (bool)this[nameof(IsEnabledCTIStartOnPrisarixOpen)];
            set => this[nameof(IsEnabledCTIStartOnPrisarixOpen)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("0")]
        public double HomeHistWidth
        {
            // A double width parsed from the default text "0" while it is unset.
            get => (double)this[nameof(HomeHistWidth)];
            set => this[nameof(HomeHistWidth)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string DesignedExportFolderPath
        {
            // Like the other path settings, this one is stored as text and is not checked for
            // existence here.
            get => (string)this[nameof(DesignedExportFolderPath)];
            set => this[nameof(DesignedExportFolderPath)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsEnabledMultipleReportView
        {
            get => (bool)this[nameof(IsEnabledMultipleReportView)];
            set => this[nameof(IsEnabledMultipleReportView)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string FudemamePath
        {
            get => (string)this[nameof(FudemamePath)];
            set => this[nameof(FudemamePath)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string ConvertFolderPath
        {
            get => (string)this[nameof(ConvertFolderPath)];
            set => this[nameof(ConvertFolderPath)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsEnabledMultipleSearchView
        {
            get => (bool)this[nameof(IsEnabledMultipleSearchView)];
            set => this[nameof(IsEnabledMultipleSearchView)] = value;
        }

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool IsEnabledClosingCheck
        {
            get => (bool)this[nameof(IsEnabledClosingCheck)];
            set => this[nameof(IsEnabledClosingCheck)] = value;
        }
    }
}
