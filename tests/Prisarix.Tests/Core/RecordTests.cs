/*
 * Two record tests on a migrated, seeded database, both after logging in with the seeded account
 * and loading the tables through TableMain. The first adds a record with EntityAddRemove and reads
 * it back in a new context. The second stores a notation on the table before the tables are loaded
 * and evaluates the compiled expressions on a record.
 */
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

        // Only the id crosses to the second context, so the read comes from the database and not
        // from an entity already tracked in memory.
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
            // The value is looked up by the term name Text1, not through the property.
            Assert.Equal("山田 太郎", EntityUtils.GetContentObjectFromShortName(info, TermNames.Text1));
            Assert.Equal(InfoTypes.A, info.Base.Type);
            // CreatedBy holds the logged-in account's Id, which is why ChangeUser runs before any
            // record is added.
            Assert.Equal(container.Resolve<IAccountMain>().LoginAccount.Id, info.CreatedBy);
        }
    }

    /// <summary>
    /// The detail window's title (CombinationMain) and each history entry's (HistoryMain) are the
    /// table's notations, compiled when TableMain loads the tables, evaluated on the record.
    /// </summary>
    [WindowsFact]
    public void A_record_title_comes_from_the_table_notation_compiled_on_load()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        using (var context = new PrisarixEntities())
        {
            // The notation is stored before TableMain.Initialize, because the expressions are
            // compiled when the tables load.
            context.Tables.Single().Ex = new TableExtra { NotationSetting = new() { NotationExpression = "{Text1}", NotationExpression2 = "{Text2}" } };
            context.SaveChanges();
        }
        var container = CoreSeed.RegisterServices();
        Assert.True(container.Resolve<IAccountMain>().ChangeUser(CoreSeed.Password, CoreSeed.UserName));
        var tableMain = container.Resolve<TableMain>();
        tableMain.Initialize();

        using (var context = new PrisarixEntities())
        {
            var table = context.Tables.Single();
            var info = new EntityAddRemove(context).AddAndSave(table);
            (info.Text1, info.Text2) = ("山田 太郎", "ヤマダ タロウ");
            context.SaveChanges();
            // The compiled expressions are taken from TableMain's TableDict, not from the entity
            // just read in this context.
            var notation = tableMain.TableDict[table.Id].Ex.NotationSetting;
            // "{Text1}" evaluates to the record's Text1 and "{Text2}" to its Text2.
            Assert.Equal("山田 太郎", CalcExpression.GetValue(null!, notation.CompiledNotationExpression!, info, null));
            Assert.Equal("ヤマダ タロウ", CalcExpression.GetValue(null!, notation.CompiledNotationExpression2!, info, null));
        }
    }
}
