/*
 * Reads a date, time or category-id value from an InfoInterface object by TermNames member, and
 * turns an exact term short-name string into its TermNames member. The three getters share one
 * pattern: a null info or a term of another kind both give null, so any TermNames can be passed to
 * any getter without an error. The string converter works the other way and is strict, throwing
 * for any string it does not spell out. Chained together, "Date3" becomes TermNames.Date3 and then
 * info.Date3, while "Text5" sent the same way gives null from the date getter.
 */
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using System;

namespace Prisarix.Core.Utils
{
    public static partial class EntityUtils
    {
        /// <summary>
        /// Returns the DateTime value of info that the term names. Besides the twenty numbered Date
        /// slots it also answers for CreatedAt and UpdatedAt, so both audit stamps can be read as
        /// date terms through this one method.
        /// </summary>
        public static DateTime? GetDateFromTermName(InfoInterface info,
            TermNames termName)
        {
            // A missing info is handled like an unknown term: null comes back and no
            // NullReferenceException is thrown, so callers need no null check of their own before
            // calling.
            if (info == null) return null;
            // Each case returns at once, so nothing falls through. The numbered cases map one to
            // one with no offset: DateN reads info.DateN.
            switch (termName)
            {
                case TermNames.Date1: return info.Date1;
                case TermNames.Date2: return info.Date2;
                case TermNames.Date3: return info.Date3;
                case TermNames.Date4: return info.Date4;
                case TermNames.Date5: return info.Date5;
                case TermNames.Date6: return info.Date6;
                case TermNames.Date7: return info.Date7;
                case TermNames.Date8: return info.Date8;
                case TermNames.Date9: return info.Date9;
                case TermNames.Date10: return info.Date10;
                case TermNames.Date11: return info.Date11;
                case TermNames.Date12: return info.Date12;
                case TermNames.Date13: return info.Date13;
                case TermNames.Date14: return info.Date14;
                case TermNames.Date15: return info.Date15;
                case TermNames.Date16: return info.Date16;
                case TermNames.Date17: return info.Date17;
                case TermNames.Date18: return info.Date18;
                case TermNames.Date19: return info.Date19;
                case TermNames.Date20: return info.Date20;
                // The audit timestamps sit in the same switch as the numbered dates, so a term
                // list that mixes Date7 and UpdatedAt is served by this method alone.
                case TermNames.CreatedAt: return info.CreatedAt;
                case TermNames.UpdatedAt: return info.UpdatedAt;
                // Any term outside the 22 listed gives null, including CreatedBy, UpdatedBy, Time
                // and Category terms. A null result therefore does not by itself show whether the
                // term was unsupported or the info was null.
                default: return null;
            }
        }

        /// <summary>
        /// Returns the TimeSpan value of info for Time1 to Time20. Unlike the date getter it has no
        /// audit-field cases, so CreatedAt or UpdatedAt passed here give null.
        /// </summary>
        public static TimeSpan? GetTimeFromTermName(InfoInterface info,
            TermNames termName)
        {
            // Same guard as the date getter: a null info gives null, not an exception.
            if (info == null) return null;
            switch (termName)
            {
                // Each TimeN term maps to info.TimeN of the same number; for example, Time12
                // returns info.Time12.
                case TermNames.Time1: return info.Time1;
                case TermNames.Time2: return info.Time2;
                case TermNames.Time3: return info.Time3;
                case TermNames.Time4: return info.Time4;
                case TermNames.Time5: return info.Time5;
                case TermNames.Time6: return info.Time6;
                case TermNames.Time7: return info.Time7;
                case TermNames.Time8: return info.Time8;
                case TermNames.Time9: return info.Time9;
                case TermNames.Time10: return info.Time10;
                case TermNames.Time11: return info.Time11;
                case TermNames.Time12: return info.Time12;
                case TermNames.Time13: return info.Time13;
                case TermNames.Time14: return info.Time14;
                case TermNames.Time15: return info.Time15;
                case TermNames.Time16: return info.Time16;
                case TermNames.Time17: return info.Time17;
                case TermNames.Time18: return info.Time18;
                case TermNames.Time19: return info.Time19;
                case TermNames.Time20: return info.Time20;
                // Any non-time term falls here and gives null, including the date terms that the
                // date getter accepts.
                default: return null;
            }
        }

