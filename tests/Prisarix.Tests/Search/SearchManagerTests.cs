using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DryIoc;
using Microsoft.CodeAnalysis.Scripting;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InterfaceLibrary;
using Prisarix.Search;
using Prisarix.Search.Base;
using Prisarix.Tests.Core;
using Prisarix.Utilities;
using Xunit;

namespace Prisarix.Tests.Search;

[Collection("Core database")]
public class SearchManagerTests
{
    /// <summary>
    /// The two rows of the saved condition "Text1 equals 山田 and Int1 greater than 3", as the
    /// condition window makes them.
    /// </summary>
    private static List<ConditionItemEx> Conditions(Term text1, Term int1) =>
    [
        new ConditionItemEx((ConditionMain)null)
        {
            No = 1, IsFirstExpression = true, RootInfoType = InfoTypes.A, TgtInfoType = InfoTypes.A,
            SearchRelationType = SearchRelationTypes.None, Term = text1, TermId = text1.Id,
            TextComparisonType = ComparisonTypes.Equal, ParameterText = "山田",
        },
        new ConditionItemEx((ConditionMain)null)
        {
            No = 2, RootInfoType = InfoTypes.A, TgtInfoType = InfoTypes.A, ParameterAndOrType = ComparisonTypes.And,
            SearchRelationType = SearchRelationTypes.None, Term = int1, TermId = int1.Id,
            NumberComparisonType = ComparisonTypes.GreaterThan, ParameterNumber = 3,
        },
    ];

    private static IContainer RegisterSearchServices(IContainer container)
    {
        container.Register<PeriodMain>(Reuse.Singleton);
        container.Register<IDialogService, DialogService>();
        container.Register<ConditionHelper>(Reuse.Singleton);
        container.Register<SearchManager>(Reuse.Singleton);
        return container;
    }

    /// <summary>
    /// SearchManager takes the dialog service, whose interface names WPF's MessageBoxResult, so
    /// even the script it builds is only reached on Windows.
    /// </summary>
    [WindowsFact]
    public void The_script_built_for_a_condition_compares_the_root_records_own_columns()
    {
        ContainerLocator.Container = RegisterSearchServices(new Container());
        var text1 = new Term { Id = 1, InfoType = InfoTypes.A, Name = TermNames.Text1, TermType = TermTypes.Text };
        var int1 = new Term { Id = 2, InfoType = InfoTypes.A, Name = TermNames.Int1, TermType = TermTypes.Int };

        var log = "";
        try
        {
            ContainerLocator.Container.Resolve<SearchManager>().ExecuteSearch(new ConditionRoot { Title = "山田" }, Conditions(text1, int1), ref log);
        }
        catch (Exception)
        {
            // Without a database the script fails when it runs; the code it ran is logged first.
        }

        Assert.Contains("var list = context.InfoAs.Where(x => x.Text1.Equals(\"山田\") && x.Int1 > 3).Select(x=> x.Id).ToList();", log);
    }

    [WindowsFact]
    public void A_condition_search_finds_the_matching_records_and_misses_the_others()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        var container = RegisterSearchServices(CoreSeed.RegisterServices());
        Assert.True(container.Resolve<IAccountMain>().ChangeUser(CoreSeed.Password, CoreSeed.UserName));
        container.Resolve<TableMain>().Initialize();

        var ids = new Dictionary<string, int>();
        using (var context = new PrisarixEntities())
        {
            foreach (var (key, name, number) in new[] { ("hit", "山田", 5), ("low", "山田", 1), ("other", "佐藤", 9) })
            {
                var info = new EntityAddRemove(context).AddAndSave(context.Tables.Single());
                info.Text1 = name;
                info.Int1 = number;
                context.SaveChanges();
                ids[key] = info.Id;
            }
        }

        Term text1, int1;
        using (var context = new PrisarixEntities())
        {
            text1 = context.Terms.Single(x => x.InfoType == InfoTypes.A && x.Name == TermNames.Text1);
            int1 = context.Terms.Single(x => x.InfoType == InfoTypes.A && x.Name == TermNames.Int1);
        }

        var log = "";
        var found = container.Resolve<SearchManager>().ExecuteSearch(new ConditionRoot { Title = "山田" }, Conditions(text1, int1), ref log);

