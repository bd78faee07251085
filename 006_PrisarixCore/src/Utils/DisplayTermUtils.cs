/*
 * Supplies the list of term selection kinds and narrows a term list to one kind. GetTotalTypeList
 * returns each selection kind paired with its Japanese display title. SelectTermList first keeps
 * only the terms of the chosen info type, sorted by Order, then filters them by the selected kind.
 * Bookkeeping terms (the created and updated stamps, Ex and the base id terms) are held out of the
 * ordinary Text, Int and Date kinds and gathered under System, while Period1 is moved out of Int
 * into Other.
 */
using System.Collections.ObjectModel;
using Prisarix.Core.BaseTerm;

namespace Prisarix.Core.Utils
{
    /// <summary>
    /// Pairs a selection kind with its display label; it is the element type of the collection
    /// GetTotalTypeList returns.
    /// </summary>
    public class TermSelectionTypeItem
    {
        public TermSelectionTypes TermSelectionType { get; set; }
        public string Title { get; set; }
    }

    /// <summary>
    /// Holds a control type and its title, in the same shape as TermSelectionTypeItem.
    /// </summary>
    public class XAMLControlTypeItem
    {
        public XAMLControlTypes XAMLControlType { get; set; }
        public string Title { get; set; }
    }

    public class DisplayTermUtils
    {
        /// <summary>
        /// A new collection is built on each call, so one caller's changes never reach another; the
        /// order listed here sets the order of the choices, with System last.
        /// </summary>
        public ObservableCollection<TermSelectionTypeItem> GetTotalTypeList()
        {
            return new ObservableCollection<TermSelectionTypeItem>() {
                new TermSelectionTypeItem(){TermSelectionType = TermSelectionTypes.Text,       Title = "テキスト"},
                new TermSelectionTypeItem(){TermSelectionType = TermSelectionTypes.Decimal,    Title = "数値"},
                new TermSelectionTypeItem(){TermSelectionType = TermSelectionTypes.Int,        Title = "整数"},
                new TermSelectionTypeItem(){TermSelectionType = TermSelectionTypes.Check,      Title = "チェック"},
                new TermSelectionTypeItem(){TermSelectionType = TermSelectionTypes.Category,   Title = "分類"},
                new TermSelectionTypeItem(){TermSelectionType = TermSelectionTypes.Date,       Title = "日付"},
                new TermSelectionTypeItem(){TermSelectionType = TermSelectionTypes.Time,       Title = "時間"},
                new TermSelectionTypeItem(){TermSelectionType = TermSelectionTypes.Other,      Title = "その他"},
                new TermSelectionTypeItem(){TermSelectionType = TermSelectionTypes.System,     Title = "システム"},
            };
        }

        /// <summary>
        /// Terms of any other info type are dropped before the kind filter runs, so the result only
        /// ever holds terms of selectedInfoType, in ascending Order.
        /// </summary>
        public List<Term> SelectTermList(List<Term> allTermList, InfoTypes selectedInfoType, TermSelectionTypes termSelectionType)
        {
            var termList = allTermList.Where(x => x.InfoType == selectedInfoType).OrderBy(x => x.Order).ToList();
            var selectTermList = new List<Term>();

            switch (termSelectionType)
            {
                case TermSelectionTypes.Text:
                    // CreatedBy, UpdatedBy and Ex are text terms but are held back here, because
                    // the System case lists them.
                    foreach (var x in termList.Where(x => x.TermType == TermTypes.Text && (x.Name != TermNames.UpdatedBy) && x.Name != TermNames.CreatedBy && x.Name != TermNames.Ex))
                    {
                        selectTermList.Add(x);
                    }
                    break;
                case TermSelectionTypes.Int:
                    // Period1 and the three base id terms are integers, but they are listed under
                    // Other and System instead.
                    foreach (var x in termList.Where(x => x.TermType == TermTypes.Int && x.Name != TermNames.Period1 && x.Name != TermNames.BaseId && x.Name != TermNames.BaseManyId && x.Name != TermNames.BaseOneId))
                    {
                        selectTermList.Add(x);
                    }
                    break;
                case TermSelectionTypes.Decimal:
                    foreach (var x in termList.Where(x => x.TermType == TermTypes.Decimal))
                    {
                        selectTermList.Add(x);
                    }
                    break;
                case TermSelectionTypes.Check:
                    foreach (var x in termList.Where(x => x.TermType == TermTypes.Check))
                    {
                        selectTermList.Add(x);
                    }
                    break;
                case TermSelectionTypes.Category:
                    foreach (var x in termList.Where(x => x.TermType == TermTypes.Category))
                    {
                        selectTermList.Add(x);
                    }
                    break;
                case TermSelectionTypes.Date:
                    // The created and updated timestamps are left out of Date because the System
                    // case lists them.
                    foreach (var x in termList.Where(x => x.TermType == TermTypes.Date && x.Name != TermNames.UpdatedAt && x.Name != TermNames.CreatedAt))
                    {
                        selectTermList.Add(x);
                    }
                    break;
                case TermSelectionTypes.Time:
                    foreach (var x in termList.Where(x => x.TermType == TermTypes.Time))
                    {
                        selectTermList.Add(x);
                    }
                    break;
                case TermSelectionTypes.Other:
                    // Other matches on name alone, not on term type, so it yields the Period1 term
                    // whatever its type.
                    foreach (var x in termList.Where(x => x.Name == TermNames.Period1))
                    {
                        selectTermList.Add(x);
                    }
                    break;
                case TermSelectionTypes.System:
                    // System also matches on name only, gathering exactly the names that the Text,
                    // Int, Date and Other cases hold back or take.
                    foreach (var x in termList.Where(x => x.Name == TermNames.UpdatedAt ||
                                                          x.Name == TermNames.UpdatedBy ||
                                                          x.Name == TermNames.CreatedAt ||
                                                          x.Name == TermNames.CreatedBy ||
                                                          x.Name == TermNames.Ex ||
                                                          x.Name == TermNames.BaseId ||
                                                          x.Name == TermNames.BaseManyId ||
                                                          x.Name == TermNames.BaseOneId))
                    {
                        selectTermList.Add(x);
                    }
                    break;
            }

            // A selection kind with no case leaves this list empty instead of failing, and an
            // empty input list also gives an empty result.
            return selectTermList;
        }
    }
}
