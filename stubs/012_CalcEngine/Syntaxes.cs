// Stand-ins for C1.CalcEngine.VBAEngine.VBASemanticDictionary and C1.CalcEngine.ExcelEngine.ExcelSyntax
// (not in the first commit), written from their callers (VBAEngine and ExcelEngine constructors):
// they register each engine's quotes, operators, constants and the functions of the part's function
// classes, each function under its method name.
using System;
using System.Collections.Generic;
using C1.CalcEngine.ExpressionEngine;
using EE = C1.CalcEngine.ExpressionEngine;

namespace C1.CalcEngine.VBAEngine
{
    internal class VBASemanticDictionary
    {
        public void Load(ExpressionRegistry syntax)
        {
            syntax.StringQuotes.Add(new Quotes('"', '"'));

            syntax.RegisterToken("+", TKID.ADD, TKTYPE.ADDSUB);
            syntax.RegisterToken("-", TKID.SUB, TKTYPE.ADDSUB);
            syntax.RegisterToken("&", TKID.CONCAT, TKTYPE.ADDSUB);
            syntax.RegisterToken("*", TKID.MUL, TKTYPE.MULDIV);
            syntax.RegisterToken("/", TKID.DIV, TKTYPE.MULDIV);
            syntax.RegisterToken("\\", TKID.DIVINT, TKTYPE.MULDIV);
            syntax.RegisterToken("Mod", TKID.MOD, TKTYPE.MULDIV);
            syntax.RegisterToken("=", TKID.Equal, TKTYPE.COMPARE);
            syntax.RegisterToken("<>", TKID.NotEqual, TKTYPE.COMPARE);
            syntax.RegisterToken("<", TKID.LessThan, TKTYPE.COMPARE);
            syntax.RegisterToken(">", TKID.GreaterThan, TKTYPE.COMPARE);
            syntax.RegisterToken("<=", TKID.LessOrEqual, TKTYPE.COMPARE);
            syntax.RegisterToken(">=", TKID.GreaterOrEqual, TKTYPE.COMPARE);
            syntax.RegisterToken("Like", TKID.LIKE, TKTYPE.COMPARE);
            syntax.RegisterToken("In", TKID.In, TKTYPE.COMPARE);
            syntax.RegisterToken("And", TKID.AND, TKTYPE.LOGIC);
            syntax.RegisterToken("Or", TKID.LogicalOr, TKTYPE.LOGIC);
            syntax.RegisterToken("Xor", TKID.XOR, TKTYPE.LOGIC);
            syntax.RegisterToken("Not", TKID.NOT, TKTYPE.LOGIC);
            syntax.RegisterToken("(", TKID.OPEN, TKTYPE.GROUP);
            syntax.RegisterToken(")", TKID.CLOSE, TKTYPE.GROUP);
            syntax.RegisterToken(",", TKID.COMMA, TKTYPE.GROUP);

            syntax.RegisterConstant("True", true);
            syntax.RegisterConstant("False", false);

            FunctionTables.RegisterMath(syntax);
            FunctionTables.RegisterAggregates(syntax);

            var text = ItemType.TextFuncs;
            syntax.RegisterFunction("Replace", 3, EE.TextFunctions.Replace, text);
            syntax.RegisterFunction("Remove", 2, 3, EE.TextFunctions.Remove, text);
            syntax.RegisterFunction("RSet", 2, 3, EE.TextFunctions.RSet, text);
            syntax.RegisterFunction("LSet", 2, 3, EE.TextFunctions.LSet, text);
            syntax.RegisterFunction("UCase", 1, EE.TextFunctions.UCase, text);
            syntax.RegisterFunction("LCase", 1, EE.TextFunctions.LCase, text);
            syntax.RegisterFunction("Insert", 3, EE.TextFunctions.Insert, text);
            syntax.RegisterFunction("Mid", 2, 3, EE.TextFunctions.Mid, text);
            syntax.RegisterFunction("Len", 1, EE.TextFunctions.Len, text);
            syntax.RegisterFunction("Trim", 1, EE.TextFunctions.Trim, text);
            syntax.RegisterFunction("StartsWith", 2, EE.TextFunctions.StartsWith, text);
            syntax.RegisterFunction("StrReverse", 1, EE.TextFunctions.StrReverse, text);
            syntax.RegisterFunction("EndsWith", 2, EE.TextFunctions.EndsWith, text);
            syntax.RegisterFunction("Contains", 2, EE.TextFunctions.Contains, text);
            syntax.RegisterFunction("InStr", 2, 3, EE.TextFunctions.InStr, text);
            syntax.RegisterFunction("Chr", 1, EE.TextFunctions.Chr, text);
            syntax.RegisterFunction("Asc", 1, EE.TextFunctions.Asc, text);
            syntax.RegisterFunction("Concat", 1, int.MaxValue, EE.TextFunctions.Concat, text);

            syntax.RegisterFunction("IsNull", 1, EE.LogicalFunctions.IsNull, ItemType.LogicalFuncs);
            syntax.RegisterFunction("Iif", 3, EE.LogicalFunctions.Iif, ItemType.LogicalFuncs);

            var convert = ItemType.ConvertFuncs;
            syntax.RegisterFunction("CBool", 1, ConvertFunctions.CBool, convert);
            syntax.RegisterFunction("CByte", 1, ConvertFunctions.CByte, convert);
            syntax.RegisterFunction("CChar", 1, ConvertFunctions.CChar, convert);
            syntax.RegisterFunction("CDate", 1, ConvertFunctions.CDate, convert);
            syntax.RegisterFunction("CDbl", 1, ConvertFunctions.CDbl, convert);
            syntax.RegisterFunction("CDec", 1, ConvertFunctions.CDec, convert);
            syntax.RegisterFunction("CInt", 1, ConvertFunctions.CInt, convert);
            syntax.RegisterFunction("CLng", 1, ConvertFunctions.CLng, convert);
            syntax.RegisterFunction("CObj", 1, ConvertFunctions.CObj, convert);
            syntax.RegisterFunction("CSByte", 1, ConvertFunctions.CSByte, convert);
            syntax.RegisterFunction("CShort", 1, ConvertFunctions.CShort, convert);
            syntax.RegisterFunction("CSng", 1, ConvertFunctions.CSng, convert);
            syntax.RegisterFunction("CStr", 1, ConvertFunctions.CStr, convert);
            syntax.RegisterFunction("CType", 2, ConvertFunctions.CType, convert);
            syntax.RegisterFunction("CUint", 1, ConvertFunctions.CUint, convert);
            syntax.RegisterFunction("CULong", 1, ConvertFunctions.CULong, convert);
            syntax.RegisterFunction("CUShort", 1, ConvertFunctions.CUShort, convert);

            var date = ItemType.DateTimeFuncs;
            syntax.RegisterFunction("AddDays", 2, DateTimeFunctions.AddDays, date);
            syntax.RegisterFunction("AddHours", 2, DateTimeFunctions.AddHours, date);
            syntax.RegisterFunction("AddMilliSeconds", 2, DateTimeFunctions.AddMilliSeconds, date);
            syntax.RegisterFunction("AddMinutes", 2, DateTimeFunctions.AddMinutes, date);
            syntax.RegisterFunction("AddMonths", 2, DateTimeFunctions.AddMonths, date);
            syntax.RegisterFunction("AddSeconds", 2, DateTimeFunctions.AddSeconds, date);
            syntax.RegisterFunction("AddTicks", 2, DateTimeFunctions.AddTicks, date);
            syntax.RegisterFunction("AddTimeSpan", 2, DateTimeFunctions.AddTimeSpan, date);
            syntax.RegisterFunction("AddYears", 2, DateTimeFunctions.AddYears, date);
            syntax.RegisterFunction("DateDiffDay", 2, DateTimeFunctions.DateDiffDay, date);
            syntax.RegisterFunction("DateDiffHour", 2, DateTimeFunctions.DateDiffHour, date);
            syntax.RegisterFunction("DateDiffMilliSecond", 2, DateTimeFunctions.DateDiffMilliSecond, date);
            syntax.RegisterFunction("DateDiffMinute", 2, DateTimeFunctions.DateDiffMinute, date);
            syntax.RegisterFunction("DateDiffSecond", 2, DateTimeFunctions.DateDiffSecond, date);
            syntax.RegisterFunction("DateDiffTick", 2, DateTimeFunctions.DateDiffTick, date);
            syntax.RegisterFunction("GetDate", 1, DateTimeFunctions.GetDate, date);
            syntax.RegisterFunction("GetDay", 1, DateTimeFunctions.GetDay, date);
            syntax.RegisterFunction("GetDayOfWeek", 1, DateTimeFunctions.GetDayOfWeek, date);
            syntax.RegisterFunction("GetDayOfYear", 1, DateTimeFunctions.GetDayOfYear, date);
            syntax.RegisterFunction("GetHour", 1, DateTimeFunctions.GetHour, date);
            syntax.RegisterFunction("GetMilliSecond", 1, DateTimeFunctions.GetMilliSecond, date);
            syntax.RegisterFunction("GetMinute", 1, DateTimeFunctions.GetMinute, date);
            syntax.RegisterFunction("GetMonth", 1, DateTimeFunctions.GetMonth, date);
            syntax.RegisterFunction("GetSecond", 1, DateTimeFunctions.GetSecond, date);
            syntax.RegisterFunction("GetTimeOfDay", 1, DateTimeFunctions.GetTimeOfDay, date);
            syntax.RegisterFunction("GetYear", 1, DateTimeFunctions.GetYear, date);
            syntax.RegisterFunction("UtcNow", 0, DateTimeFunctions.UtcNow, date);
            syntax.RegisterFunction("Now", 0, DateTimeFunctions.Now, date);
            syntax.RegisterFunction("Today", 0, DateTimeFunctions.Today, date);
        }
    }

