/*
 * Checks that ChangeUser on a migrated, seeded database refuses a wrong password or an unknown
 * user. With the seeded pair it logs in and sets LoginName.
 */
using DryIoc;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core;
using Prisarix.Core.Setting;
using Xunit;

namespace Prisarix.Tests.Core;

[Collection("Core database")]
public class AccountTests
{
    [WindowsFact]
    public void Login_through_AccountMain_checks_the_password()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        var accountMain = CoreSeed.RegisterServices().Resolve<IAccountMain>();

        // The password comes first and the user name second.
        Assert.False(accountMain.ChangeUser("wrong", CoreSeed.UserName));
        Assert.False(accountMain.ChangeUser(CoreSeed.Password, "nobody"));
        Assert.True(accountMain.ChangeUser(CoreSeed.Password, CoreSeed.UserName));
        Assert.Equal(CoreSeed.UserName, accountMain.LoginName);
    }
}
