/*
 * Builds term and total seed rows and adds terms to a PrisarixEntities context. Every term factory
 * goes through GetNewTerm, which advances the shared newTermNo counter. As a result, Id and Order
 * follow creation order across all calls and info types. The category and system variants each set
 * only one extra property on that result. SetTerms adds the slot terms first and the system terms
 * second, so the system terms get the higher numbers. GetNewTotal numbers totals the same way,
 * using its own newTotalNo counter.
 */
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Initializer.Setup;

public partial class SetupDatabase : ISetupDatabase
{
    /// <summary>
    /// Id and Order both take the same incremented counter value, so a term's sort position always
    /// equals its key, and the call order decides both.
    /// </summary>
    private static Term GetNewTerm(InfoTypes infoType, TermTypes termType, TermNames termShortName,
        string title, bool isEnabled)
    {
        newTermNo++;
        return new Term
        {
            Id = newTermNo,
            InfoType = infoType,
            Order = newTermNo,
            TermType = termType,
            Name = termShortName,
            Title = title,
            IsEnabled = isEnabled
        };
    }

    private static Term GetNewTermOfCategory(InfoTypes infoType, TermTypes termType, TermNames termShortName, string title, bool isEnabled, int? categorySetId)
    {
        var term = GetNewTerm(infoType, termType, termShortName, title, isEnabled);
        // The category set id is assigned after GetNewTerm has already taken a number, so it has
        // no effect on numbering; passing null leaves the term with no set.
        term.CategorySetId = categorySetId;
        return term;
    }


    private static Term GetNewTermOfSystem(InfoTypes infoType, TermTypes termType, TermNames termShortName, string title, bool isEnabled)
    {
        var term = GetNewTerm(infoType, termType, termShortName, title, isEnabled);
        term.IsSystem = true;
        return term;
    }

    private static Total GetNewTotal(
        string title,
        string? stringFormat,
        bool isEnabled,
        TotalTypes totalType,
        string scriptString,
        int tableId,
        bool isEnableTextBoxProperty,
        TextBoxProperty? textBoxProperty)
    {
        // Totals are numbered like terms but with a separate counter, so total ids and term ids
        // are independent sequences.
        newTotalNo++;
        var total = new Total
        {
            Id = newTotalNo,
            Order = newTotalNo,
            Title = title,
            StringFormat = stringFormat,
            Script = scriptString,
            IsEnabled = isEnabled,
            TotalType = totalType,
            TableId = tableId,
            IsEnabledTextBoxProperty = isEnableTextBoxProperty,
        };
        // With no text box property, UIEx is left untouched, but isEnableTextBoxProperty is still
        // stored.
        if (textBoxProperty != null)
            total.UIEx = new UITotal
            {
                TextBoxProperty = textBoxProperty
            };

        return total;
    }
    /// <summary>
    /// Adds one enabled term for each field slot of the kind, from Text1 to Period1 in TermNames
    /// order, titled by its type and number ("テキスト1", "数値1" ...). The category slots 1 to 3 point
    /// at the category sets 1 to 3 that SetupCategorys seeds. Then the system terms, UpdatedAt to
    /// BaseOneId, as the older seeding in SetupDatabase.OldTermSeeding.cs adds them after the period.
    /// </summary>
    private static void SetTerms(PrisarixEntities context, InfoTypes infoType)
    {
        for (var slot = TermNames.Text1; slot <= TermNames.Period1; slot++)
        {
            // The relational patterns compare the enum's underlying values, so a slot matches the
            // first range whose upper bound lies above it. This relies on each kind's slots being
            // contiguous in TermNames and ordered Text, Num, Int, Check, Date, Time, Category,
            // Period.
            var (termType, title, first) = slot switch
            {
                < TermNames.Num1 => (TermTypes.Text, "テキスト", TermNames.Text1),
                < TermNames.Int1 => (TermTypes.Decimal, "数値", TermNames.Num1),
                < TermNames.Check1 => (TermTypes.Int, "整数", TermNames.Int1),
                < TermNames.Date1 => (TermTypes.Check, "チェック", TermNames.Check1),
                < TermNames.Time1 => (TermTypes.Date, "日付", TermNames.Date1),
                < TermNames.Category1 => (TermTypes.Time, "時間", TermNames.Time1),
                < TermNames.Period1 => (TermTypes.Category, "分類", TermNames.Category1),
                _ => (TermTypes.Int, "期間", TermNames.Period1),
            };
            // Numbers the slot within its kind: for Num3 the first slot is Num1, so no is 3 and
            // the title becomes "数値3".
            var no = slot - first + 1;
            // A category slot whose number is above 3 gets a null set id.
            var term = termType == TermTypes.Category
                ? GetNewTermOfCategory(infoType, termType, slot, title + no, true, no <= 3 ? no : null)
                : GetNewTerm(infoType, termType, slot, title + no, true);
            context.Terms.Add(term);
        }
        // The order of this array fixes the Ids and Order values of the system terms.
        foreach (var (name, termType, title) in new[] {
            (TermNames.UpdatedAt, TermTypes.Date, "更新日時"), (TermNames.UpdatedBy, TermTypes.Text, "更新者"),
            (TermNames.CreatedAt, TermTypes.Date, "作成日時"), (TermNames.CreatedBy, TermTypes.Text, "作成者"),
            (TermNames.Ex, TermTypes.Text, "Ex"), (TermNames.BaseId, TermTypes.Int, "BaseId"),
            (TermNames.BaseManyId, TermTypes.Int, "BaseManyId"), (TermNames.BaseOneId, TermTypes.Int, "BaseOneId") })
        {
            context.Terms.Add(GetNewTermOfSystem(infoType, termType, name, title, true));
        }
    }
}
