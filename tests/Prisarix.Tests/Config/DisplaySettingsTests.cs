using System;
using System.Linq;
using System.Reflection;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using Prisarix.Config.DisplaySetConfig;
using Prisarix.Config.DisplayTermConfig;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;
using Prisarix.InterfaceLibrary;
using Prisarix.Tests.Core;
using Prisarix.Utilities;
using Xunit;

namespace Prisarix.Tests.Config;

/// <summary>
/// The display-term and display-set settings windows' models, saved as their 保存 buttons and
/// closing save them. Both go through the program's context, whose model needs WPF.
/// </summary>
[Collection("Core database")]
public class DisplaySettingsTests
{
    /// <summary>
    /// Answers OK to every question (保存しますか？, 複製しますか？).
    /// </summary>
    public class Answers : DispatchProxy
    {
        protected override object? Invoke(MethodInfo? method, object?[]? args) =>
            method!.ReturnType.IsEnum ? Enum.Parse(method.ReturnType, "OK") : null;
    }

    private static void Start()
    {
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        var container = CoreSeed.RegisterServices();
        container.RegisterInstance(DispatchProxy.Create<IDialogService, Answers>());
        container.Register<ExportImportUtils>(Reuse.Singleton);
        container.Register<DisplayTermUtils>(Reuse.Singleton);
        container.Resolve<TableMain>().Initialize();
        TermMain.Instance.ReloadTermMain();
    }

    [WindowsFact]
    public void A_terms_conversion_turned_on_in_the_display_term_settings_is_saved()
    {
        using var database = new CoreDatabase();
        Start();
        int displaySetId;
        using (var context = new PrisarixEntities())
        {
            displaySetId = context.DisplaySets.Single().Id;
        }

        var main = new DisplayTermMain(displaySetId, null);
        main.SelectTermList();
        var term = main.TermList.First();
        // As the ひらがな変換 check box and its term list do.
        term.Ex.IsEnabledToHiragana = true;
        term.Ex.ToHiraganaTermName = TermNames.Text1;
        main.PreSave();

        using (var context = new PrisarixEntities())
        {
            Assert.True(context.Terms.Single(x => x.Id == term.Id).Ex.IsEnabledToHiragana);
        }
    }

    [WindowsFact]
    public void Editing_a_copied_display_set_leaves_the_original_as_it_was()
    {
        using var database = new CoreDatabase();
        Start();

        var main = new DisplaySetConfigMain();
        var original = main.DisplaySetList.Single();
        main.CopyDisplaySet(original);
        // The copy is now selected; its window settings are added, as their toggle button does.
        main.ToggleCreateRemoveProperty("WindowProperty");
        main.PreSave();

        using (var context = new PrisarixEntities())
        {
            Assert.NotNull(context.DisplaySets.Single(x => x.Id != original.Id).UIEx.WindowProperty);
            Assert.Null(context.DisplaySets.Single(x => x.Id == original.Id).UIEx.WindowProperty);
        }
    }
}
