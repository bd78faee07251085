/*
 * Creates the application's PostgreSQL database. PsConfigure first confirms that the server
 * accepts the postgres superuser. It stops if PsServerHelper can already reach the target
 * database, restores a template backup, and confirms the new database is reachable. It then writes
 * the connection values into Properties.Settings and runs schema changes and seed-data setup.
 * PsConfigure returns false at the first step that fails. RestoreTemplate and InitilizeDatabase
 * each show a DialogWindow while they work.
 */
using System;
using System.Data;

namespace Prisarix
{
    public class PsDatabaseBootstrapper
    {
        public string PS_Host { get; set; }
        public string PS_Port { get; set; }
        public string strDatabaseName { get; set; }

        public bool PsConfigure(string host, string port, string database, string username, string password, string postgresPassword, string ps_folderpath, string append)
        {
            Console.WriteLine("PsConfigure Start");

            var psServerHelper = new PsServerHelper();

            // PostgreSLサーバーに接続できるか確認
            string ps_connectionString = $"Server={host};Port={port};Database=postgres;Userid=postgres;Password={postgresPassword};{append}";
            try
            {
                using (var ps_connection = new Npgsql.NpgsqlConnection(ps_connectionString))
                {
                    ps_connection.Open();
                    // An open failure gives false whether it shows up as a non-open state or as an
                    // exception.
                    if (ps_connection.State != ConnectionState.Open)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            //データベースへ接続できるかチェック
            Console.WriteLine("IsConnectedDatabase Check Start");
            try
            {
                // The target database is probed with the given username and password;
                // success here means it already exists, and configuration stops.
                var is_connected = psServerHelper.IsConnectedDatabase(host, port, database, username, password, append);
                if (is_connected)
                {
                    return false;
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }

            
            // The same dialog stays on screen through the restore and the follow-up connection
            // check and owns the error box, so every exit path below closes it.
            var w = new DialogWindow();

            // データベースを作成する
            bool isRestore = RestoreTemplate(w, host, port, database, username, password, postgresPassword, ps_folderpath, append);
            if (isRestore==false)
            {
                w.Close();
                return false;
            }

            // The restore result is not inspected directly; reconnecting with the application
            // login is what confirms the database now exists.
            var is_create = psServerHelper.IsConnectedDatabase(host, port, database, username, password, append);
            if (is_create == false) 
            {
                new MessageBoxEx
                {
                    Message = $"作成予定のデータベースに接続できませんでした。{Environment.NewLine}作成できたか確認して下さい。",
                    Button = System.Windows.MessageBoxButton.OK,
                    Image = System.Windows.MessageBoxImage.Error,
                    Owner = w,
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
                }.ShowDialog();
                w.Close();
                return false;
            }
            w.Close();

            //DB接続
            Properties.Settings.Default.PS_Host = host;
            // port must parse as an Int32 here; a non-numeric value throws FormatException after
            // the database has already been created.
            Properties.Settings.Default.PS_Port = Int32.Parse(port);
            Properties.Settings.Default.PS_Username = username;
            Properties.Settings.Default.PS_Database = database;
            Properties.Settings.Default.PS_Password = password;
            Properties.Settings.Default.PS_FolderPath = ps_folderpath;
            Properties.Settings.Default.PS_AppendConnectionString = append;

            // 実データベースの初期化
            try
            {
                if (InitilizeDatabase() == false)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        public bool RestoreTemplate(DialogWindow w1, string host, string port, string database, string username, string password, string postgresPassword, string ps_folderpath, string append)
        {
            string basepath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\');
            // The template backup is read from Prisarix\Files under the user's Documents folder
            // (SpecialFolder.Personal), not from the application directory.
            string templatePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Prisarix\Files\Prisarix3DB_template.backup";
            if (System.IO.File.Exists(templatePath) == false)
            {
                System.Windows.MessageBox.Show(templatePath + "がありません。");
                return false;
            }

            w1.tbMessage.Text = "新しいデータベースを作成しています。\r\n背景が黒の処理を示す画面が表示されます。";
            w1.Title = "処理中";
            // Show is non-modal, so the dialog stays visible while the restore runs on this
            // thread; its text warns that a black console window will appear.
            w1.Show();

            var helper = new PsBackupRestore()
            {
                strDatabaseName = database,
                strPort = port,
                strServer = host,
                username = username,
                password = password,
                postgresPassword = postgresPassword,
                append = append,
                dumpPath = ps_folderpath + @"\App\PgSQL\bin\"
            };
            // RestoreTemplate returns true once these calls return, so false from it means only
            // that the template file was missing.
            helper.ConnectPostgreSQL();
            helper.CheckPostgres();
            helper.RestoreDatabase(templatePath, true);

            return true;
        }

        public bool InitilizeDatabase()
        {
            //DB設計を段階的にバージョンアップするため、データベースを変更する
            try
            {
                // Schema changes run before any seed data; if they fail, the method returns false
                // before the progress dialog is shown.
                var ct = new InitializeMain();
                ct.ChangeDatabaseScheme();
            }
            catch (Exception e1)
            {
                MessageBoxEx m = new MessageBoxEx("データベースの変更ができませんでした。", e1.ToString(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning, null);
                m.ShowDialog();
                return false;
            }

            // データベースの初期化
            var msg = new DialogWindow();
            msg.tbMessage.Text = "データベースを初期化中です。";
            msg.Title = "処理中";
            msg.Show();
            try
            {
                var ia = new InitilizeAccount();
                // Seeding runs in this fixed order, and the first exception skips all later steps
                // and reports e.Message under the progress dialog.
                ia.InitilizeAccounts();

                var it = new InitilizeEvmetoTerms();
                it.InitilizeTerms();

                var ig = new InitilizeEvmetoDBRecord();
                ig.InitilizeEvmetoCategories();

                var ip = new InitilizePeriodType();
                ip.InitilizePeriods();

                var ict = new InitilizeConfig();
                ict.InitilizeConfigs();

                var idr = new InitilizeDocResource();
                idr.InitilizeDocResources();

                var ir = new InitilizeRecord();
                ir.InitilizeRecords();

                int lastVResion = 900;
                var ic = new InitilizeConfig();
                ic.AddConfigItemVer10(lastVResion);
            }
            catch (Exception e)
            {
                new MessageBoxEx()
                {
                    Message = "データベースの初期化に失敗しました。",
                    MessageAppend = e.Message,
                    Button = System.Windows.MessageBoxButton.OK,
                    Image = System.Windows.MessageBoxImage.Error,
                    Owner = msg,
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner
                }.ShowDialog();
                return false;
            }
            finally
            {
                // The progress dialog is closed on both success and failure, after any error box
                // it owns has been dismissed.
                msg.Close();
            }
            return true;
        }

        /// <summary>
        /// Connects to the target database with the application login rather than postgres. Any
        /// exception or non-open state gives false, so a missing database, wrong credentials and an
        /// unreachable server all give the same result.
        /// </summary>
        public bool IsConnectedDatabase(string host, string port, string database, string username, string password, string append)
        {
            //PostgreSLサーバーに接続できるか確認
            string connectionString = $"Host={host}; Port={port}; Username={username}; Password={password}; Database={database};";
            connectionString = connectionString + append;
            try
            {
                using (var connection = new Npgsql.NpgsqlConnection(connectionString))
                {
                    connection.Open();
                    if (connection.State != ConnectionState.Open)
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
