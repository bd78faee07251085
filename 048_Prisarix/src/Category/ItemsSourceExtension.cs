/*
 * Builds two static lookup lists that pair each WPF HorizontalAlignment and TextAlignment value
 * with its numeric ID, enum name and a Japanese display term. ReadTermList clears and refills both
 * lists, so the lists stay empty until it runs, and calling it again rebuilds them instead of
 * appending. The two term methods map each named enum member through a switch. Two small classes
 * pair IMETypes and ConverterTypes values with a title string.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using Prisarix.Core.BaseTerm;

namespace Prisarix.Category
{
    public class HorizontalAlignmentTerm
    {
        public HorizontalAlignment Type { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public string Term { get; set; }
    }

    public class TextAlignmentTerm
    {
        public TextAlignment Type { get; set; }

        public int ID { get; set; }
        public string Name { get; set; }
        public string Term { get; set; }


    }



    public static class ItemsSourceExtension
    {


        /// <summary>
        /// Shared static state: every caller reads the same list instance, and the setter can
        /// replace it wholesale.
        /// </summary>
        public static List<HorizontalAlignmentTerm> HorizontalAlignmentTermList { get; set; } = new List<HorizontalAlignmentTerm>();
        public static List<TextAlignmentTerm> TextAlignmentTermList { get; set; } = new List<TextAlignmentTerm>();

        public static void ReadTermList()
        {
            // Clearing first keeps repeated calls from duplicating entries.
            HorizontalAlignmentTermList.Clear();
            var horizontalTypes = Enum.GetValues(typeof(HorizontalAlignment));
            foreach (HorizontalAlignment item in horizontalTypes)
            {
                var name = Enum.GetName(typeof(HorizontalAlignment), item);
                // ID is the enum's underlying integer, for example HorizontalAlignment.Center
                // gives ID 1 and Name "Center".
                HorizontalAlignmentTermList.Add(new HorizontalAlignmentTerm
                {

                    ID = (int)item,
                    Name = name,
                    Type = item,
                    Term = GetHorizontalAlignmentTerm(item)
                });
            }

            TextAlignmentTermList.Clear();
            var textAlignmentTypes = Enum.GetValues(typeof(TextAlignment));
            foreach (TextAlignment item in textAlignmentTypes)
            {
                var name = Enum.GetName(typeof(TextAlignment), item);
                // The IDs follow TextAlignment's own numbering, so Right is 1 and Center is 2,
                // unlike the horizontal list.
                TextAlignmentTermList.Add(new TextAlignmentTerm
                {

                    ID = (int)item,
                    Name = name,
                    Type = item,
                    Term = GetTextAlignmentTerm(item)
                });
            }
        }

        public static string GetTextAlignmentTerm(TextAlignment element)
        {
            switch (element)
            {
                case TextAlignment.Left: return "左揃え";
                case TextAlignment.Center: return "中央揃え";
                case TextAlignment.Right: return "右揃え";
                case TextAlignment.Justify: return "両端揃え";
                // Any value outside the four named members, such as an arbitrary integer cast to
                // the enum, yields an empty term.
                default: return "";
            }
        }

        public static string GetHorizontalAlignmentTerm(HorizontalAlignment element)
        {
            switch (element)
            {
                case HorizontalAlignment.Left: return "左側";
                case HorizontalAlignment.Center: return "中央";
                case HorizontalAlignment.Right: return "右側";
                case HorizontalAlignment.Stretch: return "ストレッチ";
                default: return "";
            }
        }
    }

    public class IMETypeTitle
    {
        public IMETypes IMEType { get; set; }
        public string Title { get; set; }
    }


    public class ConverterTypeTitle
    {
        public ConverterTypes ConverterType { get; set; }
        public string Title { get; set; }
    }
}
