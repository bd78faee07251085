/*
 * Runs application start-up in two phases against a PostgreSQL database. StartInitialize migrates
 * user settings after an upgrade, fills in a default server folder, posts a status message and,
 * when Shift is held, opens the server settings dialog. StartInitializeSecond can call
 * StartPrisarixPortal, checks the connection with a retry dialog, runs PsConfigure, and then tests
 * access through the Entity Framework context. Only if that test passes does it load categories
 * and settings, alter the schema and validate the license. IsServerConnected carries the result
 * between these steps.
 */
using System;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using Prisarix.Category;
using Prisarix.Splash;
using Npgsql;
using Prisarix.Utility;

namespace Prisarix
{
    class InitializeMain
    {
        /// <summary>
        /// Created in StartInitializeSecond just before CheckConnectDatabase. If it were still
        /// null, the query would throw inside that method's try and be reported as a failed
        /// connection.
        /// </summary>
        private PrisarixEntities context;
        public void StartInitialize()
        {
            Application.Current.Resources["IsDebug"] = false;

            Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // When the flag is set, Upgrade pulls values from the previous version's settings
            // store, then the flag is cleared and saved, so later starts skip this block.
            if (Properties.Settings.Default.UpgradeRequired)
            {
                Properties.Settings.Default.Upgrade();

                // Read after Upgrade, so this holds the version the previous install saved, before
                // it is overwritten two lines below.
                var readAssemblyVersion = Properties.Settings.Default.AssemblyVersion;
                Properties.Settings.Default.UpgradeRequired = false;
                Properties.Settings.Default.AssemblyVersion = assemblyVersion.ToString();
                if (string.IsNullOrEmpty(readAssemblyVersion) ||
                    int.Parse(readAssemblyVersion.Split('.')[0]) < 8)
                {
                    //8から、PostgreSQLを標準添付したのでサーバー設定を追加した
                    //Settingが残っていたら上書きされ接続できないので、Settingをクリア
                    Properties.Settings.Default.PS_Host = "localhost";
                    Properties.Settings.Default.PS_Port = 54321;
                    Properties.Settings.Default.PS_Database = "Prisarix3DB";
                    Properties.Settings.Default.PS_Username = "postgres";
                    Properties.Settings.Default.PS_Password = "";
                    Properties.Settings.Default.PS_FolderPath = "";
                    Properties.Settings.Default.PS_AppendConnectionString = "";
                    Properties.Settings.Default.PS_postgresPassword = "postgres";
                    Properties.Settings.Default.IsStartPrisarixPortal = true;
                    Properties.Settings.Default.HasOpendFirst3 = false;
                }
                // One Save stores both the version bookkeeping and any reset values.
                Properties.Settings.Default.Save();
            }

            if (Properties.Settings.Default.PS_FolderPath == "")
            {
                // The default folder sits on the Windows system drive; for example "C:\Windows"
                // gives "C:\Prisarix\PG10".
                var folder = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.Windows)) + "Prisarix\\PG10";
                Properties.Settings.Default.PS_FolderPath = folder;
                Properties.Settings.Default.Save();
            }


            // The same first-run flag later decides the folder setup and the initial settings
            // window in StartInitializeSecond.
            if (!Properties.Settings.Default.HasOpendFirst3)
            {
                MessageListener.Instance.ReceiveMessage("初回起動時は、時間がかかります。しばらくお待ち下さい。");
            }
            else
            {
                MessageListener.Instance.ReceiveMessage("サーバー接続中...");
            }

