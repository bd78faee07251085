/*
 * Maps 23 Term members to CSV columns. Each expression or script column sits right after the flag
 * that enables it, and Ex is kept as JSON.
 */
using CsvHelper.Configuration;
using Prisarix.Core.BaseTerm;

namespace Prisarix.Utilities;
public sealed class TermMap : ClassMap<Term> {

    public TermMap() {

        Map(m => m.Id);
        Map(m => m.Order);
        Map(m => m.InfoType);
        Map(m => m.TermType);
        Map(m => m.Name);
        Map(m => m.IsEnabledTotal);
        Map(m => m.Title);
        Map(m => m.IsSystem);
        Map(m => m.IsEnabled);
        // Flags and their text come in pairs for on-new, set and get, for both expressions and
        // scripts. Each text column is written even when its flag is false.
        Map(m => m.IsEnabledExpressionOnNew);
        Map(m => m.ExpressionOnNew);
        Map(m => m.IsEnabledExpressionOfSet);
        Map(m => m.ExpressionOfSet);
        Map(m => m.IsEnabledExpressionOfGet);
        Map(m => m.ExpressionOfGet);
        Map(m => m.IsEnabledScriptOnNew);
        Map(m => m.ScriptOnNew);
        Map(m => m.IsEnabledScriptOfSet);
        Map(m => m.ScriptOfSet);
        Map(m => m.IsEnabledScriptOfGet);
        Map(m => m.ScriptOfGet);
        Map(m => m.CategorySetId);
        Map(m => m.Ex).TypeConverter<JsonConverter<TermExtra>>();
    }
}
