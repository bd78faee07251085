/*
 * Keeps one eagerly created in-memory cache of the categories and category sets read from the
 * database. The constructor loads in a fixed order: categories into id-indexed lists, then sets
 * with their dependency items plus an id-to-category map, then a map from term field index to set,
 * then each set's ordered category ids. The last two steps read CategorySetList, so they must run
 * after GetCategorySet. Each loader clears its target before refilling and opens its own
 * short-lived context. AddCategory and RemoveCategory write through a context and then reload only
 * the category lists.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Prisarix.Core.Cate;

public sealed class CategoryMain : NotifyBase
{
    /// <summary>
    /// Created by the static field initializer, so all the loads run once per process. An exception
    /// thrown by them surfaces as a type initialization failure.
    /// </summary>
    private static readonly CategoryMain instance = new CategoryMain();
    /// <summary>
    /// Position i holds the category whose Id is i, or null where no row has that Id.
    /// </summary>
    public ObservableCollection<Category> CategoryList { get; set; }
    /// <summary>
    /// Holds the same categories as CategoryList, with no null gaps and in ascending Id order.
    /// </summary>
    public ObservableCollection<Category> CategoryConfigList { get; set; }
    /// <summary>
    /// Keyed by the field index computed in SetCateField_CateSetList, not by set Id. A value can be
    /// null when no loaded set matches a term's CategorySetId.
    /// </summary>
    public Dictionary<int, CategorySet> CategorySetDict { get; set; } = new Dictionary<int, CategorySet>();
    public Dictionary<int, Category> CategoryDict { get; set; } = new Dictionary<int, Category>();
    public ObservableCollection<CategorySet> CategorySetList { get; set; }
    public Dictionary<int, CateField_CateSet> CateField_CateSetList { get; set; } = new Dictionary<int, CateField_CateSet>();

    /// <summary>
    /// Maps a category set Id to its category ids, ordered by the CateSetCates Order column.
    /// </summary>
    public Dictionary<int, List<int>> CategorySetCategoryIdsList { get; set; }
    private CategoryMain()
    {
        CategoryList = new ObservableCollection<Category>();
        CategoryConfigList = new ObservableCollection<Category>();
        CategorySetList = new ObservableCollection<CategorySet>();
        CategorySetCategoryIdsList = new Dictionary<int, List<int>>();
        // This order matters: SetCateField_CateSetList and SetCategorySetCategoryIdsList both read
        // CategorySetList, which GetCategorySet fills.
        GetCategory();
        GetCategorySet();
        SetCateField_CateSetList();
        SetCategorySetCategoryIdsList();
    }

    public static CategoryMain Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Walks ids 0 to maxId with a cursor into the Id-sorted rows, emitting the row when its Id
    /// matches and null otherwise. For example, ids {1, 3} give CategoryList [null, c1, null, c3]
    /// and CategoryConfigList [c1, c3].
    /// </summary>
    public void GetCategory()
    {
        CategoryList.Clear();
        CategoryConfigList.Clear();

        using PrisarixEntities context = new PrisarixEntities();
        var categoryList = context.Categorys.OrderBy(x => x.Id).ToList();
        // Both lists stay empty on an empty table. Without this return, Last() would throw.
        if (categoryList.Count == 0)
        {
            return;
        }
        var maxId = categoryList.Last().Id;
        int index = 0;
        // With distinct non-negative ids, the cursor reaches the final row exactly when i equals
        // maxId, so it never runs past the end.
        for(int i = 0; i <= maxId; i++)
        {
            if(categoryList.ElementAt(index).Id == i)
            {
                CategoryList.Add(categoryList.ElementAt(index));
                CategoryConfigList.Add(categoryList.ElementAt(index));
                index++;
            }
            else
            {
                CategoryList.Add(null);
            }
        }
    }

    public void GetCategorySet()
    {
        CategorySetList.Clear();

        using PrisarixEntities context = new PrisarixEntities();
        // Include loads each set's Categorys navigation in the same query.
        var list = context.CategorySets.OrderBy(x => x.Id).Include(x => x.Categorys).ToList();
        var item_dc_list = new List<DependercyCategoryItem>();
        // All dependency items are read once and then filtered in memory for each set.
        item_dc_list = context.DependercyCategoryItems.ToList();
        foreach (var item in list)
        {
            CategorySetList.Add(item);
            // A target set Id of -1 leaves the set's dependency list untouched. Any other value
            // attaches every item whose SourceCategorySetId equals this set's Id.
            if (item.DependercyTargetCategorySetId != -1)
            {
                item.DependercyCategoryItemList.AddRange(item_dc_list.Where(x => x.SourceCategorySetId == item.Id).ToList());
            }

        }

        // Cleared first because Dictionary.Add throws on a key that is already present.
        CategoryDict.Clear();
        foreach (var item in context.Categorys.OrderBy(x => x.Id).ToList())
        {
            CategoryDict.Add(item.Id, item);
        }

    }

    /// <summary>
    /// For each enabled Category term, maps a field index to the set named by the term's
    /// CategorySetId. The index is InfoType * 20 plus the numeric value CategoryUtils gives for the
    /// term name; for example, InfoType 1 and a name value of 3 give 23. Indices stay distinct
    /// across InfoTypes only while name values are below 20. Two terms that yield the same index
    /// make Add throw ArgumentException.
    /// </summary>
    public void SetCateField_CateSetList()
    {
        CategorySetDict.Clear();
        foreach ((int key, List<Term> terms) in TermMain.Instance.TermListOfEnabledTypeDict)
        {
            foreach (var item in terms)
            {
                if (item.TermType == TermTypes.Category)
                {
                    int fieldIndex = ((int)item.InfoType * 20) + (int)CategoryUtils.ConvertToCategoryName(item.Name);
                    // FirstOrDefault yields null when no set has that Id, and that null is stored
                    // as is.
                    CategorySet categorySet = CategorySetList.Where(x => x.Id == item.CategorySetId).FirstOrDefault();
                    CategorySetDict.Add(fieldIndex, categorySet);
                }
            }
        }
    }

    /// <summary>
    /// Issues one query per set, in ascending set Id order. A set with no CateSetCates rows gets an
    /// empty list.
    /// </summary>
    public void SetCategorySetCategoryIdsList()
    {
        using PrisarixEntities context = new PrisarixEntities();
        CategorySetCategoryIdsList.Clear();
        foreach(var categorySet in CategorySetList.OrderBy(x => x.Id))
        {
            var cat_id_list = context.CateSetCates.Where(x => x.CategorySetId == categorySet.Id).OrderBy(x => x.Order).Select(x => x.CategoryId).ToList();
            CategorySetCategoryIdsList.Add(categorySet.Id, cat_id_list);
        }
    }

    public void SetCategorySet_DELETE()
    {

        var dependercy_category_items_for_sales = new List<DependercyCategoryItem>();
        dependercy_category_items_for_sales.Add(new DependercyCategoryItem { SourceCategorySetId = 2, SourceCategoryId = 3, TargetCategoryId = 1 });
        dependercy_category_items_for_sales.Add(new DependercyCategoryItem { SourceCategorySetId = 2, SourceCategoryId = 5, TargetCategoryId = 1 });
        dependercy_category_items_for_sales.Add(new DependercyCategoryItem { SourceCategorySetId = 2, SourceCategoryId = 4, TargetCategoryId = 2 });
        dependercy_category_items_for_sales.Add(new DependercyCategoryItem { SourceCategorySetId = 2, SourceCategoryId = 5, TargetCategoryId = 2 });

        dependercy_category_items_for_sales.Add(new DependercyCategoryItem { SourceCategorySetId = 3, SourceCategoryId = 5, TargetCategoryId = 1 });
        dependercy_category_items_for_sales.Add(new DependercyCategoryItem { SourceCategorySetId = 3, SourceCategoryId = 4, TargetCategoryId = 2 });

        using (PrisarixEntities context = new PrisarixEntities())
        {
            foreach (var category in context.Categorys.OrderBy(x => x.Id).ToList())
            {
                CategoryDict.Add(category.Id, category);
            }
        }

        var ci_knehanto = new CategorySet()
        {
            Id = 1,
        };
        ci_knehanto.CategoryList.Add(CategoryDict[1]);
        ci_knehanto.CategoryList.Add(CategoryDict[2]);

        var ci_thans = new CategorySet()
        {
            Id = 2,
        };
        ci_thans.DependercyTargetCategorySetId = 1;
        ci_thans.DependercyCategoryItemList.AddRange(dependercy_category_items_for_sales.Where(x => x.SourceCategorySetId == 2).ToList());

        var ci_toma = new CategorySet()
        {
            Id = 3,
        };
        ci_toma.DependercyTargetCategorySetId = 1;
        ci_toma.DependercyCategoryItemList.AddRange(dependercy_category_items_for_sales.Where(x => x.SourceCategorySetId == 3).ToList());

        CategorySetDict.Add(ci_knehanto.Id, ci_knehanto);
        CategorySetDict.Add(ci_thans.Id, ci_thans);
        CategorySetDict.Add(ci_toma.Id, ci_toma);


        int cate_field_index_for_time_travel = 21;

        {
            var ci = new CategorySet()
            {
                Id = cate_field_index_for_time_travel,
            };
            ci.CategoryList.Add(CategoryDict[1]);
            ci.CategoryList.Add(CategoryDict[2]);
            ci.CategoryList.Add(CategoryDict[3]);
            CategorySetDict.Add(cate_field_index_for_time_travel, ci);
        }
        
        {
            int buppha_id = 22;
            var ci = new CategorySet()
            {
                Id = buppha_id,
            };
            ci.CategoryList.Add(CategoryDict[4]);
            CategorySetDict.Add(buppha_id, ci);
        }
    }

    /// <summary>
    /// Gives the new category an Order one above the highest existing Order, or 1 when the table is
    /// empty; for example, Orders {1, 2, 5} give 6. The whole table is loaded to find that maximum.
    /// CreatedAt and UpdatedAt share one timestamp, and both user ids are 1.
    /// </summary>
    public void AddCategory(string title) {

        DateTime create_datetime = DateTime.Now;

        using (PrisarixEntities context = new PrisarixEntities())
        {

            var category_list = context.Categorys.ToList();
            int max = category_list.Count == 0 ? 1 : category_list.Max(x => x.Order) + 1;
            var cat = new Category() {
                Title = title,
                Order = max,
                UpdatedAt = create_datetime,
                CreatedAt = create_datetime,
                UpdatedBy = 1,
                CreatedBy = 1,
               
            };
            context.Categorys.Add(cat);
            context.SaveChanges();
            // Reloads CategoryList and CategoryConfigList so the new row, with its
            // database-assigned Id, appears. CategoryDict and the set caches are not refreshed
            // here.
            GetCategory();
        }

    }
    /// <summary>
    /// Looks the row up by the passed category's Id in a fresh context, deletes it, then reloads
    /// the category lists. CategoryDict and the set-related caches keep the removed category until
    /// GetCategorySet and the other loaders run again.
    /// </summary>
    public void RemoveCategory(Category category)
    {
        using (PrisarixEntities context = new PrisarixEntities())
        {
            var cat = context.Categorys.Find(category.Id);
            context.Categorys.Remove(cat);
            context.SaveChanges();
            GetCategory();
        }

    }
}
