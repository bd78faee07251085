/*
 * Passes term values through per-term transformations. GetValue and ValueForSet look up the term
 * by number in TermMain.Instance.TermListFixed. When its get or set flag is on, they run the
 * term's compiled expression and/or user script; otherwise the value comes back unchanged.
 * GetTextShort is a separate helper that truncates display text.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using System;
using System.Text.Json;

namespace Prisarix.Core.Utils;

public static class TermUtils
{
    public static T GetValue<T>(this T value, int termNo, InfoInterface infoAZ)
    {
        if (TermMain.Instance.TermListFixed[termNo].IsExpressionOrScriptOrOtherOfGet)
        {
            return GetValueExpressionOrScriptOrExtraOfGet(TermMain.Instance.TermListFixed[termNo], termNo, infoAZ, value);
        }
        else
        {
            return value;
        }
    }

    public static T ValueForSet<T>(this T value, int termNo, InfoInterface infoAZ)
    {
        if (TermMain.Instance.TermListFixed[termNo].IsExpressionOrScriptOrOtherOfSet)
        {
            return GetValueExpressionOrScriptOrExtraOfSet(TermMain.Instance.TermListFixed[termNo], termNo, infoAZ, value);
        }
        else
        {
            return value;
        }
    }

    public static string GetTextShort(this string text)
    {
        if (text == null)
            return "";

        // Text longer than the limit is cut to exactly TextShortMaxLength characters and
        // TextShortEllipses is appended. With a limit of 5, "abcdefgh" would become "abcde"
        // followed by the ellipsis text.
        return text.Length > Globals.TextShortMaxLength
            ? text.AsSpan(0, Globals.TextShortMaxLength).ToString() + Globals.TextShortEllipses
            : text;
    }

    public static T GetValueExpressionOrScriptOrExtraOfGet<T>(Term term, int termNo, InfoInterface infoAZ, T value)
    {
        // The expression runs first. When a script is also enabled, the script receives the
        // expression's result instead of the raw value. The final result is cast to T, so anything
        // that is not a T makes the cast throw.
        if (term.IsEnabledExpressionOfGet)
        {
            var exValue = CalcExpression.GetValue(term, term.CompiledExpressionOfGet, infoAZ, value);

            if (term.IsEnabledScriptOfGet)
            {
                return (T)UserScripts.Run(term.CompiledScriptOfGet, infoAZ, termNo, ScriptTimingTypes.TermGet, exValue);
            }
            else
            {
                return (T)exValue;
            }
        }
        else if (term.IsEnabledScriptOfGet)
        {
            return (T)UserScripts.Run(term.CompiledScriptOfGet, infoAZ, termNo, ScriptTimingTypes.TermGet, value);
        }
        else
        {
            // Reached when neither the get expression nor the get script is enabled.
            throw new Exception();
        }
    }

    public static T GetValueExpressionOrScriptOrExtraOfSet<T>(Term term, int termNo, InfoInterface infoAZ, T value)
    {
        if (term.IsEnabledExpressionOfSet)
        {
            var exValue = CalcExpression.GetValue(term, term.CompiledExpressionOfSet, infoAZ, value);

            if (term.IsEnabledScriptOfSet)
            {
                return (T)UserScripts.Run(term.CompiledScriptOfSet, infoAZ, termNo, ScriptTimingTypes.TermSet, exValue);
            }
            else
            {
                return (T)exValue;
            }
        }
        else if (term.IsEnabledScriptOfSet)
        {
            return (T)UserScripts.Run(term.CompiledScriptOfSet, infoAZ, termNo, ScriptTimingTypes.TermSet, value);
        }
        else
        {
            // Reached when neither the set expression nor the set script is enabled.
            throw new Exception();
        }
    }
}
