/*
 * Backs up PrisarixDB to a file and restores it from one through SQL Server Management Objects.
 * Each method picks a file in a dialog that opens in DatabaseSaveFolder when that folder exists,
 * and in Documents otherwise. It shows a wait cursor while the server works and reports failure in
 * a MessageBoxEx. Only a successful backup writes DatabaseSaveFolder, and later dialogs in both
 * methods open there.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.Win32;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;

namespace Prisarix
{
    /// <summary>
    /// Backs up and restores the fixed database name PrisarixDB, using the server named in the Entity
    /// Framework connection string.
    /// </summary>
    internal class ServerBackup
    {
        public void SqlBackup()
        {
            string targetDataBase = "PrisarixDB";
            string BaCKUP_FileName = "";

            SaveFileDialog sfd = new SaveFileDialog();

            if (System.IO.Directory.Exists(Properties.Settings.Default.DatabaseSaveFolder))
            {
                sfd.InitialDirectory = Properties.Settings.Default.DatabaseSaveFolder;
            }
            else
            {
                sfd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            // The default name starts with the local time, as in "20240105 0930 PrisarixDB.bak", so
            // the names sort by when they were taken.
            sfd.FileName = DateTime.Now.ToString("yyyyMMdd HHmm") + " " + targetDataBase + ".bak";

            sfd.Filter = "すべてのファイル|*.*|BAK ファイル|*.bak";
            // FilterIndex counts from 1, so 2 preselects the BAK filter.
            sfd.FilterIndex = 2;

            if (sfd.ShowDialog() != true)
            {
                return;
            }

            // The wait cursor is cleared in finally, so it is reset on success and on failure.
            Mouse.OverrideCursor = Cursors.Wait;


            string bakPath = sfd.FileName;
            string dir = Path.GetDirectoryName(bakPath);

            BaCKUP_FileName = bakPath;

            try
            {
                string connectionString;
                // The context is used only to read its connection string and is disposed before
                // SMO opens its own connection. The cast needs the context to use SqlClient.
                using (PrisarixEntities prisarix = PrisarixEntities.Create())
                {
                    SqlConnection sqlConnection = (SqlConnection)prisarix.Database.Connection;
                    connectionString = sqlConnection.ConnectionString;
                }

                Server server = new Server(new ServerConnection(new SqlConnection(connectionString)));

                Backup bkup = new Backup();

                bkup.Action = BackupActionType.Database;
                bkup.Database = targetDataBase;
                bkup.Incremental = false;
                // Initialize true overwrites any backup sets already in the chosen file instead of
                // appending to them, and Incremental false makes this a full backup.
                bkup.Initialize = true;
                bkup.LogTruncation = BackupTruncateLogType.TruncateOnly;

                // The SQL Server service opens this path itself, so the path must be reachable and
                // writable from the server.
                BackupDeviceItem backupDevice = new BackupDeviceItem(BaCKUP_FileName, DeviceType.File);

                bkup.Devices.Add(backupDevice);
                // Runs to completion here. Errors go to the catch, which returns before Explorer
                // opens or the folder is saved.
                bkup.SqlBackup(server);
            }
            catch (Exception ex)
            {
                MessageBoxEx mes = new MessageBoxEx
                {
                    Message = string.Format("データベースのバックアップができませんでした。詳しくは、ヘルプをご覧下さい。\r\n\r\nエラー内容\r\n{0}", ex.Message),
                    Image = MessageBoxImage.Exclamation
                };
                mes.ShowDialog();

                return;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            //Explorerで保存場所を開く
            Process.Start("EXPLORER.EXE", "/select,\"" + BaCKUP_FileName + "\"");

            //フォルダを保存
            Properties.Settings.Default.DatabaseSaveFolder = dir;
            // The folder is saved only after a successful backup, so both dialogs open there next
            // time.
            Properties.Settings.Default.Save();

            MessageBoxEx box = new MessageBoxEx("データベースをバックアップしました。");
            box.ShowDialog();
        }

        /// <summary>
        /// Replaces PrisarixDB with the chosen backup file, first dropping every connection and
        /// detaching the current database.
        /// </summary>
        public void SqlRestore()
        {
            string backTrgt = "";

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "ファイルを開く";
            ofd.Filter = "バックアップ ファイル(*.bak, *.trn, *.log)|*.bak;*.trn;*.log|全てのファイル(*.*)|*.*";

            if (System.IO.Directory.Exists(Properties.Settings.Default.DatabaseSaveFolder))
            {
                ofd.InitialDirectory = Properties.Settings.Default.DatabaseSaveFolder;
            }
            else
            {
                ofd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            if (ofd.ShowDialog() == true)
            {
                backTrgt = ofd.FileName;
            }
            else
            {
                return;

            }

            Mouse.OverrideCursor = Cursors.Wait;

            string targetDataBase = "PrisarixDB";

            try
            {
                string connectionString;
                using (PrisarixEntities prisarix = PrisarixEntities.Create())
                {
                    SqlConnection sqlConnection = (SqlConnection)prisarix.Database.Connection;
                    connectionString = sqlConnection.ConnectionString;
                }

                Server server = new Server(new ServerConnection(new SqlConnection(connectionString)));
                // ReplaceDatabase lets the restore overwrite a database of the same name.
                // NoRecovery false leaves the restored database online rather than waiting for
                // further log restores.
                Restore rstr = new Restore
                {
                    Database = targetDataBase,
                    Action = RestoreActionType.Database,
                    ReplaceDatabase = true,
                    NoRecovery = false
                };

                // Ending every session, rolling back open transactions and then detaching leaves
                // no user of the database, which the restore needs before it can replace it.
                server.KillAllProcesses(rstr.Database);
                server.Databases[rstr.Database].Alter(TerminationClause.RollbackTransactionsImmediately);
                // The false argument skips updating statistics before the detach.
                server.DetachDatabase(rstr.Database, false);

                rstr.Devices.AddDevice(backTrgt, DeviceType.File);
                // The restore runs to completion here, so the success message shows only after it
                // has finished, and its errors reach this catch.
                rstr.SqlRestore(server);
            }
            catch (Exception ex)
            {
                MessageBoxEx mes = new MessageBoxEx
                {
                    Message = string.Format("データベースの復元に失敗しました。詳しくは、ヘルプをご覧下さい。\r\n\r\nエラー内容\r\n{0}", ex.Message),
                    Image = MessageBoxImage.Exclamation
                };
                mes.ShowDialog();

                return;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            MessageBoxEx box = new MessageBoxEx("データベースを復元しました。");
            box.ShowDialog();
        }
    }

}
