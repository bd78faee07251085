/*
 * Defines the Entity Framework 6 context for the Prisarix database: one DbSet per mapped table,
 * plus fluent configuration that EF applies when it first builds the model for this context type.
 * OnModelCreating sets up required one-to-many links with cascade delete turned off and fixes
 * decimal precision. It then passes the same builder to OnModelCreatingSub, which maps every
 * entity's TimeStamp to the xmin column as an optimistic-concurrency token. Instances come either
 * from a connection-string name or from a DbConnection; Create takes the DbConnection route, and
 * that route also switches off database initialization.
 */
namespace Prisarix
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Common;

    /// <summary>
    /// Each instance tracks the entities it loads and writes their changes back in SaveChanges.
    /// Keep an instance short-lived, dispose it after use, and do not share it across threads,
    /// since a DbContext is not thread-safe.
    /// </summary>
    public class PrisarixEntities : DbContext
    {
        /// <summary>
        /// Second half of model setup, and it runs only because OnModelCreating calls it last; EF
        /// does not call it itself. It touches only the TimeStamp properties, so placing it after
        /// the relationship and precision settings does not change the result.
        /// </summary>
        protected void OnModelCreatingSub(DbModelBuilder modelBuilder)
        {
            #region Account setup
            // Maps TimeStamp to a column named xmin rather than one named after the property; on
            // PostgreSQL xmin is the system column holding the id of the transaction that last
            // wrote the row, so it changes on every update. IsConcurrencyToken adds the loaded
            // value to the WHERE clause of each UPDATE and DELETE, so if another writer changed
            // the row meanwhile, zero rows match and SaveChanges throws
            // DbUpdateConcurrencyException. Computed keeps EF from ever writing the column and
            // makes it read the new value back after each save.
            modelBuilder.Entity<Account>()
                    .Property(account => account.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category000 setup
            // Category tables get the same token. For example, two users load a Category000 row
            // with xmin 500, and the first one saves, which moves the row's xmin on. The second
            // user's save then matches no row and fails instead of overwriting the first change.
            modelBuilder.Entity<Category000>()
                    .Property(category000 => category000.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category010 setup
            modelBuilder.Entity<Category010>()
                    .Property(category010 => category010.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category020 setup
            modelBuilder.Entity<Category020>()
                    .Property(category020 => category020.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category030 setup
            modelBuilder.Entity<Category030>()
                    .Property(category030 => category030.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category040 setup
            modelBuilder.Entity<Category040>()
                    .Property(category040 => category040.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category050 setup
            modelBuilder.Entity<Category050>()
                    .Property(category050 => category050.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category100 setup
            // From here the lambda parameter is named category instead of after the type; the name
            // is local to each expression and has no effect on the mapping.
            modelBuilder.Entity<Category100>()
                    .Property(category => category.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category110 setup
            modelBuilder.Entity<Category110>()
                    .Property(category => category.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category120 setup
            modelBuilder.Entity<Category120>()
                    .Property(category => category.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category130 setup
            modelBuilder.Entity<Category130>()
                    .Property(category => category.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category140 setup
            modelBuilder.Entity<Category140>()
                    .Property(category => category.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category200 setup
            modelBuilder.Entity<Category200>()
                    .Property(category200 => category200.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category210 setup
            modelBuilder.Entity<Category210>()
                    .Property(category210 => category210.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category220 setup
            modelBuilder.Entity<Category220>()
                    .Property(category220 => category220.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category230 setup
            modelBuilder.Entity<Category230>()
                    .Property(category230 => category230.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category240 setup
            modelBuilder.Entity<Category240>()
                    .Property(category240 => category240.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category300 setup
            modelBuilder.Entity<Category300>()
                    .Property(category300 => category300.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category310 setup
            modelBuilder.Entity<Category310>()
                    .Property(category310 => category310.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category320 setup
            modelBuilder.Entity<Category320>()
                    .Property(category320 => category320.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category330 setup
            modelBuilder.Entity<Category330>()
                    .Property(category330 => category330.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category340 setup
            modelBuilder.Entity<Category340>()
                    .Property(category340 => category340.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category400 setup
            modelBuilder.Entity<Category400>()
                    .Property(category400 => category400.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Category500 setup
            // Category500 gets the token here but has no relationship configured in
            // OnModelCreating, so any link it has is left to EF's conventions.
            modelBuilder.Entity<Category500>()
                    .Property(category500 => category500.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region CategoryTerm setup
            modelBuilder.Entity<CategoryTerm>()
                    .Property(categoryTerm => categoryTerm.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Config setup
            modelBuilder.Entity<Config>()
                    .Property(config => config.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region DocResource setup
            modelBuilder.Entity<DocResource>()
                    .Property(docResource => docResource.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region GroupMemo setup
            modelBuilder.Entity<GroupMemo>()
                    .Property(groupMemo => groupMemo.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Grp setup
            modelBuilder.Entity<Grp>()
                    .Property(grp => grp.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Hist setup
            modelBuilder.Entity<Hist>()
                    .Property(hist => hist.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region InfoA setup
            modelBuilder.Entity<InfoA>()
                    .Property(infoA => infoA.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region InfoB setup
            modelBuilder.Entity<InfoB>()
                    .Property(infoB => infoB.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Person setup
            modelBuilder.Entity<Person>()
                    .Property(person => person.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region StoredFile setup
            modelBuilder.Entity<StoredFile>()
                    .Property(storedFile => storedFile.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
            #region Term setup
            // Term is the last entity set up here; an entity added to the context without a
            // matching block in this method gets no concurrency token from this context.
            modelBuilder.Entity<Term>()
                    .Property(term => term.TimeStamp)
                    .HasColumnName("xmin")
                    .IsConcurrencyToken()
                    .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Computed);
            #endregion
        }
        /// <summary>
        /// The name= form makes EF look up a connection string called PrisarixEntities in the
        /// application's config file, and EF throws if there is none instead of treating the text
        /// as a database name. Database initialization keeps its default unless the DbConnection
        /// constructor has already run in this app domain.
        /// </summary>
        public PrisarixEntities()
            : base("name=PrisarixEntities")
        {
        }

        /// <summary>
        /// The DbContext base constructor fills in each DbSet, so these setters need not be called.
        /// They are virtual so that a subclass or a mocking library can replace them.
        /// </summary>
        public virtual DbSet<Account> Accounts { get; set; }

        public virtual DbSet<Category000> Category000 { get; set; }
        public virtual DbSet<Category010> Category010 { get; set; }
        public virtual DbSet<Category020> Category020 { get; set; }
        public virtual DbSet<Category030> Category030 { get; set; }
        public virtual DbSet<Category040> Category040 { get; set; }
        public virtual DbSet<Category050> Category050 { get; set; }
        public virtual DbSet<Category100> Category100 { get; set; }
        public virtual DbSet<Category110> Category110 { get; set; }
        public virtual DbSet<Category120> Category120 { get; set; }
        public virtual DbSet<Category130> Category130 { get; set; }
        public virtual DbSet<Category140> Category140 { get; set; }
        public virtual DbSet<Category200> Category200 { get; set; }
        public virtual DbSet<Category210> Category210 { get; set; }
        public virtual DbSet<Category220> Category220 { get; set; }
        public virtual DbSet<Category230> Category230 { get; set; }
        public virtual DbSet<Category240> Category240 { get; set; }
        public virtual DbSet<Category300> Category300 { get; set; }
        public virtual DbSet<Category310> Category310 { get; set; }
        public virtual DbSet<Category320> Category320 { get; set; }
        public virtual DbSet<Category330> Category330 { get; set; }
        public virtual DbSet<Category340> Category340 { get; set; }
        public virtual DbSet<Category400> Category400 { get; set; }
        public virtual DbSet<Category500> Category500 { get; set; }
        public virtual DbSet<CategoryTerm> CategoryTerms { get; set; }
        public virtual DbSet<Config> Configs { get; set; }
        public virtual DbSet<DocResource> DocResources { get; set; }
        public virtual DbSet<GroupMemo> GroupMemoes { get; set; }
        public virtual DbSet<Grp> Grps { get; set; }
        public virtual DbSet<Hist> Hists { get; set; }
        public virtual DbSet<InfoA> InfoAs { get; set; }
        public virtual DbSet<InfoB> InfoBs { get; set; }
        public virtual DbSet<Person> People { get; set; }
        public virtual DbSet<StoredFile> StoredFiles { get; set; }
        public virtual DbSet<Term> Terms { get; set; }

        /// <summary>
        /// EF calls this the first time the model for this context type is needed and caches the
        /// result for later instances, so edits here take effect only after a restart.
        /// Relationships are set first, then decimal precision, and OnModelCreatingSub adds the
        /// concurrency tokens last.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Each Grp must point to a Category000 row, because WithRequired makes the foreign key
            // non-nullable, and a Category000 can have many Grps. With cascade delete off, the
            // database's foreign key refuses to delete a Category000 that still has Grps, instead
            // of removing those groups. The foreign-key property is not named here, so EF finds it
            // by convention.
            modelBuilder.Entity<Category000>()
                .HasMany(e => e.Grps)
                .WithRequired(e => e.Category000)
                .WillCascadeOnDelete(false);

            // Category010 through Category050 repeat the same rule, so a Grp holds six required
            // category references and must reference a row in each before it can be saved.
            modelBuilder.Entity<Category010>()
                .HasMany(e => e.Grps)
                .WithRequired(e => e.Category010)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category020>()
                .HasMany(e => e.Grps)
                .WithRequired(e => e.Category020)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category030>()
                .HasMany(e => e.Grps)
                .WithRequired(e => e.Category030)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category040>()
                .HasMany(e => e.Grps)
                .WithRequired(e => e.Category040)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category050>()
                .HasMany(e => e.Grps)
                .WithRequired(e => e.Category050)
                .WillCascadeOnDelete(false);

            // Person follows the same pattern with Category100 to Category140: five required,
            // non-cascading category references per row.
            modelBuilder.Entity<Category100>()
                .HasMany(e => e.People)
                .WithRequired(e => e.Category100)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category110>()
                .HasMany(e => e.People)
                .WithRequired(e => e.Category110)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category120>()
                .HasMany(e => e.People)
                .WithRequired(e => e.Category120)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category130>()
                .HasMany(e => e.People)
                .WithRequired(e => e.Category130)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category140>()
                .HasMany(e => e.People)
                .WithRequired(e => e.Category140)
                .WillCascadeOnDelete(false);

            // InfoA rows reference Category200 to Category240 in the same required, non-cascading
            // way.
            modelBuilder.Entity<Category200>()
                .HasMany(e => e.InfoAs)
                .WithRequired(e => e.Category200)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category210>()
                .HasMany(e => e.InfoAs)
                .WithRequired(e => e.Category210)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category220>()
                .HasMany(e => e.InfoAs)
                .WithRequired(e => e.Category220)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category230>()
                .HasMany(e => e.InfoAs)
                .WithRequired(e => e.Category230)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category240>()
                .HasMany(e => e.InfoAs)
                .WithRequired(e => e.Category240)
                .WillCascadeOnDelete(false);

            // InfoB rows reference Category300 to Category340 likewise.
            modelBuilder.Entity<Category300>()
                .HasMany(e => e.InfoBs)
                .WithRequired(e => e.Category300)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category310>()
                .HasMany(e => e.InfoBs)
                .WithRequired(e => e.Category310)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category320>()
                .HasMany(e => e.InfoBs)
                .WithRequired(e => e.Category320)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category330>()
                .HasMany(e => e.InfoBs)
                .WithRequired(e => e.Category330)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Category340>()
                .HasMany(e => e.InfoBs)
                .WithRequired(e => e.Category340)
                .WillCascadeOnDelete(false);

            // A GroupMemo requires a Category400 row; Category400 is the only category linked to
            // GroupMemo here.
            modelBuilder.Entity<Category400>()
                .HasMany(e => e.GroupMemoes)
                .WithRequired(e => e.Category400)
                .WillCascadeOnDelete(false);

            #region Grp setup
            // HasPrecision(18, 4) gives an 18-digit decimal column with 4 digits after the point,
            // which leaves at most 14 before it. For example, 12345678901234.5678 fits, 123.45678
            // cannot keep its fifth decimal place, and a value of 10^14 or more does not fit.
            // Without this setting EF would use its default of (18, 2).
            modelBuilder.Entity<Grp>()
                .Property(e => e.団体数値1)
                .HasPrecision(18, 4);

            modelBuilder.Entity<Grp>()
                .Property(e => e.団体数値2)
                .HasPrecision(18, 4);

            modelBuilder.Entity<Grp>()
                .Property(e => e.団体数値3)
                .HasPrecision(18, 4);

            // Grp is the parent of five dependent kinds, each linked through a property named
            // GroupID, which HasForeignKey names explicitly. Every GroupMemo, Hist, InfoA, InfoB
            // and Person needs a Grp, and a Grp cannot be deleted while any of them still points
            // to it.
            modelBuilder.Entity<Grp>()
                .HasMany(e => e.GroupMemoes)
                .WithRequired(e => e.Grp)
                .HasForeignKey(e => e.GroupID)
                .WillCascadeOnDelete(false);

            // Hist depends on Grp here and is itself a parent below. Because nothing cascades,
            // deleting a group means removing its GroupMemo, InfoA and InfoB rows first, then its
            // Hist and Person rows, and only then the Grp.
            modelBuilder.Entity<Grp>()
                .HasMany(e => e.Hists)
                .WithRequired(e => e.Grp)
                .HasForeignKey(e => e.GroupID)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Grp>()
                .HasMany(e => e.InfoAs)
                .WithRequired(e => e.Grp)
                .HasForeignKey(e => e.GroupID)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Grp>()
                .HasMany(e => e.InfoBs)
                .WithRequired(e => e.Grp)
                .HasForeignKey(e => e.GroupID)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Grp>()
                .HasMany(e => e.People)
                .WithRequired(e => e.Grp)
                .HasForeignKey(e => e.GroupID)
                .WillCascadeOnDelete(false);
            #endregion

            // A GroupMemo, InfoA or InfoB needs a Hist as well as a Grp; these are separate keys,
            // and nothing here ties the Hist to the same Grp.
            modelBuilder.Entity<Hist>()
                .HasMany(e => e.GroupMemoes)
                .WithRequired(e => e.Hist)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Hist>()
                .HasMany(e => e.InfoAs)
                .WithRequired(e => e.Hist)
                .WillCascadeOnDelete(false);

            modelBuilder.Entity<Hist>()
                .HasMany(e => e.InfoBs)
                .WithRequired(e => e.Hist)
                .WillCascadeOnDelete(false);

            #region InfoA setup
            // InfoA has four decimal fields with the same (18, 4) range as the group values.
            modelBuilder.Entity<InfoA>()
                .Property(e => e.情報A数値1)
                .HasPrecision(18, 4);

            modelBuilder.Entity<InfoA>()
                .Property(e => e.情報A数値2)
                .HasPrecision(18, 4);

            modelBuilder.Entity<InfoA>()
                .Property(e => e.情報A数値3)
                .HasPrecision(18, 4);

            modelBuilder.Entity<InfoA>()
                .Property(e => e.情報A数値4)
                .HasPrecision(18, 4);
            #endregion

            #region InfoB setup
            // InfoB, and Person below it, follow the same four-field (18, 4) layout.
            modelBuilder.Entity<InfoB>()
                .Property(e => e.情報B数値1)
                .HasPrecision(18, 4);

            modelBuilder.Entity<InfoB>()
                .Property(e => e.情報B数値2)
                .HasPrecision(18, 4);

            modelBuilder.Entity<InfoB>()
                .Property(e => e.情報B数値3)
                .HasPrecision(18, 4);

            modelBuilder.Entity<InfoB>()
                .Property(e => e.情報B数値4)
                .HasPrecision(18, 4);
            #endregion

            #region Person setup
            modelBuilder.Entity<Person>()
                .Property(e => e.個人数値1)
                .HasPrecision(18, 4);

            modelBuilder.Entity<Person>()
                .Property(e => e.個人数値2)
                .HasPrecision(18, 4);

            modelBuilder.Entity<Person>()
                .Property(e => e.個人数値3)
                .HasPrecision(18, 4);

            modelBuilder.Entity<Person>()
                .Property(e => e.個人数値4)
                .HasPrecision(18, 4);
            #endregion

            // DocResource has two separate required links to StoredFile, so each pair of
            // navigation properties is bound to its own key explicitly. Without HasForeignKey, EF
            // could not tell which collection belongs to ImageStoredFileID and which to
            // StoredFileID. Here, ImageStoredFileID pairs DocResource.StoredFile with
            // StoredFile.DocResources.
            modelBuilder.Entity<StoredFile>()
                .HasMany(e => e.DocResources)
                .WithRequired(e => e.StoredFile)
                .HasForeignKey(e => e.ImageStoredFileID)
                .WillCascadeOnDelete(false);

            // StoredFileID pairs DocResource.StoredFile1 with StoredFile.DocResources1. Both keys
            // are required, so a DocResource must name two StoredFile rows, and neither can be
            // deleted while it is referenced.
            modelBuilder.Entity<StoredFile>()
                .HasMany(e => e.DocResources1)
                .WithRequired(e => e.StoredFile1)
                .HasForeignKey(e => e.StoredFileID)
                .WillCascadeOnDelete(false);

            // Called last so that its TimeStamp mappings join the relationship and precision
            // settings in the same cached model; without this call, no entity would get its xmin
            // concurrency check.
            OnModelCreatingSub(modelBuilder);
        }

        /// <summary>
        /// Wraps an existing connection, and passing true makes the context own it, so disposing
        /// the context also disposes the connection. SetInitializer(null) turns off EF's database
        /// creation and schema checks for this context type across the whole app domain. It
        /// therefore also affects contexts made later by the other constructors, and it is set
        /// again on every construction.
        /// </summary>
        public PrisarixEntities(DbConnection dbco) : base(dbco, true) {
            Database.SetInitializer<PrisarixEntities>(null);
        }

        /// <summary>
        /// Accepts a database name, a full connection string, or the name= form used by the
        /// parameterless constructor.
        /// </summary>
        public PrisarixEntities(string nameOrConnectionString) : base(nameOrConnectionString)
        {
        }

        /// <summary>
        /// Builds a context over the connection returned by Connection.GetDatabaseConnection. The
        /// context owns that connection, so disposing the returned context, for example with a
        /// using block, disposes the connection too.
        /// </summary>
        public static PrisarixEntities Create()
        {
            return new PrisarixEntities(Connection.GetDatabaseConnection());
        }
    }
}
