/*
 * Finds the records of a table that share configured field values with a given record.
 * CheckOvarlapping walks the table's overlapping TermSetList and asks AddExpression to turn each
 * set into one condition string built from infoAZ's own values. It then hands the non-empty
 * strings to ExpressionUtils.GetResultExpression along with a new PrisarixEntities context. The
 * HasValueInField overloads count terms with no value, so AddExpression can drop a set whose
 * values are all missing. Unless the caller asks to keep it, the record itself is removed from the
 * result.
 */
using System.Collections.ObjectModel;
using System.Text;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;

namespace Prisarix.Utils;

public class OverlappingUtils
{
    /// <summary>
    /// Resolved from the container when the instance is built, so the container must be set up
    /// before an OverlappingUtils is created.
    /// </summary>
    private readonly ExpressionUtils _expressionUtils =
        ContainerLocator.Container.Resolve<ExpressionUtils>();
    
    /// <summary>
    /// Returns null, not an empty list, both when infoAZ is null and when no term set yields a
    /// condition, so callers must test for null apart from an empty result.
    /// </summary>
    public List<InfoInterface>? CheckOvarlapping(Table table, InfoInterface? infoAZ, bool isIncludeInfoAZ = false)
    {
        // infoAZが空の時はnullを返す
        if (infoAZ == null) return null;
        
        // 処理
        ObservableCollection<TermSet> termSetList = table.Ex.OverlappingSetting.TermSetList;
        var expressionList = new List<string>();
        foreach (var termSet in termSetList)
        {
            string expression = AddExpression(table, termSet, infoAZ);
            if (!string.IsNullOrEmpty(expression))
            {
                expressionList.Add(expression);
            }
        }
        
        // 式がひとつも無い時はnullを返す
        if (expressionList.Count == 0)
        {
            return null;
        }

        // Each call gets its own context, and the finally block disposes it even when the query
        // throws.
        var context = new PrisarixEntities();
        try 
        {
            List<InfoInterface> result = _expressionUtils.GetResultExpression(expressionList, table, context);
            
            // infoAZがresultに含まれていることを想定して、infoAZを削除
            var removeInfoAZ = result.Find(x => x.Id == infoAZ.Id);
            // Find and Remove both act on the first element with infoAZ's Id, so only one copy of
            // the record is dropped.
            if (!isIncludeInfoAZ)
            {
                result.Remove(removeInfoAZ);
            }

            return  result;
        }
        finally
        {
            context?.Dispose();
        }
    }
    
