/*
 * Fills a text template with values from a record. Each {...} placeholder is replaced through
 * ConvertAnalyzing.GetStringReplaced, and doubled braces stand for literal braces. GetNotation
 * applies this to the table's notation template.
 */
using System.Text.RegularExpressions;
using Prisarix.Core.Entity;
using Prisarix.Utilities;

namespace Prisarix.Utils;

public static class ReplaceUtils
{
    /// <summary>
    /// ノーテーションを返す
    /// </summary>
    /// <param name="table">テーブル</param>
    /// <param name="infoAZ">情報</param>
    public static string? GetNotation(Table table, InfoInterface infoAZ)
    {
        return ReplaceExpressionString(table.Ex.NotationSetting.NotationExpression ?? "", infoAZ) ?? "";
    }
    
    /// <summary>
    /// 式を置換して返す
    /// </summary>
    /// <param name="expressionString">式</param>
    /// <param name="infoAZ">情報</param>
    public static string? ReplaceExpressionString(string expressionString, InfoInterface infoAZ)
    {
        // An empty template or a null record gives an empty string without running the regex.
        if (string.IsNullOrEmpty(expressionString) || infoAZ == null)
        {
            return "";
        }

        return ConvertExpressionStringToValueString(expressionString, infoAZ);
    }
    
    /// <summary>
    /// 式を正規表現で置換して返す
    /// </summary>
    /// <param name="expressionString">式</param>
    /// <param name="infoAZ">情報</param>
    private static string? ConvertExpressionStringToValueString(string expressionString, InfoInterface infoAZ)
    {
        // Doubled braces are swapped for placeholder text so the regex doesn't see them, then
        // turned back into single braces; e.g. {{id}} {Name} gives {id} followed by the value for
        // {Name}.
        string str = expressionString.Replace("{{", "\0").Replace("}}", "¥u0001");
        // The lazy .*? ends each match at the first closing brace, so {A}{B} are two separate
        // matches.
        Regex regex = new Regex("{.*?}");
        string str2 = regex.Replace(str, match => ConvertAnalyzing.GetStringReplaced(match, infoAZ));

        return str2.Replace("\0", "{").Replace("¥u0001", "}");
    }
}
