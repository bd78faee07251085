using System;
using System.IO;
using System.Reflection;
using DryIoc;
using Npgsql;
using Prisarix.Config.Server;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using Prisarix.Tests.Core;
using Xunit;

namespace Prisarix.Tests.Config;

/// <summary>
/// Backup into the remembered backup folder and restore of that file, as the ribbon's backup and
/// restore buttons run them: pg_dump and pg_restore of the local PostgreSQL found through the
/// server setting's bin folder (PG_BIN). ServerManager reads the user setting, whose view members
/// have WPF types, so this runs on Windows.
/// </summary>
[Collection("Core database")]
public class ServerManagerTests
{
    private const string Server = "Host=127.0.0.1; Port=5432; Username=postgres; Password=postgres";

    private static object Scalar(string database, string sql)
    {
        using var connection = new NpgsqlConnection($"{Server}; Database={database}");
        connection.Open();
        using var command = new NpgsqlCommand(sql, connection);
        return command.ExecuteScalar();
    }

    [WindowsFact]
    public void A_backup_in_the_backup_folder_restores_the_rows_deleted_after_it()
    {
        var database = "prisarix_cfg_backup_" + Guid.NewGuid().ToString("N");
        var folder = Directory.CreateTempSubdirectory("prisarix-backup-").FullName;
        Scalar("postgres", $"CREATE DATABASE \"{database}\"");
        try
        {
            Scalar(database, "CREATE TABLE memo (id int PRIMARY KEY, title text); INSERT INTO memo VALUES (1, '山田')");
            var serverMain = new ServerMain
            {
                ServerSetting = new ServerSetting { PsBinFolderPath = Environment.GetEnvironmentVariable("PG_BIN") },
                ServerItem = new ServerItem { IsCurrent = true, PsHost = "127.0.0.1", PsPort = 5432, PsDatabase = database, PsUserName = "postgres", PsPassword = "postgres" },
            };
            var userSettingMain = new UserSettingMain();
            userSettingMain.UserSetting.BackupFolderPath = folder;
            var container = new Container();
            container.RegisterInstance<IServerMain>(serverMain);
            container.RegisterInstance(userSettingMain);
            container.RegisterDelegate<IDialogService>(_ => null);
            ContainerLocator.Container = container;
            var manager = new ServerManager();

            manager.PreBackup(isBackupAs: false, isWaitForExit: true);
            var backup = Assert.Single(Directory.GetFiles(folder, database + "_Backup_*.backup"));
            Assert.True(DateTime.Now - userSettingMain.UserSetting.LastBackupDatetime < TimeSpan.FromMinutes(1));

            Scalar(database, "DELETE FROM memo");
            // What PreRestore runs once the file is chosen in its dialog.
            typeof(ServerManager).GetMethod("Restore", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(manager, [backup]);

            Assert.Equal("山田", Scalar(database, "SELECT title FROM memo WHERE id = 1"));
        }
        finally
        {
            NpgsqlConnection.ClearAllPools();
            Scalar("postgres", $"DROP DATABASE IF EXISTS \"{database}\" WITH (FORCE)");
            Directory.Delete(folder, true);
        }
    }
}
