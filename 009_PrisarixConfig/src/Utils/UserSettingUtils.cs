/*
 * Copies user preferences between the persisted application settings and the UserSetting object
 * held by the container-resolved UserSettingMain. LoadSettings reads each listed setting into the
 * object, and SaveSettings writes the same fields back and then calls Save. The parameterless
 * overloads take UserSettingMain.UserSetting and pass it to the ref overloads, which work on any
 * UserSetting given.
 */
using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;

namespace Prisarix.Config.Utils;

public class UserSettingUtils
{
	public void LoadSettings()
	{
		var s = _userSettingMain.UserSetting;
		this.LoadSettings(ref s);
	}

	/// <summary>
	/// Any field added here needs a matching line in SaveSettings(ref), or edits to it would never
	/// be persisted.
	/// </summary>
	public void LoadSettings(ref UserSetting s)
	{
		s.IsVisibleRibbonMenu = Prisarix.Config.Properties.Settings.Default.IsVisibleRibbonMenu;
		s.IsColorIconsEnabledOnMenu = Prisarix.Config.Properties.Settings.Default.IsColorIconsEnabledOnMenu;
		//設定したユーザーの画面から閉じたり開いたりしても、自分に適用(以後のログインは別途処理)
		s.AutoLoginUserName = Prisarix.Config.Properties.Settings.Default.AutoLoginUserName;
		s.IsEnabledPager = Prisarix.Config.Properties.Settings.Default.IsEnabledPager;
		s.PagerLimit = Prisarix.Config.Properties.Settings.Default.PagerLimit;
		s.IsGroupAddedWithPerson = Prisarix.Config.Properties.Settings.Default.IsGroupAddedWithPerson;
		s.CombinationViewOptionJson = Prisarix.Config.Properties.Settings.Default.CombinationViewOptionJson;
		s.IsBackupOnStart = Prisarix.Config.Properties.Settings.Default.IsBackupOnStart;
		s.IsBackupOnClose = Prisarix.Config.Properties.Settings.Default.IsBackupOnClose;
		s.BackupFolderPath = Prisarix.Config.Properties.Settings.Default.BackupFolderPath;
		s.BackupIntervalHours = Prisarix.Config.Properties.Settings.Default.BackupIntervalHours;
		// ServerUtils sets this value to the first-run time, so a fresh install loads that time
		// here.
		s.LastBackupDatetime = Prisarix.Config.Properties.Settings.Default.LastBackupDatetime;
		s.IsEnabledBackupMessageShow = Prisarix.Config.Properties.Settings.Default.IsEnabledBackupMessageShow;
		// The settings store these enums as ints. A cast from an int with no matching member still
		// succeeds and yields an unnamed enum value.
		s.PostalCodeToAddressType = (PostalCodeToAddressTypes)Prisarix.Config.Properties.Settings.Default.PostalCodeToAddressType;
		s.AddressToPostalCodeType = (AddressToPostalCodeTypes)Prisarix.Config.Properties.Settings.Default.AddressToPostalCodeType;
		s.JPAPIClientId = Prisarix.Config.Properties.Settings.Default.JPAPIClientId;
		s.JPAPISecretKey = Prisarix.Config.Properties.Settings.Default.JPAPISecretKey;
		s.JPAPIIPAddress = Prisarix.Config.Properties.Settings.Default.JPAPIIPAddress;
		s.IsEnabledCTI = Prisarix.Config.Properties.Settings.Default.IsEnabledCTI;
		s.IsEnabledCTIOnReceivedUnregisteredTelScript = Prisarix.Config.Properties.Settings.Default.IsEnabledCTIOnReceivedUnregisteredTelScript;
		s.IsEnabledCTIStartOnPrisarixOpen = Prisarix.Config.Properties.Settings.Default.IsEnabledCTIStartOnPrisarixOpen;
		s.HomeHistWidth = Prisarix.Config.Properties.Settings.Default.HomeHistWidth;
		s.DesignedExportFolderPath = Prisarix.Config.Properties.Settings.Default.DesignedExportFolderPath;
		s.IsEnabledMultipleReportView = Prisarix.Config.Properties.Settings.Default.IsEnabledMultipleReportView;
		s.FudemamePath = Prisarix.Config.Properties.Settings.Default.FudemamePath;
		s.ConvertFolderPath = Prisarix.Config.Properties.Settings.Default.ConvertFolderPath;
		s.IsEnabledMultipleSearchView = Prisarix.Config.Properties.Settings.Default.IsEnabledMultipleSearchView;
		s.IsEnabledClosingCheck = Prisarix.Config.Properties.Settings.Default.IsEnabledClosingCheck;
	}

