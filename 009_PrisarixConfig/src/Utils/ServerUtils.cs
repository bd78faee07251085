/*
 * Sets up and uses the PostgreSQL connection settings kept as JSON in the application's user
 * settings. On first run InitializeOnFirstTime writes a default local server entry.
 * InitializeConnectionString later parses that JSON and picks the entry marked current. It builds
 * the connection string into the static PrisarixEntities.ConnectionString and gives both objects
 * to the resolved IServerMain service. RestartIds realigns table id sequences with the data
 * already stored, and the other methods probe a server, start the portal executable or build
 * paths.
 */
using System.Linq;
using System.Text.Json;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Splash;
using Npgsql;
using System;
using System.IO;

namespace Prisarix.Config.Utils;

public class ServerUtils
{
	public void InitializeOnFirstTime(IMessageListener messageListener)
	{
		// An empty ServerSetting string marks a first start; once it has been saved, this whole
		// block is skipped on later runs.
		if (string.IsNullOrEmpty(Prisarix.Config.Properties.Settings.Default.ServerSetting)) {
			Splasher.ShowSplash();

			messageListener.ReceiveMessage("初めて起動したので、データベースを作成します。時間がかかります。");

			// The default entry is the only item in the list and is flagged IsCurrent, so
			// InitializeConnectionString selects it.
			var serverItem = new ServerItem {
				Id = 1,
				Order = 1,
				IsCurrent = true,
				PsTitle = "標準",
				PsHost = "127.0.0.1",
				PsPort = 54322,
				PsDatabase = "PrisarixDatabase",
				PsUserName = "postgres",
				PsPostgresPassword = "postgres",
				PsPassword = "",
				PsAppendedString = ""
			};

			// The PostgreSQL folders sit under the root of the system drive. For example, a root
			// of "C:\" gives "C:\Prisarix\PG15".
			var pathRoot = Path.GetPathRoot(Environment.SystemDirectory);
			var settingPgSettingItem = new ServerSetting {
				PsFolderPath = pathRoot + "Prisarix\\PG15",
				PsBinFolderPath = pathRoot + "Prisarix\\PG15\\App\\PgSQL\\bin",
				IsStartPrisarixPortal = true
			};
			// ServerItemList is already usable on a newly built ServerSetting, so the item can be
			// added without creating the list.
			settingPgSettingItem.ServerItemList.Add(serverItem);

			// The JSON is written with Globals.JsonOptions, the same options
			// InitializeConnectionString reads it back with, so both must stay matched.
			Prisarix.Config.Properties.Settings.Default.ServerSetting = JsonSerializer.Serialize(settingPgSettingItem, Globals.JsonOptions);
			Prisarix.Config.Properties.Settings.Default.LastBackupDatetime = DateTime.Now;//すぐにバックアップしないように、今日にしておく
			// Save persists the new values; without it the next start would find ServerSetting
			// empty and run this setup again.
			Prisarix.Config.Properties.Settings.Default.Save();
		}
	}

	/// <summary>
	/// Call after InitializeOnFirstTime, so that a current server entry exists to read.
	/// </summary>
	public void InitializeConnectionString()
	{
		var psSettingText = Prisarix.Config.Properties.Settings.Default.ServerSetting;
		// With no saved setting, "{}" yields an empty server list, so serverItem becomes null and
		// the connection string comes out empty.
		if (string.IsNullOrEmpty(psSettingText)) {
			psSettingText = "{}";
		}
		var psSettingItem = JsonSerializer.Deserialize<ServerSetting>(psSettingText, Globals.JsonOptions);

		//1.今回使う接続設定を取得する
		var serverItem = psSettingItem.ServerItemList.Where(x => x.IsCurrent).FirstOrDefault();

		//2.接続設定から接続文字列を生成する
		PrisarixEntities.ConnectionString = this.GetConnectionString(serverItem);

		//3.各種項目を格納する
		_serverService.ServerSetting = psSettingItem;
		// The service receives the same parsed objects that built the connection string, so the
		// two stay consistent.
		_serverService.ServerItem = serverItem;
	}

