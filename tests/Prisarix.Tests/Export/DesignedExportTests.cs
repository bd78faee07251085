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
            if (method!.Name.StartsWith("Show")) Messages.Add((string)args![0]!);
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
        container.RegisterInstance(dialogs);
        container.Register<UserSettingMain>(Reuse.Singleton);
        container.Resolve<TableMain>().Initialize();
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
            main.SelectSetting();
            main.ExecuteDesignedExport();

            Assert.Equal(["出力しました。"], ((Dialogs)(object)dialogs).Messages);
            Assert.Equal(["回数,名前", "5,山田"], File.ReadAllLines(Path.Combine(folder, "名簿.csv")));
        }
        finally
        {
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }
    }
}
