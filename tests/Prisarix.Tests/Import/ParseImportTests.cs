/*
 * Tests the import of parsed text rows. A value that fails conversion adds a message with its row
 * number. A header lookup on an empty AllocationCSV returns an error text instead of throwing. A
 * mapped CSV row is written as a new InfoA record. The last test runs in a fixed order: migrate
 * the database, seed it, register services, log in and initialize TableMain, then build the items,
 * fill the import list with SetImportList, and write them with ExecuteImport.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.Import;
using Prisarix.Import.Allocation;
using Prisarix.Import.TextParse;
using Prisarix.Tests.Core;
using DryIoc;
using Xunit;

namespace Prisarix.Tests.Import;

[Collection("Core database")]
public class ParseImportTests
{
    [Fact]
    public void A_value_that_does_not_fit_its_column_is_reported_with_its_row()
    {
        // The content is a number written in kanji, which cannot be parsed for a term of
        // TermTypes.Int.
        var item = new TextParseItem
        {
            Term = new Term { InfoType = InfoTypes.A, Name = TermNames.Int1, TermType = TermTypes.Int, Title = "整数1" },
            Content = "十二",
        };
        var info = new InfoA();
        var messages = new StringBuilder();

        // The row number 3 becomes the "3行" prefix of the message, which also ends with CRLF.
        ParseImport.InfoInterfaceFromContent(item, info, 3, messages, new List<CategoryUnregistered>());

        Assert.Equal("3行：整数1の、「十二」は、整数に変換できません。\r\n", messages.ToString());
    }

    [Fact]
    public void A_header_name_read_before_any_CSV_is_loaded_is_reported_not_thrown()
    {
        // The import window's CSV holds no rows until a file is chosen.
        var csv = new AllocationCSV();
        var error = "";

        // An unloaded CSV returns an empty value and reports the unknown header through the ref
        // error text.
        Assert.Equal("", csv.GetValue(1, "氏名", ref error));
        Assert.Equal("氏名はヘッダー名ではありません。", error);
    }

    [WindowsFact]
    public void A_mapped_row_is_imported_as_a_new_record()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            // The schema is migrated in its own context before CoreSeed writes to it.
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        var container = CoreSeed.RegisterServices();
        // The login has to succeed before anything is imported. ChangeUser takes the password
        // first and the user name second.
        Assert.True(container.Resolve<IAccountMain>().ChangeUser(CoreSeed.Password, CoreSeed.UserName));
        container.Resolve<TableMain>().Initialize();

        List<TextParseItem> mapped;
        using (var context = new PrisarixEntities())
        {
            // The CSV columns 名前 and 回数 mapped to Text1 and Int1 of the table of type A.
            mapped =
            [
                new TextParseItem { ExpressionName = "名前", Term = context.Terms.Single(x => x.InfoType == InfoTypes.A && x.Name == TermNames.Text1), RelationType = RelationTypes.Normal, Content = "山田 花子" },
                new TextParseItem { ExpressionName = "回数", Term = context.Terms.Single(x => x.InfoType == InfoTypes.A && x.Name == TermNames.Int1), RelationType = RelationTypes.Normal, Content = "7" },
            ];
        }
        var importItems = new List<ParseImportItem>();
        // The same importItems list is filled by SetImportList and then passed to ExecuteImport.
        // With isReplace false, the row goes in as a new record.
        var parseImport = new ParseImport(importItems, mapped, isReplace: false, isCollationAnd: false);
        var messages = new StringBuilder();
        var output = new List<TextParseOutputItem>();
        // The rows are numbered from 2 here. Any conversion or category message would go into
        // messages.
        parseImport.SetImportList(2, messages, new List<CategoryUnregistered>(), ref output);
        var imported = new List<SuccessImportItem>();
        // isOnlyCheck is false, so the rows are written and each success is added to imported.
        parseImport.ExecuteImport(importItems, imported, isOnlyCheck: false, rowNumber: 2);

        // An empty message text shows that both values converted without error.
        Assert.Equal("", messages.ToString());
        Assert.Single(imported);
        using (var context = new PrisarixEntities())
        {
            // Single also proves that exactly one InfoA row was written.
            var info = context.InfoAs.Single();
            Assert.Equal("山田 花子", info.Text1);
            Assert.Equal(7, info.Int1);
        }
    }
}