            // Shift is checked only at this moment. Holding it opens the server dialog before any
            // connection attempt, so the settings can be changed first.
            if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                var sw = new PsServerSetting();
                sw.ShowDialog();
            }

        }

        /// <summary>
        /// Set by CheckConnectDatabase and by the PsConfigure failure path. The later steps of
        /// StartInitializeSecond run only while it is true.
        /// </summary>
        public bool IsServerConnected { get; set; }

        public void StartInitializeSecond()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();


            PsServerHelper psServer = new PsServerHelper();
            // StartPrisarixPortal is called only when the setting allows it; the first-run wording
            // warns that start-up is slow.
            if (Properties.Settings.Default.IsStartPrisarixPortal)
            {
                if (!Properties.Settings.Default.HasOpendFirst3)
                {
                    MessageListener.Instance.ReceiveMessage("初回起動時は、時間がかかります。しばらくお待ち下さい。");
                }
                else
                {
                    MessageListener.Instance.ReceiveMessage("サーバー起動中...");
                }
                psServer.StartPrisarixPortal();
            }
            // A first check with true. Only if it fails is the check repeated with false and, when
            // that succeeds, PsConfigure is run; success on the first call skips this whole block.
            if (!psServer.IsConnectedPostgres(true))
            {
                var firsta = psServer.IsConnectedPostgres(false);
                // Yes rechecks, and Cancel (captioned to open server settings) shows the settings
                // dialog and then rechecks. Any other result leaves the loop with firsta false,
                // and the code goes on to the context check.
                while (!firsta)
                {
                    var mw = new MessageBoxEx((!Properties.Settings.Default.HasOpendFirst3 ?
                        "初めてガンジスを起動した場合は、「はい」を押して、再度お待ち下さい。\r\n\r\n" : "") +
                        "サーバーにあるデータベースに接続できませんでした。\r\n再度、接続を確認しますか？",
                        MessageBoxButton.YesNoCancel,
                        MessageBoxImage.Exclamation);
                    // Relabels the Cancel button so that the third choice opens the server
                    // settings instead of aborting.
                    mw.CancelCaption = "サーバー設定を開く";
                    mw.ShowDialog();
                    if (mw.Result == MessageBoxResult.Yes)
                    {
                        firsta = psServer.IsConnectedPostgres(false);
                    }
                    else if (mw.Result == MessageBoxResult.Cancel)
                    {

                        var s = new PsServerSetting();
                        s.ShowDialog();
                        firsta = psServer.IsConnectedPostgres(false);
                    }
                    else
                    {
                        break;
                    }
                }

                if (firsta)
                {
                    // Read after the loop, so values the user just changed in the settings dialog
                    // are used.
                    var server = Properties.Settings.Default.PS_Host;
                    var port = Properties.Settings.Default.PS_Port.ToString();
                    var userName = Properties.Settings.Default.PS_Username.ToString();
                    var databaseName = Properties.Settings.Default.PS_Database;
                    var password = Properties.Settings.Default.PS_Password;
                    var postgresPassword = Properties.Settings.Default.PS_postgresPassword;
                    var folderPath = Properties.Settings.Default.PS_FolderPath;
                    var appendConnectionString = Properties.Settings.Default.PS_AppendConnectionString;
                    // The main window is disabled during PsConfigure and re-enabled afterwards,
                    // whether or not it threw, because the catch below swallows the exception.
                    MainWindow.StaticMainWindow.IsEnabled = false;
                    var psBootDb = new PsDatabaseBootstrapper();
                    try
                    {
                        psBootDb.PsConfigure(server, port, databaseName, userName, password, postgresPassword, folderPath, appendConnectionString);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("サーバーは起動していますが、データベースに接続できませんでした。\r\n" +
                            "ユーザー名、パスワードなどを確認して下さい。\r\n\r\n" + e.Message, "確認", MessageBoxButton.OK);
                        // This false does not last: CheckConnectDatabase below sets the flag again
                        // from its own query.
                        IsServerConnected = false;
                        var s = new PsServerSetting();
                        s.ShowDialog();
                    }
                    MainWindow.StaticMainWindow.IsEnabled = true;
                }
            }
            context = PrisarixEntities.Create();


            // Decides IsServerConnected from a real query, whatever happened in the bootstrap
            // block above.
            CheckConnectDatabase();
            // On failure CheckConnectDatabase has already asked the application to shut down;
            // returning stops the remaining steps from running without a database.
            if (!IsServerConnected)
                return;
            MessageListener.Instance.ReceiveMessage("設定ロード中...");
            // On first run UserFolderPath is only assigned, while the backup folder is also
            // created on disk.
            if (!Properties.Settings.Default.HasOpendFirst3)
            {
                //初回インストール時のフォルダ作成
                var mydocPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Properties.Settings.Default.UserFolderPath = System.IO.Path.Combine(mydocPath, "ガンジスデータ");
                var backupPath = System.IO.Path.Combine(mydocPath, "Prisarix", "Backup");
                DirectoryUtils.SafeCreateDirectory(backupPath);
                Properties.Settings.Default.BackupFolderPath = backupPath;
            }


            if (IsServerConnected)
            {
                // Categories and settings are loaded before the schema change and the license
                // check, and CheckLicense reads SettingInfo.
                Load_Category_Term_Setting();
            }
            if (IsServerConnected)
            {
                ChangeDatabaseScheme();
            }

            if (!Properties.Settings.Default.HasOpendFirst3)
            {
                // Shown modally, so the license check waits until the initial settings are done.
                new InitialSettingWindow { WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog();
            }

            CheckLicense();

            sw.Stop();
        }

        /// <summary>
        /// Terms are loaded after categories on the same Categorys instance, then settings, display
        /// settings and the logged-in user, in that order.
        /// </summary>
        public void Load_Category_Term_Setting()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            Categorys categorys = new Categorys();
            categorys.LoadCategory();
            categorys.LoadTerms();

            SettingInfo.GetInstance.データをSettingInfoに読み込む();
            DisplaySetting.Instance.Load();
            AccountUtils accountUtils = new AccountUtils();
            accountUtils.StartUpLoginUser();
            sw.Stop();
        }

        void CheckConnectDatabase()
        {
            try
            {
                Console.WriteLine("CheckConnectDatabase Start");
                // The predicate is true for every row, so this only forces a round trip to the
                // database. The bool result is discarded; what matters is whether the call throws.
                context.Accounts.Any(o => o.ID == o.ID);
                IsServerConnected = true;
            }
            catch (Exception e)
            {
                IsServerConnected = false;

                MessageEx.ShowDialog("データベースに接続できませんでした。\r\nアプリケーションを閉じます。", e.ToString(), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // Shutdown does not end this method; the caller sees IsServerConnected as false
                // and returns.
                Application.Current.Shutdown();

            };
        }

        private void CheckLicense()
        {
            LicenseHelper licenseHelper = new LicenseHelper();
            var s = licenseHelper.LicenseValidator();
            // An empty string means the license is valid; any other text is the reason shown to
            // the user, followed by the view-only notice.
            if (s != "")
            {
                new MessageBoxEx() { Message = s + "\r\n閲覧のみできます。\r\n\r\n" + "継続してご利用の際は、ライセンスをお申し込み下さい。", Image = MessageBoxImage.Exclamation, WindowStartupLocation = WindowStartupLocation.CenterOwner }.ShowDialog();
            }
            // A separate check from the validator message. When it is out of range, the account is
            // switched to view-only before the license window opens.
            if (SettingInfo.GetInstance.Isライセンス範囲外)
            {
                AccountUtils accountUtils = new AccountUtils();
                accountUtils.ChangeTo閲覧();
                LicenseWindow licenseWindow = new LicenseWindow();
                licenseWindow.ShowDialog();
            }

        }

        public void ChangeDatabaseScheme()
        {
            Console.WriteLine("ChangeDatabaseScheme Start");
            string v = "";
            using (PrisarixEntities context = PrisarixEntities.Create())
            {
                // The two ALTER statements and the version query run on their own NpgsqlConnection
                // built from Connection.GetConnectionString, not on the context's connection.
                using (var transaction = context.Database.BeginTransaction())
                using (var connection = new NpgsqlConnection(Connection.GetConnectionString()))
                {
                    connection.Open();
                    using (var command = new NpgsqlCommand())
                    {
                        command.Connection = connection;
                        // PostgreSQL accepts DROP NOT NULL on a column that is already nullable,
                        // so running this on every start leaves the table unchanged after the
                        // first time.
                        command.CommandText = "ALTER TABLE  \"DocResource\" ALTER COLUMN \"StoredFileID\" DROP NOT NULL";
                        command.ExecuteNonQuery();
                        command.CommandText = "ALTER TABLE  \"DocResource\" ALTER COLUMN \"ImageStoredFileID\" DROP NOT NULL";
                        command.ExecuteNonQuery();
                        // version() returns the server's full version text. Any exception from
                        // these commands reaches the caller, because this method has no catch.
                        command.CommandText = "select version()";
                        v = (string)command.ExecuteScalar();

                        transaction.Commit();
                    }
                }
            }
            // The major version is stored only after the schema statements succeed, so a failure
            // above leaves it unset.
            Utils.SetPostgresqlMajorVersion(v);
        }
    }
}