        /// <summary>
        /// Returns the integer id stored for a category slot, not a category object. The term
        /// CategoryN is answered with info.CategoryNId, so Category4 gives info.Category4Id.
        /// </summary>
        public static int? GetCategoryIdFromTermName(InfoInterface info,
           TermNames termName)
        {
            // A null info returns null before the switch runs, as in the other two getters.
            if(info == null) return null;
            switch (termName)
            {
                case TermNames.Category1: return info.Category1Id;
                case TermNames.Category2: return info.Category2Id;
                case TermNames.Category3: return info.Category3Id;
                case TermNames.Category4: return info.Category4Id;
                case TermNames.Category5: return info.Category5Id;
                case TermNames.Category6: return info.Category6Id;
                case TermNames.Category7: return info.Category7Id;
                case TermNames.Category8: return info.Category8Id;
                case TermNames.Category9: return info.Category9Id;
                case TermNames.Category10: return info.Category10Id;
                case TermNames.Category11: return info.Category11Id;
                case TermNames.Category12: return info.Category12Id;
                case TermNames.Category13: return info.Category13Id;
                case TermNames.Category14: return info.Category14Id;
                case TermNames.Category15: return info.Category15Id;
                case TermNames.Category16: return info.Category16Id;
                case TermNames.Category17: return info.Category17Id;
                case TermNames.Category18: return info.Category18Id;
                case TermNames.Category19: return info.Category19Id;
                case TermNames.Category20: return info.Category20Id;
                // Terms of every other kind, such as Date1 or BaseId, give null here rather than
                // an error.
                default: return null;
            }
        }

