/*
 * Seeds a new database from a folder of CSV files exported from a normally seeded one. Inside
 * CoreDatabase the source is migrated and seeded, and its tables, terms and the rest are exported
 * to a temporary folder. A separate database with a GUID in its name is then migrated and filled
 * by SetupDatabase from that folder, and the table title, the term count and the two accounts are
 * checked. The finally block drops that database and deletes the folder, even when an assertion
 * fails.
 */
using System;
using System.IO;
using System.Linq;
using DryIoc;
using Npgsql;
using Microsoft.EntityFrameworkCore;
using Prisarix.Config.Utils;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.Initializer.Setup;
using Prisarix.Tests.Core;
using Prisarix.Utilities;
using Xunit;

namespace Prisarix.Tests.Config;

/// <summary>
/// A new database seeded from a settings folder of CSV files, the way the start-up and the server
/// settings' "create from exported data" seed one; the folder is exported from a seeded database.
/// </summary>
[Collection("Core database")]
public class SetupDatabaseTests
{
    [WindowsFact]
    public void A_database_seeded_from_a_CSV_folder_gets_its_tables_terms_and_the_two_accounts()
    {
        var folder = Directory.CreateTempSubdirectory("prisarix-settings-").FullName;
        Directory.CreateDirectory(Path.Combine(folder, "ReportItems"));
        // The GUID in the database name keeps one run's database apart from any other.
        var target = $"Host=127.0.0.1; Port=5432; Username=postgres; Password=postgres; Database=prisarix_cfg_seed_{Guid.NewGuid():N}; ";
        using (var source = new CoreDatabase())
        {
            using (var context = new PrisarixEntities())
            {
                context.Database.Migrate();
            }
            CoreSeed.Seed();
            var container = CoreSeed.RegisterServices();
            container.Register<IServerMain, ServerMain>(Reuse.Singleton);
            container.Register<ServerUtils>(Reuse.Singleton);
            container.Register<ExportImportUtils>(Reuse.Singleton);
            var export = container.Resolve<ExportImportUtils>();
            // Both exports run inside the using block, while the source database still exists.
            export.ExportTableAndOthers(folder, false);
            export.ExportCategoryAndTerm(folder, false);
        }
        try
        {
            using (var context = new PrisarixEntities(target))
            {
                // The target gets its schema from Migrate first; SetupDatabase then seeds it from
                // the folder.
                context.Database.Migrate();
            }

            new SetupDatabase().SetupDatabaseOnCSVWithConnectionString(target, folder);

            using var seeded = new PrisarixEntities(target);
            Assert.Equal("顧客", seeded.Tables.Single().Title);
            // The expected count of type-A terms is Period1's enum value plus one.
            Assert.Equal((int)TermNames.Period1 + 1, seeded.Terms.Count(x => x.InfoType == InfoTypes.A));
            Assert.Equal(["Admin", "ユーザー"], seeded.Accounts.OrderBy(x => x.Id).Select(x => x.Name).ToArray());
            // The flag is expected to be false again once the setup has finished.
            Assert.False(Globals.IsCreatingDatabase);
        }
        finally
        {
            // Pooled connections to the target are closed before the drop, and WITH (FORCE) ends
            // any other sessions, so DROP DATABASE is not refused.
            NpgsqlConnection.ClearAllPools();
            using var connection = new NpgsqlConnection("Host=127.0.0.1; Port=5432; Username=postgres; Password=postgres; Database=postgres");
            connection.Open();
            using var command = new NpgsqlCommand($"DROP DATABASE IF EXISTS \"{new NpgsqlConnectionStringBuilder(target).Database}\" WITH (FORCE)", connection);
            command.ExecuteNonQuery();
            Directory.Delete(folder, true);
        }
    }
}
