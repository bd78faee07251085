/*
 * Migrates an empty database and checks, through information_schema, that every table in the list
 * exists in the public schema and that infoa has the expected number of columns.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Npgsql;
using Prisarix.Core;
using Xunit;

namespace Prisarix.Tests.Core;

[Collection("Core database")]
public class MigrationTests
{
    /// <summary>
    /// The tables that InitialCreate's Down drops.
    /// </summary>
    private static readonly string[] Tables =
    {
        "account_other", "auto_number", "basebase", "cateset_cate", "config", "d_term", "dp_cateitem",
        "infoa", "infob", "infoc", "infod", "infoe", "infof", "infog", "infoh", "infoi", "infoj", "infok",
        "infol", "infom", "infon", "infoo", "infop", "infoq", "infor", "infos", "infot", "infou", "infov",
        "infow", "infox", "infoy", "infoz", "registration", "report_file", "script_item", "total",
        "account", "base", "category", "report_item", "table", "term", "roleb", "d_set", "cate_set",
    };

    [WindowsFact]
    public void Migrate_creates_every_table_on_an_empty_database()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }

        // The names are collected in a set, so each table in the list is looked up directly.
        var tables = new HashSet<string>();
        using var connection = new NpgsqlConnection(PrisarixEntities.ConnectionString);
        connection.Open();
        using (var command = new NpgsqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = 'public'", connection))
        using (var reader = command.ExecuteReader())
        {
            while (reader.Read())
            {
                tables.Add(reader.GetString(0));
            }
        }

        // Asserting on the missing names makes a failure show which tables were not created.
        Assert.Empty(Tables.Where(x => !tables.Contains(x)));
        // The count adds up as 1 + 100 + 6 × 20 + 2 + 3 + 4 = 230.
        using var columns = new NpgsqlCommand("SELECT count(*) FROM information_schema.columns WHERE table_name = 'infoa'", connection);
        // id, 100 texts, 20 each of decimals, integers, checks, dates, times and categories,
        // period1, ex, three base ids and four audit columns.
        Assert.Equal(230L, (long)columns.ExecuteScalar());
    }
}
