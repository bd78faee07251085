using System;
using Npgsql;
using Prisarix.Core;

namespace Prisarix.Tests.Core;

/// <summary>
/// A database of its own on the local PostgreSQL, named uniquely, that the program's context
/// reaches through PrisarixEntities.ConnectionString as the start-up sets it. Dropped on dispose.
/// </summary>
public sealed class CoreDatabase : IDisposable
{
    private const string Server = "Host=127.0.0.1; Port=5432; Username=postgres; Password=postgres";

    public string Name { get; } = "prisarix_core_" + Guid.NewGuid().ToString("N");

    public CoreDatabase()
    {
        // The form ServerUtils.GetConnectionString gives.
        PrisarixEntities.ConnectionString = $"{Server}; Database={Name}; ";
    }

    public void Dispose()
    {
        NpgsqlConnection.ClearAllPools();
        using var connection = new NpgsqlConnection($"{Server}; Database=postgres");
        connection.Open();
        using var command = new NpgsqlCommand($"DROP DATABASE IF EXISTS \"{Name}\" WITH (FORCE)", connection);
        command.ExecuteNonQuery();
    }
}
