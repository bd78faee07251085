/*
 * Builds the ordered lists of Category items that combo boxes show for a category slot, and
 * converts between TermNames and CategoryNames. Every lookup computes the key (int)infoType * 20 +
 * (int)categoryName into CategoryMain.Instance.CategorySetDict and sorts categories by their
 * position in CategoryMain.Instance.CategorySetCategoryIdsList for the set's id. Sets whose
 * DependercyTargetCategorySetId is not -1 go to GetComboBoxDependercyItems, which finds the slot
 * of the same info type that holds the target set, reads the category the info has selected there,
 * and loads only the linked source categories from the context. GetCategoryOrder reuses the same
 * key and ordering to return a position.
 */
using System.Collections.ObjectModel;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;

namespace Prisarix.Core.Cate;

public static class CategoryUtils
{
    public static ObservableCollection<Category>? GetComboBoxItems(InfoTypes infoType, CategoryNames categoryName, InfoInterface info)
    {
        // The null-conditional check returns null both for a null info and for an info without a
        // context, so callers must treat null as no list.
        if (info?.Context == null) return null;

        // Worked example: with (int)infoType 2 and (int)categoryName 3 the key is 2 * 20 + 3 = 43.
        var num = (int)infoType * 20 + (int)categoryName;
        // A missing key yields null here instead of the KeyNotFoundException the indexer would
        // throw.
        if (!CategoryMain.Instance.CategorySetDict.ContainsKey(num)) return null;

        var cateSet = CategoryMain.Instance.CategorySetDict[num];
        if (cateSet == null) return null;

        // 依存カテゴリは別処理
        if (cateSet.DependercyTargetCategorySetId != -1)
        {
            // The dependent path recomputes the same key itself and receives info.Context, which
            // the check above guarantees is not null.
            return GetComboBoxDependercyItems(infoType, categoryName, info, info.Context);
        }

        return GetComboBoxItems(cateSet);
    }

    // 通常カテゴリの場合に呼ばれる
    private static ObservableCollection<Category> GetComboBoxItems(CategorySet categorySet)
    {
        ObservableCollection<Category> list = [];
        // Takes a snapshot of the set's categories before sorting, so the sort works on a fixed
        // list.
        var categories = categorySet.Categorys.ToList();

        // The indexer throws KeyNotFoundException if the set id has no entry in
        // CategorySetCategoryIdsList.
        var orderedCategoryIds = CategoryMain.Instance.CategorySetCategoryIdsList[categorySet.Id];

        // Categories missing from the ordering list get index -1 and sort first, and OrderBy is
        // stable, so ties keep their original order: ordering [7,3,5] with categories 5,3,9 gives
        // keys 2,1,-1 and the result 9,3,5.
        var orderedCategories = categories.OrderBy(d => orderedCategoryIds.IndexOf(d.Id)).ToList();
        foreach (var d in orderedCategories)
        {
            list.Add(d);
        }

        return list;
    }

