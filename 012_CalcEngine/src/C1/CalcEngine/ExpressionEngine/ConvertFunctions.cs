using System;
using System.Collections.Generic;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// It provides functions for conversions.
    /// </summary>
    public static class ConvertFunctions
    {
        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Boolean"/> to an instance of <see cref="Boolean"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CBool(List<IExpression> source)
        {
            // Goes through the text form, so bool.Parse accepts only "true" or "false" ignoring
            // case and surrounding space. Anything else throws.
            return (bool.Parse(Expression.GetString(source[0])));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Byte"/> to an instance of <see cref="Byte"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CByte(List<IExpression> source)
        {
            // The Parse conversions in this class use the current culture and throw on bad format
            // or out-of-range values, e.g. 256 for byte.
            return byte.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Char"/> to an instance of <see cref="Char"/> or null.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CChar(List<IExpression> source)
        {
            // Any text that is not exactly one character leaves the result at '\0'. The TryParse
            // outcome is ignored, so this never reports failure.
            char result; char.TryParse(Expression.GetString(source[0]), out result);
            return result;
        }
        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="DateTime"/> to an instance of <see cref="DateTime"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CDate(List<IExpression> source)
        {
            // Parsed with the current culture, so the same text can give different dates on
            // different machines.
            return DateTime.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Double"/> to an instance of <see cref="Double"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CDbl(List<IExpression> source)
        {
            // Decimal separators follow the current culture: "1.5" may fail or misread where the
            // comma is the separator.
            return double.Parse(Expression.GetString(source[0]));
        }
        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Decimal"/> to an instance of <see cref="Decimal"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CDec(List<IExpression> source)
        {
            return decimal.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Int32"/> to an instance of <see cref="Int32"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CInt(List<IExpression> source)
        {
            return int.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Int64"/> to an instance of <see cref="Int64"/> or or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CLng(List<IExpression> source)
        {
            return long.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Object"/> to an instance of <see cref="String"/> or null.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CObj(List<IExpression> source)
        {
            // The result is text, not the original object.
            return Expression.GetString(source[0]);
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="SByte"/> to an instance of <see cref="SByte"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CSByte(List<IExpression> source)
        {
            return sbyte.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Int16"/> to an instance of <see cref="Int16"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CShort(List<IExpression> source)
        {
            return Int16.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="Single"/> to an instance of <see cref="Single"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CSng(List<IExpression> source)
        {
            return Single.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="String"/> to an instance of <see cref="String"/> or null.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CStr(List<IExpression> source)
        {
            // Unlike CObj this calls ToString on the evaluated value directly, so a null value
            // throws.
            return source[0].Evaluate().ToString();
        }
        
        /// <summary>
        /// Converts the value of a specified object to an object of a specified type.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CType(List<IExpression> source)
        {
            // The second argument is a type name resolved with Type.GetType. Conversion goes
            // through IConvertible, so an unresolvable name or an unsupported target throws.
            return Convert.ChangeType(source[0].Evaluate(), Type.GetType(Expression.GetString(source[1])));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="UInt32"/> to an instance of <see cref="UInt32"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CUint(List<IExpression> source)
        {
            return uint.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="UInt64"/> to an instance of <see cref="UInt64"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CULong(List<IExpression> source)
        {
            return ulong.Parse(Expression.GetString(source[0]));
        }

        /// <summary>
        /// Converts a value that has the same member name (case insensitive) as  
        /// <see cref="UInt16"/> to an instance of <see cref="UInt16"/> or throws an exception.
        /// </summary>
        /// <param name="source">Value to be converted</param>
        public static object CUShort(List<IExpression> source)
        {
            return ushort.Parse(Expression.GetString(source[0]));
        }
    }
}
