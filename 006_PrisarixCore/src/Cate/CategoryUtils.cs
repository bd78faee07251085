using System.Collections.ObjectModel;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;

namespace Prisarix.Core.Cate;

/// <summary>
/// Supplies drop-down choices for category slots. The set for a slot is keyed as infoType * 20 +
/// categoryName, so infoType 2 with categoryName 3 is key 43.
/// </summary>
public static class CategoryUtils
{
    /// <summary>
    /// Returns null, not an empty list, when there is no context, no set for the key, or a null
    /// set. A set with a dependency target is filtered by the category chosen in the slot it
    /// depends on.
    /// </summary>
    public static ObservableCollection<Category>? GetComboBoxItems(InfoTypes infoType, CategoryNames categoryName, InfoInterface info)
    {
        if (info?.Context == null) return null;

        var num = (int)infoType * 20 + (int)categoryName;
        if (!CategoryMain.Instance.CategorySetDict.ContainsKey(num)) return null;

        var cateSet = CategoryMain.Instance.CategorySetDict[num];
        if (cateSet == null) return null;

        // 依存カテゴリは別処理
        if (cateSet.DependercyTargetCategorySetId != -1)
        {
            var list = GetComboBoxDependercyItems(infoType, categoryName, info, info.Context);
            return list;
        }

        return GetComboBoxItems(cateSet);
    }

    // 通常カテゴリの場合に呼ばれる
    private static ObservableCollection<Category> GetComboBoxItems(CategorySet categorySet)
    {
        ObservableCollection<Category> list = [];
        var list1 = categorySet.Categorys.ToList();

        var list2 = CategoryMain.Instance.CategorySetCategoryIdsList[categorySet.Id];

        var list3 = list1.OrderBy(d => list2.IndexOf(d.Id)).ToList();
        foreach (var d in list3)
        {
            list.Add(d);
        }

        return list;
    }