    // 依存性カテゴリの場合に呼ばれる
    public static ObservableCollection<Category>? GetComboBoxDependercyItems(InfoTypes infoType, CategoryNames categoryName, InfoInterface info, PrisarixEntities context)
    {
        // Unlike GetComboBoxItems, this public method indexes the dictionary without ContainsKey,
        // so an absent slot key throws KeyNotFoundException.
        var infoTypeIndex = (int)infoType;
        var slotKey = infoTypeIndex * 20 + (int)categoryName;
        var categorySetId = CategoryMain.Instance.CategorySetDict[slotKey].Id;
        var targetCategorySetId = CategoryMain.Instance.CategorySetDict[slotKey].DependercyTargetCategorySetId;
        // A set that depends on nothing returns null here rather than the full list, so callers
        // must route such sets to the non-dependent overload.
        if (targetCategorySetId == -1) return null;

        // Keys for all twenty slots of this info type, for example infoType 2 gives keys 41 to 60.
        var slotBase = infoTypeIndex * 20;
        var slotKey1 = slotBase + 1;
        var slotKey2 = slotBase + 2;
        var slotKey3 = slotBase + 3;
        var slotKey4 = slotBase + 4;
        var slotKey5 = slotBase + 5;
        var slotKey6 = slotBase + 6;
        var slotKey7 = slotBase + 7;
        var slotKey8 = slotBase + 8;
        var slotKey9 = slotBase + 9;
        var slotKey10 = slotBase + 10;
        var slotKey11 = slotBase + 11;
        var slotKey12 = slotBase + 12;
        var slotKey13 = slotBase + 13;
        var slotKey14 = slotBase + 14;
        var slotKey15 = slotBase + 15;
        var slotKey16 = slotBase + 16;
        var slotKey17 = slotBase + 17;
        var slotKey18 = slotBase + 18;
        var slotKey19 = slotBase + 19;
        var slotKey20 = slotBase + 20;
        var dictionary = CategoryMain.Instance.CategorySetDict;
        // A slot with no set gets a null id. A null id never equals targetCategorySetId, so such slots are never
        // picked.
        var setId1 = dictionary.ContainsKey(slotKey1) ? dictionary[slotKey1]?.Id : null;
        var setId2 = dictionary.ContainsKey(slotKey2) ? dictionary[slotKey2]?.Id : null;
        var setId3 = dictionary.ContainsKey(slotKey3) ? dictionary[slotKey3]?.Id : null;
        var setId4 = dictionary.ContainsKey(slotKey4) ? dictionary[slotKey4]?.Id : null;
        var setId5 = dictionary.ContainsKey(slotKey5) ? dictionary[slotKey5]?.Id : null;
        var setId6 = dictionary.ContainsKey(slotKey6) ? dictionary[slotKey6]?.Id : null;
        var setId7 = dictionary.ContainsKey(slotKey7) ? dictionary[slotKey7]?.Id : null;
        var setId8 = dictionary.ContainsKey(slotKey8) ? dictionary[slotKey8]?.Id : null;
        var setId9 = dictionary.ContainsKey(slotKey9) ? dictionary[slotKey9]?.Id : null;
        var setId10 = dictionary.ContainsKey(slotKey10) ? dictionary[slotKey10]?.Id : null;
        var setId11 = dictionary.ContainsKey(slotKey11) ? dictionary[slotKey11]?.Id : null;
        var setId12 = dictionary.ContainsKey(slotKey12) ? dictionary[slotKey12]?.Id : null;
        var setId13 = dictionary.ContainsKey(slotKey13) ? dictionary[slotKey13]?.Id : null;
        var setId14 = dictionary.ContainsKey(slotKey14) ? dictionary[slotKey14]?.Id : null;
        var setId15 = dictionary.ContainsKey(slotKey15) ? dictionary[slotKey15]?.Id : null;
        var setId16 = dictionary.ContainsKey(slotKey16) ? dictionary[slotKey16]?.Id : null;
        var setId17 = dictionary.ContainsKey(slotKey17) ? dictionary[slotKey17]?.Id : null;
        var setId18 = dictionary.ContainsKey(slotKey18) ? dictionary[slotKey18]?.Id : null;
        var setId19 = dictionary.ContainsKey(slotKey19) ? dictionary[slotKey19]?.Id : null;
        var setId20 = dictionary.ContainsKey(slotKey20) ? dictionary[slotKey20]?.Id : null;
        // Stays -1 when no slot's set id equals targetCategorySetId. The filter below then keeps only items whose
        // TargetCategoryId is -1.
        var selectedDependercyCategoryId = -1;
        // Both are assigned only inside the matching branch below.
        int categoryId;
        Category? category;
        // The comparisons run from slot 1 upward and the first match wins, so if two slots hold
        // the same set id the lower-numbered slot decides.
        if (targetCategorySetId == setId1)
        {
            // When nothing is selected in the target slot the result is null, not an empty list.
            if (info.Category1Id == null) return null;

            category = info.Category1;
            // The id is read from the loaded navigation Category1 rather than from Category1Id, so
            // this relies on the navigation being loaded whenever the id is set; the same holds in
            // every branch below.
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId2)
        {
            if (info.Category2Id == null) return null;

            category = info.Category2;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId3)
        {
            if (info.Category3Id == null) return null;

            category = info.Category3;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId4)
        {
            if (info.Category4Id == null) return null;

            category = info.Category4;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId5)
        {
            if (info.Category5Id == null) return null;

            category = info.Category5;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId6)
        {
            if (info.Category6Id == null) return null;

            category = info.Category6;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId7)
        {
            if (info.Category7Id == null) return null;

            category = info.Category7;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId8)
        {
            if (info.Category8Id == null) return null;

            category = info.Category8;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId9)
        {
            if (info.Category9Id == null) return null;

            category = info.Category9;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId10)
        {
            if (info.Category10Id == null) return null;

            category = info.Category10;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId11)
        {
            if (info.Category11Id == null) return null;

            category = info.Category11;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId12)
        {
            if (info.Category12Id == null) return null;

            category = info.Category12;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId13)
        {
            if (info.Category13Id == null) return null;

            category = info.Category13;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId14)
        {
            if (info.Category14Id == null) return null;

            category = info.Category14;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId15)
        {
            if (info.Category15Id == null) return null;

            category = info.Category15;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId16)
        {
            if (info.Category16Id == null) return null;

            category = info.Category16;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId17)
        {
            if (info.Category17Id == null) return null;

            category = info.Category17;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId18)
        {
            if (info.Category18Id == null) return null;

            category = info.Category18;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId19)
        {
            if (info.Category19Id == null) return null;

            category = info.Category19;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }
        else if (targetCategorySetId == setId20)
        {
            // If none of the twenty slots holds the target set, control falls past this last
            // branch with selectedDependercyCategoryId still -1.
            if (info.Category20Id == null) return null;

            category = info.Category20;
            categoryId = category.Id;
            selectedDependercyCategoryId = categoryId;
        }

        var list = new ObservableCollection<Category>();
        // Keeps only the dependency rows whose TargetCategoryId equals the category chosen in the
        // target slot.
        var dependercyItems = CategoryMain.Instance.CategorySetDict[slotKey].DependercyCategoryItemList.Where(x => x.TargetCategoryId == selectedDependercyCategoryId).ToList(); ;
        var sourceCategorySetId = CategoryMain.Instance.CategorySetDict[slotKey].Id;
        // Ordering comes from the dependent set itself, not from the target set whose selection
        // drives the filter.
        var orderedCategoryIds = CategoryMain.Instance.CategorySetCategoryIdsList[sourceCategorySetId];
        // Duplicate source ids are harmless because they are only tested with Contains.
        var ids = dependercyItems.Select(x => x.SourceCategoryId).ToList();
        // The id filter runs against the context, but the IndexOf ordering runs in memory after
        // the first ToList; ids absent from the ordering list get -1 and come first.
        var categories = context.Categorys.Where(x => ids.Contains(x.Id)).ToList().OrderBy(d => orderedCategoryIds.IndexOf(d.Id)).ToList();
        foreach (var d in categories)
        {
            list.Add(d);
        }

        return list;
    }

