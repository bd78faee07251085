using System;
using System.Collections.Generic;
using System.Text;

namespace C1.CalcEngine.ExpressionEngine
{
    /// <summary>
    /// Provides functions for strings.
    /// </summary>
    /// <remarks>
    /// No member shall throw exceptions as these functions will ultimately be used 
    /// thru expression parsing.
    /// </remarks>
    public static class TextFunctions
    {
        /// <summary>
        /// Replaces all occurrences of a string in  another one, by a new string
        /// </summary>
        /// <param name="p">
        /// It may contain three <see cref="String"/> items.The first is the string repace,
        /// the second one is the string to search for and the third one is the string to be replaced
        /// </param>
        /// <returns>A <see cref="String"/> value.</returns>
		public static object Replace(List<IExpression> p)
        {
            // Ordinal, case-sensitive replace of every occurrence. An empty search string throws.
            string str = Expression.GetString(p[0]);
            string oldstr = Expression.GetString(p[1]);
            string newstr = Expression.GetString(p[2]);
            StringBuilder result = new StringBuilder();
            result.Append(str);
            result.Replace(oldstr, newstr);

            return result.ToString();
        }

        /// <summary>
        /// Removes a given number of characters, starting at a given position, from a string.
        /// </summary>
        /// <param name="p">
        /// Must contain two <see cref="String"/> items.The first is the string repace,
        /// the second one is the position and the third one is number of characters to remove
        /// </param>
        /// <returns>
        /// Returns a <see cref="String"/> Equal to any given value except that a certain substring has been removed from it.
        /// </returns>
		public static object Remove(List<IExpression> p)
        {
            string str = Expression.GetString(p[0]);
            int start = (int)Expression.GetDouble(p[1]);
            // Without a count, everything from start to the end is removed. Start is zero-based,
            // and a negative or past-end range throws.
            int count = str.Length - start;
            if (p.Count > 2)
            {
                count = (int)Expression.GetDouble(p[2]);
            }
            StringBuilder result = new StringBuilder();
            result.Append(str);
            result.Remove(start, count);

            return result.ToString();
        }

        /// <summary>
        /// Returns a string padded on the right to a specified length.
        /// </summary>
        /// <param name="p">.Must contain two <see cref="String"/> item.The first is the source, the second one is the number of characters to result</param>
        /// <returns>
        /// Returns a <see cref="String"/> padded on the right with spaces so as to take up number characters.
        /// </returns>
		public static object RSet(List<IExpression> p)
        {
            string str1 = Expression.GetString(p[0]);
            int i = (int)Expression.GetDouble(p[1]);
            char c = ' ';
            if (p.Count > 2)
            {
                string str = Expression.GetString(p[2]);
                // An empty pad argument keeps the default space. Only the first character of a
                // longer pad argument is used.
                c = str.Length > 0 ? str[0] : c;
            }

            // Adds padding on the right only, never truncating: a longer source comes back
            // unchanged. A negative length throws.
            return str1.PadRight(i, c);
        }

        /// <summary>
        /// Returns a string padded on the left to a specified length.
        /// </summary>
        /// <param name="p">Muast contain two <see cref="String"/> item.The first is the source, the second one is the number of characters to result</param>
        /// <returns>
        /// Returns a <see cref="String"/> padded on the left with spaces so as to take up number characters.
        /// </returns>
		public static object LSet(List<IExpression> p)
        {
            string str1 = Expression.GetString(p[0]);
            int i = (int)Expression.GetDouble(p[1]);
            char c = ' ';
            if (p.Count > 2)
            {
                string str = Expression.GetString(p[2]);
                c = str.Length > 0 ? str[0] : c;
            }

            return str1.PadLeft(i, c);
        }

        /// <summary>
        /// Returns an up-cased string
        /// </summary>
        /// <param name="p">Must contain one <see cref="String"/> item.</param>
        /// <returns>
        /// Returns a <see cref="String"/> that are up-cased versions of the argument string
        /// </returns>
		public static object UCase(List<IExpression> p)
        {
            return Expression.GetString(p[0]).ToUpper();
        }

