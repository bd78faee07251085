/*
 * Finds the largest value of one chosen term field across the items from SelectorInfoInterfaceList
 * and returns it as formatted text. A TermNames value picks the property: the switch covers the
 * Num, Int, Date and Time groups, each numbered 1 to 20. The method runs Max over that property
 * and then applies the caller's format string through a null-conditional ToString. Any TermNames
 * member outside these eighty cases gives an empty string. This part of the partial TotalItem
 * class shares no state with other methods beyond the selector list it reads. Results are computed
 * fresh on each call and never cached.
 */
using System.Linq.Dynamic.Core;

using Prisarix.Core;
using Prisarix.Core.Entity;

using Prisarix.Validation;
using System;
using Prisarix.License;
using Prisarix.Core.BaseTerm;
using System.Linq;

namespace Prisarix.InfoTotal
{
    public partial class TotalItem
        : NotifyBase, IDisposable
    {
        /// <summary>
        /// Returns one of three kinds of result, and callers should tell them apart. A formatted
        /// maximum comes back when at least one value exists. Null comes back when the chosen term
        /// exists but Max yields null, because the ?. operator skips ToString. An empty string
        /// comes back only when termShortName is not one of the handled members. The format
        /// argument is passed unchanged to the value type's own ToString(format), so it must suit
        /// the kind of term chosen. A number pattern is not checked against a date term.
        /// </summary>
        private string GetMaxOnTermName(TermNames termShortName, string format)
        {
            string result;
            // The item source is fetched once, before the switch, so whichever branch runs
            // aggregates over that single sequence. The switch only decides which property the Max
            // lambda reads. Adding a term means adding a case here that reads the matching
            // property. Until that case exists, the new term falls through to the default branch
            // and yields an empty string.
            var selectorList = this.SelectorInfoInterfaceList();
            switch (termShortName)
            {
                case TermNames.Num1:
                    // Worked example: suppose Num1 is a nullable number and the items hold 4.5,
                    // null and 7.25. Max skips the null and returns 7.25, and a format of "0.00"
                    // renders it as "7.25". If every item's Num1 is null, or the sequence is
                    // empty, the nullable Max yields null. In that case the whole expression gives
                    // null rather than "" or "0.00". The same pattern repeats unchanged for Num2
                    // to Num20.
                    result = selectorList.Max(x => x.Num1)?.ToString(format);
                    break;
                case TermNames.Num2:
                    result = selectorList.Max(x => x.Num2)?.ToString(format);
                    break;
                case TermNames.Num3:
                    result = selectorList.Max(x => x.Num3)?.ToString(format);
                    break;
                case TermNames.Num4:
                    result = selectorList.Max(x => x.Num4)?.ToString(format);
                    break;
                case TermNames.Num5:
                    result = selectorList.Max(x => x.Num5)?.ToString(format);
                    break;
                case TermNames.Num6:
                    result = selectorList.Max(x => x.Num6)?.ToString(format);
                    break;
                case TermNames.Num7:
                    result = selectorList.Max(x => x.Num7)?.ToString(format);
                    break;
                case TermNames.Num8:
                    result = selectorList.Max(x => x.Num8)?.ToString(format);
                    break;
                case TermNames.Num9:
                    result = selectorList.Max(x => x.Num9)?.ToString(format);
                    break;
                case TermNames.Num10:
                    result = selectorList.Max(x => x.Num10)?.ToString(format);
                    break;
                case TermNames.Num11:
                    result = selectorList.Max(x => x.Num11)?.ToString(format);
                    break;
                case TermNames.Num12:
                    result = selectorList.Max(x => x.Num12)?.ToString(format);
                    break;
                case TermNames.Num13:
                    result = selectorList.Max(x => x.Num13)?.ToString(format);
                    break;
                case TermNames.Num14:
                    result = selectorList.Max(x => x.Num14)?.ToString(format);
                    break;
                case TermNames.Num15:
                    result = selectorList.Max(x => x.Num15)?.ToString(format);
                    break;
                case TermNames.Num16:
                    result = selectorList.Max(x => x.Num16)?.ToString(format);
                    break;
                case TermNames.Num17:
                    result = selectorList.Max(x => x.Num17)?.ToString(format);
                    break;
                case TermNames.Num18:
                    result = selectorList.Max(x => x.Num18)?.ToString(format);
                    break;
                case TermNames.Num19:
                    result = selectorList.Max(x => x.Num19)?.ToString(format);
                    break;
                case TermNames.Num20:
                    result = selectorList.Max(x => x.Num20)?.ToString(format);
                    break;
                case TermNames.Int1:
                    // The Int group follows the same shape as the Num group, reading the Int1 to
                    // Int20 properties in turn. The format string reaches the integer's ToString.
                    // For example, with values 3, 12 and 9 and a format of "N0", Max picks 12 and
                    // ToString renders it by the current culture's number rules. As before, a null
                    // maximum leaves the result null.
                    result = selectorList.Max(x => x.Int1)?.ToString(format);
                    break;
                case TermNames.Int2:
                    result = selectorList.Max(x => x.Int2)?.ToString(format);
                    break;
                case TermNames.Int3:
                    result = selectorList.Max(x => x.Int3)?.ToString(format);
                    break;
                case TermNames.Int4:
                    result = selectorList.Max(x => x.Int4)?.ToString(format);
                    break;
                case TermNames.Int5:
                    result = selectorList.Max(x => x.Int5)?.ToString(format);
                    break;
                case TermNames.Int6:
                    result = selectorList.Max(x => x.Int6)?.ToString(format);
                    break;
                case TermNames.Int7:
                    result = selectorList.Max(x => x.Int7)?.ToString(format);
                    break;
                case TermNames.Int8:
                    result = selectorList.Max(x => x.Int8)?.ToString(format);
                    break;
                case TermNames.Int9:
                    result = selectorList.Max(x => x.Int9)?.ToString(format);
                    break;
                case TermNames.Int10:
                    result = selectorList.Max(x => x.Int10)?.ToString(format);
                    break;
                case TermNames.Int11:
                    result = selectorList.Max(x => x.Int11)?.ToString(format);
                    break;
                case TermNames.Int12:
                    result = selectorList.Max(x => x.Int12)?.ToString(format);
                    break;
                case TermNames.Int13:
                    result = selectorList.Max(x => x.Int13)?.ToString(format);
                    break;
                case TermNames.Int14:
                    result = selectorList.Max(x => x.Int14)?.ToString(format);
                    break;
                case TermNames.Int15:
                    result = selectorList.Max(x => x.Int15)?.ToString(format);
                    break;
                case TermNames.Int16:
                    result = selectorList.Max(x => x.Int16)?.ToString(format);
                    break;
                case TermNames.Int17:
                    result = selectorList.Max(x => x.Int17)?.ToString(format);
                    break;
                case TermNames.Int18:
                    result = selectorList.Max(x => x.Int18)?.ToString(format);
                    break;
                case TermNames.Int19:
                    result = selectorList.Max(x => x.Int19)?.ToString(format);
                    break;
                case TermNames.Int20:
                    result = selectorList.Max(x => x.Int20)?.ToString(format);
                    break;
                case TermNames.Date1:
                    // The Date group compares values by their natural ordering, so Max picks the
                    // latest value held in that property across all items. The format string is
                    // then read as a date pattern by the value's ToString. A caller that passes a
                    // numeric pattern such as "0.00" here gets the date type's interpretation of
                    // those characters, not a number, so the format must match the term group.
                    result = selectorList.Max(x => x.Date1)?.ToString(format);
                    break;
                case TermNames.Date2:
                    result = selectorList.Max(x => x.Date2)?.ToString(format);
                    break;
                case TermNames.Date3:
                    result = selectorList.Max(x => x.Date3)?.ToString(format);
                    break;
                case TermNames.Date4:
                    result = selectorList.Max(x => x.Date4)?.ToString(format);
                    break;
                case TermNames.Date5:
                    result = selectorList.Max(x => x.Date5)?.ToString(format);
                    break;
                case TermNames.Date6:
                    result = selectorList.Max(x => x.Date6)?.ToString(format);
                    break;
                case TermNames.Date7:
                    result = selectorList.Max(x => x.Date7)?.ToString(format);
                    break;
                case TermNames.Date8:
                    result = selectorList.Max(x => x.Date8)?.ToString(format);
                    break;
                case TermNames.Date9:
                    result = selectorList.Max(x => x.Date9)?.ToString(format);
                    break;
                case TermNames.Date10:
                    result = selectorList.Max(x => x.Date10)?.ToString(format);
                    break;
                case TermNames.Date11:
                    result = selectorList.Max(x => x.Date11)?.ToString(format);
                    break;
                case TermNames.Date12:
                    result = selectorList.Max(x => x.Date12)?.ToString(format);
                    break;
                case TermNames.Date13:
                    result = selectorList.Max(x => x.Date13)?.ToString(format);
                    break;
                case TermNames.Date14:
                    result = selectorList.Max(x => x.Date14)?.ToString(format);
                    break;
                case TermNames.Date15:
                    result = selectorList.Max(x => x.Date15)?.ToString(format);
                    break;
                case TermNames.Date16:
                    result = selectorList.Max(x => x.Date16)?.ToString(format);
                    break;
                case TermNames.Date17:
                    result = selectorList.Max(x => x.Date17)?.ToString(format);
                    break;
                case TermNames.Date18:
                    result = selectorList.Max(x => x.Date18)?.ToString(format);
                    break;
                case TermNames.Date19:
                    result = selectorList.Max(x => x.Date19)?.ToString(format);
                    break;
                case TermNames.Date20:
                    result = selectorList.Max(x => x.Date20)?.ToString(format);
                    break;
                case TermNames.Time1:
                    // The Time group is handled like the Date group: Max picks the greatest Time
                    // value across the items, and the result is formatted with the caller's
                    // pattern. The pattern rules belong to whatever type the Time properties have.
                    // A format that works for a Date term may not produce the same output, or may
                    // not be accepted at all, for a Time term.
                    result = selectorList.Max(x => x.Time1)?.ToString(format);
                    break;
                case TermNames.Time2:
                    result = selectorList.Max(x => x.Time2)?.ToString(format);
                    break;
                case TermNames.Time3:
                    result = selectorList.Max(x => x.Time3)?.ToString(format);
                    break;
                case TermNames.Time4:
                    result = selectorList.Max(x => x.Time4)?.ToString(format);
                    break;
                case TermNames.Time5:
                    result = selectorList.Max(x => x.Time5)?.ToString(format);
                    break;
                case TermNames.Time6:
                    result = selectorList.Max(x => x.Time6)?.ToString(format);
                    break;
                case TermNames.Time7:
                    result = selectorList.Max(x => x.Time7)?.ToString(format);
                    break;
                case TermNames.Time8:
                    result = selectorList.Max(x => x.Time8)?.ToString(format);
                    break;
                case TermNames.Time9:
                    result = selectorList.Max(x => x.Time9)?.ToString(format);
                    break;
                case TermNames.Time10:
                    result = selectorList.Max(x => x.Time10)?.ToString(format);
                    break;
                case TermNames.Time11:
                    result = selectorList.Max(x => x.Time11)?.ToString(format);
                    break;
                case TermNames.Time12:
                    result = selectorList.Max(x => x.Time12)?.ToString(format);
                    break;
                case TermNames.Time13:
                    result = selectorList.Max(x => x.Time13)?.ToString(format);
                    break;
                case TermNames.Time14:
                    result = selectorList.Max(x => x.Time14)?.ToString(format);
                    break;
                case TermNames.Time15:
                    result = selectorList.Max(x => x.Time15)?.ToString(format);
                    break;
                case TermNames.Time16:
                    result = selectorList.Max(x => x.Time16)?.ToString(format);
                    break;
                case TermNames.Time17:
                    result = selectorList.Max(x => x.Time17)?.ToString(format);
                    break;
                case TermNames.Time18:
                    result = selectorList.Max(x => x.Time18)?.ToString(format);
                    break;
                case TermNames.Time19:
                    result = selectorList.Max(x => x.Time19)?.ToString(format);
                    break;
                case TermNames.Time20:
                    result = selectorList.Max(x => x.Time20)?.ToString(format);
                    break;
                // Any TermNames member not listed above lands here, whether it belongs to another
                // term kind or has no matching property. The method returns an empty string
                // instead of throwing. This also keeps result definitely assigned on every path,
                // which the compiler needs before the return below.
                default:
                    result = "";
                    break;
            }
            // The returned string is null, empty or formatted text as set by the branch that ran.
            // A caller that shows it directly should treat null and "" both as no value.
            return result;
        }
    }
}
