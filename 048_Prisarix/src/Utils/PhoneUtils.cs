/*
 * Looks up records whose phone fields match an incoming call's number and turns each hit into a
 * NotifyData. GetItemOnTelNumber reduces the call's Tel to digits, then visits each CTI-enabled
 * table in TableOrderedList and asks AddExpression for one condition per CTI term set. It runs
 * those conditions through ExpressionUtils.GetResultExpression with one PrisarixEntities context
 * shared by all tables, and fills six display values from the table's compiled expressions. Hits
 * from all tables go into one list in table order.
 */
using DryIoc;
using Prisarix.CTIComunication;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Utilities;

namespace Prisarix.Utils;

public class PhoneUtils
{
    /// <summary>
    /// Both fields are resolved from the container when the instance is built.
    /// </summary>
    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
    private readonly ExpressionUtils _expressionUtils = ContainerLocator.Container.Resolve<ExpressionUtils>();
    
    /// <summary>
    /// Returns null (hidden by null!) when the call has no Tel or the Tel has no digits, and an
    /// empty list when nothing matches; it throws when an enabled table yields no condition.
    /// </summary>
    public List<NotifyData> GetItemOnTelNumber(CTIComunicationData data)
    {
        // コメントの場合はここで返る
        string? tel = data.OriginalPhoneData?.Tel;

        if (string.IsNullOrEmpty(tel)) return null!;
        
        // The caller's digits are compared with the stored value with its hyphens taken out, so
        // 03-1234-5678 and 0312345678 both match.
        string telNumberDigit = OtherUtils.GetdigitFromString(tel);

        if (string.IsNullOrEmpty(telNumberDigit))
        {
            return null!;
        }

        var result = new List<NotifyData>();
        
        // 該当のカテゴリがいくつあるかで戻り値の型が変わるため、Listにしている
        using (var context = new PrisarixEntities())
        {
            // リアルタイム表示テーブルは、表示順が並び替えSortTable後のidと入れ替わっている場合があるため、
            // ここはtables（並び替え前の表）ではなくTableOrderedListを使用する
            foreach (var table in _tableMain.TableOrderedList)
            {
                // CTI連携が設定されていないテーブルはスキップ
                if (!table.Ex.CTISetting.IsEnabledCTI)
                {
                    continue;
                }
                
                List<string> expressionList = new List<string>();
                
                foreach (var termSet in table.Ex.CTISetting.TermSetList)
                {
                    string expression = AddExpression(table, termSet, telNumberDigit);
                    if (!string.IsNullOrEmpty(expression))
                    {
                        expressionList.Add(expression);
                    }
                }
                
                if (expressionList.Count == 0)
                {
                    // A table whose term sets hold only Decimal, Check, Category, Date or Time
                    // terms, or no terms, also ends here, because those types add no condition.
                    throw new Exception($"GetItemOnTelNumberで、espressionList.Countが0でした。\r\nテーブル{table.Title}のCTI連携で、検索する電話番号の用語が追加されていない可能性があります。");
                }
                
                // Each matching record of this table yields one NotifyData whose Tel and FormedTel
                // are the call's values, not the stored ones.
                List<InfoInterface> infoAZs = _expressionUtils.GetResultExpression(expressionList, table, context);
                foreach (var infoAZ in infoAZs)
                {
                    // Each GetValue result is turned into text by interpolation, so a null result
                    // becomes an empty string.
                    result.Add(new NotifyData
                    {
                        Value1 = $"{CalcExpression.GetValue(null, table.Ex.CTISetting.CompiledExpression1, infoAZ, null)}",
                        Value2 = $"{CalcExpression.GetValue(null, table.Ex.CTISetting.CompiledExpression2, infoAZ, null)}",
                        Value3 = $"{CalcExpression.GetValue(null, table.Ex.CTISetting.CompiledExpression3, infoAZ, null)}",
                        Value4 = $"{CalcExpression.GetValue(null, table.Ex.CTISetting.CompiledExpression4, infoAZ, null)}",
                        Value5 = $"{CalcExpression.GetValue(null, table.Ex.CTISetting.CompiledExpression5, infoAZ, null)}",
                        Value6 = $"{CalcExpression.GetValue(null, table.Ex.CTISetting.CompiledExpression6, infoAZ, null)}",
                        Tel = data.OriginalPhoneData?.Tel ?? "",
                        FormedTel = data.OriginalPhoneData?.FormedTel ?? "",
                        TableId = table.Id,
                        BaseId = infoAZ.BaseId
                    });
                }
            }
            
            // Returning inside the using block still disposes the context.
            return result;
        }
    }
    
    /// <summary>
    /// Joins the conditions of a set's Text and Int terms with &amp;&amp;, so a record must match
    /// the number in every such term; for digits 0312345678 and Text term Tel the result is
    /// x.Tel.Replace("-", "") == "0312345678".
    /// </summary>
    private string AddExpression(Table table, TermSet termSet, string telNumberDigit)
    {
        var expression = new System.Text.StringBuilder();

        foreach (var termWIthId in termSet.TermList)
        {
            var term = termWIthId.Term;

            switch (term.TermType)
            {
                case TermTypes.Text:
                    {
                        if (expression.Length > 0) expression.Append(" && ");
                        // Only hyphens are removed from the stored value; spaces, parentheses and
                        // other characters stay and prevent a match.
                        expression.Append($"x.{term.Name}.Replace(\"-\", \"\") == \"{telNumberDigit}\"");
                        break;
                    }
                case TermTypes.Int:
                    {
                        // int.TryParse fails for numbers over 2147483647, which no Int term holds,
                        // so longer numbers add a condition that matches no record.
                        if (expression.Length > 0) expression.Append(" && ");
                        // Parsing drops leading zeros, so digits 0312345678 are compared as x.Tel
                        // == 312345678.
                        if (int.TryParse(telNumberDigit, out var number))
                        {
                            expression.Append($"x.{term.Name} == {number}");
                        }
                        else
                        {
                            expression.Append("false");
                        }
                        break;
                    }
                case TermTypes.Decimal:
                    // 実装予定なし。Is_電話があるので、このメソッドは使わない
                    break;
                case TermTypes.Check:
                    // 実装予定なし。Is_電話があるので、このメソッドは使わない
                    break;
                case TermTypes.Category:
                    // 実装予定なし。Is_電話があるので、このメソッドは使わない
                    break;
                case TermTypes.Date:
                    // 実装予定なし。Is_電話があるので、このメソッドは使わない
                    break;
                case TermTypes.Time:
                    // 実装予定なし。Is_電話があるので、このメソッドは使わない
                    break;
            }
        }
        
        if (expression.Length == 0)
        {
            return "";
        }

        return expression.ToString();
    }
}