    /// <summary>
    /// Builds one condition per term, each comparing property x.Name with infoAZ's value for that
    /// term, and joins them with &amp;&amp;, so a record must match every term of the set. For
    /// example, Text Code = "A1" and Int Qty = 5 give x.Code == "A1" &amp;&amp; x.Qty == 5.
    /// </summary>
    public string AddExpression(Table table, TermSet termSet, InfoInterface infoAZ)
    {
        var expression = new StringBuilder();
        // Counts terms whose value is null, plus Text terms whose value is empty; Check terms are
        // never counted.
        var nullCount = 0;
        foreach (var termWithId in termSet.TermList)
        {
            var term = termWithId.Term;
            switch (term.TermType)
            {
                case TermTypes.Text:
                {
                    string? str = Core.Utils.EntityUtils.GetContentFromShortName(infoAZ, term.Name);
                    // A null text adds no condition, while an empty text is counted but still adds
                    // x.Name == "".
                    if (!HasValueInField(str, ref nullCount)) break;
                    if (expression.Length > 0) expression.Append(" && ");
                    // Quotes, backslashes and control characters are escaped (FormatLiteral escapes a
                    // quote only when it adds the quotes, which are dropped), e.g. a"b becomes "a\"b".
                    expression.Append($"x.{term.Name} == \"{Microsoft.CodeAnalysis.CSharp.SymbolDisplay.FormatLiteral(str, true)[1..^1]}\"");
                    break;
                }
                case TermTypes.Int:
                {
                    int? num = Core.Utils.EntityUtils.GetIntFromTermName(infoAZ, term.Name);
                    if (!HasValueInField(num, ref nullCount)) break;
                    if (expression.Length > 0) expression.Append(" && ");
                    expression.Append($"x.{term.Name} == {num}");
                    break;
                }
                case TermTypes.Decimal:
                {
                    decimal? number = Core.Utils.EntityUtils.GetNumFromTermName(infoAZ, term.Name);
                    if (!HasValueInField(number, ref nullCount)) break;
                    if (expression.Length > 0) expression.Append(" && ");
                    expression.Append($"x.{term.Name} == {number}");
                    break;
                }
                case TermTypes.Check:
                {
                    // A check always adds a condition, written as True or False, and is never
                    // counted, so a set holding a Check term never counts as all-empty.
                    bool check = Core.Utils.EntityUtils.GetCheckFromTermName(infoAZ, term.Name);
                    if (expression.Length > 0) expression.Append(" && ");
                    expression.Append($"x.{term.Name} == {check}");
                    break;
                }
                case TermTypes.Category:
                {
                    int? categoryItemId = Core.Utils.EntityUtils.GetCategoryIdFromTermName(infoAZ, term.Name);
                    if (!HasValueInField(categoryItemId, ref nullCount)) break;
                    if (expression.Length > 0) expression.Append(" && ");
                    // Category terms compare the id column named by the term with Id appended,
                    // e.g. term Kind with item 3 gives x.KindId == 3.
                    expression.Append($"x.{term.Name}Id == {categoryItemId}");
                    break;
                }
                case TermTypes.Date:
                {
                    DateTime? date = Core.Utils.EntityUtils.GetDateFromTermName(infoAZ, term.Name);
                    if (!HasValueInField(date, ref nullCount)) break;
                    if (expression.Length > 0) expression.Append(" && ");
                    // Dates and times are passed as tick counts, so the comparison keeps the full
                    // value down to the tick.
                    expression.Append($"x.{term.Name} == DateTime({date.Value.Ticks})");
                    break;
                }
                case TermTypes.Time:
                {
                    TimeSpan? time = Core.Utils.EntityUtils.GetTimeFromTermName(infoAZ, term.Name);
                    if (!HasValueInField(time, ref nullCount)) break;
                    if (expression.Length > 0) expression.Append(" && ");
                    expression.Append($"x.{term.Name} == TimeSpan({time.Value.Ticks})");
                    break;
                }
            }
        }

        if (expression.Length == 0)
        {
            return "";
        }
        
        // termSet.TermListの用語がすべてnullの場合は空を返す
        if (nullCount == termSet.TermList.Count)
        {
            // Example: Text Name = "" and Int Age = null count 2 of 2, so the built x.Name == ""
            // is discarded; with Name = "abc" the count is 1 and that condition is returned.
            return "";
        }

        return expression.ToString();
    }
    
    /// <summary>
    /// For text, null is counted and skipped, while "" is counted but still returns true, so the
    /// caller adds a condition for it.
    /// </summary>
    private static bool HasValueInField(string? item, ref int count)
    {
        if (item == null)
        {
            count++;
            return false;
        }

        if (item == "")
        {
            count++;
        }

        return true;
    }

    /// <summary>
    /// The nullable overloads count a missing value and return false, so the caller adds nothing
    /// for that term.
    /// </summary>
    private static bool HasValueInField(int? item, ref int count)
    {
        if (item == null)
        {
            count++;
            return false;
        }

        return true;
    }
    
    private static bool HasValueInField(decimal? item, ref int count)
    {
        if (item == null)
        {
            count++;
            return false;
        }

        return true;
    }

    private static bool HasValueInField(DateTime? item, ref int count)
    {
        if (item == null)
        {
            count++;
            return false;
        }

        return true;
    }
    
    private static bool HasValueInField(TimeSpan? item, ref int count)
    {
        if (item == null)
        {
            count++;
            return false;
        }

        return true;
    }
}
