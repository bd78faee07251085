/*
 * Backs a general settings screen. The constructor opens a database context, reads the
 * GeneralSetting JSON row and two copies of the user settings, then fills the lists the screen
 * binds to. Edits go into GeneralSetting and UserSetting; PreSave, which Closing also runs, writes
 * the JSON back into its tracked row, compares the user settings with the untouched copy and,
 * after the user confirms, commits both stores. ChangeUserFolderPath reads a CSV of existing
 * folders and moves each marked one to the folder name computed for its matching InfoA record.
 * Dispose releases the context, so PreSave must run before it.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;
using DryIoc;
using System.Collections.ObjectModel;

namespace Prisarix.Config.GeneralConfig
{
	public class GeneralConfigMain : NotifyBase, IDisposable
    {
		#region プロパティ
		/// <summary>
		/// The single context that stays open for the screen's lifetime; PreSave detects pending
		/// edits through its change tracker.
		/// </summary>
		public PrisarixEntities Context { get; set; }

		/// <summary>
		/// These services come from the container when the object is constructed, before the
		/// constructor body runs.
		/// </summary>
		private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
		private readonly Utils.UserSettingUtils _userSettingUtils = ContainerLocator.Container.Resolve<Utils.UserSettingUtils>();
		private readonly GeneralMain _generalMain = ContainerLocator.Container.Resolve<GeneralMain>();
		private readonly UserFolderUtils _userFolderUtils = ContainerLocator.Container.Resolve<UserFolderUtils>();
		private readonly ScriptMain _scriptMain = ContainerLocator.Container.Resolve<ScriptMain>();

		private GeneralSetting _generalSetting;
		public GeneralSetting GeneralSetting
		{
			get
			{
				return _generalSetting;
			}
			set
			{
				SetField(ref _generalSetting, value, "GeneralSetting");
			}
		}

		private UserSetting _userSetting;
		/// <summary>
		/// Snapshot of the stored user settings, used only to compare against UserSetting in
		/// PreSave.
		/// </summary>
		private UserSetting _userSettingForCheck;
		public UserSetting UserSetting
		{
			get
			{
				return _userSetting;
			}
			set
			{
				SetField(ref _userSetting, value, nameof(UserSetting));
			}
		}

		public Action SetWindowTopAction { get; set; }

		public IDialogService DialogService { get; set; }

		/// <summary>
		/// Maps each lookup option to the label shown in the selection list.
		/// </summary>
		public Dictionary<PostalCodeToAddressTypes, string> PostalCodeToAddressTypeDic { get; set; } = new Dictionary<PostalCodeToAddressTypes, string>();

		public Dictionary<AddressToPostalCodeTypes, string> AddressToPostalCodeTypeDic { get; set; } = new Dictionary<AddressToPostalCodeTypes, string>();

		public ObservableCollection<ScriptItem> ScriptItemList { get; set; } = new ObservableCollection<ScriptItem>();

		#endregion
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public GeneralConfigMain()
		{
			DialogService = ContainerLocator.Container.Resolve<IDialogService>();

			// The context must exist before LoadGeneralSetting, which reads from it.
			Context = new PrisarixEntities();

			LoadGeneralSetting();

			// The comparison snapshot is loaded before the edited instance, so both start from the
			// same stored values.
			LoadUserSettingForCheck();

			LoadUserSetting();

			LoadPostalCodeDict();

			LoadScriptItemList();
		}

		private void LoadPostalCodeDict()
        {
			// Dictionary.Add throws on a duplicate key, so this method relies on running once,
			// from the constructor.
			PostalCodeToAddressTypeDic.Add(PostalCodeToAddressTypes.JapanPostAPI, "日本郵便API");
			PostalCodeToAddressTypeDic.Add(PostalCodeToAddressTypes.ExternalAPI1, "外部API");
			AddressToPostalCodeTypeDic.Add(AddressToPostalCodeTypes.JapanPostAPI, "日本郵便API");
			AddressToPostalCodeTypeDic.Add(AddressToPostalCodeTypes.ExternalAPI1, "外部API");
		}

		private void LoadScriptItemList()
        {
			ScriptItemList.Clear();
			// A blank entry with Id 0 heads the list, giving the screen an empty choice ahead of
			// the real scripts.
			ScriptItemList.Add(new ScriptItem() { Id = 0, Title = "" });

			_scriptMain.Reload();
			// Scripts are reloaded and compiled if needed before the enabled list is read, so the
			// list reflects the current scripts.
			_scriptMain.ReCompileUserScriptsIfCompiledScriptsIsNull();

			foreach (var item in _scriptMain.ScriptItemOfEnabledList)
            {
				ScriptItemList.Add(item.Value);
            }
        }

		#endregion
		#region メソッド
		public void SelectDesignedExportFolderPath()
		{
			var settingDialog = new OpenFolderDialog
			{
				Title = "CSV出力フォルダーの選択",
				InitialDirectory = UserSetting.DesignedExportFolderPath,
			};
			// ShowDialog returns a nullable bool; both cancel and null leave the stored path
			// unchanged.
			if (settingDialog.ShowDialog() != true)
			{
				return;
			}
			UserSetting.DesignedExportFolderPath = settingDialog.FolderName;
		}

		public void SelectBackupFolderPath()
		{
			var settingDialog = new OpenFolderDialog
			{
				Title = "バックアップフォルダーの選択",
				InitialDirectory = UserSetting.BackupFolderPath,
			};
			if (settingDialog.ShowDialog() != true)
			{
				return;
			}
			UserSetting.BackupFolderPath = settingDialog.FolderName;
		}

		public void ChangeUserFolderPath(string fileName)
        {
			try
            {
				// An empty file name makes the load return without doing anything, but the finish
				// message below still appears.
				LoadChangeUserFolderPathCSV(fileName);
			}
			catch (Exception e)
            {
				// Any failure inside the load ends up here, including a missing root path or a
				// failed CSV parse. Folder moves already completed stay in place.
				DialogService.ShowErrorDialogOnWindow("ユーザーフォルダのパスの変更に失敗しました。", e.Message);
			}

			// Clears any cursor override, then reports completion whether or not an error was
			// shown.
			Mouse.OverrideCursor = null;
			DialogService.ShowInformationDialogOnWindow("処理を終了しました。");
		}

		#endregion
		#region プライベートメソッド

		private void LoadChangeUserFolderPathCSV(string filename)
        {
			if (string.IsNullOrEmpty(filename))
            {
				return;
            }

			// The wait cursor covers the whole read-and-move pass and is released when the using
			// block ends.
			using (var o = new OverrideCursor(Cursors.Wait))
            {
                var config = new CsvConfiguration(CultureInfo.InvariantCulture);

                using (var sr = new StreamReader(filename))
                using (var csvReader = new CsvReader(sr, config))
                {
                    csvReader.Context.RegisterClassMap<UserFolderPathItemMap>();
					// Empty CSV fields are read as null strings, so a blank IsExsits matches
					// neither test below and the row is skipped.
					csvReader.Context.TypeConverterOptionsCache.GetOptions<string>().NullValues.Add("");

					// GetRecords reads lazily, so rows are parsed inside the loop below while the
					// reader is still open, and a malformed row fails partway through.
					var records = csvReader.GetRecords<UserFolderPathItem>();
					using (var c = new PrisarixEntities())
                    {
						// Takes the table definition for the A records. If user folders are
						// disabled for it, the method returns quietly and nothing is moved.
						var tableInfoA = _tableMain.TableOrderedList.Where(x => x.InfoType == InfoTypes.A).FirstOrDefault();		if (!tableInfoA.Ex.UserFolderSetting.IsEnabledUserFolder)
						{
							return;
						}
						var RootFolderPath = tableInfoA.Ex.UserFolderSetting.UserFolderPath;

						if (string.IsNullOrEmpty(RootFolderPath))
                        {
							// The thrown message is shown by ChangeUserFolderPath's catch block.
							throw new Exception("フォルダパスが指定されていません。\r\nテーブル設定で設定して下さい。");
                        }

						DirectoryUtils.SafeCreateDirectory(RootFolderPath);

						foreach (var item in records)
                        {
							// A row counts as existing when the column holds the Japanese "yes" or
							// any casing of "true", for example "TRUE".
							if (item.IsExsits == "はい" || item.IsExsits?.ToLower() == "true")
                            {
								// The CSV's No column is matched against Text1. If no record
								// matches, the row is skipped with no message.
								var infoA = c.InfoAs.Where(x => x.Text1 == item.No).FirstOrDefault();

								if (infoA != null)
                                {
									var userFolderNameHere = _userFolderUtils.GetUserFolderName(infoA, tableInfoA);

									string newFolderPathHere = Path.Combine(RootFolderPath, userFolderNameHere);

									bool transactionFlag = false;
									try
                                    {
										// Creates the target's parent first, because the folder
										// name may contain subfolders and Directory.Move needs the
										// parent to exist.
										DirectoryUtils.SafeCreateDirectory(Directory.GetParent(newFolderPathHere).FullName);

										// Directory.Move throws if the source is missing or the
										// destination already exists; both cases go to the catch
										// below.
										Directory.Move(item.FullPath, newFolderPathHere);
                                    }
									catch (Exception e)
                                    {
										DialogService.ShowErrorDialogOnWindow("フォルダ名を変更できませんでした。", e.Message);
										transactionFlag = true;
                                    }

									if (transactionFlag)
                                    {
										// After a failed move the user chooses whether to go on;
										// any answer other than Yes stops the remaining rows, and
										// earlier moves are kept.
										if (DialogService.ShowQuestionYesNoDialogOnWindow("処理を継続しますか？") != MessageBoxResult.Yes)
                                        {
											return;
                                        }
                                    }
                                }								
                            }
                        }
					}
				}
			}
		}

		#endregion
		#region DEBUG
		/// <summary>
		/// For every InfoTypes value, loads all records of that type and checks that looking each
		/// one up by BaseId returns the same record. Throws on the first mismatch.
		/// </summary>
		public void ExeTest()
        {
			foreach (var _type in Enum.GetValues(typeof(InfoTypes)))
            {
				var type = (InfoTypes)_type;


				using (var c1 = new PrisarixEntities())
				{
					List<InfoInterface> datasForTest = GetListForTest(c1, type);

					// A second context keeps the lookup from being served from entities already
					// tracked by c1.
					using (var c2 = new PrisarixEntities())
					{
						foreach (var item in datasForTest)
						{
							InfoInterface result = EntityUtils.GetInfoInterfaceOnBaseId(c2, item.BaseId, type);
							// Example: a record with Id 5 whose lookup returns Id 6, or whose Base
							// carries a different type, stops the whole run.
							if (result.Id != item.Id || result.Base.Id != item.Base.Id || result.Base.Type != type)
							{
								throw new Exception("一致しない");
							}
						}
					}
				}
			}
        }

		private List<InfoInterface> GetListForTest(PrisarixEntities context, InfoTypes type)
        {
			switch (type)
            {
				case InfoTypes.A:
					// Base is included so the comparison in ExeTest can read Base.Id without a
					// further load.
					return context.InfoAs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.B:
					return context.InfoBs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.C:
					return context.InfoCs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.D:
					return context.InfoDs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.E:
					return context.InfoEs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.F:
					return context.InfoFs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.G:
					return context.InfoGs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.H:
					return context.InfoHs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.I:
					return context.InfoIs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.J:
					return context.InfoJs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.K:
					return context.InfoKs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.L:
					return context.InfoLs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.M:
					return context.InfoMs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.N:
					return context.InfoNs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.O:
					return context.InfoOs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.P:
					return context.InfoPs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.Q:
					return context.InfoQs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.R:
					return context.InfoRs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.S:
					return context.InfoSs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.T:
					return context.InfoTs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.U:
					return context.InfoUs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.V:
					return context.InfoVs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.W:
					return context.InfoWs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.X:
					return context.InfoXs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.Y:
					return context.InfoYs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				case InfoTypes.Z:
					return context.InfoZs.Include(x => x.Base).Cast<InfoInterface>().ToList();
				default:
					// Reached for any enum value not listed above.
					throw new NotImplementedException($"InfoType '{type}' は未対応です。");
            }

        }
		#endregion

		private void LoadGeneralSetting()
		{
			// First throws if no configuration row is named GeneralSetting, so construction fails
			// when that row is absent.
			var settingText = Context.Configurations.Where(x => x.Name == "GeneralSetting").First().Value;
			GeneralSetting = JsonSerializer.Deserialize<GeneralSetting>(settingText, Globals.JsonOptions);
		}

		/// <summary>
		/// 更新有無を判定するために使うだけ
		/// </summary>
		private void LoadUserSettingForCheck()
		{
			var setting = new UserSetting();
			_userSettingUtils.LoadSettings(ref setting);
			_userSettingForCheck = setting;
		}

		private void LoadUserSetting()
		{
			var setting = new UserSetting();
			_userSettingUtils.LoadSettings(ref setting);
			UserSetting = setting;
		}

		public void PreSave()
		{
			var settingText = JsonSerializer.Serialize(GeneralSetting, Globals.JsonOptions);
			// Assigning the same text leaves the tracked row unmodified, so an untouched screen
			// adds no database change.
			Context.Configurations.Where(x => x.Name == "GeneralSetting").First().Value = settingText;

			// Runs before the comparison below so that the comparison sees its result.
			UserSetting.SetCombinationViewOptionJson();

			// DBに変更があれば処理開始
			if (Context.ChangeTracker.HasChanges() || !_userSettingForCheck.EqualsValue(UserSetting))
			{
				// Cancel returns with the edits still unsaved; Closing then ends without saving
				// them.
				if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存する", "キャンセル") != MessageBoxResult.OK)
				{
					return;
				}
				// Save reports its own errors and does not rethrow, so the steps after it run even
				// when the database write fails.
				Save();

				_generalMain.Reload();

				_userSettingUtils.SaveSettings(ref _userSetting);
				_userSettingUtils.LoadSettings();
				// Refreshing the snapshot means a later PreSave, such as the one from Closing,
				// prompts again only if something changed after this save.
				LoadUserSettingForCheck();
			}
		}

		/// <summary>
		/// Commits pending context changes. A failure is shown in a dialog and the changes remain
		/// pending in the context.
		/// </summary>
		public void Save()
		{
			try
			{
				Context.SaveChanges();
			}
			catch (Exception e)
			{
				DialogService.ShowErrorDialogOnWindow("保存しようとしましたが、エラーが発生しました。", e.Message);
			}

		}

		public void Closing()
		{
			// Closing gives the same save prompt as an explicit save.
			PreSave();
		}

		#region Dispose
		private bool disposedValue;

		protected virtual void Dispose(bool disposing)
		{
			// The flag makes repeated Dispose calls do nothing.
			if (!disposedValue)
			{
				if (disposing)
				{
					SetWindowTopAction = null;

					// After this the context is unusable, so PreSave and Save must not be called.
					Context.Dispose();
				}

				disposedValue = true;
			}
		}

		public void Dispose()
		{
			// このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
			Dispose(disposing: true);
			// Suppresses finalization, since the context has already been disposed by the call
			// above.
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
