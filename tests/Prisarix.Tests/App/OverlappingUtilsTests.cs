using System.Collections.Generic;
using System.Linq;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Tests.Core;
using Prisarix.Utils;
using Xunit;

namespace Prisarix.Tests.App;

[Collection("Core database")]
public class OverlappingUtilsTests
{
    /// <summary>
    /// The duplicate check on the name, with a quote in the name as a company name is often
    /// written: the record with the same name is found, the one without quotes is not. The records'
    /// fields read the term list, which needs the database, so this runs on Windows.
    /// </summary>
    [WindowsFact]
    public void A_checked_text_with_a_quote_finds_its_duplicate()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        var container = CoreSeed.RegisterServices();
        container.Register<ExpressionUtils>(Reuse.Singleton);
        Assert.True(container.Resolve<IAccountMain>().ChangeUser(CoreSeed.Password, CoreSeed.UserName));
        container.Resolve<TableMain>().Initialize();
        TermMain.Instance.ReloadTermMain();

        var ids = new List<int>();
        Term text1;
        using (var context = new PrisarixEntities())
        {
            foreach (var name in new[] { "株式会社\"山田\"", "株式会社山田", "株式会社\"山田\"" })
            {
                var info = new EntityAddRemove(context).AddAndSave(context.Tables.Single());
                info.Text1 = name;
                context.SaveChanges();
                ids.Add(info.Id);
            }
            text1 = context.Terms.Single(x => x.InfoType == InfoTypes.A && x.Name == TermNames.Text1);
        }
        // The table's duplicate check on Text1, as the table settings make it.
        var table = container.Resolve<TableMain>().TableOrderedList.Single();
        table.Ex.OverlappingSetting.TermSetList.Add(new TermSet { TermList = { new TermWithId { Term = text1 } } });
        InfoInterface record;
        using (var context = new PrisarixEntities())
        {
            record = context.InfoAs.Single(x => x.Id == ids[0]);
        }

        var found = new OverlappingUtils().CheckOvarlapping(table, record);

        Assert.Equal([ids[2]], found!.Select(x => x.Id));
    }
}