	public void SaveSettings()
	{
		var s = _userSettingMain.UserSetting;
		this.SaveSettings(ref s);
	}

	/// <summary>
	/// Writes the same set of fields LoadSettings reads, in a slightly different order, and
	/// persists them all together at the end.
	/// </summary>
	public void SaveSettings(ref UserSetting s)
	{
		Prisarix.Config.Properties.Settings.Default.IsVisibleRibbonMenu = s.IsVisibleRibbonMenu;
		Prisarix.Config.Properties.Settings.Default.IsColorIconsEnabledOnMenu = s.IsColorIconsEnabledOnMenu;
		Prisarix.Config.Properties.Settings.Default.AutoLoginUserName = s.AutoLoginUserName;
		Prisarix.Config.Properties.Settings.Default.IsEnabledPager = s.IsEnabledPager;
		Prisarix.Config.Properties.Settings.Default.PagerLimit = s.PagerLimit;
		Prisarix.Config.Properties.Settings.Default.IsGroupAddedWithPerson = s.IsGroupAddedWithPerson;
		Prisarix.Config.Properties.Settings.Default.CombinationViewOptionJson = s.CombinationViewOptionJson;
		Prisarix.Config.Properties.Settings.Default.IsBackupOnStart = s.IsBackupOnStart;
		Prisarix.Config.Properties.Settings.Default.IsBackupOnClose = s.IsBackupOnClose;
		Prisarix.Config.Properties.Settings.Default.BackupFolderPath = s.BackupFolderPath;
		Prisarix.Config.Properties.Settings.Default.BackupIntervalHours = s.BackupIntervalHours;
		Prisarix.Config.Properties.Settings.Default.LastBackupDatetime = s.LastBackupDatetime;
		Prisarix.Config.Properties.Settings.Default.IsEnabledBackupMessageShow = s.IsEnabledBackupMessageShow;
		// Stored as the enum's int value, which LoadSettings casts back.
		Prisarix.Config.Properties.Settings.Default.PostalCodeToAddressType = (int)s.PostalCodeToAddressType;
		Prisarix.Config.Properties.Settings.Default.AddressToPostalCodeType = (int)s.AddressToPostalCodeType;
		Prisarix.Config.Properties.Settings.Default.JPAPIClientId = s.JPAPIClientId;
		Prisarix.Config.Properties.Settings.Default.JPAPISecretKey = s.JPAPISecretKey;
		Prisarix.Config.Properties.Settings.Default.JPAPIIPAddress = s.JPAPIIPAddress;
		Prisarix.Config.Properties.Settings.Default.IsEnabledCTI = s.IsEnabledCTI;
		Prisarix.Config.Properties.Settings.Default.IsEnabledCTIOnReceivedUnregisteredTelScript = s.IsEnabledCTIOnReceivedUnregisteredTelScript;
		Prisarix.Config.Properties.Settings.Default.IsEnabledCTIStartOnPrisarixOpen = s.IsEnabledCTIStartOnPrisarixOpen;
		Prisarix.Config.Properties.Settings.Default.HomeHistWidth = s.HomeHistWidth;
		Prisarix.Config.Properties.Settings.Default.DesignedExportFolderPath = s.DesignedExportFolderPath;
		Prisarix.Config.Properties.Settings.Default.IsEnabledMultipleReportView = s.IsEnabledMultipleReportView;
		Prisarix.Config.Properties.Settings.Default.FudemamePath = s.FudemamePath;
		Prisarix.Config.Properties.Settings.Default.IsEnabledMultipleSearchView = s.IsEnabledMultipleSearchView;
		Prisarix.Config.Properties.Settings.Default.ConvertFolderPath = s.ConvertFolderPath;
		Prisarix.Config.Properties.Settings.Default.IsEnabledClosingCheck = s.IsEnabledClosingCheck;
		// Until Save runs, the assigned values exist only in memory for this process.
		Prisarix.Config.Properties.Settings.Default.Save();
	}

	/// <summary>
	/// Resolved when a UserSettingUtils is constructed, so the container must be ready beforehand.
	/// </summary>
	private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();
}
