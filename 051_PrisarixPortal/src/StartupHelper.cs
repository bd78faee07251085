/*
 * Drives portal startup and the opening of the main application window. Start shows a splash and
 * prepares the server connection and database, migrating it, seeding a newly created one from a
 * chosen settings folder and adding a default tab view configuration. It then loads settings,
 * tables and scripts, logs in automatically or through a dialog, sets IsLoaded and may open the
 * main view at once. StartPrisarix, also called from the tray menu and the pipe server, does
 * nothing until IsLoaded is true and refuses reentry; both methods show, close and replace the
 * splash held in the static Splasher.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows;
using DryIoc;
using Prisarix.Config;
using Prisarix.Config.AccountConfig;
using Prisarix.Config.Server;
using Prisarix.Config.Utils;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Initializer.Setup;
using Prisarix.InterfaceLibrary;
using Prisarix.Portal.Properties;
using Prisarix.Search;
using Prisarix.Splash;
using Prisarix.Utilities;
using Prisarix.Utility;
using Microsoft.EntityFrameworkCore;
using NLog;

namespace Prisarix.Portal;

// ガンジスポータル起動時の処理を実装するクラス
public class StartupHelper
{
    private readonly UserSettingMain _userSettingMain = ContainerLocator.Container.Resolve<UserSettingMain>();
    private readonly GeneralMain _generalMain = ContainerLocator.Container.Resolve<GeneralMain>();
    private readonly IViewController2 _viewController2 = ContainerLocator.Container.Resolve<IViewController2>();
    private readonly ILogger _logger = ContainerLocator.Container.Resolve<ILogger>();
    private readonly UserSettingUtils _userSettingUtils = ContainerLocator.Container.Resolve<UserSettingUtils>();
    private readonly ServerUtils _serverUtils = ContainerLocator.Container.Resolve<ServerUtils>();
    private readonly ScriptMain _scriptMain = ContainerLocator.Container.Resolve<ScriptMain>();
    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
    private readonly PeriodMain _periodMain = ContainerLocator.Container.Resolve<PeriodMain>();
    private readonly SearchManager _searchManager = ContainerLocator.Container.Resolve<SearchManager>();
    private readonly IServerManagerFactory _serverManagerFactory = ContainerLocator.Container.Resolve<IServerManagerFactory>();

    private readonly string applicationTitle = "顧客マネジメントソフト ガンジス";
    /// <summary>
    /// Lets only the first entry past StartPrisarix's guards replace and reshow the splash; it
    /// stays false afterwards even if that start fails.
    /// </summary>
    private bool isFirstTimeShow = true;
    /// <summary>
    /// Guards StartPrisarix against being entered again, for example by a pipe message arriving
    /// during startup.
    /// </summary>
    private bool isStartingPrisarix;

    /// <summary>
    /// Set only after settings load and login succeed; StartPrisarix does nothing until then.
    /// </summary>
    public bool IsLoaded { get; set; }

    // 起動成功ならTrue,なんらかの理由で失敗した場合はFalseを返す
    public bool Start()
    {
        // A new splash is created on each Start, before ShowInitialSplashIfNeeded may display it.
        Splasher.Splash = new Prisarix.Splash.SplashScreen();
        // 初回起動であれば、UIの表示などを準備する
        ShowInitialSplashIfNeeded();

        // MainView表示の不安定さを改善しようとした名残
        Window tempWindow = new() { Width = 1, Height = 1 };

        // デバッグ表示を無効にする
        InitializeDevelopMode();

        // データベースを初期化する
        try
        {
            // セーフモードならサーバー設定を表示する
            if(Globals.IsSafeMode)
            {
                // In safe mode the server settings dialog opens before the connection string is
                // initialised or the database is touched.
                _viewController2.ShowServerConfig(("セーフモードです。サーバ－設定画面を開きます。", "", "https://support.example/customer/help2/safe-mode"));
            }
            // サーバー関連の情報の初期化
            _serverUtils.InitializeOnFirstTime(MessageListener.Instance);
            // Runs before InitializeDatabase creates its first PrisarixEntities context.
            _serverUtils.InitializeConnectionString();
            // データベースを初期化
            if (Globals.IsSafeMode)
            {
                MessageListener.Instance.ReceiveMessage("データベースを確認しています。");
            }
            // Its result, whether a database was created, is not used here; the exceptions it
            // throws already carry a readable message and land in the catch below.
            InitializeDatabase();
            // TabViewConfigureがなければ、DBに登録して、キャッシュする（デフォルト値が自動的に登録される）
            CheckAndInitializeTabViewConfigure();
        }
        catch (Exception ex)
        {
            Splasher.CloseSplash();
            _viewController2.ShowServerConfig(($"ガンジスを起動できませんでした。\r\n・データベースサーバーが起動しているか。\r\n・サーバー設定\r\nを確認して下さい。", $"{ex}", "https://support.example/customer/help2/startup-troubleshooting"));
            // 初期化表示を閉じて終了
            tempWindow.Close();
            // This path returns true, as does the settings-load failure below; only a declined
            // login dialog makes Start return false.
            return true;
        }

        // 設定を読み込む
        // 前回のユーザで自動ログイン
        try
        {
            var accountMain = ContainerLocator.Container.Resolve<IAccountMain>();
            _logger.Info("Start LoadSetting");
            LoadSetting();
            // オートログインさせる
            var autoLogin = false;
            // Auto login needs a saved user name that still matches an account row; a name no
            // longer in Accounts falls through to the login dialog.
            if (!string.IsNullOrEmpty(_userSettingMain.UserSetting.AutoLoginUserName))
            {
                using var c = new PrisarixEntities();
                autoLogin = c.Accounts.Any(x => x.Name == _userSettingMain.UserSetting.AutoLoginUserName);
                if (autoLogin)
                {
                    accountMain.ChangeUser("", _userSettingMain.UserSetting.AutoLoginUserName);
                }
            }

            if (!autoLogin)
            {
                // 規定からログインダイアログを表示する
                var result = ShowDialogLoginView();
                // Matches only an explicit false: a true or null result from ShowDialog both
                // continue to IsLoaded.
                if (result is not null and false)
                {
                    // 初期化表示を閉じて終了
                    Splasher.CloseSplash();
                    tempWindow.Close();
                    return false;
                }
            }

            // Must be set before StartPrisarix(true), which returns at once while IsLoaded is
            // false.
            IsLoaded = true;
            if (Settings.Default.IsEnabledCompleteBoot)
            {
                StartPrisarix(true);
            }
        }
        catch (Exception ex)
        {
            Splasher.CloseSplash();
            MessageEx.ShowErrorDialog("ガンジスを起動中に、設定の読み込みでエラーが発生しました。", $"{ex}");
            // 初期化表示を閉じて終了
            tempWindow.Close();
            return true;
        }

        // 初期化表示を閉じて終了
        Splasher.CloseSplash();
        tempWindow.Close();
        return true;
    }

    private void ShowInitialSplashIfNeeded()
    {
        // 初回起動の場合
        if (Settings.Default.IsFirstTimeStart)
        {
            _logger.Info("Start FirstTimeStart Process");
            // The first-run flag is cleared and saved before any database work, so a failed first
            // start is not treated as a first run next time.
            Settings.Default.IsFirstTimeStart = false;
            Settings.Default.Save();
            MessageListener.Instance.ReceiveMessage("初めて起動した時の処理をしています。");
            Splasher.ShowSplash();
        }
        else if (Settings.Default.IsEnabledShowSplashFromFirst)
        {
            MessageListener.Instance.ReceiveMessage("ガンジスポータルを起動中です。");
            Splasher.ShowSplash();
        }
        // Checked independently of the branches above, so in safe mode its message is the last one
        // set and ShowSplash may run twice.
        if (Globals.IsSafeMode)
        {
            MessageListener.Instance.ReceiveMessage("セーフモードで、起動しています。");
            Splasher.ShowSplash();
        }
    }

    private void InitializeDevelopMode()
    {
        Application.Current.Resources["IsDebug"] = false;
    }

    private bool? ShowDialogLoginView()
    {
        // Topmost keeps the dialog above other windows; ShowDialog blocks until it closes, and its
        // result goes back to Start.
        Window loginView = new LoginView(new LoginViewModel(new()))
        {
            Topmost = true
        };
        return loginView.ShowDialog();
    }

    [Conditional("EVMETO")]
    private void SetDataToEvmetoDatabase(bool isInitialized)
    {
    }

    // データベースのマイグレーション
    // 初期化が必要な場合は、初期化する
    // データベースを新規作成する場合は、True
    internal bool InitializeDatabase()
    {
        using var c = new PrisarixEntities();
        var isConntected = false;
        try
        {
            // CanConnect is read before Migrate: false means the database did not exist yet,
            // Migrate then creates it, and only that case goes on to seeding. An unreachable
            // server makes Migrate throw, rethrown here with the message text only.
            isConntected = c.Database.CanConnect();
            c.Database.Migrate();
        }
        catch (Exception ex)
        {
            throw new Exception($"データベースの作成・更新に失敗しました。データベースサーバーのPosgreSQLに接続できなかった可能性があります。\r\n{ex.Message}");
        }

        if (isConntected)
        {
            return false;
        }

        try
        {
            var selectedDatabaseName = "";
            // データベースが空の場合
            MessageListener.Instance.ReceiveMessage("作成するデータベースを、ダイアログで選択して下さい。");
            Splasher.ShowSplash();
            // SelectDatabaseName throws when the dialog is not confirmed, and the catch below
            // rewraps that as a structure update failure.
            selectedDatabaseName = SelectDatabaseName();

            MessageListener.Instance.ReceiveMessage("データベースを初期化中です。時間がかかります。");
            var setupDatabase = new SetupDatabase();
            var configFilePath = _serverUtils.GetDefaultDatabaseSettingPath(selectedDatabaseName);
            setupDatabase.SetupDatabaseOnCSV(configFilePath);
            // categoryもロードする
            TermMain.Instance.ReloadTermMain();
        }
        catch (Exception ex)
        {
            throw new Exception($"データベースの構造の更新に失敗しました。\r\n{ex.Message}");
        }

        return true;
    }

    /// <summary>
    /// Asks which kind of database to create (the DatabaseSettings folder to seed it from).
    /// </summary>
    protected virtual string SelectDatabaseName()
    {
        var selectDatabaseDialog = new DatabaseSelectorDialog();
        // The ! applies to the nullable result before ?? true: ShowDialog true gives false and
        // continues; false gives true, and null stays null and becomes true, so both throw.
        if (!selectDatabaseDialog.ShowDialog() ?? true)
        {
            throw new Exception("初期化を中止しました。");
        }

        return selectDatabaseDialog.Result;
    }

    private void CheckAndInitializeTabViewConfigure()
    {
        using var context = new PrisarixEntities();
        // Any existing configuration named TabViewSetting counts as set up; otherwise
        // SetTabViewSetting adds the defaults to this context and SaveChanges writes them.
        if (context.Configurations.Any(x => x.Name == "TabViewSetting"))
        {
            return;
        }

        var setupDatabase = new SetupDatabase();
        setupDatabase.SetTabViewSetting(context);
        context.SaveChanges();
    }

    // コンフィグファイル、ユーザー設定ファイルなどをロードする
    private void LoadSetting()
    {
        MessageListener.Instance.ReceiveMessage("設定を読み込み中です。");
        // Runs in sequence with a splash message before each group: user and general settings,
        // categories, tables, then scripts.
        _userSettingUtils.LoadSettings();
        _generalMain.Load();
        MessageListener.Instance.ReceiveMessage("分類を読み込み中です。");
        // Reading Instance into the discard forces the category singleton to be created now, while
        // its splash message is showing.
        _ = Prisarix.Core.Cate.CategoryMain.Instance;
        MessageListener.Instance.ReceiveMessage("テーブルを読み込み中です。");
        _tableMain.Initialize();
        MessageListener.Instance.ReceiveMessage("スクリプトをコンパイル中です。");
        _scriptMain.Load();
        // Likewise forces the runnable user scripts instance to be built right after the scripts
        // load.
        _ = UserScriptsMain.Instance.RunnableScriptsInstance;
    }

    // 【Ganges本体】ガンジス本体を開く
    // ガンジス起動中の場合は前面に表示する
    // ガンジス起動中でない場合は起動する
    public void StartPrisarix(bool isBoot = false)
    {
        try
        {
            _logger.Info($"Start StartOpenPrisarix : -Boot:{isBoot} -IsLoaded:{IsLoaded}");
            if (!IsLoaded)
            {
                return;
            }

            // A call arriving while another is still in progress returns without opening a second
            // view.
            if (isStartingPrisarix)
            {
                return;
            }

            isStartingPrisarix = true;

            // 初回はスプラッシュを表示する
            if (isFirstTimeShow)
            {
                isFirstTimeShow = false;
                MessageListener.Instance.ReceiveMessage($"{applicationTitle}を起動しています。");
                // On the first open only, the startup splash is closed and replaced by a new one;
                // later opens go straight to the view.
                Splasher.CloseSplash();
                Splasher.Splash = new Prisarix.Splash.SplashScreen();
                Splasher.ShowSplash();
                WindowsUtils.DoEvents();
            }

            _logger.Info("Start ShowView");
            // Period settings and search conditions are reloaded on every open, before the view is
            // constructed.
            _periodMain.LoadSetting();
            _searchManager.LoadConditions();
            MainView viewWindow = new(new(new()));
            // When booting with IsEnabledShowMainWindow off, the view is shown fully transparent
            // without window chrome and closed at once; Globals.IsMainViewHidden is true only
            // around that show and close.
            if (isBoot && !Settings.Default.IsEnabledShowMainWindow)
            {
                Globals.IsMainViewHidden = true;
                viewWindow.Visibility = Visibility.Hidden;
                viewWindow.WindowStyle = WindowStyle.None;
                viewWindow.AllowsTransparency = true;
                viewWindow.Opacity = 0;
                viewWindow.Show();
                viewWindow.Close();
                Globals.IsMainViewHidden = false;
            }
            else
            {
                viewWindow.Show();
            }

            _logger.Info("End ShowView");
            _logger.Info("End StartOpenPrisarix");
            Splasher.CloseSplash();
        }
        catch (Exception ex)
        {
            // Only ex.Message reaches the dialog, whereas the tray handlers pass the whole
            // exception.
            MessageEx.ShowErrorDialog($"{applicationTitle}を起動する時に、エラーが発生しました。", ex.Message, "https://support.example/customer/help2/startup-troubleshooting");
        }
        finally
        {
            // Cleared in finally, so a failed start does not block later calls.
            isStartingPrisarix = false;
        }
    }
}