        /// <summary>
        /// Returns an down-cased string.
        /// </summary>
        /// <param name="p">Must contain one <see cref="String"/> item.</param>
        /// <returns>
        /// Returns a <see cref="String"/> that are down-cased versions of the argument string
        /// </returns>
		public static object LCase(List<IExpression> p)
        {
            return Expression.GetString(p[0]).ToLower();
        }

        /// <summary>
        /// Inserts a substring into a string, beginning at a specified position.
        /// </summary>
        /// <param name="p">
        /// It may contain three <see cref="String"/> items.The first is the string insert,
        /// the second one is the start position and the third one is string insert
        /// </param>
        /// <returns>
        /// Returns <see cref="String"/> Inserted at position from string if the substring is contained in string.
        /// </returns>
		public static object Insert(List<IExpression> p)
        {
            string str = Expression.GetString(p[0]);
            // Zero-based position that must lie from 0 to the length, otherwise it throws.
            int pos = (int)Expression.GetDouble(p[1]);
            string substr = Expression.GetString(p[2]);
            StringBuilder result = new StringBuilder();
            result.Append(str);
            result.Insert(pos, substr);
            return result.ToString();
        }

        /// <summary>
        /// Returns the substring of a given lenght from a given string
        /// </summary>
        /// <param name="p">
        /// It may contain two or three <see cref="String"/> items.The first is the source,
        /// the second one is the starting position and the third one, if exists, is number of character
        /// </param>
        /// <returns>
        /// Returns a <see cref="String"/> substring with a given length.
        /// </returns>
		public static object Mid(List<IExpression> p)
        {
            string str = Expression.GetString(p[0]);
            int start = (int)Expression.GetDouble(p[1]);
            // Zero-based, unlike classic Mid: Mid("abcdef", 2) gives "cdef". Without a count the
            // rest of the string is taken, and a range past the end throws.
            int count = str.Length - start;
            if (p.Count > 2)
            {
                count = (int)Expression.GetDouble(p[2]);
            }

            return str.Substring(start, count);
        }

        /// <summary>
        /// Returns the length of a <see cref="String"/>
        /// </summary>
        /// <param name="p">Must contain one <see cref="String"/> item.</param>
        /// <returns>
        /// Returns a Positive <see cref="Int32"/> representing the length of the string
        /// </returns>
		public static object Len(List<IExpression> p)
        {
            return Expression.GetString(p[0]).Length;
        }

        /// <summary>
        /// Returns a copy of a given <see cref="String"/> with leading and trailing white space removed.
        /// </summary>
        /// <param name="p">Must contain one <see cref="String"/> item.</param>
        /// <returns>
        /// Returns a <see cref="String"/> a copy of p with leading and trailing white space removed
        /// </returns>
		public static object Trim(List<IExpression> p)
        {
            return Expression.GetString(p[0]).Trim();
        }

        /// <summary>
        /// Determines if a <see cref="String"/> instance starts with the specified <see cref="String"/> instance.
        /// </summary>
        /// <param name="p">
        /// It may contain two <see cref="String"/> items.The first is the source,
        /// the second one is the specified string
        /// </param>
        /// <returns>
        /// Returns <see cref="Boolean"/> true if the character sequence represented by the argument is a prefix of the character sequence represented by this string;
        /// false otherwise. Note also that true will be returned if the argument is an empty string or is equal to this String object as determined by the <see cref="String.Equals(string)"/> method.
        /// </returns>
        public static object StartsWith(List<IExpression> p)
        {
            string str1 = Expression.GetString(p[0]);
            string prefix = Expression.GetString(p[1]);
            // Culture-sensitive, case-sensitive comparison under the current culture, not ordinal.
            // EndsWith behaves the same way.
            return str1.StartsWith(prefix);
        }

