/*
 * Tests designed CSV exports on a migrated, seeded database. Two tests store a
 * DesignedExportRootSetting as the "DesignedExportSetting" configuration; DesignedExportMain
 * selects the first setting and writes the file it names into the given folder. The third test
 * calls ExportUtils.ExecuteDesignedExport directly. A DispatchProxy stands in for IDialogService
 * and records the messages the export shows, so no window opens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Export.DesignedExport;
using Prisarix.InterfaceLibrary;
using Prisarix.Tests.Core;
using Prisarix.Utilities;
using Xunit;

namespace Prisarix.Tests.Export;

[Collection("Core database")]
public class DesignedExportTests
{
    /// <summary>
    /// Takes the messages that the export would show, instead of opening message boxes.
    /// </summary>
    public class Dialogs : DispatchProxy
    {
        public List<string> Messages { get; } = [];

        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            // Every call to a method whose name starts with "Show" records its first argument,
            // which is cast to string.
            if (method!.Name.StartsWith("Show")) Messages.Add((string)args![0]!);
            // A method that returns a value type gets that type's default (false for a bool), and
            // any other method gets null. A question asked through the service is therefore
            // answered with the default.
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }
    }

    [WindowsFact]
    public void A_designed_csv_export_writes_the_chosen_fields_of_each_record_in_the_chosen_order()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        var container = CoreSeed.RegisterServices();
        var dialogs = DispatchProxy.Create<IDialogService, Dialogs>();
        // The proxy is registered as the IDialogService instance, so code that resolves the
        // service gets it.
        container.RegisterInstance(dialogs);
        container.Register<UserSettingMain>(Reuse.Singleton);
        container.Resolve<TableMain>().Initialize();
        // TermMain is a singleton and is reloaded so that it holds the terms of this test's
        // database.
        TermMain.Instance.ReloadTermMain();

        using (var context = new PrisarixEntities())
        {
            var table = context.Tables.Single();
            var info = new EntityAddRemove(context).AddAndSave(table);
            info.Text1 = "山田";
            info.Text2 = "出力しない";
            info.Int1 = 5;
            context.SaveChanges();

            // Int1 under 回数 first, then Text1 under 名前; Text2 is not chosen.
            HeaderFieldItem Field(int order, string header, TermNames name) => new()
            {
                Order = order, Header = header, TableId = table.Id, RelationType = RelationTypes.Normal,
                TermId = context.Terms.Single(x => x.InfoType == InfoTypes.A && x.Name == name).Id,
            };
            var setting = new DesignedExportRootSetting
            {
                DesignedExportSettingList =
                [
                    new DesignedExportRoot
                    {
                        // One repeat, a header row and no quotes, so each cell is written bare.
                        Id = 1, Order = 1, Title = "名簿", FileName = "名簿.csv", ChildRepeatCount = 1,
                        IsEnabledHeader = true, IsEnabledQuotation = false,
                        HeaderFieldItemList = [Field(1, "回数", TermNames.Int1), Field(2, "名前", TermNames.Text1)],
                    },
                ],
            };
            context.Configurations.Add(new Configuration { Name = "DesignedExportSetting", Value = JsonSerializer.Serialize(setting, Globals.JsonOptions) });
            context.SaveChanges();
        }

        var folder = Path.Combine(Path.GetTempPath(), "prisarix_designed_" + Guid.NewGuid().ToString("N"));
        try
        {
            // As the export window does: the first saved setting is selected, then exported to the
            // folder of the user setting.
            var main = new DesignedExportMain { DesignedExportFolderPath = folder };
            // SelectSetting runs before ExecuteDesignedExport, which exports the selected setting.
            main.SelectSetting();
            main.ExecuteDesignedExport();

            Assert.Equal(["出力しました。"], ((Dialogs)(object)dialogs).Messages);
            // The header row follows the fields' Order: 回数 first, then 名前. Text2 was not chosen
            // and is absent.
            Assert.Equal(["回数,名前", "5,山田"], File.ReadAllLines(Path.Combine(folder, "名簿.csv")));
        }
        finally
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    [WindowsFact]
    public void Each_repeated_child_column_takes_its_own_childs_record_when_the_childs_fields_are_split()
    {
        using var database = new CoreDatabase();
        // Adds a family table of type B and a history table of type C next to the seeded customer
        // table.
        var dialogs = Start((InfoTypes.B, "家族"), (InfoTypes.C, "履歴"));

        using (var context = new PrisarixEntities())
        {
            var customers = context.Tables.Single(x => x.InfoType == InfoTypes.A);
            var family = context.Tables.Single(x => x.InfoType == InfoTypes.B);
            var history = context.Tables.Single(x => x.InfoType == InfoTypes.C);
            var info = new EntityAddRemove(context).AddAndSave(customers);
            info.Text1 = "山田 太郎";
            // Two family records and two history records, all linked to the one customer.
            foreach (var (table, text1, text2) in new[] { (family, "花子", "妻"), (family, "一郎", "長男"), (history, "入会", ""), (history, "更新", "") })
            {
                var child = new EntityAddRemove(context).AddAndSave(table);
                child.Text1 = text1;
                child.Text2 = text2;
                // Setting BaseMany links each child to the customer's base, which the Many
                // relation then follows.
                child.BaseMany = info.Base;
            }
            context.SaveChanges();

            // Two of each child; the family's fields stand before and after the history's.
            var setting = new DesignedExportRootSetting
            {
                DesignedExportSettingList =
                [
                    new DesignedExportRoot
                    {
                        // With ChildRepeatCount 2, each Many field becomes two columns, and the
                        // second header gets "-2".
                        Id = 1, Order = 1, Title = "家族", FileName = "家族.csv", ChildRepeatCount = 2, IsEnabledHeader = true,
                        HeaderFieldItemList =
                        [
                            Field(context, customers, RelationTypes.Normal, "名前", TermNames.Text1),
                            Field(context, family, RelationTypes.Many, "家族", TermNames.Text1),
                            Field(context, history, RelationTypes.Many, "履歴", TermNames.Text1),
                            Field(context, family, RelationTypes.Many, "続柄", TermNames.Text2),
                        ],
                    },
                ],
            };
            context.Configurations.Add(new Configuration { Name = "DesignedExportSetting", Value = JsonSerializer.Serialize(setting, Globals.JsonOptions) });
            context.SaveChanges();
        }

        var folder = Path.Combine(Path.GetTempPath(), "prisarix_designed_" + Guid.NewGuid().ToString("N"));
        try
        {
            var main = new DesignedExportMain { DesignedExportFolderPath = folder };
            main.SelectSetting();
            main.ExecuteDesignedExport();

            Assert.Equal(["出力しました。"], dialogs.Messages);
            // Each field's two columns stay at that field's place. Family Text1 gives 花子 and 一郎,
            // history Text1 gives 入会 and 更新, and family Text2 gives 妻 and 長男. The split family
            // fields still match the same child records in the same order.
            Assert.Equal(["名前,家族,家族-2,履歴,履歴-2,続柄,続柄-2", "山田 太郎,花子,一郎,入会,更新,妻,長男"],
                File.ReadAllLines(Path.Combine(folder, "家族.csv")));
        }
        finally
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }

    [WindowsFact]
    public void A_report_csv_without_quotes_gives_the_row_number_and_its_headers_a_column_of_their_own()
    {
        using var database = new CoreDatabase();
        Start();
        using var context = new PrisarixEntities();
        var table = context.Tables.Single();
        var info = new EntityAddRemove(context).AddAndSave(table);
        info.Text1 = "山田";
        info.Int1 = 5;
        context.SaveChanges();

        var path = Path.GetTempFileName();
        try
        {
            // Header and title rows on, quotes off (a report's default).
            var fields = new List<HeaderFieldItem>
            {
                Field(context, table, RelationTypes.Normal, "回数", TermNames.Int1, "回"),
                Field(context, table, RelationTypes.Normal, "名前", TermNames.Text1, "名"),
            };
            // Writes one record, given by its BaseId, with the two fields into a temporary file.
            new ExportUtils().ExecuteDesignedExport(new ReportItem { Ex = new ReportExtra() }, path, table, [info.BaseId], fields, 1, true, false, true);

            // A RowNo column comes first. The second row holds the fields' titles, with an empty
            // RowNo cell, and the data row is numbered 1. No value is quoted.
            Assert.Equal(["RowNo,回数,名前", ",回,名", "1,5,山田"], File.ReadAllLines(path));
        }
        finally
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// A new database seeded as above, with the tables of other types given, and the services that
    /// the exports resolve.
    /// </summary>
    private static Dialogs Start(params (InfoTypes InfoType, string Title)[] tables)
    {
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        foreach (var (infoType, title) in tables)
        {
            CoreSeed.AddTable(infoType, title);
        }
        var container = CoreSeed.RegisterServices();
        var dialogs = DispatchProxy.Create<IDialogService, Dialogs>();
        container.RegisterInstance(dialogs);
        container.Register<UserSettingMain>(Reuse.Singleton);
        container.Resolve<TableMain>().Initialize();
        TermMain.Instance.ReloadTermMain();
        return (Dialogs)(object)dialogs;
    }

    /// <summary>
    /// The term is found by the table's InfoType and the term name, because each info type has its
    /// own terms. Single throws unless exactly one term matches.
    /// </summary>
    private static HeaderFieldItem Field(PrisarixEntities context, Table table, RelationTypes relationType, string header, TermNames name, string title = "") => new()
    {
        Header = header, Title = title, TableId = table.Id, RelationType = relationType,
        TermId = context.Terms.Single(x => x.InfoType == table.InfoType && x.Name == name).Id,
    };
}
