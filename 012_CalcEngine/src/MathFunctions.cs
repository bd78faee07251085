#if !DISABLE_INTERNAL
using System;
using System.Collections.Generic;
using C1.CalcEngine.ExpressionEngine;

internal static class MathFunctions
{
    /// <summary>
    /// Acosh function.
    /// </summary>
    public static object Acosh(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        return Math.Log(number + Math.Sqrt(number * number - 1));
    }

    /// <summary>
    /// Acot function.
    /// </summary>
    public static object Acot(List<IExpression> p)
    {
        return 2 * Math.Atan(1) - Math.Atan(Expression.GetDouble(p[0]));
    }

    /// <summary>
    /// Acoth function.
    /// </summary>
    public static object Acoth(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        return Math.Log((number + 1) / (number - 1)) / 2;
    }

    /// <summary>
    /// Asinh function.
    /// </summary>
    public static object Asinh(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        return Math.Log(number + Math.Sqrt(number * number + 1));
    }

    /// <summary>
    /// Atanh function.
    /// </summary>
    public static object Atanh(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        return Math.Log((1 + number) / (1 - number)) / 2;
    }

    /// <summary>
    /// Cot function.
    /// </summary>
    public static object Cot(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        if (Math.Tan(number) == 0)
            return -2;
        return 1 / Math.Tan(number);
    }

    /// <summary>
    /// Coth function.
    /// </summary>
    public static object Coth(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        if (((Math.Exp(number) + Math.Exp(-1 * number)) / (Math.Exp(number) - Math.Exp(-1 * number))).Equals(double.NaN))
            return 1;
        return (Math.Exp(number) + Math.Exp(-1 * number)) / (Math.Exp(number) - Math.Exp(-1 * number));
    }

    /// <summary>
    /// Csc function.
    /// </summary>
    public static object Csc(List<IExpression> p)
    {
        return 1 / Math.Sin(Expression.GetDouble(p[0]));
    }

    /// <summary>
    /// Csch function.
    /// </summary>
    public static object Csch(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        if ((Math.Exp(number) - Math.Exp(-1 * number)) == 0)
            return -2;
        return 2 / (Math.Exp(number) - Math.Exp(-1 * number));
    }

    /// <summary>
    /// Degrees function, as this is C# read 'Radian' as parameter.
    /// </summary>
    public static object ToDegrees(List<IExpression> p)
    {
        return Expression.GetDouble(p[0]) * 180 / Math.PI;
    }

    /// <summary>
    /// Fact function.
    /// </summary>
    public static object Factorial(List<IExpression> p)
    {
        int intN = (int)Expression.GetDouble(p[0]);
        // 0! could evaluate as 1.
        double ret = 1;
        for (int i = 1; i <= intN; i++)
            ret *= i;
        return ret;
    }

    /// <summary>
    /// Factdouble function.
    /// </summary>
    public static object DoubleFactorial(List<IExpression> p)
    {
        int intN = (int)Expression.GetDouble(p[0]);
        // 1!! could evaluate as 1.
        double ret = 1;
        for (int i = 2 - (intN % 2); i <= intN; i += 2)
            ret *= i;
        return ret;
    }

    /// <summary>
    /// Int function.
    /// </summary>
    public static object Int(List<IExpression> p)
    {
        return Math.Floor(Expression.GetDouble(p[0]));
    }

    /// <summary>
    /// Ln function, the natural logarithm.
    /// </summary>
    public static object Ln(List<IExpression> p)
    {
        return Math.Log(Expression.GetDouble(p[0]));
    }

    /// <summary>
    /// Mod function.
    /// </summary>
    public static object Mod(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        double divisor = Expression.GetDouble(p[1]);
        return number - divisor * Math.Floor(number / divisor);
    }

    /// <summary>
    /// Pi function.
    /// </summary>
    public static object Pi(List<IExpression> p)
    {
        return Math.PI;
    }

    /// <summary>
    /// Power function.
    /// </summary>
    public static object Power(List<IExpression> p)
    {
        return Math.Pow(Expression.GetDouble(p[0]), Expression.GetDouble(p[1]));
    }

    /// <summary>
    /// Quotient function.
    /// </summary>
    public static object Quotient(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        double divisor = Expression.GetDouble(p[1]);
        return Math.Truncate(number / divisor);
    }

    /// <summary>
    /// Radians function ie convertings a value in degrees to radians.
    /// </summary>
    public static object ToRadians(List<IExpression> p)
    {
        return Expression.GetDouble(p[0]) * Math.PI / 180;
    }

    /// <summary>
    /// Truncates a number to the given number of digits.
    /// </summary>
    public static object TruncateDigits(List<IExpression> p)
    {
        // get number of decimal spaces to round to
        int spaces = (int)Expression.GetDouble(p[1]);
        // get number
        double number = Expression.GetDouble(p[0]);
        // get sign of number
        int sign = number < 0 ? -1 : 1;
        number *= sign;

        // constrain spaces to 15
        if (spaces > 15) { spaces = 15; }

        double ret;
        // decimal truncation (spaces > 0)
        if (spaces > 0)
        {
            ret = SignificantFigures(number, spaces);
        }
        else // spaces are integers
        {
            // integers truncation (spaces <= 0)
            ret = Math.Floor(number);
            ret = ret - (ret % Math.Pow(10, spaces * -1));
        }

        return (ret * sign);
    }


    private static double SignificantFigures(double inputNumber, int spaces)
    {
        double Integer = Math.Floor(inputNumber);
        double Decimal = inputNumber - Integer;
        Decimal = Math.Pow(10, spaces) * Decimal;
        Decimal = Math.Truncate(Decimal);
        Decimal = Decimal / Math.Pow(10, spaces);

        return Integer + Decimal;
    }

    /// <summary>
    /// Rounds a number away from zero to the given number of digits.
    /// </summary>
    public static object RoundAwayFromZero(List<IExpression> p)
    {
        double number = Expression.GetDouble(p[0]);
        int roundingDigits = (int)Expression.GetDouble(p[1]);
        if (roundingDigits > 15)
            roundingDigits = 15;
        return number >= 0 ?
            Math.Ceiling(number * Math.Pow(10, roundingDigits)) / Math.Pow(10, roundingDigits) :
            Math.Floor(number * Math.Pow(10, roundingDigits)) / Math.Pow(10, roundingDigits);
    }
    /// <summary>
    /// Truncate function.
    /// </summary>
    public static object TruncateDefault(List<IExpression> p)
    {
        if (p.Count < 2)
            return Math.Truncate(Expression.GetDouble(p[0]));
        return TruncateDigits(p);
    }
}
#endif
