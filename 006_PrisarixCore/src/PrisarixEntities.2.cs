using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Npgsql.EntityFrameworkCore.PostgreSQL;

namespace Prisarix.Core;

public partial class PrisarixEntities : DbContext
{
    public PrisarixEntities()
    {
    }

    /// <summary>
    /// With this constructor, this context uses the given connection string. The static
    /// ConnectionString, shared by contexts built without one, stays unchanged.
    /// </summary>
    public PrisarixEntities(string connectionString)
    {
        _connectionStringForOneTime = connectionString;
        _isUseOtherConnectionString = true;
    }

    public static string ConnectionString { get; set; } = "";
    
    public string ConnectionStringThisContext => _isUseOtherConnectionString ? _connectionStringForOneTime : ConnectionString;

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // This picks the same string as ConnectionStringThisContext. The lazy-loading proxies load
        // virtual navigation properties on first access.
        optionsBuilder.UseLazyLoadingProxies().UseNpgsql(_isUseOtherConnectionString ? _connectionStringForOneTime : ConnectionString)
            .LogTo(message => { }, Microsoft.Extensions.Logging.LogLevel.Information)
            .EnableSensitiveDataLogging();
    }
}
