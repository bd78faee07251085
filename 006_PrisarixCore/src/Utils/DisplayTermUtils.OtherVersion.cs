/*
 * Offers the kinds of terms a user can pick from, each with a Japanese display title, and sorts
 * one info type's terms into those kinds. SelectTermList takes only the terms of the chosen
 * InfoType, orders them by Order, and then keeps those matching the chosen kind, mostly by
 * TermType. Certain bookkeeping names (created/updated time and user, Ex, and the Base ids) are
 * removed from the Text, Int and Date lists and are listed under System instead. Period1 is taken
 * out of Int and shown only under Other.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Prisarix.Core.Utils;

/// <summary>
/// 汎用タームユーティリティ
/// </summary>
public class DisplayTermUtils
{
    /// <summary>
    /// Each call builds a new collection, and its order (Decimal before Int) is the order in which
    /// the kinds are listed.
    /// </summary>
    public ObservableCollection<TermSelectionTypeItem> GetTotalTypeList()
    {
        var list = new ObservableCollection<TermSelectionTypeItem>
        {
            new TermSelectionTypeItem() { TermSelectionType = TermSelectionTypes.Text, Title = "テキスト" },
            new TermSelectionTypeItem() { TermSelectionType = TermSelectionTypes.Decimal, Title = "数値" },
            new TermSelectionTypeItem() { TermSelectionType = TermSelectionTypes.Int, Title = "整数" },
            new TermSelectionTypeItem() { TermSelectionType = TermSelectionTypes.Check, Title = "チェック" },
            new TermSelectionTypeItem() { TermSelectionType = TermSelectionTypes.Category, Title = "分類" },
            new TermSelectionTypeItem() { TermSelectionType = TermSelectionTypes.Date, Title = "日付" },
            new TermSelectionTypeItem() { TermSelectionType = TermSelectionTypes.Time, Title = "時間" },
            new TermSelectionTypeItem() { TermSelectionType = TermSelectionTypes.Other, Title = "その他" },
            new TermSelectionTypeItem() { TermSelectionType = TermSelectionTypes.System, Title = "システム" },
        };
        return list;
    }

    /// <summary>
    /// The result is always a new list and may be empty, for example when no term of the info type
    /// matches, or when termSelectionType is none of the nine handled cases.
    /// </summary>
    public List<Term> SelectTermList(List<Term> allTermList, InfoTypes selectedInfoType, TermSelectionTypes termSelectionType)
    {
        // OrderBy is a stable sort, so terms with equal Order keep their order from allTermList.
        var baseTermList = allTermList.Where(x => x.InfoType == selectedInfoType).OrderBy(x => x.Order).ToList();
        var termList = new List<Term>();
        switch (termSelectionType)
        {
            case TermSelectionTypes.Text:
                // Only string terms qualify, but the user and Ex names are held back here because
                // System lists them.
                foreach (var term in baseTermList.Where(x => x.TermType == TermTypes.String && x.Name != TermNames.UpdatedBy && x.Name != TermNames.CreatedBy && x.Name != TermNames.Ex))
                {
                    termList.Add(term);
                }
                break;
            case TermSelectionTypes.Int:
                // Period1 is excluded so it shows up only under Other, and the Base id names only
                // under System.
                foreach (var term in baseTermList.Where(x => x.TermType == TermTypes.Int && x.Name != TermNames.Period1 && x.Name != TermNames.BaseId && x.Name != TermNames.BaseManyId && x.Name != TermNames.BaseOneId))
                {
                    termList.Add(term);
                }
                break;
            case TermSelectionTypes.Decimal:
                foreach (var term in baseTermList.Where(x => x.TermType == TermTypes.Decimal))
                {
                    termList.Add(term);
                }
                break;
            case TermSelectionTypes.Check:
                foreach (var term in baseTermList.Where(x => x.TermType == TermTypes.Check))
                {
                    termList.Add(term);
                }
                break;
            case TermSelectionTypes.Category:
                foreach (var term in baseTermList.Where(x => x.TermType == TermTypes.Category))
                {
                    termList.Add(term);
                }
                break;
            case TermSelectionTypes.Date:
                // Created and updated timestamps are left to the System kind.
                foreach (var term in baseTermList.Where(x => x.TermType == TermTypes.Date && x.Name != TermNames.UpdatedAt && x.Name != TermNames.CreatedAt))
                {
                    termList.Add(term);
                }
                break;
            case TermSelectionTypes.Time:
                foreach (var term in baseTermList.Where(x => x.TermType == TermTypes.Time))
                {
                    termList.Add(term);
                }
                break;
            case TermSelectionTypes.Other:
                // This matches by name alone, whatever the term's TermType.
                foreach (var term in baseTermList.Where(x => x.Name == TermNames.Period1))
                {
                    termList.Add(term);
                }
                break;
            case TermSelectionTypes.System:
                // Like Other, this matches by name alone. It collects the eight names that the
                // Text, Int and Date cases remove.
                foreach (var term in baseTermList.Where(x => x.Name == TermNames.UpdatedAt || x.Name == TermNames.UpdatedBy || x.Name == TermNames.CreatedAt || x.Name == TermNames.CreatedBy || x.Name == TermNames.Ex || x.Name == TermNames.BaseId || x.Name == TermNames.BaseManyId || x.Name == TermNames.BaseOneId))
                {
                    termList.Add(term);
                }
                break;
        }
        return termList;
    }
}

/// <summary>
/// One entry of GetTotalTypeList, pairing a selection kind with its display title.
/// </summary>
public class TermSelectionTypeItem
{
    public TermSelectionTypes TermSelectionType { get; set; }
    public string Title { get; set; }
}

/// <summary>
/// Pairs an XAMLControlTypes value with a display title, the same shape as TermSelectionTypeItem.
/// </summary>
public class XAMLControlTypeItem
{
    public XAMLControlTypes XAMLControlType { get; set; }
    public string Title { get; set; }
}