    // 依存性カテゴリの場合に呼ばれる
    public static ObservableCollection<Category>? GetComboBoxDependercyItems(InfoTypes infoType, CategoryNames categoryName, InfoInterface info, PrisarixEntities context)
    {
        var num = (int)infoType;
        var num2 = num * 20 + (int)categoryName;
        var num3 = CategoryMain.Instance.CategorySetDict[num2].Id;
        var num4 = CategoryMain.Instance.CategorySetDict[num2].DependercyTargetCategorySetId;
        if (num4 == -1) return null;

        // Slot keys for this info type run from base + 1 to base + 20, one per
        // Category1..Category20. For infoType 2 they are 41..60.
        var num5 = num * 20;
        var num6 = num5 + 1;
        var num7 = num5 + 2;
        var num8 = num5 + 3;
        var num9 = num5 + 4;
        var num10 = num5 + 5;
        var num11 = num5 + 6;
        var num12 = num5 + 7;
        var num13 = num5 + 8;
        var num14 = num5 + 9;
        var num15 = num5 + 10;
        var num16 = num5 + 11;
        var num17 = num5 + 12;
        var num18 = num5 + 13;
        var num19 = num5 + 14;
        var num20 = num5 + 15;
        var num21 = num5 + 16;
        var num22 = num5 + 17;
        var num23 = num5 + 18;
        var num24 = num5 + 19;
        var num25 = num5 + 20;
        var dictionary = CategoryMain.Instance.CategorySetDict;
        // A slot with no set gets a null id. A null id never equals num4, so such slots are never
        // picked.
        var num26 = dictionary.ContainsKey(num6) ? dictionary[num6]?.Id : (int?)null;
        var num27 = dictionary.ContainsKey(num7) ? dictionary[num7]?.Id : (int?)null;
        var num28 = dictionary.ContainsKey(num8) ? dictionary[num8]?.Id : (int?)null;
        var num29 = dictionary.ContainsKey(num9) ? dictionary[num9]?.Id : (int?)null;
        var num30 = dictionary.ContainsKey(num10) ? dictionary[num10]?.Id : (int?)null;
        var num31 = dictionary.ContainsKey(num11) ? dictionary[num11]?.Id : (int?)null;
        var num32 = dictionary.ContainsKey(num12) ? dictionary[num12]?.Id : (int?)null;
        var num33 = dictionary.ContainsKey(num13) ? dictionary[num13]?.Id : (int?)null;
        var num34 = dictionary.ContainsKey(num14) ? dictionary[num14]?.Id : (int?)null;
        var num35 = dictionary.ContainsKey(num15) ? dictionary[num15]?.Id : (int?)null;
        var num36 = dictionary.ContainsKey(num16) ? dictionary[num16]?.Id : (int?)null;
        var num37 = dictionary.ContainsKey(num17) ? dictionary[num17]?.Id : (int?)null;
        var num38 = dictionary.ContainsKey(num18) ? dictionary[num18]?.Id : (int?)null;
        var num39 = dictionary.ContainsKey(num19) ? dictionary[num19]?.Id : (int?)null;
        var num40 = dictionary.ContainsKey(num20) ? dictionary[num20]?.Id : (int?)null;
        var num41 = dictionary.ContainsKey(num21) ? dictionary[num21]?.Id : (int?)null;
        var num42 = dictionary.ContainsKey(num22) ? dictionary[num22]?.Id : (int?)null;
        var num43 = dictionary.ContainsKey(num23) ? dictionary[num23]?.Id : (int?)null;
        var num44 = dictionary.ContainsKey(num24) ? dictionary[num24]?.Id : (int?)null;
        var num45 = dictionary.ContainsKey(num25) ? dictionary[num25]?.Id : (int?)null;
        // Stays -1 when no slot's set id equals num4. The filter below then keeps only items whose
        // TargetCategoryId is -1.
        var selectedDependercyCategoryId = -1;
        int num46;
        Category? category;
        // Checked in slot order from 1 to 20. If two slots share the target set id, the lower slot
        // wins.
        if (num4 == num26)
        {
            // No choice in the depended-on slot means nothing is offered, not the whole set.
            if (info.Category1Id == null) return null;

            category = info.Category1;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num27)
        {
            if (info.Category2Id == null) return null;

            category = info.Category2;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num28)
        {
            if (info.Category3Id == null) return null;

            category = info.Category3;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num29)
        {
            if (info.Category4Id == null) return null;

            category = info.Category4;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num30)
        {
            if (info.Category5Id == null) return null;

            category = info.Category5;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num31)
        {
            if (info.Category6Id == null) return null;

            category = info.Category6;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num32)
        {
            if (info.Category7Id == null) return null;

            category = info.Category7;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num33)
        {
            if (info.Category8Id == null) return null;

            category = info.Category8;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num34)
        {
            if (info.Category9Id == null) return null;

            category = info.Category9;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num35)
        {
            if (info.Category10Id == null) return null;

            category = info.Category10;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num36)
        {
            if (info.Category11Id == null) return null;

            category = info.Category11;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num37)
        {
            if (info.Category12Id == null) return null;

            category = info.Category12;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num38)
        {
            if (info.Category13Id == null) return null;

            category = info.Category13;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num39)
        {
            if (info.Category14Id == null) return null;

            category = info.Category14;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num40)
        {
            if (info.Category15Id == null) return null;

            category = info.Category15;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num41)
        {
            if (info.Category16Id == null) return null;

            category = info.Category16;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num42)
        {
            if (info.Category17Id == null) return null;

            category = info.Category17;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num43)
        {
            if (info.Category18Id == null) return null;

            category = info.Category18;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num44)
        {
            if (info.Category19Id == null) return null;

            category = info.Category19;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }
        else if (num4 == num45)
        {
            if (info.Category20Id == null) return null;

            category = info.Category20;
            num46 = category.Id;
            selectedDependercyCategoryId = num46;
        }

        var list = new ObservableCollection<Category>();
        // Each dependency item pairs a choice in the target slot (TargetCategoryId) with a
        // category this slot may offer (SourceCategoryId).
        var list1 = CategoryMain.Instance.CategorySetDict[num2].DependercyCategoryItemList.Where(x => x.TargetCategoryId == selectedDependercyCategoryId).ToList(); ;
        var list2 = CategoryMain.Instance.CategorySetDict[num2].Id;
        var list3 = CategoryMain.Instance.CategorySetCategoryIdsList[list2];
        var ids = list1.Select(x => x.SourceCategoryId).ToList();
        // ToList runs the query first, because ordering by IndexOf on an in-memory list cannot be
        // turned into SQL. The Contains filter still runs in the database.
        var list4 = context.Categorys.Where(x => ids.Contains(x.Id)).ToList().OrderBy(d => list3.IndexOf(d.Id)).ToList();
        foreach (var d in list4)
        {
            list.Add(d);
        }

        return list;
    }

    /// <summary>
    /// Maps slots one to one by number. Any other term throws a plain Exception.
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
    /// The reverse of ConvertToCategoryName. Any non-slot value throws.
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
    /// Always returns the whole set in configured order, even for dependent sets. info must not be
    /// null, because only Context is null-checked here.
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
    /// Returns the zero-based position of categoryId in its set's configured order, or null when
    /// the id is not listed. For order [7, 3, 9] and id 3 it returns 1. The info type comes from
    /// info.Type, not from a parameter.
    /// </summary>
    public static int? GetCategoryOrder(this int? categoryId, CategoryNames categoryName, InfoInterface info)
    {
        if (info?.Context == null) return null;

        var num = (int)info.Type * 20 + (int)categoryName;
        if (!CategoryMain.Instance.CategorySetDict.ContainsKey(num)) return null;

        var cateSet = CategoryMain.Instance.CategorySetDict[num];
        if (cateSet == null) return null;

        var order = CategoryMain.Instance.CategorySetCategoryIdsList[cateSet.Id].FindIndex(x => x == categoryId);
        if (order == -1) return null;

        return order;
    }
}