    /// <summary>The function tables that both engines register.</summary>
    internal static class FunctionTables
    {
        internal static void RegisterMath(ExpressionRegistry syntax)
        {
            var math = ItemType.MathFuncs;
            syntax.RegisterFunction("Abs", 1, EE.MathFunctions.Abs, math);
            syntax.RegisterFunction("Acos", 1, EE.MathFunctions.Acos, math);
            syntax.RegisterFunction("Asin", 1, EE.MathFunctions.Asin, math);
            syntax.RegisterFunction("Atan", 1, EE.MathFunctions.Atan, math);
            syntax.RegisterFunction("Atan2", 2, EE.MathFunctions.Atan2, math);
            syntax.RegisterFunction("Ceiling", 1, EE.MathFunctions.Ceiling, math);
            syntax.RegisterFunction("Cos", 1, EE.MathFunctions.Cos, math);
            syntax.RegisterFunction("Cosh", 1, EE.MathFunctions.Cosh, math);
            syntax.RegisterFunction("Exp", 1, EE.MathFunctions.Exp, math);
            syntax.RegisterFunction("Floor", 1, EE.MathFunctions.Floor, math);
            syntax.RegisterFunction("Log", 1, 2, EE.MathFunctions.Log, math);
            syntax.RegisterFunction("Log10", 1, EE.MathFunctions.Log10, math);
            syntax.RegisterFunction("Rand", 0, EE.MathFunctions.Rand, math);
            syntax.RegisterFunction("RandBetween", 2, EE.MathFunctions.RandBetween, math);
            syntax.RegisterFunction("Round", 2, 3, EE.MathFunctions.Round, math);
            syntax.RegisterFunction("Sign", 1, EE.MathFunctions.Sign, math);
            syntax.RegisterFunction("Sin", 1, EE.MathFunctions.Sin, math);
            syntax.RegisterFunction("Sinh", 1, EE.MathFunctions.Sinh, math);
            syntax.RegisterFunction("Sqrt", 1, EE.MathFunctions.Sqrt, math);
            syntax.RegisterFunction("Tan", 1, EE.MathFunctions.Tan, math);
            syntax.RegisterFunction("Tanh", 1, EE.MathFunctions.Tanh, math);
            syntax.RegisterFunction("Pow", 2, EE.MathFunctions.Pow, math);
        }