    /// <summary>
    /// Maps by member name, so the result does not depend on the two enums having equal numeric
    /// values; any term other than Category1 to Category20 throws a plain Exception.
    /// </summary>
    public static CategoryNames ConvertToCategoryName(TermNames termName)
    {
        CategoryNames result = termName switch
        {
            TermNames.Category1 => CategoryNames.Category1,
            TermNames.Category2 => CategoryNames.Category2,
            TermNames.Category3 => CategoryNames.Category3,
            TermNames.Category4 => CategoryNames.Category4,
            TermNames.Category5 => CategoryNames.Category5,
            TermNames.Category6 => CategoryNames.Category6,
            TermNames.Category7 => CategoryNames.Category7,
            TermNames.Category8 => CategoryNames.Category8,
            TermNames.Category9 => CategoryNames.Category9,
            TermNames.Category10 => CategoryNames.Category10,
            TermNames.Category11 => CategoryNames.Category11,
            TermNames.Category12 => CategoryNames.Category12,
            TermNames.Category13 => CategoryNames.Category13,
            TermNames.Category14 => CategoryNames.Category14,
            TermNames.Category15 => CategoryNames.Category15,
            TermNames.Category16 => CategoryNames.Category16,
            TermNames.Category17 => CategoryNames.Category17,
            TermNames.Category18 => CategoryNames.Category18,
            TermNames.Category19 => CategoryNames.Category19,
            TermNames.Category20 => CategoryNames.Category20,
            _ => throw new Exception()
        };
        return result;
    }

