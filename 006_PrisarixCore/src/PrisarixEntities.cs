/*
 * Maps entity types to database tables through Entity Framework Core. Each DbSet property is a
 * queryable, change-tracked collection for one entity type, and changes made through them are
 * saved through this context. The class is partial, so other declarations of it can add members to
 * the same type.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Prisarix.Core
{
	public partial class PrisarixEntities : DbContext
	{
		/// <summary>
		/// Both fields are readonly, so only a constructor of this class can set them, and they
		/// stay fixed for the context's lifetime.
		/// </summary>
		private readonly string _connectionStringForOneTime;
		private readonly bool _isUseOtherConnectionString;

		/// <summary>
		/// DbContext initializes public settable DbSet properties like these when it is
		/// constructed, so they are not null even though nullable checks are disabled.
		/// </summary>
		public DbSet<Account> Accounts { get; set; }
		public DbSet<AccountOther> AccountOthers { get; set; }
		public DbSet<Role> Roles { get; set; }

		public DbSet<Table> Tables { get; set; }
		public DbSet<Term> Terms { get; set; }
		public DbSet<Total> Totals { get; set; }
		public DbSet<Base> Bases { get; set; }
		/// <summary>
		/// There are twenty-six sets, InfoA through InfoZ, and each maps its own entity type.
		/// </summary>
		public DbSet<InfoA> InfoAs { get; set; }
		public DbSet<InfoB> InfoBs { get; set; }
		public DbSet<InfoC> InfoCs { get; set; }
		public DbSet<InfoD> InfoDs { get; set; }
		public DbSet<InfoE> InfoEs { get; set; }
		public DbSet<InfoF> InfoFs { get; set; }
		public DbSet<InfoG> InfoGs { get; set; }
		public DbSet<InfoH> InfoHs { get; set; }
		public DbSet<InfoI> InfoIs { get; set; }
		public DbSet<InfoJ> InfoJs { get; set; }
		public DbSet<InfoK> InfoKs { get; set; }
		public DbSet<InfoL> InfoLs { get; set; }
		public DbSet<InfoM> InfoMs { get; set; }
		public DbSet<InfoN> InfoNs { get; set; }
		public DbSet<InfoO> InfoOs { get; set; }
		public DbSet<InfoP> InfoPs { get; set; }
		public DbSet<InfoQ> InfoQs { get; set; }
		public DbSet<InfoR> InfoRs { get; set; }
		public DbSet<InfoS> InfoSs { get; set; }
		public DbSet<InfoT> InfoTs { get; set; }
		public DbSet<InfoU> InfoUs { get; set; }
		public DbSet<InfoV> InfoVs { get; set; }
		public DbSet<InfoW> InfoWs { get; set; }
		public DbSet<InfoX> InfoXs { get; set; }
		public DbSet<InfoY> InfoYs { get; set; }
		public DbSet<InfoZ> InfoZs { get; set; }

		public DbSet<DisplayTerm> DisplayTerms { get; set; }
		public DbSet<DisplaySet> DisplaySets { get; set; }

		/// <summary>
		/// Unlike the other sets, this one is virtual, so a derived context can override it.
		/// </summary>
		public virtual DbSet<Category> Categorys { get; set; }
		public DbSet<CategorySet> CategorySets { get; set; }
		public DbSet<CateSetCate> CateSetCates { get; set; }
		public DbSet<DependercyCategoryItem> DependercyCategoryItems { get; set; }

		public DbSet<BaseBase> BaseBases { get; set; }

		public DbSet<Configuration> Configurations { get; set; }
		public DbSet<ReportItem> ReportItems { get; set; }
		public DbSet<ReportFile> ReportFiles { get; set; }
		public DbSet<AutoNumber> AutoNumbers { get; set; }
		public DbSet<ScriptItem> ScriptItems { get; set; }
		public DbSet<Registration> Registrations { get; set; }
	}
}
