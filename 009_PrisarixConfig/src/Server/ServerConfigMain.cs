/*
 * Edits the list of server connection settings that is kept as JSON in the application settings,
 * and creates, seeds, tests and exports the database behind the selected connection.
 * LoadServerSetting deserializes the stored JSON twice: one copy is edited through the bound
 * properties, and the other stays as the baseline that PreSave compares against before asking to
 * save. Every database action resolves the selected item to a connection string through
 * GetConnectionString and stops when that string is empty. The three create paths all run
 * CreateDatabaseWithoutData first, which persists the settings and refuses a database that already
 * accepts connections, and only then seed data. The view supplies the ScrollIntoViewAction and
 * SetWindowTopAction callbacks, and Dispose clears them.
 */
using DryIoc;
using Prisarix.Config.Properties;
using Prisarix.Config.Utils;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;
using Prisarix.Validation;
using Microsoft.EntityFrameworkCore;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Windows;
using System.Windows.Input;

namespace Prisarix.Config.Server
{
    /// <summary>
    /// サーバの接続先の設定
    /// </summary>
    public class ServerConfigMain : NotifyBase, IDisposable
    {
        /// <summary>
        /// DryIoc
        /// </summary>
        private readonly IValidationMain _validationService = ContainerLocator.Container.Resolve<IValidationMain>();
        /// <summary>
        /// Resolved from the container when the instance is created; PreSave hands it the saved
        /// setting after a successful save.
        /// </summary>
        private readonly IServerMain _serverService = ContainerLocator.Container.Resolve<IServerMain>();
        private readonly ServerUtils _serverUtils = ContainerLocator.Container.Resolve<ServerUtils>();
        private readonly ExportImportUtils _exportImportUtils = ContainerLocator.Container.Resolve<ExportImportUtils>();
        private readonly IServerManagerFactory _serverManagerFactory = ContainerLocator.Container.Resolve<IServerManagerFactory>();

        /// <summary>
        /// サーバ接続設定
        /// </summary>
        private ServerSetting? _serverSetting = null;
        /// <summary>
        /// Bound as the editable list of connections; PreSave compares it against
        /// _serverSettingForCheck to decide whether saving is needed.
        /// </summary>
        public ServerSetting? ServerSetting
        {
            get { return _serverSetting; }
            set { SetField(ref _serverSetting, value); }
        }

        /// <summary>
        /// 現在選択中のサーバ接続設定
        /// </summary>
        private ServerItem? _selectedServerItem = null;
        /// <summary>
        /// The item every database action works on, and the one PreSave marks as current when
        /// saving.
        /// </summary>
        public ServerItem? SelectedServerItem
        {
            get { return _selectedServerItem; }
            set { SetField(ref _selectedServerItem, value); }
        }

        /// <summary>
        /// 画面を開く際に渡された引数
        /// </summary>
        public (string message, string captionText, string textBlockText) Message { get; set; }

        /// <summary>
        /// リストビューを末尾までスクロールする
        /// </summary>
        public Action? ScrollIntoViewAction { get; set; }

        /// <summary>
        /// ウインドウを最前面に表示させる
        /// </summary>
        public Action? SetWindowTopAction { get; set; }

        /// <summary>
        /// Idを振り直す
        /// </summary>
        private bool _isRenumberId;
        public bool IsRenumberId
        {
            get => _isRenumberId;
            set => SetField(ref _isRenumberId, value);
        }

        /// <summary>
        /// 保存済のJsonを保管
        /// </summary>
        private ServerSetting _serverSettingForCheck = new ServerSetting();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ServerConfigMain(ISetupDatabase setupDatabase, (string, string, string) message)
        {
            // Assigned before Initialize, because the dialog prompts in the later methods all go
            // through this property.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            _setupDatabase = setupDatabase;
            Message = message;
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            LoadServerSetting();
        }

        /// <summary>
        /// 画面を閉じる操作
        /// </summary>
        public Action? CloseAction { get; set; }

        /// <summary>
        /// 設定を読込
        /// </summary>
        private void LoadServerSetting()
        {
            // An empty stored value becomes "{}", so a first run deserializes to a default
            // ServerSetting rather than failing on empty input.
            string jsonString = Settings.Default.ServerSetting;
            if (string.IsNullOrEmpty(jsonString))
            {
                jsonString = "{}";
            }
            // 変更したかどうかを比較するための設定
            _serverSettingForCheck = JsonSerializer.Deserialize<ServerSetting>(jsonString, Globals.JsonOptions);
            ServerSetting = JsonSerializer.Deserialize<ServerSetting>(jsonString, Globals.JsonOptions);
            // Picks the first item flagged IsCurrent, or null when no item carries the flag.
            SelectedServerItem = ServerSetting!.ServerItemList.Where(x => x.IsCurrent).FirstOrDefault();
        }