        /// <summary>
        /// Returns a string whose characters are those of a given string in reverse order.
        /// </summary>
        /// <param name="p">Must contain one <see cref="String"/> item.</param>
        /// <returns>
        /// Returns a <see cref="String"/> with the characters of p[0] in reverse order.
        /// </returns>
        public static object StrReverse(List<IExpression> p)
        {
            char[] chars = Expression.GetString(p[0]).ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        /// <summary>
        /// Determines if a <see cref="String"/> instance ends with the specified <see cref="String"/> instance.
        /// </summary>
        /// <param name="p">
        /// It may contain two <see cref="String"/> items.The first is the source,
        /// the second one is the specified string
        /// </param>
        /// <returns>
        /// Returns <see cref="Boolean"/> true if the character sequence represented by the argument is a suffix of the character sequence represented by this object;
        /// false otherwise. Note also that the result will be true if the argument is the empty string or is equal to this String object as determined by using the <see cref="String.Equals(string)"/> method.
        /// </returns>
        public static object EndsWith(List<IExpression> p)
        {
            string str1 = Expression.GetString(p[0]);
            string prefix = Expression.GetString(p[1]);
            return str1.EndsWith(prefix);
        }

        /// <summary>
        /// Determines whether the specified <see cref="String"/> is a substring of this instance.
        /// </summary>
        /// <param name="p">
        /// It may contain two <see cref="String"/> items.The first is the source,
        /// the second one is the specified string
        /// </param>
        /// <returns>
        /// Returns <see cref="Boolean"/> true if the value parameter occurs within this string, or if value is the empty string (""); otherwise, false.
        /// </returns>
        public static object Contains(List<IExpression> p)
        {
            string str1 = Expression.GetString(p[0]);
            string prefix = Expression.GetString(p[1]);
            // Ordinal, case-sensitive. An empty search string always matches.
            return str1.Contains(prefix);
        }

        /// <summary>
        /// Returns the index of the first occurrence of a substring in another one, optionally given a start position.
        /// </summary>
        /// <param name="p">
        /// It may contain three <see cref="String"/> items.The first is the source,
        /// the second one is the specified string, the thrird is the starting position.
        /// </param>
        /// <returns>
        /// Returns <see cref="Int32"/> the index position of the value parameter if that string is found, or -1 if it is not. 
        /// If value is <see cref="String.Empty"/>, the return value is 0.
        /// </returns>
        public static object InStr(List<IExpression> p)
        {
            string str1 = Expression.GetString(p[0]);
            string substr = Expression.GetString(p[1]);
            int i = 0;
            if (p.Count > 2)
            {
                i = (int)Expression.GetDouble(p[2]);
            }
            // Returns a zero-based index or -1. A start position past the length throws.
            return str1.IndexOf(substr, i, StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns the character represented by a specified sequence of eight-bit unicode value.
        /// </summary>
        /// <param name="p">Must contain one <see cref="String"/> item.</param>
        /// <returns>
        /// Returns <see cref="String"/> A string that contains the specified character.
        /// </returns>
        public static object Chr(List<IExpression> p)
        {
            // Truncated to int, then cast to char, which keeps the low 16 bits: 65 gives "A" and
            // 65601 also gives "A".
            return ((char)(int)(Expression.GetDouble(p[0]))).ToString();
        }

        /// <summary>
        /// Returns the code of the first character of a specified <see cref="String"/> value.
        /// </summary>
        /// <param name="p">Must contain one <see cref="String"/> item.</param>
        /// <returns>
        /// Returns the <see cref="Int32"/> code of the first character of p[0]
        /// </returns>
        public static object Asc(List<IExpression> p)
        {
            // An empty string throws, since there is no first character.
            return (int)Expression.GetString(p[0])[0];
        }

        /// <summary>
        /// Returns one or more strings concatenated together.
        /// </summary>
        /// <param name="p">Must contain one or more <see cref="String"/> items.</param>
        /// <returns>
        /// Returns <see cref="String"/> that results from the calling of the concatenated to each item of p
        /// </returns>
        public static object Concat(List<IExpression> p)
        {
            StringBuilder result = new StringBuilder();
            foreach (var item in p)
            {
                // Every argument is turned into text and joined with no separator.
                result.Append(Expression.GetString(item));
            }

            return result.ToString();
        }
    }
}