    /// <summary>
    /// Inverse of ConvertToCategoryName, with the same twenty pairs and a plain Exception for any
    /// other value.
    /// </summary>
    public static TermNames ConvertToTermName(CategoryNames categoryName)
    {
        TermNames result = categoryName switch
        {
            CategoryNames.Category1 => TermNames.Category1,
            CategoryNames.Category2 => TermNames.Category2,
            CategoryNames.Category3 => TermNames.Category3,
            CategoryNames.Category4 => TermNames.Category4,
            CategoryNames.Category5 => TermNames.Category5,
            CategoryNames.Category6 => TermNames.Category6,
            CategoryNames.Category7 => TermNames.Category7,
            CategoryNames.Category8 => TermNames.Category8,
            CategoryNames.Category9 => TermNames.Category9,
            CategoryNames.Category10 => TermNames.Category10,
            CategoryNames.Category11 => TermNames.Category11,
            CategoryNames.Category12 => TermNames.Category12,
            CategoryNames.Category13 => TermNames.Category13,
            CategoryNames.Category14 => TermNames.Category14,
            CategoryNames.Category15 => TermNames.Category15,
            CategoryNames.Category16 => TermNames.Category16,
            CategoryNames.Category17 => TermNames.Category17,
            CategoryNames.Category18 => TermNames.Category18,
            CategoryNames.Category19 => TermNames.Category19,
            CategoryNames.Category20 => TermNames.Category20,
            _ => throw new Exception()
        };
        return result;
    }

    /// <summary>
    /// info is dereferenced without a null check, so it must not be null, and dependent sets are
    /// not filtered here: a set with a target still returns all of its categories in order.
    /// </summary>
    public static List<Category>? GetComboBoxItemsFromCateSet(InfoTypes infoType, CategoryNames categoryName, InfoInterface info)
    {
        if (info.Context == null) return null;

        var num = (int)infoType * 20 + (int)categoryName;
        if (!CategoryMain.Instance.CategorySetDict.ContainsKey(num)) return null;

        var cateSet = CategoryMain.Instance.CategorySetDict[num];
        if (cateSet == null) return null;

        return GetComboBoxItems(cateSet).ToList();
    }

    /// <summary>
    /// Extension on a nullable id that takes the info type from info.Type instead of from a
    /// parameter, and returns null when the context, slot or set is missing.
    /// </summary>
    public static int? GetCategoryOrder(this int? categoryId, CategoryNames categoryName, InfoInterface info)
    {
        if (info?.Context == null) return null;

        var num = (int)info.Type * 20 + (int)categoryName;
        if (!CategoryMain.Instance.CategorySetDict.ContainsKey(num)) return null;

        var cateSet = CategoryMain.Instance.CategorySetDict[num];
        if (cateSet == null) return null;

        // Returns the zero-based position: with ordering [7,3,5] an id of 3 gives 1, while a null
        // id or an id not listed gives -1, which becomes null below.
        var order = CategoryMain.Instance.CategorySetCategoryIdsList[cateSet.Id].FindIndex(x => x == categoryId);
        if (order == -1) return null;

        return order;
    }
}