        /// <summary>
        /// 新規に接続を追加するための処理
        /// </summary>
        public void PreAddServerSettingItem()
        {
            // Adding goes ahead only when a license item exists and reports a valid license; in
            // every other case the warning is shown and nothing is added.
            if (!(_validationService.LicenseItem is not null && _validationService.LicenseItem.IsValidLicense))
            {
                DialogService.ShowWarningDialogOnWindow("試用版では、2つ以上の接続を追加できません。");
                return;
            }

            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("接続を新規作成しますか？", "作成する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            AddPSSettingList();
            DialogService.ShowInformationDialogOnWindow("接続詳細で設定（データベース名の変更など）を行い、その後、データベース作成を実行して下さい。");
        }

        /// <summary>
        /// 新規に接続を追加する処理
        /// </summary>
        private void AddPSSettingList()
        {
            // The Id is one past the highest existing Id and the Order is one past the count; for
            // example, Ids {1, 4} give Id 5 and Order 3, and an empty list gives Id 1 and Order 1.
            ServerItem addedItem = new ServerItem
            {
                Id = ServerSetting!.ServerItemList.Count > 0 ? ServerSetting.ServerItemList.Max(x => x.Id) + 1 : 1,
                Order = ServerSetting!.ServerItemList.Count + 1,
                PsTitle = "新規接続",
                PsHost = "127.0.0.1",
                PsPort = 54322,
                PsDatabase = "PrisarixNewDataBase",
                PsPostgresPassword = "postgres",
                PsUserName = "postgres",
            };
            // The new item is selected and the list is scrolled to the end, because the item is
            // appended last and the detail pane follows the selection.
            ServerSetting.ServerItemList.Add(addedItem);
            SelectedServerItem = addedItem;
            ScrollIntoViewAction?.Invoke();
        }

        /// <summary>
        /// 選択した接続の設定を削除
        /// </summary>
        public void Remove()
        {
            try
            {
                if (SelectedServerItem is null)
                {
                    return;
                }
                // At least one connection must remain, which also means First after the removal
                // always has an element.
                if (ServerSetting!.ServerItemList.Count == 1)
                {
                    DialogService.ShowWarningDialogOnWindow("接続が1つのみの場合は、削除できません。");
                    return;
                }
                string removeMessage = $"接続「{SelectedServerItem.PsTitle}」を削除しますか？\r\nデータベース「{SelectedServerItem.PsDatabase}」自体は削除されません。";
                if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(removeMessage, "削除する", "キャンセル") != MessageBoxResult.OK)
                {
                    return;
                }
                ServerSetting!.ServerItemList.Remove(SelectedServerItem);
                // After the removal the selection moves to the first remaining item, so
                // SelectedServerItem does not keep pointing at the deleted entry.
                SelectedServerItem = ServerSetting.ServerItemList.First();
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                return;
            }
        }

        /// <summary>
        /// 閉じる前に実行する
        /// </summary>
        public void PreSave()
        {
            try
            {
                // Before the comparison, every flag is cleared and only the selected item is
                // marked, so the saved JSON records which connection is current; a null selection
                // throws here and ends in the error dialog.
                foreach (var item in ServerSetting!.ServerItemList)
                {
                    item.IsCurrent = false;
                }
                SelectedServerItem!.IsCurrent = true;
                if (!ServerSetting!.EqualsValue(_serverSettingForCheck))
                {
                    // Cancelling leaves the edits in memory unsaved and the baseline unchanged.
                    if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("保存しますか？", "保存", "キャンセル") != MessageBoxResult.OK)
                    {
                        return;
                    }
                    Save();
                    // 保存した結果を反映していく
                    _serverService.ServerSetting = ServerSetting;
                    // The baseline is reloaded from what was just written, so a later PreSave
                    // compares against the saved state and does not ask again.
                    string jsonString = Settings.Default.ServerSetting;
                    _serverSettingForCheck = JsonSerializer.Deserialize<ServerSetting>(jsonString, Globals.JsonOptions);
                }
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
                return;
            }
        }

