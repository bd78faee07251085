/*
 * Settings window that copies each option from the shared SettingInfo instance into
 * ReactiveProperty objects for two-way binding. When the window closes without cancelling, it
 * writes them back to SettingInfo and persists them through SettingInfoをデータベースに保存. The constructor
 * seeds the properties and wires each ReactiveCommand to a private handler, adding all of them to
 * one CompositeDisposable that Dispose releases. Window_Loaded opens the EF context used by the
 * account editor, the CSV export and the test buttons; account edits are saved at once through
 * SaveAccount. Import and the config reset reload SettingInfo, push the values back through
 * ReloadReactiveProperties and rebind DataContext. Reset handlers either set ReactiveProperties,
 * which are saved later, or write SettingInfo directly.
 */
using C1.WPF;
using Prisarix.Initilize;
using Prisarix.SchemaDefinition;
using Prisarix.Stock;
using Prisarix.Validation;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.Common;
using System.Data.Entity;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Printing;
using System.Reactive.Disposables;
using System.Security.Principal;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Prisarix.Setting
{
	/// <summary>
	/// SettingView.xaml の相互作用ロジック
	/// </summary>

	public partial class SettingView : Window,INotifyPropertyChanged,IDisposable
	{
		/// <summary>
		/// Context shared by the account handlers, Export and the test buttons. It stays null until
		/// Window_Loaded runs, so those handlers depend on the window having loaded first.
		/// </summary>
		PrisarixEntities context;

		/// <summary>
		/// Set by WindowClose or Cancel just before Close. Window_Closing reads it to decide
		/// whether to save.
		/// </summary>
		bool isCancel;

		/// <summary>
		/// Guard that turns every Dispose call after the first into a no-op.
		/// </summary>
		bool disposedValue;

		/// <summary>
		/// Points at the SettingInfo singleton. Some reset handlers write into it directly instead
		/// of going through a ReactiveProperty, so those changes bypass SaveConfigs.
		/// </summary>
		public SettingInfo SettingData { get; set; }


		/// <summary>
		/// Every ReactiveProperty below is created in the constructor from the current SettingInfo
		/// value. SaveConfigs copies it back and ReloadReactiveProperties refreshes it. A new
		/// setting has to be added in all three places.
		/// </summary>
		public Reactive.Bindings.ReactiveProperty<bool> IsAvaialbleClosingCheck { get; set; }

		public Reactive.Bindings.ReactiveProperty<bool> IsShowMoveButton { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsShowDuplicateButton { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsShowAddinProcessButton { get; set; }

		public Reactive.Bindings.ReactiveProperty<string> FudemamePath { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> ConvertFolderPath { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> ConvertFolderAppended { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsExportToUserFolder { get; set; }

		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableAddin { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableCTINotifyNameWithPerson { get; set; }


		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableGroupSearchHome { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsAvailablePersonSearchHome { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsSearchBoxCommon { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableConditionOfSearchBox { get; set; }


		public Reactive.Bindings.ReactiveProperty<AutoNumberUsageType> AutoNumberUsage { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableAutoNumberDate { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> AutoNumberPrefix { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> AutoNumberSuffix { get; set; }
		public Reactive.Bindings.ReactiveProperty<int> AutoNumberDigit { get; set; }

		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableGroupOverlapping { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> GroupOverlappingFields { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsAvailablePersonOverlapping { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> PersonOverlappingFields { get; set; }

		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableUserFolder { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableUserFolderShortcutOpen { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> UserFolderPath { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> UserFolderPathExpression { get; set; }

		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableGroupCopy { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> GroupCopyExpression { get; set; }


		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableGroupSort { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> GroupGridFields { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableMemoSort { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> MemoSortFields { get; set; }

		public Reactive.Bindings.ReactiveProperty<bool> IsBackupOnStart { get; set; }
		public Reactive.Bindings.ReactiveProperty<bool> IsBackupOnClose { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> BackupFolderPath { get; set; }
		public Reactive.Bindings.ReactiveProperty<int> BackupIntervalHours { get; set; }

		public Reactive.Bindings.ReactiveProperty<bool> IsAvailableCTIOpenPrisarix { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionName1ByGroup { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionName2ByGroup { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionName3ByGroup { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionName4ByGroup { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionNoByGroup { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionPersonCategoryByGroup { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionGroupCategoryByGroup { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionGroupNameByGroup { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionAddressByGroup { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionName1ByPerson { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionName2ByPerson { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionNoByPerson { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionPersonCategoryByPerson { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionGroupCategoryByPerson { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionGroupNameByPerson { get; set; }
		public Reactive.Bindings.ReactiveProperty<string> CTIExpressionAddressByPerson { get; set; }



		/// <summary>
		/// Receives a tab number as a string from the view. SelectItem passes it on to
		/// SelectedButton and SelectedTabIndex.
		/// </summary>
		public Reactive.Bindings.ReactiveCommand<string> ButtonSelectItem { get; } = new Reactive.Bindings.ReactiveCommand<string>();
		/// <summary>
		/// Starts at "0" together with SelectedTabIndex 0, so the first tab is selected. SelectItem
		/// keeps the two in step.
		/// </summary>
		public Reactive.Bindings.ReactiveProperty<string> SelectedButton { get; set; } = new Reactive.Bindings.ReactiveProperty<string>("0");
		public Reactive.Bindings.ReactiveProperty<int> SelectedTabIndex { get; set; } = new Reactive.Bindings.ReactiveProperty<int>(0);
		public Reactive.Bindings.ReactiveCommand ButtonHelp { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonClose { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonCancel { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonExport { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonImport { get; } = new Reactive.Bindings.ReactiveCommand();

		public Reactive.Bindings.ReactiveCommand ButtonServerSetting { get; } = new Reactive.Bindings.ReactiveCommand();

		public Reactive.Bindings.ReactiveCommand ButtonAddAccount { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonConfirmAccount { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonRemoveAccount { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonSetAutoLogin { get; } = new Reactive.Bindings.ReactiveCommand();
		public ObservableCollection<Account> AccountData { get; set; } = new ObservableCollection<Account>();
		public Reactive.Bindings.ReactiveProperty<Account> SelectedAccount { get; set; } = new Reactive.Bindings.ReactiveProperty<Account>();


		public Reactive.Bindings.ReactiveCommand ButtonSetAutoWidth { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonSelectFudemame { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonSelectConvertFolder { get; } = new Reactive.Bindings.ReactiveCommand();

		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultHomeImage { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultDocResource { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultIMEandConverter { get; } = new Reactive.Bindings.ReactiveCommand();

		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultConverter { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonRemoveInfos { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonRemovePersons { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonRemoveGroups { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultColor { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultButtonColor { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultButtonMouseColor { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultRegisterButtonColor { get; } = new Reactive.Bindings.ReactiveCommand();


		/// <summary>
		/// Holds the AutoNumberUsageType member name as text rather than the enum. The constructor
		/// replaces this initial text with SettingInfo's value, and SaveConfigs parses the text
		/// back into the enum.
		/// </summary>
		public Reactive.Bindings.ReactiveProperty<string> AutoNumberUsageSelected { get; set; } = new Reactive.Bindings.ReactiveProperty<string>("利用しない");

		/// <summary>
		/// The initial 1 is overwritten in Window_Loaded with the stored AutoNumber config value.
		/// ChangeAutoNumber writes the edited value back.
		/// </summary>
		public Reactive.Bindings.ReactiveProperty<int> AutoNumberCurrent { get; set; } = new Reactive.Bindings.ReactiveProperty<int>(1);
		public Reactive.Bindings.ReactiveCommand ButtonChangeAutoNumber { get; } = new Reactive.Bindings.ReactiveCommand();

		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultOverlapping { get; } = new Reactive.Bindings.ReactiveCommand();

		public Reactive.Bindings.ReactiveCommand ButtonSelectUserFolder { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonOpenUserFolder { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultUserFolder { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultRecordCopy { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultSort { get; } = new Reactive.Bindings.ReactiveCommand();

		public Reactive.Bindings.ReactiveCommand ButtonSelectBackupFolder { get; } = new Reactive.Bindings.ReactiveCommand();
		public Reactive.Bindings.ReactiveCommand ButtonOpenBackupFolder { get; } = new Reactive.Bindings.ReactiveCommand();

		public Reactive.Bindings.ReactiveCommand ButtonLoadDefaultCTI { get; } = new Reactive.Bindings.ReactiveCommand();

		/// <summary>
		/// Owns every command subscription and every ReactiveProperty created in the constructor.
		/// Dispose releases them all at once.
		/// </summary>
		CompositeDisposable Disposable { get; } = new CompositeDisposable();


		/// <summary>
		/// Creates each ReactiveProperty from the current SettingInfo values and subscribes each
		/// command to its handler. The database is not touched here; that waits for Window_Loaded.
		/// </summary>
		public SettingView()
		{
			InitializeComponent();

			// SettingData has to be assigned before FudemamePath and ConvertFolderPath, because
			// those two are seeded from it rather than from GetInstance.
			SettingData = SettingInfo.GetInstance;

			// The window binds to itself, so XAML paths resolve directly against the
			// ReactiveProperty and command members of this class.
			DataContext = this;


			// Each Subscribe result goes into Disposable, so the handlers stop receiving commands
			// once Dispose runs.
			ButtonSelectItem.Subscribe(x =>
			{
				SelectItem(x);
			}).AddTo(Disposable);


			ButtonHelp.Subscribe(_ =>
			{
				Help();
			}).AddTo(Disposable);

			ButtonClose.Subscribe(_ =>
			{
				WindowClose();
			}).AddTo(Disposable);

			ButtonCancel.Subscribe(_ =>
			{
				Cancel();
			}).AddTo(Disposable);

			ButtonExport.Subscribe(_ =>
			{
				Export();
			}).AddTo(Disposable);

			ButtonImport.Subscribe(_ =>
			{
				Import();
			}).AddTo(Disposable);

			// Seeding from GetInstance and from SettingData gives the same values, because
			// SettingData was just set to that same singleton.
			IsAvaialbleClosingCheck = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvaialbleClosingCheck).AddTo(Disposable);


			ButtonServerSetting.Subscribe(_ =>
			{
				ServerSetting();
			}).AddTo(Disposable);

			IsShowMoveButton = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsShowMoveButton).AddTo(Disposable);
			IsShowDuplicateButton = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsShowDuplicateButton).AddTo(Disposable);
			IsShowAddinProcessButton = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsShowAddinProcessButton).AddTo(Disposable);


			ButtonSetAutoWidth.Subscribe(_ =>
			{
				SetAutoWidth();
			}).AddTo(Disposable);

			ButtonSelectFudemame.Subscribe(_ =>
			{
				SelectFudemame();
			}).AddTo(Disposable);

			ButtonSelectConvertFolder.Subscribe(_ =>
			{
				SelectConvertFolder();
			}).AddTo(Disposable);



			// These two paths are read from SettingData. Both are changed only through the folder
			// and file pickers or by typing in the bound fields.
			FudemamePath = new Reactive.Bindings.ReactiveProperty<string>(SettingData.FudemamePath).AddTo(Disposable);
			ConvertFolderPath = new Reactive.Bindings.ReactiveProperty<string>(SettingData.ConvertFolderPath).AddTo(Disposable);
			ConvertFolderAppended = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.ConvertFolderAppended).AddTo(Disposable);
			IsExportToUserFolder = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsExportToUserFolder).AddTo(Disposable);


			IsAvailableAddin = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableAddin).AddTo(Disposable);

			IsAvailableGroupSearchHome = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableGroupSearchHome).AddTo(Disposable);
			IsAvailablePersonSearchHome = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailablePersonSearchHome).AddTo(Disposable);
			IsSearchBoxCommon = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsSearchBoxCommon).AddTo(Disposable);
			IsAvailableConditionOfSearchBox = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableConditionOfSearchBox).AddTo(Disposable);





			ButtonAddAccount.Subscribe(_ =>
			{
				AddAccount();
			}).AddTo(Disposable);

			ButtonConfirmAccount.Subscribe(_ =>
			{
				ConfirmAccount();
			}).AddTo(Disposable);

			ButtonRemoveAccount.Subscribe(_ =>
			{
				RemoveAccount();
			}).AddTo(Disposable);

			ButtonSetAutoLogin.Subscribe(_ =>
			{
				SetAutoLogin();
			}).AddTo(Disposable);




			ButtonLoadDefaultHomeImage.Subscribe(_ =>
			{
				LoadDefaultHomeImage();
			}).AddTo(Disposable);


			ButtonLoadDefaultDocResource.Subscribe(_ =>
			{
				LoadDefaultDocResource();
			}).AddTo(Disposable);


			ButtonLoadDefaultIMEandConverter.Subscribe(_ =>
			{
				LoadDefaultIMEandConverter();
			}).AddTo(Disposable);

			ButtonLoadDefaultConverter.Subscribe(_ =>
			{
				LoadDefaultConverter();
			}).AddTo(Disposable);

			ButtonRemoveInfos.Subscribe(_ =>
			{
				RemoveInfos();
			}).AddTo(Disposable);

			ButtonRemovePersons.Subscribe(_ =>
			{
				RemoveInfoPersons();
			}).AddTo(Disposable);

			ButtonRemoveGroups.Subscribe(_ =>
			{
				RemoveInfoGroups();
			}).AddTo(Disposable);

			ButtonLoadDefaultColor.Subscribe(_ =>
			{
				LoadDefaultColor();
			}).AddTo(Disposable);

			ButtonLoadDefaultButtonColor.Subscribe(_ =>
			{
				LoadDefaultButtonColor();
			}).AddTo(Disposable);

			ButtonLoadDefaultButtonMouseColor.Subscribe(_ =>
			{
				LoadDefaultButtonMouseColor();
			}).AddTo(Disposable);

			ButtonLoadDefaultRegisterButtonColor.Subscribe(_ =>
			{
				LoadDefaultRegisterButtonColor();
			}).AddTo(Disposable);


			// The enum value is stored as its member name, so the bound text shows a name such as
			// the initial "利用しない" rather than a number.
			AutoNumberUsageSelected.Value = SettingInfo.GetInstance.AutoNumberUsage.ToString();
			IsAvailableAutoNumberDate = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableAutoNumberDate).AddTo(Disposable);
			AutoNumberPrefix = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.AutoNumberPrefix).AddTo(Disposable);
			AutoNumberSuffix = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.AutoNumberSuffix).AddTo(Disposable);
			AutoNumberDigit = new Reactive.Bindings.ReactiveProperty<int>(SettingInfo.GetInstance.AutoNumberDigit).AddTo(Disposable);

			ButtonChangeAutoNumber.Subscribe(_ =>
			{
				ChangeAutoNumber();
			}).AddTo(Disposable);


			IsAvailableGroupOverlapping = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableGroupOverlapping).AddTo(Disposable);
			GroupOverlappingFields = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.GroupOverlappingFields).AddTo(Disposable);
			IsAvailablePersonOverlapping = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailablePersonOverlapping).AddTo(Disposable);
			PersonOverlappingFields = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.PersonOverlappingFields).AddTo(Disposable);

			ButtonLoadDefaultOverlapping.Subscribe(_ =>
			{
				LoadDefaultOverlapping();
			}).AddTo(Disposable);


			IsAvailableUserFolder = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableUserFolder).AddTo(Disposable);
			IsAvailableUserFolderShortcutOpen = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableUserFolderShortcutOpen).AddTo(Disposable);
			UserFolderPath = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.UserFolderPath).AddTo(Disposable);
			UserFolderPathExpression = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.UserFolderPathExpression).AddTo(Disposable);

			ButtonSelectUserFolder.Subscribe(_ =>
			{
				SelectUserFolder();
			}).AddTo(Disposable);

			ButtonOpenUserFolder.Subscribe(_ =>
			{
				OpenUserFolder();
			}).AddTo(Disposable);

			ButtonLoadDefaultUserFolder.Subscribe(_ =>
			{
				LoadDefaultUserFolder();
			}).AddTo(Disposable);



			IsAvailableGroupCopy = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableGroupCopy).AddTo(Disposable);
			GroupCopyExpression = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.GroupCopyExpression).AddTo(Disposable);

			ButtonLoadDefaultRecordCopy.Subscribe(_ =>
			{
				LoadDefaultRecordCopy();
			}).AddTo(Disposable);


			ButtonLoadDefaultSort.Subscribe(_ =>
			{
				LoadDefaultSort();
			}).AddTo(Disposable);





			IsBackupOnStart = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsBackupOnStart).AddTo(Disposable);
			IsBackupOnClose = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsBackupOnClose).AddTo(Disposable);
			BackupFolderPath = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.BackupFolderPath).AddTo(Disposable);
			BackupIntervalHours = new Reactive.Bindings.ReactiveProperty<int>(SettingInfo.GetInstance.BackupIntervalHours).AddTo(Disposable);

			ButtonSelectBackupFolder.Subscribe(_ =>
			{
				SelectBackupFolder();
			}).AddTo(Disposable);

			ButtonOpenBackupFolder.Subscribe(_ =>
			{
				OpenBackupFolder();
			}).AddTo(Disposable);



			IsAvailableCTINotifyNameWithPerson = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableCTINotifyNameWithPerson).AddTo(Disposable);
			IsAvailableCTIOpenPrisarix = new Reactive.Bindings.ReactiveProperty<bool>(SettingInfo.GetInstance.IsAvailableCTIOpenPrisarix).AddTo(Disposable);
			CTIExpressionName1ByGroup = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionName1ByGroup).AddTo(Disposable);
			CTIExpressionName2ByGroup = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionName2ByGroup).AddTo(Disposable);
			CTIExpressionName3ByGroup = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionName3ByGroup).AddTo(Disposable);
			CTIExpressionName4ByGroup = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionName4ByGroup).AddTo(Disposable);
			CTIExpressionNoByGroup = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionNoByGroup).AddTo(Disposable);
			CTIExpressionPersonCategoryByGroup = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionPersonCategoryByGroup).AddTo(Disposable);
			CTIExpressionGroupCategoryByGroup = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionGroupCategoryByGroup).AddTo(Disposable);
			CTIExpressionGroupNameByGroup = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionGroupNameByGroup).AddTo(Disposable);
			CTIExpressionAddressByGroup = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionAddressByGroup).AddTo(Disposable);
			CTIExpressionName1ByPerson = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionName1ByPerson).AddTo(Disposable);
			CTIExpressionName2ByPerson = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionName2ByPerson).AddTo(Disposable);
			CTIExpressionNoByPerson = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionNoByPerson).AddTo(Disposable);
			CTIExpressionPersonCategoryByPerson = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionPersonCategoryByPerson).AddTo(Disposable);
			CTIExpressionGroupCategoryByPerson = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionGroupCategoryByPerson).AddTo(Disposable);
			CTIExpressionGroupNameByPerson = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionGroupNameByPerson).AddTo(Disposable);
			CTIExpressionAddressByPerson = new Reactive.Bindings.ReactiveProperty<string>(SettingInfo.GetInstance.CTIExpressionAddressByPerson).AddTo(Disposable);

			ButtonLoadDefaultCTI.Subscribe(_ =>
			{
				LoadDefaultCTI();
			}).AddTo(Disposable);

		}



		/// <summary>
		/// Runs once the window is shown. It creates the shared context, fills AccountData and
		/// reads the current auto-number counter.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{

			// The context is created here rather than in the constructor and is reused by later
			// account edits, so entities added to AccountData stay tracked by it.
			context = PrisarixEntities.Create();
			try
			{
				// Load pulls every account into the context's local cache. If it fails, the window
				// reports the error and closes before any other setup runs.
				context.Accounts.Load();
			}
			catch (Exception ex)
			{
				// isCancel is still false at this point, so the Close below goes through
				// Window_Closing, which saves the settings as on a normal close.
				var Message = new MessageBoxEx("アカウントの設定を読み込もうとしましたが、エラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error, (System.Windows.Window)this);
				Message.ShowDialog();
				Close();
				return;
			}

			// Accounts are listed in ascending 順番 order. AddAccount relies on that column by
			// giving a new account the current maximum plus one.
			foreach (var a in context.Accounts.OrderBy(x => x.順番).ToList())
			{
				AccountData.Add(a);
			}

			// This requires a Configs row named "AutoNumber" whose 値 is an integer string. First
			// throws if the row is missing, and int.Parse throws if the value is not a number.
			AutoNumberCurrent.Value = int.Parse(context.Configs.Where(x => x.名前 == "AutoNumber").First().値);

		}

		/// <summary>
		/// Switches the visible tab. For example, "3" sets SelectedButton to "3" and
		/// SelectedTabIndex to 3. A non-numeric string makes int.Parse throw.
		/// </summary>
		private void SelectItem(string selectedItem)
		{
			SelectedButton.Value = selectedItem;
			SelectedTabIndex.Value = int.Parse(selectedItem);
		}

		/// <summary>
		/// Opens the help page that matches the tab currently selected, read from SelectedTabIndex.
		/// </summary>
		private void Help()
		{
			string url;
			// Tabs 1 and 2 share one page, and any index outside 0 to 19 falls through to the
			// general help page.
			switch (SelectedTabIndex.Value)
			{
				case 0:
					url = "https://help.example/customer/help/setting-general/";
					break;
				case 1:
					url = "https://help.example/customer/help/setting-history/";
					break;
				case 2:
					url = "https://help.example/customer/help/setting-history/";
					break;
				case 3:
					url = "https://help.example/customer/help/setting-export-document/";
					break;
				case 4:
					url = "https://help.example/customer/help/setting-postaltransfer/";
					break;
				case 5:
					url = "https://help.example/customer/help/setting-term-list/";
					break;
				case 6:
					url = "https://help.example/customer/help/setting-input/";
					break;
				case 7:
					url = "https://help.example/customer/help/search/";
					break;
				case 8:
					url = "https://help.example/customer/help/specific-functions/";
					break;
				case 9:
					url = "https://help.example/customer/help/setting-account/";
					break;
				case 10:
					url = "https://help.example/customer/help/setting-initialize/";
					break;
				case 11:
					url = "https://help.example/customer/help/setting-information/";
					break;
				case 12:
					url = "https://help.example/customer/help/setting-color/";
					break;
				case 13:
					url = "https://help.example/customer/help/setting-autonumber/";
					break;
				case 14:
					url = "https://help.example/customer/help/setting-overlapping/";
					break;
				case 15:
					url = "https://help.example/customer/help/userfolder/";
					break;
				case 16:
					url = "https://help.example/customer/help/setting-copytext/";
					break;
				case 17:
					url = "https://help.example/customer/help/sort-setting/";
					break;
				case 18:
					url = "https://help.example/customer/help/setting-backup/";
					break;
				case 19:
					url = "https://help.example/customer/help/setting-cti-cooperation/";
					break;
				default:
					url = "https://help.example/customer/help/";
					break;
			}

			// If no browser can be started, the exception is swallowed and the window carries on
			// unchanged.
			try
			{
				// Through the shell, Process.Start opens a URL in the default browser.
				Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
			}
			catch (Exception ex)
			{
				// 開けなかった場合は処理しない。
			}

		}
		/// <summary>
		/// Marks the close as confirmed, so Window_Closing saves and disposes.
		/// </summary>
		private void WindowClose()
		{
			isCancel = false;
			Close();
		}

		/// <summary>
		/// Marks the close as cancelled, so Window_Closing returns before SaveConfigs. Edits held
		/// in the ReactiveProperties are dropped, but values that handlers wrote directly into
		/// SettingData stay in the singleton.
		/// </summary>
		private void Cancel()
		{
			isCancel = true;
			Close();
		}
		/// <summary>
		/// Every close path arrives here, including the title-bar close box, which leaves isCancel
		/// false and therefore saves just like ButtonClose.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// On cancel, nothing is saved and Dispose is not called from this handler.
			if (isCancel)
			{
				return;
			}

			// The settings are saved before Dispose, because Dispose releases the
			// ReactiveProperties whose Value this method reads.
			SaveConfigs();
			Dispose();
		}

		/// <summary>
		/// Copies every ReactiveProperty into SettingInfo, persists it, and then rebuilds the
		/// caches and colors derived from the saved settings. Both closing and Export call it.
		/// </summary>
		private void SaveConfigs()
		{
			//入力中の値を確定させるために、フォーカスを移動しておく。
			this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
			//キーボードフォーカスを外す。
			Keyboard.ClearFocus();


			// 画面を閉じた時の動作に入力画面に戻る設定があるかどうか
			SettingInfo.GetInstance.IsAvaialbleClosingCheck = IsAvaialbleClosingCheck.Value;


			// 筆まめのパス確保
			SettingData.FudemamePath = FudemamePath.Value;
			SettingData.ConvertFolderPath = ConvertFolderPath.Value;

			// エクスポートフォルダの取得
			SettingInfo.GetInstance.IsExportToUserFolder = IsExportToUserFolder.Value;

			SettingInfo.GetInstance.ConvertFolderAppended = ConvertFolderAppended.Value;


			SettingInfo.GetInstance.IsShowMoveButton = IsShowMoveButton.Value;
			SettingInfo.GetInstance.IsShowDuplicateButton = IsShowDuplicateButton.Value;
			SettingInfo.GetInstance.IsShowAddinProcessButton = IsShowAddinProcessButton.Value;



			SettingInfo.GetInstance.IsAvailableAddin = IsAvailableAddin.Value;

			SettingInfo.GetInstance.IsAvailableGroupSearchHome = IsAvailableGroupSearchHome.Value;
			SettingInfo.GetInstance.IsAvailablePersonSearchHome = IsAvailablePersonSearchHome.Value;
			SettingInfo.GetInstance.IsSearchBoxCommon = IsSearchBoxCommon.Value;
			SettingInfo.GetInstance.IsAvailableConditionOfSearchBox = IsAvailableConditionOfSearchBox.Value;



			// Enum.TryParse does not throw for an unknown name. It returns false and leaves
			// autoNumberUsageType at the enum's default value, so the catch handles other
			// exceptions only.
			try
			{
				Enum.TryParse<AutoNumberUsageType>(AutoNumberUsageSelected.Value, out AutoNumberUsageType autoNumberUsageType);
				SettingInfo.GetInstance.AutoNumberUsage = autoNumberUsageType;
			}
			catch (Exception ex)
			{
				SettingInfo.GetInstance.AutoNumberUsage = AutoNumberUsageType.利用しない;
			}

			SettingInfo.GetInstance.IsAvailableAutoNumberDate = IsAvailableAutoNumberDate.Value;
			SettingInfo.GetInstance.AutoNumberPrefix = AutoNumberPrefix.Value;
			SettingInfo.GetInstance.AutoNumberSuffix = AutoNumberSuffix.Value;
			SettingInfo.GetInstance.AutoNumberDigit = AutoNumberDigit.Value;

			SettingInfo.GetInstance.IsAvailableGroupOverlapping = IsAvailableGroupOverlapping.Value;
			SettingInfo.GetInstance.GroupOverlappingFields = GroupOverlappingFields.Value;
			SettingInfo.GetInstance.IsAvailablePersonOverlapping = IsAvailablePersonOverlapping.Value;
			SettingInfo.GetInstance.PersonOverlappingFields = PersonOverlappingFields.Value;

			SettingInfo.GetInstance.IsAvailableUserFolder = IsAvailableUserFolder.Value;
			SettingInfo.GetInstance.IsAvailableUserFolderShortcutOpen = IsAvailableUserFolderShortcutOpen.Value;
			SettingInfo.GetInstance.UserFolderPath = UserFolderPath.Value;
			SettingInfo.GetInstance.UserFolderPathExpression = UserFolderPathExpression.Value;

			SettingInfo.GetInstance.IsAvailableGroupCopy = IsAvailableGroupCopy.Value;
			SettingInfo.GetInstance.GroupCopyExpression = GroupCopyExpression.Value;

			SettingInfo.GetInstance.IsBackupOnStart = IsBackupOnStart.Value;
			SettingInfo.GetInstance.IsBackupOnClose = IsBackupOnClose.Value;
			SettingInfo.GetInstance.BackupFolderPath = BackupFolderPath.Value;
			SettingInfo.GetInstance.BackupIntervalHours = BackupIntervalHours.Value;

			SettingInfo.GetInstance.IsAvailableCTINotifyNameWithPerson = IsAvailableCTINotifyNameWithPerson.Value;
			SettingInfo.GetInstance.IsAvailableCTIOpenPrisarix = IsAvailableCTIOpenPrisarix.Value;
			SettingInfo.GetInstance.CTIExpressionName1ByGroup = CTIExpressionName1ByGroup.Value;
			SettingInfo.GetInstance.CTIExpressionName2ByGroup = CTIExpressionName2ByGroup.Value;
			SettingInfo.GetInstance.CTIExpressionName3ByGroup = CTIExpressionName3ByGroup.Value;
			SettingInfo.GetInstance.CTIExpressionName4ByGroup = CTIExpressionName4ByGroup.Value;
			SettingInfo.GetInstance.CTIExpressionNoByGroup = CTIExpressionNoByGroup.Value;
			SettingInfo.GetInstance.CTIExpressionPersonCategoryByGroup = CTIExpressionPersonCategoryByGroup.Value;
			SettingInfo.GetInstance.CTIExpressionGroupCategoryByGroup = CTIExpressionGroupCategoryByGroup.Value;
			SettingInfo.GetInstance.CTIExpressionGroupNameByGroup = CTIExpressionGroupNameByGroup.Value;
			SettingInfo.GetInstance.CTIExpressionAddressByGroup = CTIExpressionAddressByGroup.Value;
			SettingInfo.GetInstance.CTIExpressionName1ByPerson = CTIExpressionName1ByPerson.Value;
			SettingInfo.GetInstance.CTIExpressionName2ByPerson = CTIExpressionName2ByPerson.Value;
			SettingInfo.GetInstance.CTIExpressionNoByPerson = CTIExpressionNoByPerson.Value;
			SettingInfo.GetInstance.CTIExpressionPersonCategoryByPerson = CTIExpressionPersonCategoryByPerson.Value;
			SettingInfo.GetInstance.CTIExpressionGroupCategoryByPerson = CTIExpressionGroupCategoryByPerson.Value;
			SettingInfo.GetInstance.CTIExpressionGroupNameByPerson = CTIExpressionGroupNameByPerson.Value;
			SettingInfo.GetInstance.CTIExpressionAddressByPerson = CTIExpressionAddressByPerson.Value;


			// Persistence happens only after all the assignments above. A setting assigned after
			// this call would not be stored by it.
			SettingInfo.GetInstance.SettingInfoをデータベースに保存();

			// オーバーラップチェック用リスト データベースを更新してからチェックリストを更新すること
			SettingInfo.GetInstance.SetOverlappingCheckList();


			// SetSortList is refreshed after the save, in the same way as the overlapping list
			// above it.
			SettingInfo.GetInstance.SetSortList();

			// Clearing 置換用語 drops the cached term replacements held in SettingInfo.
			SettingInfo.GetInstance.置換用語 = null;


			// Background and button colors are applied from the saved settings, so color edits
			// show up once the window closes.
			Utils.SetBackgroundColors();
			Utils.SetButtonColors();


		}

		/// <summary>
		/// Re-points SettingData at the current singleton. The ReactiveProperties are not refreshed
		/// by this.
		/// </summary>
		public void ReloadContext()
		{
			SettingData = SettingInfo.GetInstance;
		}

		/// <summary>
		/// Writes every Configs row to a CSV file that the user chooses.
		/// </summary>
		private void Export()
		{
			// SaveConfigs runs first so that the exported rows include edits made in this window.
			// It runs even if the save dialog is then cancelled.
			SaveConfigs();

			var sfd = new SaveFileDialog

			{
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				FileName = "設定.csv",
				Filter = "すべてのファイル|*.*|CSV ファイル|*.csv",
				FilterIndex = 2

			};

			//ダイアログを表示する
			if (sfd.ShowDialog() != true)
			{
				return;
			}

			//OKボタンがクリックされたとき、選択されたファイル名を取得する
			string fileName = sfd.FileName;


			// AsNoTracking makes the query return the row values just written by SaveConfigs.
			// Without it, rows already attached to the shared context would come back with their
			// cached values.
			var list = context.Configs.AsNoTracking().OrderBy(x => x.ID).ToList();

			try
			{
				// A header row is written and every field is quoted, whatever its content.
				// InvariantCulture keeps number formatting independent of the user's locale.
				var csvConfiguration = new CsvHelper.Configuration.CsvConfiguration(CultureInfo.InvariantCulture)
				{
					HasHeaderRecord = true,
					ShouldQuote = args => true
				};

				// The file is overwritten rather than appended to. Encoding.UTF8 makes
				// StreamWriter write a byte-order mark at the start.
				using (var writer = new StreamWriter(fileName, false, Encoding.UTF8))
				{
					using (var csv = new CsvHelper.CsvWriter(writer, csvConfiguration, false))
					{
						// ConfigInputOutputMapper decides which Config columns are written and
						// what their header names are.
						csv.Context.RegisterClassMap<ConfigInputOutputMapper>();
						csv.WriteRecords(list);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("ファイルを保存することができませんでした。" + "\r\n" + "\r\nエラー内容:\r\n" + ex.Message, "エラー", MessageBoxButton.OK);
			}




		}

		/// <summary>
		/// Loads settings from a CSV file that the user picks, then refreshes this window so it
		/// shows the imported values.
		/// </summary>
		private void Import()
		{
			var ofd = new OpenFileDialog
			{
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				Filter = "すべてのファイル|*.*|CSV ファイル|*.csv",
				FilterIndex = 2

			};

			//ダイアログを表示する
			if (ofd.ShowDialog() != true)
			{
				return;
			}

			//OKボタンがクリックされたとき、選択されたファイル名を取得する
			string fileName = ofd.FileName;

			// InitilizeConfig takes the file path and handles the Configs data. SettingInfo is
			// then re-read through データをSettingInfoに読み込む.
			var initilizeConfig = new InitilizeConfig();
			initilizeConfig.InitilizeConfigsFromFilePath(fileName);

			SettingInfo.GetInstance.データをSettingInfoに読み込む();
			// After the properties are refreshed, DataContext is cleared and set back to this.
			// Assigning the same object again would not count as a change, so the two steps make
			// the bindings re-evaluate.
			ReloadReactiveProperties();

			//データコンテキスト崩れ対策
			DataContext = DependencyProperty.UnsetValue;
			//データコンテキスト崩れ対策
			DataContext = this;
		}

		/// <summary>
		/// Copies every value from SettingInfo into the matching ReactiveProperty. It mirrors the
		/// seeding in the constructor and must list the same settings as SaveConfigs.
		/// </summary>
		private void ReloadReactiveProperties()
		{
			var s = SettingInfo.GetInstance;
			IsAvaialbleClosingCheck.Value = s.IsAvaialbleClosingCheck;
			IsShowMoveButton.Value = s.IsShowMoveButton;
			IsShowDuplicateButton.Value = s.IsShowDuplicateButton;
			IsShowAddinProcessButton.Value = s.IsShowAddinProcessButton;
			FudemamePath.Value = s.FudemamePath;
			ConvertFolderPath.Value = s.ConvertFolderPath;
			ConvertFolderAppended.Value = s.ConvertFolderAppended;
			IsExportToUserFolder.Value = s.IsExportToUserFolder;
			IsAvailableAddin.Value = s.IsAvailableAddin;
			IsAvailableGroupSearchHome.Value = s.IsAvailableGroupSearchHome;
			IsAvailablePersonSearchHome.Value = s.IsAvailablePersonSearchHome;
			IsSearchBoxCommon.Value = s.IsSearchBoxCommon;
			IsAvailableConditionOfSearchBox.Value = s.IsAvailableConditionOfSearchBox;
			AutoNumberUsageSelected.Value = s.AutoNumberUsage.ToString();
			IsAvailableAutoNumberDate.Value = s.IsAvailableAutoNumberDate;
			AutoNumberPrefix.Value = s.AutoNumberPrefix;
			AutoNumberSuffix.Value = s.AutoNumberSuffix;
			AutoNumberDigit.Value = s.AutoNumberDigit;
			IsAvailableGroupOverlapping.Value = s.IsAvailableGroupOverlapping;
			GroupOverlappingFields.Value = s.GroupOverlappingFields;
			IsAvailablePersonOverlapping.Value = s.IsAvailablePersonOverlapping;
			PersonOverlappingFields.Value = s.PersonOverlappingFields;
			IsAvailableUserFolder.Value = s.IsAvailableUserFolder;
			IsAvailableUserFolderShortcutOpen.Value = s.IsAvailableUserFolderShortcutOpen;
			UserFolderPath.Value = s.UserFolderPath;
			UserFolderPathExpression.Value = s.UserFolderPathExpression;
			IsAvailableGroupCopy.Value = s.IsAvailableGroupCopy;
			GroupCopyExpression.Value = s.GroupCopyExpression;
			IsBackupOnStart.Value = s.IsBackupOnStart;
			IsBackupOnClose.Value = s.IsBackupOnClose;
			BackupFolderPath.Value = s.BackupFolderPath;
			BackupIntervalHours.Value = s.BackupIntervalHours;
			IsAvailableCTINotifyNameWithPerson.Value = s.IsAvailableCTINotifyNameWithPerson;
			IsAvailableCTIOpenPrisarix.Value = s.IsAvailableCTIOpenPrisarix;
			CTIExpressionName1ByGroup.Value = s.CTIExpressionName1ByGroup;
			CTIExpressionName2ByGroup.Value = s.CTIExpressionName2ByGroup;
			CTIExpressionName3ByGroup.Value = s.CTIExpressionName3ByGroup;
			CTIExpressionName4ByGroup.Value = s.CTIExpressionName4ByGroup;
			CTIExpressionNoByGroup.Value = s.CTIExpressionNoByGroup;
			CTIExpressionPersonCategoryByGroup.Value = s.CTIExpressionPersonCategoryByGroup;
			CTIExpressionGroupCategoryByGroup.Value = s.CTIExpressionGroupCategoryByGroup;
			CTIExpressionGroupNameByGroup.Value = s.CTIExpressionGroupNameByGroup;
			CTIExpressionAddressByGroup.Value = s.CTIExpressionAddressByGroup;
			CTIExpressionName1ByPerson.Value = s.CTIExpressionName1ByPerson;
			CTIExpressionName2ByPerson.Value = s.CTIExpressionName2ByPerson;
			CTIExpressionNoByPerson.Value = s.CTIExpressionNoByPerson;
			CTIExpressionPersonCategoryByPerson.Value = s.CTIExpressionPersonCategoryByPerson;
			CTIExpressionGroupCategoryByPerson.Value = s.CTIExpressionGroupCategoryByPerson;
			CTIExpressionGroupNameByPerson.Value = s.CTIExpressionGroupNameByPerson;
			CTIExpressionAddressByPerson.Value = s.CTIExpressionAddressByPerson;
		}

		/// <summary>
		/// Runs the term initialisation in InitilizeEvmetoTerms immediately, without asking for
		/// confirmation.
		/// </summary>
		private void 用語初期化Btn_Click(object sender, RoutedEventArgs e)
		{

			InitilizeEvmetoTerms initilizeGoenterms = new InitilizeEvmetoTerms();
			initilizeGoenterms.InitilizeTerms();

		}
		/// <summary>
		/// Runs InitilizeEvmetoCategories immediately, without asking for confirmation.
		/// </summary>
		private void カテゴリー初期化Button_Click(object sender, RoutedEventArgs e)
		{

			InitilizeEvmetoDBRecord initilizeEvmetoDBRecord = new InitilizeEvmetoDBRecord();
			initilizeEvmetoDBRecord.InitilizeEvmetoCategories();

		}

		/// <summary>
		/// Runs InitilizePeriods immediately, without asking for confirmation.
		/// </summary>
		private void 期間初期化Button_Click(object sender, RoutedEventArgs e)
		{

			InitilizePeriodType initilizePeriodType = new InitilizePeriodType();
			initilizePeriodType.InitilizePeriods();

		}


		/// <summary>
		/// Resets the Configs data through InitilizeConfig, then follows the same reload and rebind
		/// sequence as Import so the window shows the reset values.
		/// </summary>
		private void Config初期化Button_Click(object sender, RoutedEventArgs e)
		{
			InitilizeConfig initilizeConfig = new InitilizeConfig();
			initilizeConfig.InitilizeConfigs();

			SettingInfo.GetInstance.データをSettingInfoに読み込む();
			ReloadReactiveProperties();

			//データコンテキスト崩れ対策
			DataContext = DependencyProperty.UnsetValue;
			//データコンテキスト崩れ対策
			DataContext = this;
		}


		/// <summary>
		/// Calls UpdatePrisarixDBCategories on a new InitilizeEvmetoDBRecord.
		/// </summary>
		private void カテゴリー更新Button_Click(object sender, RoutedEventArgs e)
		{

			InitilizeEvmetoDBRecord initilizeEvmetoDBRecord = new InitilizeEvmetoDBRecord();
			initilizeEvmetoDBRecord.UpdatePrisarixDBCategories();

		}

		/// <summary>
		/// Calls InitilizeRecords on a new InitilizeRecord.
		/// </summary>
		private void 初期用1レコード作成Button_Click(object sender, RoutedEventArgs e)
		{

			InitilizeRecord initilizeRecord = new InitilizeRecord();
			initilizeRecord.InitilizeRecords();
		}

		/// <summary>
		/// Lets the user pick an executable for FudemamePath. A cancelled dialog leaves the current
		/// value unchanged.
		/// </summary>
		private void SelectFudemame()
		{
			// The dialog opens in the 32-bit Program Files folder. FilterIndex counts from 1, so 2
			// preselects the *.exe filter.
			var ofd = new OpenFileDialog
			{
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86),
				Filter = "すべてのファイル|*.*|Exe ファイル|*.exe",
				FilterIndex = 2

			};

			//ダイアログを表示する
			if (ofd.ShowDialog() != true)
			{
				return;
			}

			//OKボタンがクリックされたとき、選択されたファイル名をセットする


			FudemamePath.Value = ofd.FileName;




		}

		/// <summary>
		/// Lets the user pick a folder for ConvertFolderPath. The value changes only when the
		/// dialog returns Ok.
		/// </summary>
		private void SelectConvertFolder()
		{
			// IsFolderPicker makes the dialog choose folders, so FileName afterwards holds the
			// folder path.
			var dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog("PDF出力フォルダを選択")
			{
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				IsFolderPicker = true,
			};
			if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
			{
				ConvertFolderPath.Value = dialog.FileName;
			}


		}

		/// <summary>
		/// Times 10000 Count queries on Grps, then 10000 Any queries on Accounts, and writes each
		/// elapsed time to the console. It uses the shared context.
		/// </summary>
		private void 速度計測Button_Click(object sender, RoutedEventArgs e)
		{

			Stopwatch mStopwatch = new Stopwatch();
			mStopwatch.Start();
			TimeSpan Span;

			// Each iteration runs a separate query against the database. The reported time is the
			// total for all 10000 round trips.
			for (int i = 0; i < 10000; i++)
			{
				var c = context.Grps.Count();
			}
			Span = mStopwatch.Elapsed;
			Console.WriteLine($"Count　{Span}");



			mStopwatch.Restart();

			// Restart set the stopwatch back to zero, so this second span covers only the Any
			// loop.
			for (int i = 0; i < 10000; i++)
			{
				var c = context.Accounts.Any(o => o.ID == o.ID);
			}
			Span = mStopwatch.Elapsed;
			Console.WriteLine($"Any　{Span}");

			mStopwatch.Restart();


			mStopwatch.Stop();





		}

		/// <summary>
		/// Shows a DialogWindow with a fixed message. Show is modeless, so this handler returns at
		/// once and leaves the window open.
		/// </summary>
		private void ウインドウテストButton_Click(object sender, RoutedEventArgs e)
		{
			var DialogWindow = new DialogWindow();
			DialogWindow.tbMessage.Text = "新しいデータベースを作成しています。";
			DialogWindow.Title = "処理中";
			DialogWindow.Show();





		}

		/// <summary>
		/// Queries InfoAs rows whose UpdatedAt falls on the day held in DateToday.
		/// </summary>
		private void Button_Click(object sender, RoutedEventArgs e)
		{

			var DateToday = DateTime.Today;
			DateToday = new DateTime(2019, 10, 29);

			// DbFunctions.TruncateTime strips the time of day inside the SQL, so rows match by
			// calendar day whatever their time.
			var list = context.InfoAs.Where(t => DbFunctions.TruncateTime(t.UpdatedAt) == DateToday).ToList();

		}



		#region Account

		/// <summary>
		/// Adds a general-user account with a unique default name and an encrypted empty password,
		/// then saves it immediately.
		/// </summary>
		private void AddAccount()
		{
			int ordinalMax;
			try
			{
				// The new account's 順番 becomes this maximum plus one. If the query throws, the
				// method returns without adding anything.
				ordinalMax = context.Accounts.Max(x => x.順番);
			}
			catch (Exception ex)
			{
				return;
			}

			var dateTimeNow = Utils.GetDateTimeNowShort();
			string tempName = "新規ユーザー";
			bool isRegisted = false;
			// The loop tries the base name first, then appends numbers. For example, if "新規ユーザー"
			// and "新規ユーザー1" exist, i=1 finds the first taken, i=2 finds the second taken, and i=3
			// finds "新規ユーザー2" free. At most 101 names are checked, ending with "新規ユーザー100".
			for (int i = 1; i < 102; i++)
			{
				if (context.Accounts.Where(x => x.Name == tempName).Count() == 0)
				{
					isRegisted = true;
					break;
				}
				tempName = "新規ユーザー" + i.ToString();
			}
			// This runs when all 101 candidate names are already taken.
			if (isRegisted == false)
			{
				var messageBox = new MessageBoxEx("新規ユーザーの名称が重複するため追加できませんでした。", (System.Windows.Window)this);
				messageBox.ShowDialog();
				return;
			}

			// The password stored is the encryption of an empty string. Creation and update both
			// record LoginUser.Name and the same short timestamp.
			Account temp = new Account { 順番 = ordinalMax + 1, Name = tempName, CreatedAt = dateTimeNow, CreatedBy = LoginUser.Name, UpdatedAt = dateTimeNow, UpdatedBy = LoginUser.Name, Password = AESCryption.Encrypt(""), Type = (int)AccountType.一般ユーザー };

			// The account goes into the bound list and the context in the same step, so the grid
			// row and the tracked entity are one object. That object is then saved.
			AccountData.Add(temp);
			SelectedAccount.Value = temp;
			context.Accounts.Add(temp);
			SaveAccount();
		}
		/// <summary>
		/// Validates and saves the edits made to the selected account in the grid.
		/// </summary>
		private void ConfirmAccount()
		{
			//確定ボタンクリック時もフォーカスを外しておく。			
			this.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
			//キーボードフォーカスを外す。
			Keyboard.ClearFocus();

			var account = SelectedAccount.Value;
			if (account == null)
			{
				return;
			}

			// Nothing is saved if the name is empty or no account type text is present.
			if (string.IsNullOrEmpty(account.Name) || string.IsNullOrEmpty(AccountTypeComboBox.Text))
			{
				return;
			}
			// Names must be unique among accounts. The account's own ID is excluded so that it can
			// keep its current name.
			if (context.Accounts.Where(x => x.Name == account.Name && x.ID != account.ID).Count() > 0)
			{
				var Message = new MessageBoxEx(string.Format("名前の「{0}」はすでにあります。", account.Name), (Window)this);
				Message.ShowDialog();
				return;
			}

			String Password = "";

			var dateTimeNow = Utils.GetDateTimeNowShort();
			// The plain-text password from DecodedPassword is encrypted again every time the
			// account is confirmed, even if it was not edited.
			Password = AESCryption.Encrypt(account.DecodedPassword);



			// アカウントタイプは、「一般ユーザー」か「特権ユーザー」で 選択肢が文字列で渡ってくるので、列挙型に変換して数値をセットする
			AccountType accountType = (AccountType)Enum.Parse(typeof(AccountType), AccountTypeComboBox.Text, true); ;

			// ユーザーアカウントは、特権ユーザーにしたくないので、除外しておく
			if (account.Name != "ユーザー")
			{
				account.Type = (int)accountType;
			}

			// The grid is refreshed so it shows the type change before the remaining fields are
			// updated and saved.
			accountDataGrid.Refresh();

			account.Password = Password;
			account.UpdatedAt = dateTimeNow;
			account.UpdatedBy = LoginUser.Name;

			SaveAccount();

		}

		/// <summary>
		/// Deletes the selected account after a confirmation. The fixed "ユーザー" account can never be
		/// deleted.
		/// </summary>
		private void RemoveAccount()
		{
			var account = SelectedAccount.Value;
			if (account == null)
			{
				return;
			}
			if (account.Name == "ユーザー")
			{
				var Message = new MessageBoxEx("「ユーザー」を削除することはできません。", (Window)this);
				Message.ShowDialog();
				return;
			}
			var Message2 = new MessageBoxEx(String.Format("{0}を削除しますか？", account.Name), MessageBoxButton.YesNo, MessageBoxImage.Question, (Window)this);
			Message2.ShowDialog();
			if (MessageBoxResult.No == Message2.Result)
			{
				return;
			}
			// The account is removed from the bound list and from the context, and SaveChanges
			// then deletes the row.
			AccountData.Remove(account);
			context.Accounts.Remove(account);
			SaveAccount();
		}

		/// <summary>
		/// Saves every pending change in the shared context. A failure is shown in a dialog and not
		/// rethrown, so callers carry on either way.
		/// </summary>
		private void SaveAccount()
		{
			try
			{
				context.SaveChanges();
			}
			catch (Exception ex)
			{
				var Message = new MessageBoxEx("アカウントの設定を保存しようとしましたが、エラーが発生しました。", ex.Message, MessageBoxButton.OK, MessageBoxImage.Error, (Window)this);
				Message.ShowDialog();
			}
		}

		/// <summary>
		/// Makes the selected account log in automatically at startup, once the user confirms.
		/// </summary>
		private void SetAutoLogin()
		{
			var accountData = SelectedAccount.Value;
			if (accountData == null)
			{
				return;
			}

			var Message2 = new MessageBoxEx(
				"「" + accountData.Name + "」で、ソフトを起動した時に、自動ログインしますか？",
					  MessageBoxButton.YesNo, MessageBoxImage.Question, (Window)this);
			Message2.ShowDialog();

			if (Message2.Result == MessageBoxResult.No)
			{
				return;
			}

			// IsAutoLogin is set on SettingData and the checkbox binding is then pushed by hand.
			// UpdateTarget re-reads the bound value into the checkbox so it shows the new flag at
			// once.
			SettingData.IsAutoLogin = true;
			isAutoLoginCheckBox.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateTarget();
			// The user name and flag are stored in the application's user settings, and Save
			// writes them to disk right away, independent of SaveConfigs.
			Properties.Settings.Default.AutoLoginUserName = accountData.Name;
			Properties.Settings.Default.IsAutoLogin = true;
			Properties.Settings.Default.Save();

		}
		#endregion


		/// <summary>
		/// Clears the stored home image path in user settings, after a confirmation. The change is
		/// saved immediately.
		/// </summary>
		private void LoadDefaultHomeImage()
		{

			var Message2 = new MessageBoxEx(
				string.Format("ホームの画像を初期化しますか？"),
					  MessageBoxButton.YesNo, MessageBoxImage.Question, (Window)this);
			Message2.ShowDialog();

			if (MessageBoxResult.No == Message2.Result)
			{
				return;
			}

			Properties.Settings.Default.ImageHomeFilePath = "";
			Properties.Settings.Default.Save();

			MessageEx.ShowDialog("ホームの画像を初期化しました", this);

		}
		/// <summary>
		/// Resets the document output items through InitilizeDocResource, after a confirmation. The
		/// prompt warns that the default items are overwritten.
		/// </summary>
		private void LoadDefaultDocResource()
		{
			var result = MessageEx.ShowDialog(
				string.Format("書類出力の項目を削除しますか？\r\n最初からある項目は全て初期化されます。\r\n変更したものは前もって、バックアップをとって下さい。"),
					MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}

			var initilizeDocResource = new InitilizeDocResource();
			initilizeDocResource.InitilizeDocResources();
			MessageEx.ShowDialog("書類出力の項目を初期化しました。", this);

		}
		/// <summary>
		/// Resets the terms' IME and conversion settings through InitializeTerm, after a
		/// confirmation.
		/// </summary>
		private void LoadDefaultIMEandConverter()
		{
			var result = MessageEx.ShowDialog("用語のIME設定・変換設定を初期化しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);
			if (MessageBoxResult.No == result)
			{
				return;
			}

			var init = new InitializeTerm();
			init.LoadDefaultIMEandConverter();
			MessageEx.ShowDialog("用語のIME設定・変換設定を初期化しました。", this);
		}
		/// <summary>
		/// Bound to ButtonLoadDefaultConverter. The body is empty, so the command changes nothing.
		/// </summary>
		private void LoadDefaultConverter()
		{
		}
		/// <summary>
		/// Empties the memo, InfoA, InfoB and Hist tables after two separate confirmations.
		/// </summary>
		private void RemoveInfos()
		{
			var Message2 = MessageEx.ShowDialog(string.Format("メモ,情報A,情報B,Histの記録を全て削除しますか？　必ず、バックアップをとって下さい。"),
					  MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == Message2)
			{
				return;
			}

			var Message3 = MessageEx.ShowDialog(string.Format("本当に、記録を全て削除しますか？"),
					  MessageBoxButton.YesNo, MessageBoxImage.Question, this);
			if (MessageBoxResult.No == Message3)
			{
				return;
			}

			using PrisarixEntities context = PrisarixEntities.Create();
			// This is PostgreSQL TRUNCATE. RESTART IDENTITY resets the tables' sequences, and
			// CASCADE also truncates every table that references these through a foreign key. It
			// uses its own context, disposed at the end of the method, not the shared one.
			context.Database.ExecuteSqlCommand("TRUNCATE TABLE \"GroupMemo\", \"InfoA\", \"InfoB\", \"Hist\" RESTART IDENTITY CASCADE");
		}

		/// <summary>
		/// Empties the Person table after two confirmations, using the same TRUNCATE form as
		/// RemoveInfos.
		/// </summary>
		private void RemoveInfoPersons()
		{
			var Message2 = MessageEx.ShowDialog(string.Format("個人の記録を全て削除しますか？　必ず、バックアップをとって下さい。"),
					  MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == Message2)
			{
				return;
			}

			var Message3 = MessageEx.ShowDialog(string.Format("本当に、個人の記録を全て削除しますか？"),
					  MessageBoxButton.YesNo, MessageBoxImage.Question, this);
			if (MessageBoxResult.No == Message3)
			{
				return;
			}

			using PrisarixEntities context = PrisarixEntities.Create();
			// CASCADE extends the truncation to every table that references Person through a
			// foreign key.
			context.Database.ExecuteSqlCommand("TRUNCATE TABLE \"Person\" RESTART IDENTITY CASCADE");
		}

		/// <summary>
		/// Empties the Grp table after two confirmations. CASCADE also clears every table that
		/// references Grp, which the prompt lists as memos and the two info tables.
		/// </summary>
		private void RemoveInfoGroups()
		{
			var Message2 = MessageEx.ShowDialog(string.Format("家団体・メモ・情報A・情報Bの記録を全て削除しますか？　必ず、バックアップをとって下さい。"),
					  MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == Message2)
			{
				return;
			}

			var Message3 = MessageEx.ShowDialog(string.Format("本当に、記録を全て削除しますか？"),
					  MessageBoxButton.YesNo, MessageBoxImage.Question, this);
			if (MessageBoxResult.No == Message3)
			{
				return;
			}

			using PrisarixEntities context = PrisarixEntities.Create();
			context.Database.ExecuteSqlCommand("TRUNCATE TABLE \"Grp\" RESTART IDENTITY CASCADE");
		}



		/// <summary>
		/// Opens PsServerSetting as a modal child window owned by this one, so this window waits
		/// until it closes.
		/// </summary>
		private void ServerSetting()
		{
			var window = new PsServerSetting
			{
				Owner = (System.Windows.Window)this
			};
			window.ShowDialog();
		}

		/// <summary>
		/// Sizes the two history width boxes from the screen's work area, in device-independent
		/// units.
		/// </summary>
		public void SetAutoWidth()
		{
			// 作業領域の幅から、履歴の幅をセットする
			NumericBoxホーム履歴幅.Value = SystemParameters.WorkArea.Width - 520 - 10;
			// For a work area 1920 wide, the home box above gets 1920 - 520 - 10 = 1390, and this
			// one gets 1920 - 710 - 10 = 1200.
			NumericBox詳細履歴幅.Value = SystemParameters.WorkArea.Width - 710 - 10;

		}

		/// <summary>
		/// Resets the four record background colors and enables the add-button color flag, after a
		/// confirmation.
		/// </summary>
		private void LoadDefaultColor()
		{
			var result = MessageEx.ShowDialog("初期値に戻しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}

			// The flag goes straight into SettingInfo. The colors are written to the picker
			// controls instead, so they travel through those controls' bindings.
			SettingInfo.GetInstance.IsAvailableAddButtonColor = true;
			ColorPicker個人.SelectedColor = (Color)ColorConverter.ConvertFromString("#FBFBFB");
			ColorPicker団体メモ.SelectedColor = (Color)ColorConverter.ConvertFromString("#F9FBE7");
			ColorPicker情報A.SelectedColor = (Color)ColorConverter.ConvertFromString("#E1EFF6");
			ColorPicker情報B.SelectedColor = (Color)ColorConverter.ConvertFromString("#FCF3D9");




		}

		/// <summary>
		/// Resets the six arrow colors, after a confirmation.
		/// </summary>
		private void LoadDefaultButtonColor()
		{
			var result = MessageEx.ShowDialog("矢印の色を初期値に戻しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}


			// These values go straight into the shared SettingData rather than a ReactiveProperty,
			// so Cancel does not undo them in memory.
			SettingData.GrpArrowForground = (Color)ColorConverter.ConvertFromString("#689F38");
			SettingData.PersonArrowForground = (Color)ColorConverter.ConvertFromString("#455A64");
			SettingData.MemoArrowForground = (Color)ColorConverter.ConvertFromString("#00796B");
			SettingData.InfoAArrowForground = (Color)ColorConverter.ConvertFromString("#1976D2");
			SettingData.InfoBArrowForground = (Color)ColorConverter.ConvertFromString("#F57C00");
			SettingData.TodayArrowForground = (Color)ColorConverter.ConvertFromString("#D50000");




		}

		/// <summary>
		/// Resets the flat-button hover and pressed colors, after a confirmation. Like the arrow
		/// colors, they are written directly into SettingData.
		/// </summary>
		private void LoadDefaultButtonMouseColor()
		{
			var result = MessageEx.ShowDialog("ボタンの色を初期値に戻しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}


			// Eight-digit strings are read as #AARRGGBB, so the first pair sets the alpha channel.
			SettingData.FlatButtonMouseOverBackgroundColor = (Color)ColorConverter.ConvertFromString("#AAB3E5FC");
			SettingData.FlatButtonPressedBackgroundColor = (Color)ColorConverter.ConvertFromString("#AA81D4FA");
		}

		/// <summary>
		/// Resets the register button background color in SettingData, after a confirmation.
		/// </summary>
		private void LoadDefaultRegisterButtonColor()
		{
			var result = MessageEx.ShowDialog("ボタンの色を初期値に戻しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}

			SettingData.RegisterButtonBackgroundColor = (Color)ColorConverter.ConvertFromString("#FFBBDEFB");

		}

		/// <summary>
		/// Writes AutoNumberCurrent to the stored counter immediately, without waiting for the
		/// window to close.
		/// </summary>
		private void ChangeAutoNumber()
		{
			// A separate context is used and disposed when the method returns, so the shared
			// context is not involved in this update.
			using var context = PrisarixEntities.Create();
			Utils.SetAutoNumber(context, AutoNumberCurrent.Value);
		}

		/// <summary>
		/// Restores the default duplicate-check settings, after a confirmation. Only the
		/// ReactiveProperties change, so nothing is persisted until SaveConfigs runs on close.
		/// </summary>
		private void LoadDefaultOverlapping()
		{
			var result = MessageEx.ShowDialog("初期値に戻しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}
			IsAvailableGroupOverlapping.Value = true;
			// The literal is a list of lines separated by \r\n, with comma-separated field names
			// inside each line.
			GroupOverlappingFields.Value = "No\r\n団体名\r\n代表姓名,TEL1数値\r\nEmail\r\n都道府県,市区町村,住所1,代表姓名";
			IsAvailablePersonOverlapping.Value = true;
			PersonOverlappingFields.Value = "姓,名\r\n個人TEL1数値\r\n個人携帯電話数値\r\n個人Email";

		}

		/// <summary>
		/// Lets the user pick a folder for UserFolderPath. The value changes only when the dialog
		/// returns Ok.
		/// </summary>
		private void SelectUserFolder()
		{
			var dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog("ユーザーフォルダを選択")
			{
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				IsFolderPicker = true,
			};
			if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
			{
				UserFolderPath.Value = dialog.FileName;
			}
		}

		/// <summary>
		/// Starts Explorer with the current UserFolderPath as its argument.
		/// </summary>
		private void OpenUserFolder()
		{
			Process.Start("EXPLORER.EXE", this.UserFolderPath.Value);
		}

		/// <summary>
		/// Restores the user folder flags and the path expression, after a confirmation.
		/// UserFolderPath itself is left as it is.
		/// </summary>
		private void LoadDefaultUserFolder()
		{
			var result = MessageEx.ShowDialog("初期値に戻しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}
			IsAvailableUserFolder.Value = true;
			IsAvailableUserFolderShortcutOpen.Value = true;
			// The expression is made of <<name>> placeholders over two lines separated by \r\n.
			UserFolderPathExpression.Value = "<<50音ひらがな>>\r\n<<No>> <<名前>> <<名前フリガナ>>";


		}

		/// <summary>
		/// Restores the record-copy flag and its placeholder template, after a confirmation. Like
		/// the other ReactiveProperty resets, it is saved on close.
		/// </summary>
		private void LoadDefaultRecordCopy()
		{
			var result = MessageEx.ShowDialog("初期値に戻しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}

			IsAvailableGroupCopy.Value = true;
			GroupCopyExpression.Value = "<<郵便番号>>\r\n<<印刷住所>>\r\n<<印刷宛名>>\r\n<<印刷連名>>";

		}

		/// <summary>
		/// Restores every sort setting to off with its default keys, after a confirmation, writing
		/// directly into SettingData.
		/// </summary>
		private void LoadDefaultSort()
		{
			var result = MessageEx.ShowDialog("初期値に戻しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}


			// Each sort value is a list of "field,order" pairs separated by \r\n. For example,
			// "No,昇順\r\n順番,昇順" sorts by No and then by 順番.
			SettingData.IsAvailableGroupSort = false;
			SettingData.GroupSortFields = "No,昇順";
			SettingData.IsAvailablePersonSort = false;
			SettingData.PersonSortFields = "No,昇順\r\n順番,昇順";
			SettingData.IsAvailablePersonSortOnGrpDetail = false;
			SettingData.PersonSortFieldsOnGrpDetail = "順番,昇順";
			SettingData.IsAvailableMemoSort = false;
			SettingData.MemoSortFields = "団体メモ日付1,昇順";

			SettingData.IsAvailableInfoASort = false;
			SettingData.InfoASortFields = "情報A日付1,昇順";
			SettingData.IsAvailableInfoBSort = false;
			SettingData.InfoBSortFields = "情報B日付1,昇順";
		}

		/// <summary>
		/// Lets the user pick a folder for BackupFolderPath. The value changes only when the dialog
		/// returns Ok.
		/// </summary>
		private void SelectBackupFolder()
		{
			var dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog("バックアップフォルダを選択")
			{
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				IsFolderPicker = true,
			};
			if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
			{
				BackupFolderPath.Value = dialog.FileName;
			}
		}

		/// <summary>
		/// Starts Explorer with the current BackupFolderPath as its argument.
		/// </summary>
		private void OpenBackupFolder()
		{
			Process.Start("EXPLORER.EXE", this.BackupFolderPath.Value);
		}

		/// <summary>
		/// Restores the CTI notification flag and every group and person expression, after a
		/// confirmation. IsAvailableCTIOpenPrisarix is not touched.
		/// </summary>
		private void LoadDefaultCTI()
		{

			var result = MessageEx.ShowDialog("初期値に戻しますか？", MessageBoxButton.YesNo, MessageBoxImage.Question, this);

			if (MessageBoxResult.No == result)
			{
				return;
			}

			// Each expression below is a template of <<field>> placeholders. Multi-line ones
			// separate their lines with \r\n.
			IsAvailableCTINotifyNameWithPerson.Value = false;

			CTIExpressionName1ByGroup.Value = "<<団体名>>（代表：<<代表姓名>>）";
			CTIExpressionName2ByGroup.Value = "<<代表姓名>>";
			CTIExpressionName3ByGroup.Value = "<<代表姓名>>（代表）";
			CTIExpressionName4ByGroup.Value = "・<<姓>><<名>> <<姓フリガナ>><<名フリガナ>> <<性別>> <<年齢>>才";
			CTIExpressionNoByGroup.Value = "<<No>>";
			// The default person category expression for the group view is an empty string.
			CTIExpressionPersonCategoryByGroup.Value = "";
			CTIExpressionGroupCategoryByGroup.Value = "<<分類000>>";
			CTIExpressionGroupNameByGroup.Value = "<<団体名>>";
			CTIExpressionAddressByGroup.Value = "<<都道府県>><<市区町村>><<住所1>>\r\n<<住所2>>";
			CTIExpressionName1ByPerson.Value = "<<姓>> <<名>>（<<団体名>>）";
			CTIExpressionName2ByPerson.Value = "<<姓>> <<名>>";
			CTIExpressionNoByPerson.Value = "<<No>>";
			CTIExpressionPersonCategoryByPerson.Value = "<<分類100>>";
			CTIExpressionGroupCategoryByPerson.Value = "<<分類000>>";
			CTIExpressionGroupNameByPerson.Value = "<<団体名>>";
			CTIExpressionAddressByPerson.Value = "<<都道府県>><<市区町村>><<住所1>>\r\n<<住所2>>";
		}


		#region INotifyPropertyChanged
		/// <summary>
		/// Raised by OnPropertyChanged so that bindings to plain properties of this window can be
		/// told about changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the calling property's name, so a property setter can call
		/// this without passing an argument.
		/// </summary>
		protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyname = null)
		{

			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
		}
		#endregion

		#region IDisposable Support
		/// <summary>
		/// Releases Disposable once, which ends every command subscription and disposes every
		/// ReactiveProperty created in the constructor. After that, reading those properties is no
		/// longer meaningful.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposedValue)
			{
				if (disposing)
				{
					Disposable.Dispose();

				}

				disposedValue = true;
			}
		}


		/// <summary>
		/// Called from Window_Closing after SaveConfigs on a confirmed close. Because of
		/// disposedValue, calling it again has no effect.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}
		#endregion

	}

}
