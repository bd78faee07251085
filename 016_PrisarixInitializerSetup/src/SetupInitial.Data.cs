using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.ControlProperties;
using Prisarix.Core.Entity;
using Prisarix.Core.Over;
using Prisarix.Core.ValData;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Initializer.Setup;

public partial class SetupDatabase : ISetupDatabase
{
    private static Term GetNewTerm(InfoTypes infoType, TermTypes termType, TermNames termShortName,
        string title, bool isEnabled)
    {
        // Pre-incrementing means the first term gets 1, and every call advances the shared
        // counter, so the order of calls fixes each term's Id and Order (third call yields Id 3,
        // Order 3).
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
        // A null categorySetId leaves the term with no category link.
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
        // Totals keep their own counter, separate from terms, so the first total is Id 1 and Order
        // 1 even after many terms.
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
        // With no text-box settings passed, UIEx stays unset rather than holding an empty UITotal.
        if (textBoxProperty != null)
            total.UIEx = new UITotal
            {
                TextBoxProperty = textBoxProperty
            };

        return total;
    }
}