        Assert.Equal([ids["hit"]], found);
    }

    /// <summary>
    /// A search text with a quote, as a company name is often written, is escaped in the script so
    /// the script compiles. The dialog service and the row helper, which name WPF types, are left
    /// unset: the script is built without them.
    /// </summary>
    [Fact]
    public void A_search_text_with_a_quote_is_escaped_in_the_script()
    {
        var container = new Container();
        container.Register<PeriodMain>(Reuse.Singleton);
        container.RegisterInstance<IDialogService>(null);
        container.RegisterInstance<ConditionHelper>(null);
        ContainerLocator.Container = container;
        var text1 = new Term { Id = 1, InfoType = InfoTypes.A, Name = TermNames.Text1, TermType = TermTypes.Text };
        var condition = new ConditionItemEx((ConditionMain)null)
        {
            No = 1, IsFirstExpression = true, RootInfoType = InfoTypes.A, TgtInfoType = InfoTypes.A,
            SearchRelationType = SearchRelationTypes.None, Term = text1, TermId = text1.Id,
            TextComparisonType = ComparisonTypes.Contains, ParameterText = "株式会社\"山田\"",
        };

        var log = "";
        try
        {
            new SearchManager().ExecuteSearch(new ConditionRoot { Title = "山田" }, [condition], ref log);
        }
        catch (Exception)
        {
            // Without a database the script fails when it runs; the code it ran is logged first.
        }

        Assert.Contains("x.Text1.Contains(\"株式会社\\\"山田\\\"\")", log);
    }

    /// <summary>
    /// 分類1 equal to the standard category, joined by And to テキスト1 equals 山田: the standard
    /// category's two alternatives stay together, so a 佐藤 of the standard category is not found.
    /// </summary>
    [Fact]
    public void A_standard_category_joined_by_and_keeps_the_other_condition()
    {
        var container = new Container();
        container.Register<PeriodMain>(Reuse.Singleton);
        container.RegisterInstance<IDialogService>(null);
        container.RegisterInstance<ConditionHelper>(null);
        ContainerLocator.Container = container;
        var text1 = new Term { Id = 1, InfoType = InfoTypes.A, Name = TermNames.Text1, TermType = TermTypes.Text };
        var category1 = new Term { Id = 201, InfoType = InfoTypes.A, Name = TermNames.Category1, TermType = TermTypes.Category };
        List<ConditionItemEx> conditions =
        [
            new ConditionItemEx((ConditionMain)null)
            {
                No = 1, IsFirstExpression = true, RootInfoType = InfoTypes.A, TgtInfoType = InfoTypes.A,
                SearchRelationType = SearchRelationTypes.None, Term = text1, TermId = text1.Id,
                TextComparisonType = ComparisonTypes.Equal, ParameterText = "山田",
            },
            new ConditionItemEx((ConditionMain)null)
            {
                No = 2, RootInfoType = InfoTypes.A, TgtInfoType = InfoTypes.A, ParameterAndOrType = ComparisonTypes.And,
                SearchRelationType = SearchRelationTypes.None, Term = category1, TermId = category1.Id,
                CategoryComparisonType = ComparisonTypes.Equal, CategoryId = 1,
            },
        ];

        var log = "";
        try
        {
            new SearchManager().ExecuteSearch(new ConditionRoot { Title = "山田" }, conditions, ref log);
        }
        catch (Exception)
        {
            // Without a database the script fails when it runs; the code it ran is logged first.
        }

        Assert.Contains("x => x.Text1.Equals(\"山田\") && (x.Category1Id == null || x.Category1Id == 1))", log);
    }

    /// <summary>
    /// 数値1 greater than 2.5 on a machine whose culture writes a comma as the decimal separator:
    /// the number goes into the script with a decimal point, so the script compiles.
    /// </summary>
    [Fact]
    public void A_fractional_number_is_written_with_a_decimal_point_under_a_comma_culture()
    {
        var container = new Container();
        container.Register<PeriodMain>(Reuse.Singleton);
        container.RegisterInstance<IDialogService>(null);
        container.RegisterInstance<ConditionHelper>(null);
        ContainerLocator.Container = container;
        var num1 = new Term { Id = 100, InfoType = InfoTypes.A, Name = TermNames.Num1, TermType = TermTypes.Decimal };
        var condition = new ConditionItemEx((ConditionMain)null)
        {
            No = 1, IsFirstExpression = true, RootInfoType = InfoTypes.A, TgtInfoType = InfoTypes.A,
            SearchRelationType = SearchRelationTypes.None, Term = num1, TermId = num1.Id,
            NumberComparisonType = ComparisonTypes.GreaterThan, ParameterNumber = 2.5,
        };

        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        var log = "";
        try
        {
            new SearchManager().ExecuteSearch(new ConditionRoot { Title = "数値" }, [condition], ref log);
        }
        catch (Exception)
        {
            // Without a database the script fails when it runs; the code it ran is logged first.
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }

        Assert.Contains("x => x.Num1 > (decimal)2.5)", log);
    }

    /// <summary>
    /// 情報A whose 情報B's 数値1 sum to more than 12.5: the decimal sum is compared with a decimal,
    /// so the script compiles (here it then fails only when it runs, without WPF).
    /// </summary>
    [Fact]
    public void A_decimal_sum_compared_with_a_fractional_value_compiles()
    {
        var container = new Container();
        container.Register<PeriodMain>(Reuse.Singleton);
        container.RegisterInstance<IDialogService>(null);
        container.RegisterInstance<ConditionHelper>(null);
        ContainerLocator.Container = container;
        var num1 = new Term { Id = 100, InfoType = InfoTypes.B, Name = TermNames.Num1, TermType = TermTypes.Decimal };
        var condition = new ConditionItemEx((ConditionMain)null)
        {
            No = 1, IsFirstExpression = true, RootInfoType = InfoTypes.A, TgtInfoType = InfoTypes.B,
            SearchRelationType = SearchRelationTypes.ChildMany, Term = num1, TermId = num1.Id,
            ManyOperatorType = ManyOperatorTypes.Sum, ManyNumberComparisonType = ComparisonTypes.GreaterThan, ManyParameterText = "12.5",
        };

        var log = "";
        var error = Record.Exception(() => new SearchManager().ExecuteSearch(new ConditionRoot { Title = "数値" }, [condition], ref log));

        Assert.IsNotType<CompilationErrorException>(error?.GetBaseException());
    }
}