	public string GetConnectionString(ServerItem serverItem)
	{
		var host = serverItem?.PsHost;
		var port = serverItem?.PsPort;
		var databaseName = serverItem?.PsDatabase;
		var username = serverItem?.PsUserName;
		var password = serverItem?.PsPassword;
		var postgresPassword = serverItem?.PsPostgresPassword;
		var append = serverItem?.PsAppendedString;

		if (string.IsNullOrEmpty(host) || string.IsNullOrEmpty(databaseName) || string.IsNullOrEmpty(username)) {
			return "";
		}

		// The password placed here is PsPassword, and PsAppendedString is added raw at the end, so
		// any extra Npgsql keywords go there.
		var connnectionString = $"Host={host}; Port={port}; Username={username}; Password={password}; Database={databaseName}; {append}";

		return connnectionString;
	}

	/// <summary>
	/// Looks for the portal executable in the application's base directory, not the current working
	/// directory.
	/// </summary>
	public void StartPrisarixPortal()
	{
		var pathPortal = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prisarix.Portal.exe");
		if (File.Exists(pathPortal)) {
			System.Diagnostics.Process.Start(pathPortal);
		} else {
			var mm = $"Prisarix.Portal.exeが次のパスにありませんでした。\r\n{pathPortal}";
			// A missing file raises a plain Exception whose message includes the full path that
			// was tried.
			throw new Exception(mm);
		}
	}

	public void RestartIds(string connectionString)
	{
		using var context = new PrisarixEntities(connectionString);
		this.ExeRestartIds(context, connectionString);
	}

	/// <summary>
	/// Here the Npgsql connection uses the static string set by InitializeConnectionString, so that
	/// must run first.
	/// </summary>
	public void RestartIds()
	{
		using var context = new PrisarixEntities();
		this.ExeRestartIds(context, PrisarixEntities.ConnectionString);
	}

