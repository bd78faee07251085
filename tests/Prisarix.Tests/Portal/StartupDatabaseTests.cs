using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core;
using Prisarix.Portal;
using Prisarix.Tests.Core;
using Xunit;

namespace Prisarix.Tests.Portal;

/// <summary>
/// StartupHelper's database preparation on a database that does not exist yet: it is migrated and
/// seeded from the DatabaseSettings folder of the kind chosen; a second start finds it ready.
/// </summary>
[Collection("Core database")]
public class StartupDatabaseTests
{
    /// <summary>The kind the selector dialog's first button gives, without the dialog.</summary>
    private sealed class StandardStartupHelper : StartupHelper
    {
        protected override string SelectDatabaseName() => "Standard";
    }

    [WindowsFact]
    public void An_empty_database_is_migrated_and_seeded_and_a_second_start_finds_it_ready()
    {
        using var database = new CoreDatabase();
        PortalContainer.Create();
        var helper = new StandardStartupHelper();

        Assert.True(helper.InitializeDatabase());
        using (var context = new PrisarixEntities())
        {
            Assert.Empty(context.Database.GetPendingMigrations());
            Assert.True(context.Tables.Any());
            Assert.True(context.Accounts.Any());
        }

        Assert.False(helper.InitializeDatabase());
    }

    /// <summary>
    /// On a Japanese PC the shipped display sets' sizes ("Infinity", written in the invariant
    /// culture) are read while the new database is seeded; ja-JP writes infinity as "∞".
    /// </summary>
    [WindowsFact]
    public void A_start_on_a_Japanese_PC_seeds_the_shipped_display_sets()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
        try
        {
            using var database = new CoreDatabase();
            PortalContainer.Create();

            Assert.True(new StandardStartupHelper().InitializeDatabase());
            using var context = new PrisarixEntities();
            Assert.All(context.DisplaySets.ToList(), x => Assert.Equal(double.PositiveInfinity, x.UIEx.WindowProperty.MaxHeight));
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }
}
