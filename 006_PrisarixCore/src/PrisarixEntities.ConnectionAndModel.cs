/*
 * EF Core context for the PostgreSQL database. A static constructor sets the Npgsql options before
 * any connection. Each instance connects with either the shared static connection string or one
 * passed to its constructor, and turns on lazy-loading proxies. OnModelCreating names every table
 * and configures, partly by reflection over InfoTypes, the relationships convention cannot infer.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Npgsql;
using Npgsql.EntityFrameworkCore.PostgreSQL;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;

namespace Prisarix.Core;

public partial class PrisarixEntities : DbContext
{
    /// <summary>
    /// The program stores local times (DateTime.Now), which Npgsql 8 writes only with its legacy
    /// timestamp behaviour; and the jsonb columns hold whole objects (TableExtra, UIDisplaySet ...),
    /// which it writes and reads only when dynamic JSON is enabled. Both are set before the first
    /// connection.
    /// </summary>
    static PrisarixEntities()
    {
        AppContext.SetSwitch("Npgsql.EnableLegacyTimestampBehavior", true);
        NpgsqlConnection.GlobalTypeMapper.EnableDynamicJson();
    }

    public PrisarixEntities()
    {
    }

    /// <summary>
    /// A context built with this constructor ignores the static ConnectionString for its whole
    /// lifetime.
    /// </summary>
    public PrisarixEntities(string connectionString)
    {
        _connectionStringForOneTime = connectionString;
        _isUseOtherConnectionString = true;
    }

    /// <summary>
    /// Shared by every context built without an argument, so it must be assigned before such a
    /// context first connects.
    /// </summary>
    public static string ConnectionString { get; set; } = "";
    
    /// <summary>
    /// Reports the same string that OnConfiguring passes to UseNpgsql.
    /// </summary>
    public string ConnectionStringThisContext => _isUseOtherConnectionString ? _connectionStringForOneTime : ConnectionString;

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Lazy-loading proxies load a virtual navigation such as InfoBase.Base on first access,
        // which needs the context still alive. The empty LogTo lambda discards every message at
        // Information level and above.
        optionsBuilder.UseLazyLoadingProxies().UseNpgsql(_isUseOtherConnectionString ? _connectionStringForOneTime : ConnectionString)
            .LogTo(message => { }, Microsoft.Extensions.Logging.LogLevel.Information)
            .EnableSensitiveDataLogging();
    }

    /// <summary>
    /// The table names, and the relationships that EF Core cannot pair by convention: the
    /// A to Z records with their Base rows, categories and accounts, the links between Base rows,
    /// and the categories with their sets.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Account>().ToTable("account");
        modelBuilder.Entity<AccountOther>().ToTable("account_other");
        modelBuilder.Entity<Role>().ToTable("roleb");
        modelBuilder.Entity<Table>().ToTable("table");
        modelBuilder.Entity<Term>().ToTable("term");
        modelBuilder.Entity<Total>().ToTable("total");
        modelBuilder.Entity<Base>().ToTable("base");
        modelBuilder.Entity<DisplayTerm>().ToTable("d_term");
        modelBuilder.Entity<DisplaySet>().ToTable("d_set");
        modelBuilder.Entity<Category>().ToTable("category");
        modelBuilder.Entity<CategorySet>().ToTable("cate_set");
        modelBuilder.Entity<DependercyCategoryItem>().ToTable("dp_cateitem");
        modelBuilder.Entity<Configuration>().ToTable("config");
        modelBuilder.Entity<ReportItem>().ToTable("report_item");
        modelBuilder.Entity<ReportFile>().ToTable("report_file");
        modelBuilder.Entity<AutoNumber>().ToTable("auto_number");
        modelBuilder.Entity<ScriptItem>().ToTable("script_item");
        modelBuilder.Entity<Registration>().ToTable("registration");

        // InfoA to InfoZ: table infoa to infoz, each with its own Base row (base1_id), an optional
        // one-to-many parent (base2_id) and one-to-one parent (base3_id), twenty categories and the
        // accounts that created and last updated it.
        foreach (InfoTypes infoType in Enum.GetValues(typeof(InfoTypes)))
        {
            // The enum name is the letter. For example, InfoTypes.C maps class
            // Prisarix.Core.Entity.InfoC to table infoc, with inverse navigations C, Cs and COne
            // on Base. Every enum value needs a matching class, because GetType otherwise returns
            // null and the mapping throws.
            var letter = infoType.ToString();
            var infoClass = typeof(InfoBase).Assembly.GetType($"Prisarix.Core.Entity.Info{letter}");
            var info = modelBuilder.Entity(infoClass);
            info.ToTable($"info{letter.ToLower()}");
            // For a one-to-one link EF Core cannot tell which side is dependent, so HasForeignKey
            // names the info class as the side holding the key.
            info.HasOne(typeof(Base), nameof(InfoBase.Base)).WithOne(letter).HasForeignKey(infoClass, nameof(InfoBase.BaseId));
            info.HasOne(typeof(Base), nameof(InfoBase.BaseMany)).WithMany($"{letter}s").HasForeignKey(nameof(InfoBase.BaseManyId));
            info.HasOne(typeof(Base), nameof(InfoBase.BaseOne)).WithOne($"{letter}One").HasForeignKey(infoClass, nameof(InfoBase.BaseOneId));
            // Category1 to Category20, each keyed by Category{i}Id, pair with Info{letter}{i}s on
            // Category; for example, Category3 of InfoC pairs with InfoC3s.
            for (var i = 1; i <= 20; i++)
            {
                info.HasOne(typeof(Category), $"Category{i}").WithMany($"Info{letter}{i}s").HasForeignKey($"Category{i}Id");
            }
            // Restrict makes the database refuse to delete an account that still created or last
            // updated a record, instead of cascading the delete.
            info.HasOne(typeof(Account), nameof(InfoBase.CreatedAccount)).WithMany($"Created{letter}s").HasForeignKey(nameof(InfoBase.CreatedBy)).OnDelete(DeleteBehavior.Restrict);
            info.HasOne(typeof(Account), nameof(InfoBase.UpdatedAccount)).WithMany($"Updated{letter}s").HasForeignKey(nameof(InfoBase.UpdatedBy)).OnDelete(DeleteBehavior.Restrict);
        }

        // Base rows link to each other through basebase: L is the parent, R the child.
        modelBuilder.Entity<Base>()
            .HasMany(x => x.Rights)
            .WithMany(x => x.Lefts)
            .UsingEntity<BaseBase>(
                r => r.HasOne(x => x.BaseR).WithMany(x => x.BaseBaseRights).HasForeignKey(x => x.BaseRId),
                l => l.HasOne(x => x.BaseL).WithMany(x => x.BaseBaseLefts).HasForeignKey(x => x.BaseLId),
                j =>
                {
                    j.ToTable("basebase");
                    // The composite key allows one link per parent and child pair.
                    j.HasKey(x => new { x.BaseLId, x.BaseRId });
                });

        // Categories and category sets join many-to-many through cateset_cate, keyed by the pair,
        // so a category appears once per set.
        modelBuilder.Entity<CategorySet>()
            .HasMany(x => x.Categorys)
            .WithMany(x => x.CategorySets)
            .UsingEntity<CateSetCate>(
                r => r.HasOne(x => x.Category).WithMany(x => x.CateSetCates).HasForeignKey(x => x.CategoryId),
                l => l.HasOne(x => x.CategorySet).WithMany(x => x.CateSetCates).HasForeignKey(x => x.CategorySetId),
                j =>
                {
                    j.ToTable("cateset_cate");
                    j.HasKey(x => new { x.CategorySetId, x.CategoryId });
                });
        // Terms has no navigation back to CategorySet, hence the empty WithOne.
        modelBuilder.Entity<CategorySet>().HasMany(x => x.Terms).WithOne().HasForeignKey(x => x.CategorySetId);

        // DependercyCategoryItem points at Category twice, so each foreign key is paired with its
        // own collection explicitly.
        modelBuilder.Entity<DependercyCategoryItem>().HasOne(x => x.TargetCategory).WithMany(x => x.TargetCategoryItems).HasForeignKey(x => x.TargetCategoryId);
        modelBuilder.Entity<DependercyCategoryItem>().HasOne(x => x.SourceCategory).WithMany(x => x.SourceCategoryItems).HasForeignKey(x => x.SourceCategoryId);
        modelBuilder.Entity<DependercyCategoryItem>().HasOne(x => x.SourceCategorySet).WithMany(x => x.DependercyCategoryItems).HasForeignKey(x => x.SourceCategorySetId);

        // Table holds three separate DisplaySet references (Grid, History, Comb); convention
        // cannot pair several links between the same two types.
        modelBuilder.Entity<Table>().HasOne(x => x.GridDisplaySet).WithMany(x => x.TablesForGrid).HasForeignKey(x => x.GridDisplaySetId);
        modelBuilder.Entity<Table>().HasOne(x => x.HistoryDisplaySet).WithMany(x => x.TablesForHistory).HasForeignKey(x => x.HistoryDisplaySetId);
        modelBuilder.Entity<Table>().HasOne(x => x.CombDisplaySet).WithMany(x => x.TablesForComb).HasForeignKey(x => x.CombDisplaySetId);
        // One-to-one with the key on AutoNumber, so each Table has at most one AutoNumber.
        modelBuilder.Entity<AutoNumber>().HasOne(x => x.Table).WithOne(x => x.AutoNumber).HasForeignKey<AutoNumber>(x => x.TableId);

        // A ReportFile links one-to-one to a template item and to an image item, and ReportFile
        // holds both keys.
        modelBuilder.Entity<ReportFile>().HasOne(x => x.ReportItemTemplate).WithOne(x => x.ReportFileTemplate).HasForeignKey<ReportFile>(x => x.ReportItemTemplateId);
        modelBuilder.Entity<ReportFile>().HasOne(x => x.ReportItemImage).WithOne(x => x.ReportFileImage).HasForeignKey<ReportFile>(x => x.ReportItemImageId);
    }
}