	/// <summary>
	/// Computes every next id before any command runs, then restarts each sequence at that value
	/// over a separate Npgsql connection. If Accounts holds ids up to 41, account_id_seq restarts
	/// at 42; an empty table restarts its sequence at 1.
	/// </summary>
	private void ExeRestartIds(PrisarixEntities context, string connectionString)
	{
		using (var connection = new NpgsqlConnection(connectionString)) {
			connection.Open();
			using (var cmd = new NpgsqlCommand()) {
				var idAccount = context.Accounts.Any() ? context.Accounts.Max(x => x.Id) + 1 : 1;
				var idAcountOther = context.AccountOthers.Any() ? context.AccountOthers.Max(x => x.Id) + 1 : 1;
				var idAutoNumber = context.AutoNumbers.Any() ? context.AutoNumbers.Max(x => x.Id) + 1 : 1;
				var idBase = context.Bases.Any() ? context.Bases.Max(x => x.Id) + 1 : 1;
				var idCategroySet = context.CategorySets.Any() ? context.CategorySets.Max(x => x.Id) + 1 : 1;
				var idCategory = context.Categorys.Any() ? context.Categorys.Max(x => x.Id) + 1 : 1;
				var idConfig = context.Configurations.Any() ? context.Configurations.Max(x => x.Id) + 1 : 1;
				var idDisplaySet = context.DisplaySets.Any() ? context.DisplaySets.Max(x => x.Id) + 1 : 1;
				var idDisplayTerm = context.DisplayTerms.Any() ? context.DisplayTerms.Max(x => x.Id) + 1 : 1;
				var idDependercyCategoryItem = context.DependercyCategoryItems.Any() ? context.DependercyCategoryItems.Max(x => x.Id) + 1 : 1;
				var idRegistration = context.Registrations.Any() ? context.Registrations.Max(x => x.Id) + 1 : 1;
				var idReportFile = context.ReportFiles.Any() ? context.ReportFiles.Max(x => x.Id) + 1 : 1;
				var idReportItem = context.ReportItems.Any() ? context.ReportItems.Max(x => x.Id) + 1 : 1;
				var idRole = context.Roles.Any() ? context.Roles.Max(x => x.Id) + 1 : 1;
				var idScriptItem = context.ScriptItems.Any() ? context.ScriptItems.Max(x => x.Id) + 1 : 1;
				var idTable = context.Tables.Any() ? context.Tables.Max(x => x.Id) + 1 : 1;
				var idTerm = context.Terms.Any() ? context.Terms.Max(x => x.Id) + 1 : 1;
				var idTotal = context.Totals.Any() ? context.Totals.Max(x => x.Id) + 1 : 1;

				cmd.Connection = connection;

				// Sequence names do not follow the entity names one for one, so each pairing must
				// be kept exactly as written.
				cmd.CommandText = "ALTER SEQUENCE account_id_seq RESTART WITH " + idAccount;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE account_other_id_seq RESTART WITH " + idAcountOther;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE auto_number_id_seq RESTART WITH " + idAutoNumber;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE base_id_seq RESTART WITH " + idBase;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE cate_set_id_seq RESTART WITH " + idCategroySet;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE category_id_seq RESTART WITH " + idCategory;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE config_id_seq RESTART WITH " + idConfig;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE d_set_id_seq RESTART WITH " + idDisplaySet;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE d_term_id_seq RESTART WITH " + idDisplayTerm;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE dp_cateitem_id_seq RESTART WITH " + idDependercyCategoryItem;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE registration_id_seq RESTART WITH " + idRegistration;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE report_file_id_seq RESTART WITH " + idReportFile;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE report_item_id_seq RESTART WITH " + idReportItem;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE roleb_id_seq RESTART WITH " + idRole;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE script_item_id_seq RESTART WITH " + idScriptItem;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE table_id_seq RESTART WITH " + idTable;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE term_id_seq RESTART WITH " + idTerm;
				cmd.ExecuteNonQuery();

				cmd.CommandText = "ALTER SEQUENCE total_id_seq RESTART WITH " + idTotal;
				cmd.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// Connects to the built-in postgres database with the given credentials. It returns true only
	/// if pg_database has a row whose name equals databaseName; a null name is sent as DBNull and
	/// matches nothing.
	/// </summary>
	public bool IsConnectedDatabase_DELETE(string host, string port, string databaseName, string postgresUserName, string postgresPassword, string append)
	{
		string commandText = "SELECT 1 FROM pg_database WHERE datname=@datname";
		using (NpgsqlConnection conn = new NpgsqlConnection("Server=" + host + ";Port=" + port + ";Database=postgres;Userid=" + postgresUserName + ";Password=" + postgresPassword + ";" + append)) {
			try {
				// A failed Open is rethrown unchanged, so connection errors reach the caller.
				conn.Open();
			} catch (Exception) {
				throw;
			}

			using (NpgsqlCommand command = new NpgsqlCommand(commandText, conn)) {
				command.Parameters.AddWithValue("datname", (object)databaseName ?? DBNull.Value);
				return command.ExecuteScalar() != null;
			}
		}
	}

	/// <summary>
	/// Connects to the named database and reports whether pg_class has at least one relation named
	/// exactly 'Account'.
	/// </summary>
	public bool IsConnectedTable_DELETE(string host, string port, string username, string password, string databaseName, string append)
	{
		string commandText = "SELECT COUNT (relname) as a FROM pg_class WHERE relname = 'Account'";
		using (NpgsqlConnection conn = new NpgsqlConnection("Server=" + host + ";Port=" + port + ";Database=" + databaseName + ";Userid=" + username + ";Password=" + password + ";" + append)) {
			try {
				conn.Open();
			} catch (Exception) {
				throw;
			}

			try {
				using (NpgsqlCommand command = new NpgsqlCommand(commandText, conn)) {
					object result = command.ExecuteScalar();
					// COUNT returns a single row, so the result is parsed as a number and zero
					// means the relation is absent.
					if (result == null || long.Parse(result.ToString()) == 0L) {
						return false;
					}
					return true;
				}
			} catch (Exception) {
				throw;
			} finally {
				conn.Close();
			}
		}
	}

	/// <summary>
	/// Builds the path to a folder under DatabaseSettings beside the running executable; for
	/// "Sample" it returns "&lt;exe folder&gt;\DatabaseSettings/Sample".
	/// </summary>
	public string GetDefaultDatabaseSettingPath(string creatingDatabaseName)
	{
		return Path.Combine(Path.GetDirectoryName(Environment.ProcessPath), "DatabaseSettings/" + creatingDatabaseName) ?? "";
	}

	/// <summary>
	/// Walks up from the given path, or from the current directory, to the first folder that holds
	/// a .sln file. It returns null when no ancestor has one.
	/// </summary>
	private DirectoryInfo TryGetSolutionDirectoryInfo(string currentPath = null)
	{
		var directory = new DirectoryInfo(currentPath ?? Directory.GetCurrentDirectory());

		while (directory != null && directory.GetFiles("*.sln").Length == 0) {
			directory = directory.Parent;
		}

		return directory;
	}

	/// <summary>
	/// Resolved when a ServerUtils is constructed, so the container must already be set up by then.
	/// </summary>
	private readonly IServerMain _serverService = ContainerLocator.Container.Resolve<IServerMain>();
}
