using System.Linq;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Xunit;

namespace Prisarix.Tests.Core;

[Collection("Core database")]
public class RecordTests
{
    [WindowsFact]
    public void A_record_added_with_EntityAddRemove_is_read_back_by_field_short_name()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        var container = CoreSeed.RegisterServices();
        Assert.True(container.Resolve<IAccountMain>().ChangeUser(CoreSeed.Password, CoreSeed.UserName));
        container.Resolve<TableMain>().Initialize();

        int id;
        using (var context = new PrisarixEntities())
        {
            var info = new EntityAddRemove(context).AddAndSave(context.Tables.Single());
            info.Text1 = "山田 太郎";
            context.SaveChanges();
            id = info.Id;
        }

        using (var context = new PrisarixEntities())
        {
            var info = context.InfoAs.Single(x => x.Id == id);
            Assert.Equal("山田 太郎", EntityUtils.GetContentObjectFromShortName(info, TermNames.Text1));
            Assert.Equal(InfoTypes.A, info.Base.Type);
            Assert.Equal(container.Resolve<IAccountMain>().LoginAccount.Id, info.CreatedBy);
        }
    }
}