        /// <summary>
        /// Parses a term short name into its TermNames member by exact match, and each accepted
        /// string is spelled the same as the member it returns. Unlike the getters, it never falls
        /// back to a default value: any string not listed throws. A TermNames member with no case
        /// here cannot be reached from its string form, so a new member needs a new case as well.
        /// </summary>
        public static TermNames ConvertStringToTermShortName(string termShortNameString)
        {
            // A C# switch on a string compares with ordinal, case-sensitive equality. "text1", "
            // Text1" and "Text01" therefore match nothing and end in the exception, and a null
            // string also matches no case and throws.
            switch (termShortNameString)
            {
                // Text1 to Text100 is the widest range accepted; "Text101" is not listed and
                // throws.
                case "Text1": return TermNames.Text1;
                case "Text2": return TermNames.Text2;
                case "Text3": return TermNames.Text3;
                case "Text4": return TermNames.Text4;
                case "Text5": return TermNames.Text5;
                case "Text6": return TermNames.Text6;
                case "Text7": return TermNames.Text7;
                case "Text8": return TermNames.Text8;
                case "Text9": return TermNames.Text9;
                case "Text10": return TermNames.Text10;
                case "Text11": return TermNames.Text11;
                case "Text12": return TermNames.Text12;
                case "Text13": return TermNames.Text13;
                case "Text14": return TermNames.Text14;
                case "Text15": return TermNames.Text15;
                case "Text16": return TermNames.Text16;
                case "Text17": return TermNames.Text17;
                case "Text18": return TermNames.Text18;
                case "Text19": return TermNames.Text19;
                case "Text20": return TermNames.Text20;
                case "Text21": return TermNames.Text21;
                case "Text22": return TermNames.Text22;
                case "Text23": return TermNames.Text23;
                case "Text24": return TermNames.Text24;
                case "Text25": return TermNames.Text25;
                case "Text26": return TermNames.Text26;
                case "Text27": return TermNames.Text27;
                case "Text28": return TermNames.Text28;
                case "Text29": return TermNames.Text29;
                case "Text30": return TermNames.Text30;
                case "Text31": return TermNames.Text31;
                case "Text32": return TermNames.Text32;
                case "Text33": return TermNames.Text33;
                case "Text34": return TermNames.Text34;
                case "Text35": return TermNames.Text35;
                case "Text36": return TermNames.Text36;
                case "Text37": return TermNames.Text37;
                case "Text38": return TermNames.Text38;
                case "Text39": return TermNames.Text39;
                case "Text40": return TermNames.Text40;
                case "Text41": return TermNames.Text41;
                case "Text42": return TermNames.Text42;
                case "Text43": return TermNames.Text43;
                case "Text44": return TermNames.Text44;
                case "Text45": return TermNames.Text45;
                case "Text46": return TermNames.Text46;
                case "Text47": return TermNames.Text47;
                case "Text48": return TermNames.Text48;
                case "Text49": return TermNames.Text49;
                case "Text50": return TermNames.Text50;
                case "Text51": return TermNames.Text51;
                case "Text52": return TermNames.Text52;
                case "Text53": return TermNames.Text53;
                case "Text54": return TermNames.Text54;
                case "Text55": return TermNames.Text55;
                case "Text56": return TermNames.Text56;
                case "Text57": return TermNames.Text57;
                case "Text58": return TermNames.Text58;
                case "Text59": return TermNames.Text59;
                case "Text60": return TermNames.Text60;
                case "Text61": return TermNames.Text61;
                case "Text62": return TermNames.Text62;
                case "Text63": return TermNames.Text63;
                case "Text64": return TermNames.Text64;
                case "Text65": return TermNames.Text65;
                case "Text66": return TermNames.Text66;
                case "Text67": return TermNames.Text67;
                case "Text68": return TermNames.Text68;
                case "Text69": return TermNames.Text69;
                case "Text70": return TermNames.Text70;
                case "Text71": return TermNames.Text71;
                case "Text72": return TermNames.Text72;
                case "Text73": return TermNames.Text73;
                case "Text74": return TermNames.Text74;
                case "Text75": return TermNames.Text75;
                case "Text76": return TermNames.Text76;
                case "Text77": return TermNames.Text77;
                case "Text78": return TermNames.Text78;
                case "Text79": return TermNames.Text79;
                case "Text80": return TermNames.Text80;
                case "Text81": return TermNames.Text81;
                case "Text82": return TermNames.Text82;
                case "Text83": return TermNames.Text83;
                case "Text84": return TermNames.Text84;
                case "Text85": return TermNames.Text85;
                case "Text86": return TermNames.Text86;
                case "Text87": return TermNames.Text87;
                case "Text88": return TermNames.Text88;
                case "Text89": return TermNames.Text89;
                case "Text90": return TermNames.Text90;
                case "Text91": return TermNames.Text91;
                case "Text92": return TermNames.Text92;
                case "Text93": return TermNames.Text93;
                case "Text94": return TermNames.Text94;
                case "Text95": return TermNames.Text95;
                case "Text96": return TermNames.Text96;
                case "Text97": return TermNames.Text97;
                case "Text98": return TermNames.Text98;
                case "Text99": return TermNames.Text99;
                case "Text100": return TermNames.Text100;
                // Num terms run from 1 to 20 only, so "Num21" throws even though Text goes up to
                // 100.
                case "Num1": return TermNames.Num1;
                case "Num2": return TermNames.Num2;
                case "Num3": return TermNames.Num3;
                case "Num4": return TermNames.Num4;
                case "Num5": return TermNames.Num5;
                case "Num6": return TermNames.Num6;
                case "Num7": return TermNames.Num7;
                case "Num8": return TermNames.Num8;
                case "Num9": return TermNames.Num9;
                case "Num10": return TermNames.Num10;
                case "Num11": return TermNames.Num11;
                case "Num12": return TermNames.Num12;
                case "Num13": return TermNames.Num13;
                case "Num14": return TermNames.Num14;
                case "Num15": return TermNames.Num15;
                case "Num16": return TermNames.Num16;
                case "Num17": return TermNames.Num17;
                case "Num18": return TermNames.Num18;
                case "Num19": return TermNames.Num19;
                case "Num20": return TermNames.Num20;
                // Int1 to Int20 form their own range, separate from the Num terms above.
                case "Int1": return TermNames.Int1;
                case "Int2": return TermNames.Int2;
                case "Int3": return TermNames.Int3;
                case "Int4": return TermNames.Int4;
                case "Int5": return TermNames.Int5;
                case "Int6": return TermNames.Int6;
                case "Int7": return TermNames.Int7;
                case "Int8": return TermNames.Int8;
                case "Int9": return TermNames.Int9;
                case "Int10": return TermNames.Int10;
                case "Int11": return TermNames.Int11;
                case "Int12": return TermNames.Int12;
                case "Int13": return TermNames.Int13;
                case "Int14": return TermNames.Int14;
                case "Int15": return TermNames.Int15;
                case "Int16": return TermNames.Int16;
                case "Int17": return TermNames.Int17;
                case "Int18": return TermNames.Int18;
                case "Int19": return TermNames.Int19;
                case "Int20": return TermNames.Int20;
                // Check1 to Check20 are accepted here, but none of the three getters reads them,
                // so passing such a result to any getter gives null.
                case "Check1": return TermNames.Check1;
                case "Check2": return TermNames.Check2;
                case "Check3": return TermNames.Check3;
                case "Check4": return TermNames.Check4;
                case "Check5": return TermNames.Check5;
                case "Check6": return TermNames.Check6;
                case "Check7": return TermNames.Check7;
                case "Check8": return TermNames.Check8;
                case "Check9": return TermNames.Check9;
                case "Check10": return TermNames.Check10;
                case "Check11": return TermNames.Check11;
                case "Check12": return TermNames.Check12;
                case "Check13": return TermNames.Check13;
                case "Check14": return TermNames.Check14;
                case "Check15": return TermNames.Check15;
                case "Check16": return TermNames.Check16;
                case "Check17": return TermNames.Check17;
                case "Check18": return TermNames.Check18;
                case "Check19": return TermNames.Check19;
                case "Check20": return TermNames.Check20;
                // Date1 to Date20 are the strings whose results the date getter answers with a
                // field. For example, the result of "Date20" passed to it returns info.Date20.
                case "Date1": return TermNames.Date1;
                case "Date2": return TermNames.Date2;
                case "Date3": return TermNames.Date3;
                case "Date4": return TermNames.Date4;
                case "Date5": return TermNames.Date5;
                case "Date6": return TermNames.Date6;
                case "Date7": return TermNames.Date7;
                case "Date8": return TermNames.Date8;
                case "Date9": return TermNames.Date9;
                case "Date10": return TermNames.Date10;
                case "Date11": return TermNames.Date11;
                case "Date12": return TermNames.Date12;
                case "Date13": return TermNames.Date13;
                case "Date14": return TermNames.Date14;
                case "Date15": return TermNames.Date15;
                case "Date16": return TermNames.Date16;
                case "Date17": return TermNames.Date17;
                case "Date18": return TermNames.Date18;
                case "Date19": return TermNames.Date19;
                case "Date20": return TermNames.Date20;
                // Time1 to Time20 pair with the time getter in the same way, number for number.
                case "Time1": return TermNames.Time1;
                case "Time2": return TermNames.Time2;
                case "Time3": return TermNames.Time3;
                case "Time4": return TermNames.Time4;
                case "Time5": return TermNames.Time5;
                case "Time6": return TermNames.Time6;
                case "Time7": return TermNames.Time7;
                case "Time8": return TermNames.Time8;
                case "Time9": return TermNames.Time9;
                case "Time10": return TermNames.Time10;
                case "Time11": return TermNames.Time11;
                case "Time12": return TermNames.Time12;
                case "Time13": return TermNames.Time13;
                case "Time14": return TermNames.Time14;
                case "Time15": return TermNames.Time15;
                case "Time16": return TermNames.Time16;
                case "Time17": return TermNames.Time17;
                case "Time18": return TermNames.Time18;
                case "Time19": return TermNames.Time19;
                case "Time20": return TermNames.Time20;
                // Category strings yield CategoryN members, not CategoryNId. The Id suffix appears
                // only when the category getter reads the field, so the string "Category9Id"
                // itself throws here.
                case "Category1": return TermNames.Category1;
                case "Category2": return TermNames.Category2;
                case "Category3": return TermNames.Category3;
                case "Category4": return TermNames.Category4;
                case "Category5": return TermNames.Category5;
                case "Category6": return TermNames.Category6;
                case "Category7": return TermNames.Category7;
                case "Category8": return TermNames.Category8;
                case "Category9": return TermNames.Category9;
                case "Category10": return TermNames.Category10;
                case "Category11": return TermNames.Category11;
                case "Category12": return TermNames.Category12;
                case "Category13": return TermNames.Category13;
                case "Category14": return TermNames.Category14;
                case "Category15": return TermNames.Category15;
                case "Category16": return TermNames.Category16;
                case "Category17": return TermNames.Category17;
                case "Category18": return TermNames.Category18;
                case "Category19": return TermNames.Category19;
                case "Category20": return TermNames.Category20;
                // Period1 is the only Period name accepted; "Period2" throws.
                case "Period1": return TermNames.Period1;
                // UpdatedAt and CreatedAt can also be read through the date getter. UpdatedBy and
                // CreatedBy have no getter in this class and give null from all three.
                case "UpdatedAt": return TermNames.UpdatedAt;
                case "UpdatedBy": return TermNames.UpdatedBy;
                case "CreatedAt": return TermNames.CreatedAt;
                case "CreatedBy": return TermNames.CreatedBy;
                // The Base names return their own members. None of the three getters handles them,
                // so they too give null there.
                case "BaseId": return TermNames.BaseId;
                case "BaseManyId": return TermNames.BaseManyId;
                case "BaseOneId": return TermNames.BaseOneId;
                // The exception is a plain Exception, not an ArgumentException, so a catch aimed
                // only at argument errors will not trap it. Its message wraps the rejected input
                // in corner brackets and states in Japanese that it could not be converted; a null
                // input shows as empty brackets.
                default: throw new Exception(
                    $"「{termShortNameString}」を変換できませんでした。");
            }
        }
    }
}
