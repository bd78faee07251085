/*
 * Startup helpers that check the environment the application needs. They launch the portal
 * executable that sits next to the application, probe a PostgreSQL server with retries, and test
 * whether a named database, an Account table and Account rows exist. The retry probe reads its
 * connection settings from the application settings. The database and table checks take them as
 * parameters and each opens its own short-lived Npgsql connection. Together the checks step from
 * server reachable, to database present, to table present, to data present, but each method stands
 * alone and none calls another.
 */
using Prisarix.Models;
using System;
using System.Linq;
using System.Windows;

namespace Prisarix
{
    class PsServerHelper
    {
        public bool StartPrisarixPortal()
        {
            // Resolved against the application's base directory rather than the current working
            // directory, so the lookup does not depend on how the application was started.
            string file = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"Prisarix.Portal.exe");
            if (!System.IO.File.Exists(file))
            {

                // Shows the full path that was tried, so the user can see where the executable is
                // expected.
                MessageEx.ShowDialog("Prisarix.Portal.exeが次のパスにありませんでした。\r\n" + file, MessageBoxButton.OK, MessageBoxImage.Asterisk, null);
                return false;
            }
            else
            {
                // Returns as soon as the process is started; true does not mean the portal is
                // ready.
                System.Diagnostics.Process.Start(file); ;
            }
            return true;
        }

        /// <summary>PostgreSQLサーバーに接続試行</summary>
        /// <param name="IsUserDatabaseCheck">true:database.ganges接続チェック, false:postgresに管理者ユーザーでチェック</param>
        /// <returns></returns>
        public bool IsConnectedPostgres(bool IsUserDatabaseCheck = false)
        {
            // Host, port and extra connection-string text always come from settings. The flag
            // chooses between the configured account and database and the postgres administrator
            // on the postgres database.
            string host = Properties.Settings.Default.PS_Host;
            string port = Properties.Settings.Default.PS_Port.ToString();
            string username = (IsUserDatabaseCheck == true) ? Properties.Settings.Default.PS_Username : "postgres";
            string databaseName = (IsUserDatabaseCheck == true) ? Properties.Settings.Default.PS_Database : "postgres";
            string password = (IsUserDatabaseCheck == true) ? Properties.Settings.Default.PS_Password : Properties.Settings.Default.PS_postgresPassword;
            string append = Properties.Settings.Default.PS_AppendConnectionString;
            // Timeout=15 limits each connection attempt to 15 seconds; the appended settings text
            // comes after it in the string.
            string connstring = "Server=" + host + ";Port=" + port + ";Database=" + databaseName + ";Userid=" + username + ";Password=" + password + ";Timeout=15;" + append;

            // Three attempts normally and 30 while HasOpendFirst3 is false, but the user-database
            // check always gets 3. Example: the admin check with HasOpendFirst3 false against a
            // server that is down makes 30 attempts, each up to the 15-second timeout plus a
            // 3-second sleep.
            int WaitCount = 3;
            if (Properties.Settings.Default.HasOpendFirst3 == false)
            {
                WaitCount = 30;
            }
            if (IsUserDatabaseCheck == true)
            {
                //ユーザーチェックは少なくとも起動後になる。
                WaitCount = 3;
            }

            for (int i = 0; i < WaitCount; i++)
            {
                Console.WriteLine("Check postgreSQL connection. 試行回数：" + i);
                try
                {
                    // A new connection for each attempt; the using block disposes it even when
                    // Open throws.
                    using (Npgsql.NpgsqlConnection connection = new Npgsql.NpgsqlConnection(connstring))
                    {
                        connection.Open();
                        if (connection.State == System.Data.ConnectionState.Open)
                        {
                            //postgreSQLサーバーに接続できた
                            Console.WriteLine("Success open postgreSQL connection.");
                            connection.Close();
                            return true;//接続OKで終了
                        }
                        else
                        {
                            // Moves on to the next attempt without the 3-second pause that follows
                            // an exception.
                            Console.WriteLine("Failed1 open postgreSQL connection.");
                        }
                    }
                }
                catch (Exception)
                {
                    Console.WriteLine("Error Failed open postgreSQL connection.");
                    // Pause before retrying; only attempts that throw wait here.
                    System.Threading.Thread.Sleep(3000);
                }
            }
            // Reached only when no attempt opened a connection.
            return false;
        }



        /// <summary>
        /// Connects to the postgres database with the given credentials and reports whether a
        /// database named databaseName exists. Connection errors propagate to the caller, so false
        /// means the server answered but lists no such database.
        /// </summary>
        public bool IsConnectedDatabase(string host, string port, string databaseName, string postgresUserName, string postgresPassword, string append)
        {
            using (Npgsql.NpgsqlConnection connection = new Npgsql.NpgsqlConnection("Server=" + host + ";Port=" + port + ";Database=postgres;Userid=" + postgresUserName + ";Password=" + postgresPassword + ";" + append))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    throw;
                }
                using (Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname=@datname", connection))
                {
                    // A null name is sent as SQL NULL, which matches no row, so the result is
                    // false.
                    command.Parameters.AddWithValue("datname", (object)databaseName ?? DBNull.Value);
                    // ExecuteScalar returns null when the query yields no row and 1 when the
                    // database is listed.
                    return command.ExecuteScalar() != null;
                }
            }
        }
        /// <summary>
        /// Connects directly to databaseName and reports whether a relation named exactly Account
        /// appears in pg_class. relname comparison is case-sensitive, so a table stored as
        /// lowercase account would not match.
        /// </summary>
        public bool IsConnectedTable(string host, string port, string username, string password, string databaseName, string append)
        {
            using (Npgsql.NpgsqlConnection connection = new Npgsql.NpgsqlConnection("Server=" + host + ";Port=" + port + ";Database=" + databaseName + ";Userid=" + username + ";Password=" + password + ";" + append))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception)
                {
                    throw;
                }
                try
                {
                    // The filter is on the name alone, across all schemas.
                    using (Npgsql.NpgsqlCommand command = new Npgsql.NpgsqlCommand("SELECT COUNT (relname) as a FROM pg_class WHERE relname = 'Account'", connection))
                    {
                        object TableCount = command.ExecuteScalar();
                        // COUNT returns one row even when nothing matches, giving 0. Its value is
                        // read back through its string form, so a count of 2 also gives true.
                        if (TableCount == null || long.Parse(TableCount.ToString()) == 0)
                        {
                            return false;
                        }
                        return true;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // Closes the connection on both the return and the exception paths before the
                    // using block disposes it.
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Uses a fresh entity context and counts the Account rows; any row at all gives true.
        /// Errors from connecting or from a missing table are not caught here.
        /// </summary>
        public bool IsExsitsAccountRecord()
        {
            if (PrisarixEntities.Create().Accounts.Count() == 0)
            {
                return false;
            }
            return true;
        }

    }
}