        /// <summary>
        /// 設定を保存
        /// </summary>
        private void Save()
        {
            try
            {
                // Failures are rethrown so each caller's own catch reports them.
                Settings.Default.ServerSetting = JsonSerializer.Serialize(ServerSetting, Globals.JsonOptions);
                Settings.Default.Save();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 接続文字列を作成して返却
        /// </summary>
        /// <param name="serverItem"></param>
        /// <returns></returns>
        private string GetConnectionString(ServerItem serverItem)
        {
            // When the helper returns an empty string, the wait cursor that a caller may have set
            // is cleared before the warning, and the empty string is still returned so the caller
            // can stop.
            string connectionString = _serverUtils.GetConnectionString(serverItem);
            if (string.IsNullOrEmpty(connectionString))
            {
                Mouse.OverrideCursor = null;
                DialogService.ShowWarningDialogOnWindow("ホスト、データベース名、ユーザー名のいずれかが指定されていません。");
            }
            return connectionString;
        }

        /// <summary>
        /// データベースへの接続確認
        /// </summary>
        public void TryConnect()
        {
            string connectionString = GetConnectionString(SelectedServerItem!);
            if (string.IsNullOrEmpty(connectionString))
            {
                return;
            }

            // CanConnect returns false instead of throwing when the server or database is
            // unreachable, and the context is disposed when the method ends.
            using var context = new PrisarixEntities(connectionString);
            bool pingResult = context.Database.CanConnect();
            Mouse.OverrideCursor = null;
            if (pingResult == true)
            {
                DialogService.ShowInformationDialogOnWindow("接続できました。");
            }
            else
            {
                DialogService.ShowWarningDialogOnWindow("接続できませんでした。");
            }
        }

        /// <summary>
        /// データベースごと生成する
        /// </summary>
        public void CreateDatabase()
        {
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("空のデータベースを作成しますか？", "作成する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            // The empty database must be created and migrated first; seeding runs only when that
            // step returned true.
            if (!CreateDatabaseWithoutData())
            {
                return;
            }
            try
            {
                string connectionString = GetConnectionString(SelectedServerItem!);
                _setupDatabase.SetupNormalDatabaseWithConnectionString(connectionString);
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow(SelectedServerItem!.PsTitle + "に初期データをセットできませんした。", ex.Message);
            }
        }

        /// <summary>
        /// 標準データベースを作成
        /// </summary>
        /// <param name="creatingDatabaseName"></param>
        /// <exception cref="Exception"></exception>
        public void CreateDefalutDatabase(string creatingDatabaseName)
        {
            string creatingDatabaseNameJp;
            // Only the three listed names are accepted, each mapped to a Japanese label for the
            // prompt; any other value throws before any prompt is shown.
            switch (creatingDatabaseName)
            {
                case "Standard":
                    creatingDatabaseNameJp = "標準";
                    break;
                case "SalesManagement":
                    creatingDatabaseNameJp = "販売管理";
                    break;
                case "Evmeto":
                    creatingDatabaseNameJp = "お寺のご縁帳";
                    break;
                default:
                    throw new Exception("creatingDatabaseNameが不正です。");
            }
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow(creatingDatabaseNameJp + "のデータベースを作成しますか？", "作成する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            if (!CreateDatabaseWithoutData())
            {
                return;
            }
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The seed data comes from a folder that the helper resolves from the English
                // name, not from the label.
                string databaseSetFolderPath = _serverUtils.GetDefaultDatabaseSettingPath(creatingDatabaseName);
                string connectionString = GetConnectionString(SelectedServerItem!);
                _setupDatabase.SetupDatabaseOnCSVWithConnectionString(connectionString, databaseSetFolderPath);
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                DialogService.ShowErrorDialogOnWindow(SelectedServerItem!.PsTitle + "に初期データをセットできませんでした。", ex.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// csvをインポートしてデータベースを作成
        /// </summary>
        public void CreateDatabaseWithCSV()
        {
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("出力済のデータを基に、データベースを作成しますか？", "作成する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            var ofd = new OpenFolderDialog()
            {
                Title = "出力フォルダーを選択",
            };
            // Cancelling the folder picker, or an empty folder name, ends the method before
            // anything is saved or created.
            if (ofd.ShowDialog() != true)
            {
                return;
            }
            string folderPath = ofd.FolderName;
            if (string.IsNullOrEmpty(folderPath))
            {
                return;
            }
            // Brings this window back to the front after the folder dialog closes, so the
            // following dialogs appear over it.
            SetWindowTopAction?.Invoke();

            if (!CreateDatabaseWithoutData())
            {
                return;
            }
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                string connectionString = GetConnectionString(SelectedServerItem!);
                _setupDatabase.SetupDatabaseOnCSVWithConnectionString(connectionString, folderPath);
                DialogService.ShowInformationDialogOnWindow("データベースを作成しました。");
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                DialogService.ShowErrorDialogOnWindow(SelectedServerItem!.PsTitle + "に初期データをセットできませんでした。", ex.Message);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// データベースを作成
        /// </summary>
        private bool CreateDatabaseWithoutData()
        {
            string serverTitle = "";
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                // The settings are persisted first, so the connection being created is stored even
                // if the creation later fails.
                Save();

                // serverTitle starts as an empty string so the error message in the catch still
                // works if a failure happens before this assignment.
                serverTitle = SelectedServerItem!.PsTitle;
                string databaseName = SelectedServerItem!.PsDatabase;
                string connectionString = GetConnectionString(SelectedServerItem);
                if (string.IsNullOrEmpty(connectionString))
                {
                    return false;
                }
                using (var context = new PrisarixEntities(connectionString))
                {
                    // A successful connection means the database already exists, so the method
                    // returns false without migrating over it.
                    if (context.Database.CanConnect())
                    {
                        Mouse.OverrideCursor = null;
                        DialogService.ShowWarningDialogOnWindow(serverTitle + "のデータベース" + databaseName + "は既に作成されています。");
                        return false;
                    }
                    // Applies the Entity Framework Core migrations, which creates the database
                    // when it does not exist yet.
                    context.Database.Migrate();
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                DialogService.ShowErrorDialogOnWindow(serverTitle + "のデータベースを作成ができませんでした。", ex.Message);
                return false;
            }
            finally
            {
                // Runs on every exit, including the early returns, so the wait cursor never stays
                // on.
                Mouse.OverrideCursor = null;
            }

            return true;
        }

        /// <summary>
        /// csvをエクスポート
        /// </summary>
        public void ExportForDatabase()
        {
            try
            {
                var ofd = new OpenFolderDialog()
                {
                    Title = "出力フォルダーを選択",
                };
                if (ofd.ShowDialog() != true)
                {
                    return;
                }
                string folderPath = ofd.FolderName;
                if (string.IsNullOrEmpty(folderPath))
                {
                    return;
                }
                SetWindowTopAction?.Invoke();
                // The wait cursor lasts for the using block, and both exports write into the same
                // folder with the same IsRenumberId choice.
                using (var overrideCursor = new OverrideCursor(Cursors.Wait))
                {
                    _exportImportUtils.ExportTableAndOthers(folderPath, IsRenumberId);
                    _exportImportUtils.ExportCategoryAndTerm(folderPath, IsRenumberId);
                    DialogService.ShowInformationDialogOnWindow("出力しました。");
                }
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        /// <summary>
        /// Idを振り直す
        /// </summary>
        public void RestartIds()
        {
            if (DialogService.ShowQuestionOKCancelCustomCaptionDialogOnWindow("テーブルの次のIdを振り直しますか？", "実行する", "キャンセル") != MessageBoxResult.OK)
            {
                return;
            }
            try
            {
                // Runs only after confirmation; errors are shown in a dialog instead of being
                // thrown to the caller.
                _serverUtils.RestartIds();
            }
            catch (Exception ex)
            {
                DialogService.ShowErrorDialogOnWindow("エラーが発生しました。", ex.Message);
            }
        }

        public void Closing()
        {
            // Saving, or declining to save, happens before the connection check, so the comparison
            // below uses the selection as it now stands.
            PreSave();

            string connectionString = GetConnectionString(SelectedServerItem!);
            if (string.IsNullOrEmpty(connectionString))
            {
                return;
            }
            // サーバ接続の切り替えを行った場合は、警告を表示
            if (PrisarixEntities.ConnectionString != connectionString)
            {
                string message = Globals.IsSafeMode ? "引き続きガンジスのメイン画面を表示すると、スクリプトを無効にしたセーフモードのままになります。" : "接続の変更を反映するには、ガンジスを再起動して下さい。"; ;
                DialogService.ShowWarningDialogOnWindow(message);
            }
        }

        /// <summary>
        /// Set in the constructor and read by the view for the window identifier stored in its Tag.
        /// </summary>
        public IDialogService DialogService
        {
            get;
            set;
        }

        #region "Private Member"

        /// <summary>
        /// Assigned in the constructor; the create methods use it to seed data after migration.
        /// </summary>
        private readonly ISetupDatabase _setupDatabase;

        #region IDisposable Support
        /// <summary>
        /// 重複する呼び出しを検出する
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Clearing the callbacks removes this model's references to the window's methods;
        /// disposedValue makes repeated calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    ScrollIntoViewAction = null;
                    SetWindowTopAction = null;
                    CloseAction = null;
                }

                disposedValue = true;
            }
        }
        /// <summary>
        /// ウインドウを閉じる際にリソース破棄
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
    }
}
