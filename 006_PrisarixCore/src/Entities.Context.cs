/*
 * Defines the Entity Framework Core context for the Prisarix model, exposing one queryable and
 * change-tracked set for each entity type from the Entity namespace. Callers create the context,
 * query or add records through the DbSet properties, and call SaveChanges to write all tracked
 * changes together. A DbContext is not thread-safe, so each instance serves one operation or
 * request at a time.
 */
namespace Prisarix.Core
{
    using Microsoft.EntityFrameworkCore;

    using Entity;

    public class PrisarixEntities : DbContext
    {
        #region ctor
        /// <summary>
        /// Builds the context without an options object, so the database provider has to come from
        /// DbContext's own configuration rather than from the caller.
        /// </summary>
        public PrisarixEntities() : base()
        {
        }

        /// <summary>
        /// Takes typed options, which is the form dependency injection supplies when the context is
        /// registered with AddDbContext. The generic parameter ties these options to this context
        /// type.
        /// </summary>
        public PrisarixEntities(DbContextOptions<PrisarixEntities> options) : base(options)
        {
        }
        #endregion

        #region DbSet
        /// <summary>
        /// The null! initializer only silences nullable warnings. The base DbContext constructor
        /// finds every public DbSet property and assigns it, so these sets are non-null once either
        /// constructor returns.
        /// </summary>
        public DbSet<Actor> Actors { get; set; } = null!;

        public DbSet<Hierarchy> Hierarchies { get; set; } = null!;

        public DbSet<Log> Logs { get; set; } = null!;

        public DbSet<Match> Matches { get; set; } = null!;

        public DbSet<MatchCompetitor> MatchCompetitors { get; set; } = null!;

        public DbSet<MatchCompetitorStat> MatchCompetitorStats { get; set; } = null!;

        public DbSet<MatchCompetitorUpdater> MatchCompetitorUpdaters { get; set; } = null!;

        public DbSet<MatchCompetitorUpdaterDetail> MatchCompetitorUpdaterDetails { get; set; } = null!;

        public DbSet<MatchLine> MatchLines { get; set; } = null!;

        public DbSet<MatchLineContent> MatchLineContents { get; set; } = null!;

        public DbSet<MatchLineStat> MatchLineStats { get; set; } = null!;

        public DbSet<MatchStat> MatchStats { get; set; } = null!;

        public DbSet<MatchStatus> MatchStatus { get; set; } = null!;

        public DbSet<MatchUpdater> MatchUpdaters { get; set; } = null!;

        public DbSet<MatchUpdaterDetail> MatchUpdaterDetails { get; set; } = null!;

        public DbSet<MatchView> MatchViews { get; set; } = null!;

        public DbSet<Note> Notes { get; set; } = null!;

        public DbSet<Odd> Odds { get; set; } = null!;

        public DbSet<Parameter> Parameters { get; set; } = null!;

        public DbSet<Periode> Periodes { get; set; } = null!;

        public DbSet<Pool> Pools { get; set; } = null!;

        public DbSet<PoolContent> PoolContents { get; set; } = null!;

        public DbSet<Role> Roles { get; set; } = null!;

        public DbSet<RoleFunction> RoleFunctions { get; set; } = null!;

        public DbSet<Serie> Series { get; set; } = null!;

        public DbSet<SerieStat> SerieStats { get; set; } = null!;

        public DbSet<SerieStatus> SerieStatus { get; set; } = null!;

        public DbSet<SerieView> SerieViews { get; set; } = null!;

        public DbSet<Sport> Sports { get; set; } = null!;

        public DbSet<Supplier> Suppliers { get; set; } = null!;

        public DbSet<SupplierMatch> SupplierMatches { get; set; } = null!;

        public DbSet<SupplierReference> SupplierReferences { get; set; } = null!;

        public DbSet<Tagging> Taggings { get; set; } = null!;

        public DbSet<Tag> Tags { get; set; } = null!;

        public DbSet<Team> Teams { get; set; } = null!;

        public DbSet<TeamReference> TeamReferences { get; set; } = null!;

        public DbSet<TeamReferenceType> TeamReferenceTypes { get; set; } = null!;

        public DbSet<Tournament> Tournaments { get; set; } = null!;

        public DbSet<TournamentReference> TournamentReferences { get; set; } = null!;

        public DbSet<User> Users { get; set; } = null!;

        /// <summary>
        /// By convention, an entity type without a DbSet here is still mapped only when a listed
        /// type reaches it through a navigation property.
        /// </summary>
        public DbSet<UserRight> UserRights { get; set; } = null!;

        #endregion
    }
}
