/*
 * Holds the portal's editable settings and startup flags for the settings window. It loads them
 * from the application settings when constructed and writes them back in Save. Server actions go
 * through a PostgresHelper resolved from the DryIoc container. Results are reported either as
 * DatabaseStatus text or through the resolved IDialogService. This model keeps its own
 * PortalSetting, and the helper keeps a separate one. Save keeps the two in line by persisting
 * first and then asking the helper to reload. Save also stops the server before persisting and
 * starts it again afterwards, so changed folder or port values can reach a newly opened command
 * shell.
 */
using DryIoc;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using NLog.Targets;
using System.Diagnostics;
using System.Text.Json;
using System.Windows;


namespace Prisarix.Portal.Main
{
    public class PortalMain : Core.NotifyBase
    {
        /// <summary>
        /// Resolved while the field initialises, before the constructor body runs, so the container
        /// needs a PostgresHelper registration before this model is created.
        /// </summary>
        private readonly PostgresHelper _postgresHelper = ContainerLocator.Container.Resolve<PostgresHelper>();
        public IDialogService DialogService { get; set; }
        /// <summary>
        /// Deserialised from the application setting string in LoadSetting. StartServer, ShowLog
        /// and ClearLog return early while it is null.
        /// </summary>
        private PortalSetting? _portalSetting;
        public PortalSetting? PortalSetting
        {
            get { return _portalSetting; }
            set { SetField(ref _portalSetting, value); }
        }
        /// <summary>
        /// Mirrors whether the current user's Run registry value exists. It is read at construction
        /// and replaced by the toggle result in RegistStartup.
        /// </summary>
        private bool _isOnStartup;
        public bool IsOnStartup
        {
            get { return _isOnStartup; }
            set { SetField(ref _isOnStartup, value); }
        }

        /// <summary>
        /// Holds either a fixed message set by these methods or the raw pg_ctl status text from
        /// CheckServer.
        /// </summary>
        private string _databaseStatus = "";
        public string DatabaseStatus
        {
            get { return _databaseStatus; }
            set { SetField(ref _databaseStatus, value); }
        }

        private bool _isStartLocalServer;
        /// <summary>
        /// ポータル起動時にローカルサーバーを開始するか
        /// </summary>
        public bool IsStartLocalServer
        {
            get { return _isStartLocalServer; }
            set { SetField(ref _isStartLocalServer, value); }
        }

        private bool _isEnabledCompleteBoot;
        /// <summary>
        /// 起動完了ブートを有効にするかどうか
        /// </summary>
        public bool IsEnabledCompleteBoot
        {
            get { return _isEnabledCompleteBoot; }
            set { SetField(ref _isEnabledCompleteBoot, value); }
        }

        private bool _isEnabledShowMainWindow;
        /// <summary>
        /// ポータル起動時にポータルウィンドウを表示するかどうか
        /// </summary>
        public bool IsEnabledShowMainWindow
        {
            get { return _isEnabledShowMainWindow; }
            set { SetField(ref _isEnabledShowMainWindow, value); }
        }

        private bool _isEnabledShowSplashFromFirst;
        /// <summary>
        /// 起動完了するまでスプラッシュを表示するかどうか
        /// </summary>
        public bool IsEnabledShowSplashFromFirst
        {
            get { return _isEnabledShowSplashFromFirst; }
            set { SetField(ref _isEnabledShowSplashFromFirst, value); }
        }

        private bool _isEnabledLog;
        /// <summary>
        /// ポータルのログを有効にするか
        /// </summary>
        public bool IsEnabledLog
        {
            get { return _isEnabledLog; }
            set { SetField(ref _isEnabledLog, value); }
        }

        /// <summary>
        /// Loads settings, sets the initial status text and reads the startup registration. That
        /// registry call is not wrapped here, so a registry failure makes construction throw.
        /// </summary>
        public PortalMain()
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();

            LoadSetting();
            DatabaseStatus = "未確認です。";
            // False means check only, and the registry is left unchanged.
            IsOnStartup = _postgresHelper.CheckOrRegistStartup(false);
        }

        /// <summary>
        /// ローカルデータベースを起動する
        /// </summary>
        public void StartServer()
        {
            if (PortalSetting == null) return;
            // The folder check uses this model's copy of the settings, but the helper starts the
            // server with its own copy.
            if (!System.IO.Directory.Exists(PortalSetting.PsFolderPath))
            {
                DialogService.ShowErrorDialog("tormera ポータルから、PostgreSQLを起動できません。\r\n次のフォルダがありません。\r\n" + PortalSetting.PsFolderPath);

                return;
            }
            // Commands go to the shell without waiting for them, and the returned bool is ignored.
            // The status text therefore only asks the user to check again later.
            _postgresHelper.StartPostgres();
            DatabaseStatus = "起動中・・・。確認ボタンを押して表示を更新して下さい。";
        }

        /// <summary>
        /// ローカルデータベースを停止する
        /// </summary>
        public void StopServer()
        {

            // When the bin folder exists this waits for the shell to exit, so the call can block
            // until pg_ctl has finished stopping.
            _postgresHelper.ClosePostgres(false);
            DatabaseStatus = "停止中・・・。確認ボタンを押して表示を更新して下さい。";
        }

        public void CheckServer()
        {
            // Becomes pg_ctl's status output, or a message when pg_ctl.exe is missing or cannot be
            // started.
            DatabaseStatus = _postgresHelper.IsConnectedPostgres();
        }

