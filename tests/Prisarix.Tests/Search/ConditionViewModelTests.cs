/*
 * Checks that a saved condition "Category1 is 正会員" keeps its CategoryId after the condition window
 * reopens it and reselects its field. The data is set up in order: migrate and seed, register the
 * extra search services, add a category set, enable Category1 and link it to the set, and store
 * the condition as JSON. The term, category and condition caches are then reloaded from the
 * database. Only after that is the view model built, its condition selected and the row's field
 * set.
 */
using System.Linq;
using System.Text.Json;
using DryIoc;
using Microsoft.EntityFrameworkCore;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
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
public class ConditionViewModelTests
{
    /// <summary>
    /// A saved condition "Category1 is 正会員" opened again in the condition window: the row's
    /// stored field is selected (as the field list, bound to the row's TermId, does), which rebuilds
    /// the row's category list; the row keeps its category for the search and the next save.
    /// </summary>
    [WindowsFact]
    public void A_reopened_category_condition_keeps_its_category()
    {
        using var database = new CoreDatabase();
        using (var context = new PrisarixEntities())
        {
            context.Database.Migrate();
        }
        CoreSeed.Seed();
        var container = CoreSeed.RegisterServices();
        container.Register<PeriodMain>(Reuse.Singleton);
        container.Register<IDialogService, DialogService>();
        container.Register<ConditionHelper>(Reuse.Singleton);
        container.Register<SearchManager>(Reuse.Singleton);
        container.Resolve<TableMain>().Initialize();

        int memberId;
        using (var context = new PrisarixEntities())
        {
            var member = new Prisarix.Core.Entity.Category { Title = "正会員" };
            var set = new CategorySet { Title = "会員区分", Description = "", Categorys = [new Prisarix.Core.Entity.Category { Title = "一般" }, member] };
            context.CategorySets.Add(set);
            var category1 = context.Terms.Single(x => x.InfoType == InfoTypes.A && x.Name == TermNames.Category1);
            category1.IsEnabled = true;
            // This first save assigns the Ids of the set and its categories. The set's Id and the
            // member's Id are read only after it.
            context.SaveChanges();
            // The link is made once set.Id is known, and the second save below stores it.
            category1.CategorySetId = set.Id;
            memberId = member.Id;
            var item = new ConditionItem
            {
                No = 1, IsFirstExpression = true, RootInfoType = InfoTypes.A, TgtInfoType = InfoTypes.A,
                SearchRelationType = SearchRelationTypes.None, TermId = category1.Id,
                CategoryComparisonType = ComparisonTypes.Equal, CategoryId = member.Id,
            };
            var setting = new ConditionRootSetting { ConditionRootList = [new ConditionRoot { Id = 1, Order = 1, Title = "正会員", ConditionItemList = [item] }] };
            // The condition is serialized with Globals.JsonOptions into a Configuration row named
            // SearchSetting.
            context.Configurations.Add(new Configuration { Name = "SearchSetting", Value = JsonSerializer.Serialize(setting, Globals.JsonOptions) });
            context.SaveChanges();
        }
        // The caches are reloaded after both saves, so they see the enabled term, its category set
        // and the stored condition.
        TermMain.Instance.ReloadTermMain();
        CategoryMain.Instance.GetCategorySet();
        container.Resolve<SearchManager>().LoadConditions();

        var window = new ConditionViewModel(new ConditionMain(null, null));
        // Selecting the single saved condition fills ConditionItemList with its one row.
        window.SelectedCondition.Value = window.Model.ConditionRootList.Single();
        var row = window.ConditionItemList.Single();
        // Picks the field whose Term2.Id equals the stored TermId, as the bound field list would.
        // This selection rebuilds the row's category list.
        row.ExpressionFieldItem.Value = row.Model.ExpressionFieldList.Single(x => x.Term2.Id == row.Model.TermId);

        // The category chosen before the rebuild must still be the member's Id.
        Assert.Equal(memberId, row.Model.CategoryId);
    }
}
