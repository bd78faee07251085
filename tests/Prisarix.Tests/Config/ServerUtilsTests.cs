using System.Text.Json;
using DryIoc;
using Npgsql;
using Prisarix.Config.Utils;
using Prisarix.Core;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Service;
using Xunit;
using Settings = Prisarix.Config.Properties.Settings;

namespace Prisarix.Tests.Config;

/// <summary>
/// The connection that the start-up makes from the stored server setting. ContainerLocator.Container
/// is shared, so this joins the collection of the other tests that set it.
/// </summary>
[Collection("Core database")]
public class ServerUtilsTests
{
    [Fact]
    public void The_connection_string_comes_from_the_current_server_entry_of_the_stored_setting()
    {
        var container = new Container();
        container.Register<IServerMain, ServerMain>(Reuse.Singleton);
        ContainerLocator.Container = container;
        var setting = new ServerSetting();
        // The first entry is listed first but is not current. The second entry has IsCurrent, so
        // it must be the one chosen.
        setting.ServerItemList.Add(new ServerItem { Id = 1, Order = 1, PsTitle = "other", PsHost = "db.invalid", PsPort = 1, PsDatabase = "x", PsUserName = "x", PsPassword = "x" });
        setting.ServerItemList.Add(new ServerItem { Id = 2, Order = 2, IsCurrent = true, PsTitle = "local", PsHost = "127.0.0.1", PsPort = 5432, PsDatabase = "postgres", PsUserName = "postgres", PsPassword = "postgres", PsAppendedString = "Timeout=5" });
        // Settings.Default is shared, so the stored value is put back in finally even if the
        // initialization throws.
        var saved = Settings.Default.ServerSetting;
        Settings.Default.ServerSetting = JsonSerializer.Serialize(setting, Globals.JsonOptions);
        try
        {
            new ServerUtils().InitializeConnectionString();
        }
        finally
        {
            Settings.Default.ServerSetting = saved;
        }

        // The fields are written in this order, Host, Port, Username, Password, Database, and the
        // appended "Timeout=5" comes last.
        Assert.Equal("Host=127.0.0.1; Port=5432; Username=postgres; Password=postgres; Database=postgres; Timeout=5", PrisarixEntities.ConnectionString);
        // The chosen entry is also handed to the IServerMain singleton that was registered in the
        // container.
        Assert.Equal("local", container.Resolve<IServerMain>().ServerItem.PsTitle);
        // Opening a real connection shows that the string can be used, not just that it has the
        // right text.
        using var connection = new NpgsqlConnection(PrisarixEntities.ConnectionString);
        connection.Open();
        using var command = new NpgsqlCommand("SELECT current_database()", connection);
        Assert.Equal("postgres", command.ExecuteScalar());
    }

    [Fact]
    public void An_entry_without_a_database_gives_no_connection_string()
    {
        ContainerLocator.Container = new Container();
        ContainerLocator.Container.Register<IServerMain, ServerMain>(Reuse.Singleton);
        // With no PsDatabase set, the result is an empty string rather than a partial connection
        // string.
        Assert.Equal("", new ServerUtils().GetConnectionString(new ServerItem { PsHost = "127.0.0.1", PsPort = 5432, PsUserName = "postgres" }));
    }
}