        public void ShowLog()
        {
            try
            {
                if (PortalSetting == null) return;
                // This is the same file the helper passes to pg_ctl as PGLOG. For example, folder
                // "D:\Tools\PG15" gives "D:\Tools\PG15\Data\log.txt". Shell execute opens it with
                // the program associated with .txt files.
                string terget_dir_path = System.IO.Path.Combine(PortalSetting.PsFolderPath, @"Data\log.txt");
                var process = new ProcessStartInfo(terget_dir_path)
                {
                    UseShellExecute = true
                };
                Process.Start(process);
            }
            catch (Exception)
            {
                // Any failure, such as a missing file, becomes a warning dialog instead of
                // propagating.
                DialogService.ShowWarningDialogOnWindow("ログを開けませんでした。");
            }
        }
        internal void ClearLog()
        {
            try
            {
                if (PortalSetting == null) return;
                string terget_dir_path = System.IO.Path.Combine(PortalSetting.PsFolderPath, @"Data\log.txt");
                // Truncates the log to zero length rather than deleting it. If the write fails,
                // the dialog advises stopping the server and clearing again.
                System.IO.File.WriteAllText(terget_dir_path, "");
            }
            catch (Exception e)
            {
                DialogService.ShowErrorDialogOnWindow("ログをクリアできませんでした。サーバーを停止してから、クリアして下さい。", e.Message);
            }
        }
        public void OpenLogFolder()
        {
            // The application log folder under roaming AppData, separate from the server log
            // inside PsFolderPath.
            string log_dir_path = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Prisarix\CustomerPro\Logs\");

            Process.Start("EXPLORER.EXE", log_dir_path);
        }

        public void RegistStartup()
        {
            try
            {
                // Passing true makes the helper toggle the entry. It removes an existing Run value
                // and returns false, or adds one and returns true, so each call flips the
                // registration.
                IsOnStartup = _postgresHelper.CheckOrRegistStartup(true);
            }
            catch (Exception e)
            {
                // The helper wraps registry failures in InvalidOperationException, and IsOnStartup
                // keeps its previous value in that case.
                DialogService.ShowErrorDialogOnWindow("レジストリの登録あるいは解除に失敗しました。", e.Message);
            }
        }
        private void LoadSetting()
        {
            string psSettingJson = Properties.Settings.Default.PortalSetting;
            // Globals.JsonOptions is used both here and in Save, so reading and writing share the
            // same serializer options.
            PortalSetting = JsonSerializer.Deserialize<PortalSetting>(psSettingJson, Globals.JsonOptions);
            IsStartLocalServer = Properties.Settings.Default.IsStartLocalServer;
            IsEnabledCompleteBoot = Properties.Settings.Default.IsEnabledCompleteBoot;
            IsEnabledShowMainWindow = Properties.Settings.Default.IsEnabledShowMainWindow;
            IsEnabledShowSplashFromFirst = Properties.Settings.Default.IsEnabledShowSplashFromFirst; 
            IsEnabledLog = Properties.Settings.Default.IsEnabledLog;
        }

        public void Save()
        {
            try
            {
                // Stopping first uses the helper's current paths, so the server that is actually
                // running is stopped before any setting changes.
                StopServer();

                Properties.Settings.Default.PortalSetting = JsonSerializer.Serialize(PortalSetting, Globals.JsonOptions);
                Properties.Settings.Default.IsStartLocalServer = IsStartLocalServer;
                Properties.Settings.Default.IsEnabledCompleteBoot = IsEnabledCompleteBoot;
                Properties.Settings.Default.IsEnabledShowMainWindow = IsEnabledShowMainWindow;
                Properties.Settings.Default.IsEnabledShowSplashFromFirst = IsEnabledShowSplashFromFirst;

                Properties.Settings.Default.IsEnabledLog = IsEnabledLog;
                // Must be saved before the reload below, because LoadSettingOrInitializeSetting
                // reads this same setting string.
                Properties.Settings.Default.Save();

                // Applies the logging switch immediately, without waiting for a restart.
                new LogHelper().SetLogEnabled(IsEnabledLog);
                _postgresHelper.LoadSettingOrInitializeSetting();
                // ClosePostgres left the old shell exited, so OpenCommand discards it and opens a
                // new one with the reloaded port and paths.
                StartServer();
                DatabaseStatus = "サーバーを再起動しました。確認ボタンを押して表示を更新して下さい。";
            }
            catch (Exception e)
            {
                // A failure stops the remaining steps. A failure after StopServer leaves the
                // server stopped until it is started again.
                DialogService.ShowErrorDialogOnWindow("保存できませんでした。", e.Message);
            }
        }

        public void Closing()
        {
        }
    }

    /// <summary>
    /// Connection and install-folder values stored as JSON in the application settings. PsPort
    /// becomes PGPORT in the shell, and PsFolderPath is the root under which the Data and App
    /// folders are looked up.
    /// </summary>
    public class PortalSetting : Core.NotifyBase
    {
        private string _psHost = "";
        public string PsHost
        {
            get { return _psHost; }
            set { SetField(ref _psHost, value); }
        }
        private int _psPort;
        public int PsPort
        {
            get { return _psPort; }
            set { SetField(ref _psPort, value); }
        }
        private string _psFolderPath = "";
        public string PsFolderPath
        {
            get { return _psFolderPath; }
            set { SetField(ref _psFolderPath, value); }
        }
    }
}