        internal static void RegisterAggregates(ExpressionRegistry syntax)
        {
            var aggregate = ItemType.AggregateFuncs;
            syntax.RegisterFunction("Average", 1, int.MaxValue, AggregateFunctions.Average, aggregate);
            syntax.RegisterFunction("Sum", 1, int.MaxValue, AggregateFunctions.Sum, aggregate);
            syntax.RegisterFunction("Max", 1, int.MaxValue, AggregateFunctions.Max, aggregate);
            syntax.RegisterFunction("Min", 1, int.MaxValue, AggregateFunctions.Min, aggregate);
            syntax.RegisterFunction("Last", 1, int.MaxValue, AggregateFunctions.Last, aggregate);
            syntax.RegisterFunction("First", 1, int.MaxValue, AggregateFunctions.First, aggregate);
            syntax.RegisterFunction("Count", 1, int.MaxValue, AggregateFunctions.Count, aggregate);
            syntax.RegisterFunction("StDev", 1, int.MaxValue, AggregateFunctions.StDev, aggregate);
            syntax.RegisterFunction("Var", 1, int.MaxValue, AggregateFunctions.Var, aggregate);
        }
    }
}

namespace C1.CalcEngine.ExcelEngine
{
    internal class ExcelSyntax
    {
        public void RegisterFuncs(ExpressionRegistry syntax)
        {
            syntax.StringQuotes.Add(new Quotes('"', '"'));
            // Sheet and cell references: Sheet1!A1, 'My sheet'!$A$1:$B$2.
            syntax.IdentifierChars = "!:$'";

            syntax.RegisterToken("+", TKID.ADD, TKTYPE.ADDSUB);
            syntax.RegisterToken("-", TKID.SUB, TKTYPE.ADDSUB);
            syntax.RegisterToken("&", TKID.CONCAT, TKTYPE.ADDSUB);
            syntax.RegisterToken("*", TKID.MUL, TKTYPE.MULDIV);
            syntax.RegisterToken("/", TKID.DIV, TKTYPE.MULDIV);
            syntax.RegisterToken("=", TKID.Equal, TKTYPE.COMPARE);
            syntax.RegisterToken("<>", TKID.NotEqual, TKTYPE.COMPARE);
            syntax.RegisterToken("<", TKID.LessThan, TKTYPE.COMPARE);
            syntax.RegisterToken(">", TKID.GreaterThan, TKTYPE.COMPARE);
            syntax.RegisterToken("<=", TKID.LessOrEqual, TKTYPE.COMPARE);
            syntax.RegisterToken(">=", TKID.GreaterOrEqual, TKTYPE.COMPARE);
            syntax.RegisterToken("(", TKID.OPEN, TKTYPE.GROUP);
            syntax.RegisterToken(")", TKID.CLOSE, TKTYPE.GROUP);
            syntax.RegisterToken(",", TKID.COMMA, TKTYPE.GROUP);

            VBAEngine.FunctionTables.RegisterMath(syntax);
            VBAEngine.FunctionTables.RegisterAggregates(syntax);

            var math = ItemType.MathFuncs;
            syntax.RegisterFunction("Acosh", 1, global::MathFunctions.Acosh, math);
            syntax.RegisterFunction("Acot", 1, global::MathFunctions.Acot, math);
            syntax.RegisterFunction("Acoth", 1, global::MathFunctions.Acoth, math);
            syntax.RegisterFunction("Asinh", 1, global::MathFunctions.Asinh, math);
            syntax.RegisterFunction("Atanh", 1, global::MathFunctions.Atanh, math);
            syntax.RegisterFunction("Cot", 1, global::MathFunctions.Cot, math);
            syntax.RegisterFunction("Coth", 1, global::MathFunctions.Coth, math);
            syntax.RegisterFunction("Csc", 1, global::MathFunctions.Csc, math);
            syntax.RegisterFunction("Csch", 1, global::MathFunctions.Csch, math);
            syntax.RegisterFunction("ToDegrees", 1, global::MathFunctions.ToDegrees, math);
            syntax.RegisterFunction("Factorial", 1, global::MathFunctions.Factorial, math);
            syntax.RegisterFunction("DoubleFactorial", 1, global::MathFunctions.DoubleFactorial, math);
            syntax.RegisterFunction("Int", 1, global::MathFunctions.Int, math);
            syntax.RegisterFunction("Ln", 1, global::MathFunctions.Ln, math);
            syntax.RegisterFunction("Mod", 2, global::MathFunctions.Mod, math);
            syntax.RegisterFunction("Pi", 0, global::MathFunctions.Pi, math);
            syntax.RegisterFunction("Power", 2, global::MathFunctions.Power, math);
            syntax.RegisterFunction("Quotient", 2, global::MathFunctions.Quotient, math);
            syntax.RegisterFunction("ToRadians", 1, global::MathFunctions.ToRadians, math);
            syntax.RegisterFunction("TruncateDigits", 2, global::MathFunctions.TruncateDigits, math);
            syntax.RegisterFunction("RoundAwayFromZero", 2, global::MathFunctions.RoundAwayFromZero, math);
            syntax.RegisterFunction("TruncateDefault", 2, global::MathFunctions.TruncateDefault, math);

            var text = ItemType.TextFuncs;
            syntax.RegisterFunction("Char", 1, global::TextFunctions.Char, text);
            syntax.RegisterFunction("Code", 1, global::TextFunctions.Code, text);
            syntax.RegisterFunction("Find", 2, 3, global::TextFunctions.Find, text);
            syntax.RegisterFunction("Left", 1, 2, global::TextFunctions.Left, text);
            syntax.RegisterFunction("Lower", 1, global::TextFunctions.Lower, text);
            syntax.RegisterFunction("Proper", 1, global::TextFunctions.Proper, text);
            syntax.RegisterFunction("Repeat", 2, global::TextFunctions.Repeat, text);
            syntax.RegisterFunction("Right", 1, 2, global::TextFunctions.Right, text);
            syntax.RegisterFunction("FindIgnoreCase", 2, 3, global::TextFunctions.FindIgnoreCase, text);
            syntax.RegisterFunction("Substitute", 3, 4, global::TextFunctions.Substitute, text);
            syntax.RegisterFunction("ToText", 1, global::TextFunctions.ToText, text);
            syntax.RegisterFunction("FormatNumber", 2, global::TextFunctions.FormatNumber, text);
            syntax.RegisterFunction("Trim2", 1, global::TextFunctions.Trim2, text);
            syntax.RegisterFunction("Upper", 1, global::TextFunctions.Upper, text);
            syntax.RegisterFunction("Value", 1, global::TextFunctions.Value, text);

            var logical = ItemType.LogicalFuncs;
            syntax.RegisterFunction("And", 1, int.MaxValue, global::LogicalFunctions.And, logical);
            syntax.RegisterFunction("Or", 1, int.MaxValue, global::LogicalFunctions.Or, logical);
            syntax.RegisterFunction("Not", 1, global::LogicalFunctions.Not, logical);
            syntax.RegisterFunction("If", 3, global::LogicalFunctions.If, logical);
            syntax.RegisterFunction("True", 0, global::LogicalFunctions.True, logical);
            syntax.RegisterFunction("False", 0, global::LogicalFunctions.False, logical);
        }
    }
}
