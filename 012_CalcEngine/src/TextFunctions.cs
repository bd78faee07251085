#if !DISABLE_INTERNAL
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using C1.CalcEngine.ExpressionEngine;

internal static class TextFunctions
{
    /// <summary>
    /// Char function.
    /// </summary>
    public static object Char(List<IExpression> p)
    {
        return ((char)(int)Expression.GetDouble(p[0])).ToString();
    }

    /// <summary>
    /// Code function.
    /// </summary>
    public static object Code(List<IExpression> p)
    {
        return (int)Expression.GetString(p[0])[0];
    }

    /// <summary>
    /// Find function.
    /// </summary>
    public static object Find(List<IExpression> p)
    {
        return Find(p, StringComparison.Ordinal);
    }

    private static int Find(List<IExpression> p, StringComparison sc)
    {
        string searchFor = Expression.GetString(p[0]);
        string lookIn = Expression.GetString(p[1]);
        int start = 0;
        // to be able to work with index we have - 1
        if (p.Count > 2)
            start = (int)Expression.GetDouble(p[2]) - 1;

        int index = lookIn.IndexOf(searchFor, start, sc);
        // for standard index is begin with 1
        return index > -1 ? index + 1 : index;
    }

    /// <summary>
    /// Left function.
    /// </summary>
    public static object Left(List<IExpression> p)
    {
        int count = 1;
        if (p.Count > 1)
            count = (int)Expression.GetDouble(p[1]);
        string s = Expression.GetString(p[0]);
        return s.Substring(0, Math.Min(count, s.Length));
    }

    /// <summary>
    /// Lower function.
    /// </summary>
    public static object Lower(List<IExpression> p)
    {
        return Expression.GetString(p[0]).ToLower();
    }

    /// <summary>
    /// Proper function.
    /// </summary>
    public static object Proper(List<IExpression> p)
    {
        string s = Expression.GetString(p[0]);
        return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s.ToLower());
    }

    /// <summary>
    /// Rept function.
    /// </summary>
    public static object Repeat(List<IExpression> p)
    {
        StringBuilder build = new StringBuilder();
        string s = Expression.GetString(p[0]);
        for (int i = 0; i < (int)Expression.GetDouble(p[1]); i++)
            build.Append(s);
        return build.ToString();
    }

    /// <summary>
    /// Right function
    /// </summary>
    public static object Right(List<IExpression> p)
    {
        int count = 1;
        if (p.Count > 1)
            count = (int)Expression.GetDouble(p[1]);
        string s = Expression.GetString(p[0]);
        return s.Substring(Math.Max(0, s.Length - count));
    }

    /// <summary>
    /// Search function.
    /// </summary>
    public static object FindIgnoreCase(List<IExpression> p)
    {
        return Find(p, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Substitute function.
    /// </summary>
    public static object Substitute(List<IExpression> p)
    {
        string text = Expression.GetString(p[0]);
        string oldText = Expression.GetString(p[1]);
        string newText = Expression.GetString(p[2]);
        if (p.Count == 3)
        {
            return text.Replace(oldText, newText);
        }
        else
        {
            int iNum = (int)Expression.GetDouble(p[3]);
            if (iNum < 1)
                throw new ArgumentException(ResourceStrings.InstanceNumLessThan0);
            int index = text.IndexOf(oldText);

            for (; (index > -1) && iNum > 1; iNum--)
                index = text.IndexOf(oldText, index + 1);

            if (index <= -1)
                return text;
            return text.Substring(0, index) + newText + text.Substring(index + oldText.Length);
        }
    }

    /// <summary>
    /// Text function.
    /// </summary>
    public static object ToText(List<IExpression> p)
    {
        var obj = p[0].Evaluate();
        if (obj is string)
            return (string)obj;
        return string.Empty;
    }

    /// <summary>
    /// TextValue function. Converts double to string.
    /// </summary>
    public static object FormatNumber(List<IExpression> p)
    {
        return Expression.GetDouble(p[0]).ToString(Expression.GetString(p[1]), CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Trim function.
    /// </summary>
    public static object Trim2(List<IExpression> p)
    {
        return Expression.GetString(p[0]).Trim();
    }

    /// <summary>
    /// Upper function.
    /// </summary>
    public static object Upper(List<IExpression> p)
    {
        return Expression.GetString(p[0]).ToUpper();
    }

    /// <summary>
    /// Value function converts text to number.
    /// </summary>
    public static object Value(List<IExpression> p)
    {
        return double.Parse(Expression.GetString(p[0]), NumberStyles.Any, CultureInfo.InvariantCulture);
    }
}
#endif
