/*
 * Works on text as lists of text elements rather than chars. ConvertToSymbolList splits a string
 * into elements, ConvertSymbolListToString joins them back, and GetTextChange compares two element
 * lists. It describes the difference as a single edit: an offset plus added and removed counts,
 * all measured in elements. The caret position passed to GetTextChange is used only when the
 * common prefix and suffix overlap, that is, when the place of the edit is ambiguous.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using C1.WPF.Core;
using System.Globalization;
using System;
using System.Collections;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace C1.WPF.Input
{
    internal static class CompositeTextUtils
    {

        public static TextChangeInfo GetTextChange(IList<string> oldTextArr, IList<string> newTextArr, int cursorPosition)
        {
            TextChangeInfo result = new TextChangeInfo();
            int oldLength = oldTextArr.Count;
            int newLength = newTextArr.Count;
            int minLength = Math.Min(oldLength, newLength);

            //search start
            int indexStart = minLength;
            // Finds the first differing element. If none differs within the shorter length,
            // indexStart stays at that length.
            for (int i = 0; i < minLength; i++)
            {
                if (oldTextArr[i] != newTextArr[i])
                {
                    indexStart = i;
                    break;
                }
            }
            // Identical lists return a change with all values zero.
            if(indexStart == oldLength && oldLength == newLength)
            {
                return result;
            }
            //search end
            int indexSameEndCount = 0;
            // Counts matching elements from the end. This count may overlap the common prefix.
            if(indexStart < oldLength)
            {
                int indexOld = oldLength - 1;
                int indexNew = newLength - 1;
                while(indexOld >= 0 && indexNew >= 0)
                {
                    if (oldTextArr[indexOld] == newTextArr[indexNew])
                    {
                        indexSameEndCount++;
                        indexOld--;
                        indexNew--;
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // When prefix and suffix together exceed the shorter list, they overlap: the suffix is
            // trimmed and isNotPrior marks the edit as ambiguous. For example, "ab" to "aab"
            // matches a prefix of 1 and a suffix of 2, trimmed to 1, giving offset 1, one added,
            // none removed.
            bool isNotPrior = false;
            if (oldLength <= newLength)
            {
                if(indexStart + indexSameEndCount > oldLength)
                {
                    isNotPrior = true;
                    indexSameEndCount = oldLength - indexStart;
                }
                // AddedLength is the new span, i.e. the growth plus the replaced old span;
                // RemovedLength is that old span. For example, "abc" to "axyc" has prefix 1 and
                // suffix 1, giving offset 1, added 2, removed 1.
                int addedLengthRight = newLength - oldLength;
                int addedLengthLeft = oldLength - indexStart - indexSameEndCount;
                result.Offset = indexStart;
                result.AddedLength = addedLengthRight + addedLengthLeft;
                result.RemovedLength = addedLengthLeft;
            }
            else
            {
                if (indexStart + indexSameEndCount > newLength)
                {
                    isNotPrior = true;
                    indexSameEndCount = newLength - indexStart;
                }
                // The shrink case mirrors this: "abc" to "ac" gives offset 1, added 0, removed 1.
                int removedLengthRight = oldLength - newLength;
                int addedLength = oldLength - indexStart - indexSameEndCount;
                result.Offset = indexStart;
                result.AddedLength = addedLength - removedLengthRight;
                result.RemovedLength = addedLength;
            }
            //Not prior block
            if (isNotPrior)
            {
                // For an ambiguous edit, the added span is placed so it ends at the caret. A
                // negative result keeps the prefix-based offset. With "ab" to "aab" and the caret
                // at 1, the offset becomes 0.
                var newOffset = cursorPosition - result.AddedLength;
                if (newOffset >= 0)
                {
                    result.Offset = newOffset;
                }
            }

            return result;
        }

        /// <summary>
        /// Text elements let a surrogate pair or a combining sequence count as one symbol. Null or
        /// empty input yields an empty list.
        /// </summary>
        public static IList<string> ConvertToSymbolList(string str)
        {
            var isNulllOrEmpty = string.IsNullOrEmpty(str);
            List<string> symbols = new List<string>(isNulllOrEmpty ? 0 : str.Length);
            if (isNulllOrEmpty)
            {
                return symbols;
            }

            var en = StringInfo.GetTextElementEnumerator(str);
            while (en.MoveNext())
            {
                symbols.Add(en.GetTextElement());
            }

            return symbols;
        }

        /// <summary>
        /// Concatenates the elements in order; the builder's capacity is only a starting size.
        /// </summary>
        public static string ConvertSymbolListToString(IList<string> symbols)
        {
            StringBuilder sb = new StringBuilder(symbols.Count);
            foreach (var symbol in symbols)
            {
                sb.Append(symbol);
            }

            return sb.ToString();
        }

    }

    /// <summary>
    /// Offset is an element index. AddedLength and RemovedLength are element counts at that offset,
    /// in the new and old lists respectively.
    /// </summary>
    internal class TextChangeInfo
    {
        public int Offset { get; set; }
        public int AddedLength { get; set; }
        public int RemovedLength { get; set; }
    }
}
