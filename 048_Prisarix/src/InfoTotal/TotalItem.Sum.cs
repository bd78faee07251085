/*
 * Totals one numeric column over the items returned by SelectorInfoInterfaceList and returns that
 * total as text. GetSumOnTermName maps a TermNames value to the matching Num1–Num20 or Int1–Int20
 * property, sums that property across the list, and formats the total with the caller's format
 * string. Any other term name yields an empty string.
 */
using System;
using System.Linq;
using Prisarix.Core;
using TermNames = Prisarix.Core.BaseTerm.TermNames;

namespace Prisarix.InfoTotal
{
    public partial class TotalItem : NotifyBase, IDisposable
    {
        /// <summary>
        /// Returns the formatted total for the column named by termShortName. The format string
        /// goes straight to the total's ToString, so a standard .NET numeric format applies. For
        /// example, "N2" on a total of 1234.5 gives "1,234.50" under an en-US culture.
        /// </summary>
        private string GetSumOnTermName(TermNames termShortName, string format)
        {
            // The list is fetched fresh on every call and only one case runs, so each call walks
            // the current list once; totals are not cached between calls.
            var lstSelector = SelectorInfoInterfaceList();
            string result;
            // Every case has the same shape. A new summable column needs its own TermNames member
            // and a matching case here; otherwise it falls to the default and shows as an empty
            // string.
            switch (termShortName)
            {
                case TermNames.Num1:
                    // The null-conditional ?. shows that the summed type is nullable. If the sum
                    // is null, result stays null rather than becoming text, so callers may receive
                    // either null or a formatted string.
                    result = lstSelector.Sum(x => x.Num1)?.ToString(format);
                    break;
                case TermNames.Num2:
                    result = lstSelector.Sum(x => x.Num2)?.ToString(format);
                    break;
                case TermNames.Num3:
                    result = lstSelector.Sum(x => x.Num3)?.ToString(format);
                    break;
                case TermNames.Num4:
                    result = lstSelector.Sum(x => x.Num4)?.ToString(format);
                    break;
                case TermNames.Num5:
                    result = lstSelector.Sum(x => x.Num5)?.ToString(format);
                    break;
                case TermNames.Num6:
                    result = lstSelector.Sum(x => x.Num6)?.ToString(format);
                    break;
                case TermNames.Num7:
                    result = lstSelector.Sum(x => x.Num7)?.ToString(format);
                    break;
                case TermNames.Num8:
                    result = lstSelector.Sum(x => x.Num8)?.ToString(format);
                    break;
                case TermNames.Num9:
                    result = lstSelector.Sum(x => x.Num9)?.ToString(format);
                    break;
                case TermNames.Num10:
                    result = lstSelector.Sum(x => x.Num10)?.ToString(format);
                    break;
                case TermNames.Num11:
                    result = lstSelector.Sum(x => x.Num11)?.ToString(format);
                    break;
                case TermNames.Num12:
                    result = lstSelector.Sum(x => x.Num12)?.ToString(format);
                    break;
                case TermNames.Num13:
                    result = lstSelector.Sum(x => x.Num13)?.ToString(format);
                    break;
                case TermNames.Num14:
                    result = lstSelector.Sum(x => x.Num14)?.ToString(format);
                    break;
                case TermNames.Num15:
                    result = lstSelector.Sum(x => x.Num15)?.ToString(format);
                    break;
                case TermNames.Num16:
                    result = lstSelector.Sum(x => x.Num16)?.ToString(format);
                    break;
                case TermNames.Num17:
                    result = lstSelector.Sum(x => x.Num17)?.ToString(format);
                    break;
                case TermNames.Num18:
                    result = lstSelector.Sum(x => x.Num18)?.ToString(format);
                    break;
                case TermNames.Num19:
                    result = lstSelector.Sum(x => x.Num19)?.ToString(format);
                    break;
                case TermNames.Num20:
                    result = lstSelector.Sum(x => x.Num20)?.ToString(format);
                    break;
                // The Int cases repeat the Num pattern for the Int1–Int20 properties and use the
                // same format string. A decimal format therefore also applies to these integer
                // totals: with "N2" and an en-US culture, a total of 7 shows as "7.00".
                case TermNames.Int1:
                    result = lstSelector.Sum(x => x.Int1)?.ToString(format);
                    break;
                case TermNames.Int2:
                    result = lstSelector.Sum(x => x.Int2)?.ToString(format);
                    break;
                case TermNames.Int3:
                    result = lstSelector.Sum(x => x.Int3)?.ToString(format);
                    break;
                case TermNames.Int4:
                    result = lstSelector.Sum(x => x.Int4)?.ToString(format);
                    break;
                case TermNames.Int5:
                    result = lstSelector.Sum(x => x.Int5)?.ToString(format);
                    break;
                case TermNames.Int6:
                    result = lstSelector.Sum(x => x.Int6)?.ToString(format);
                    break;
                case TermNames.Int7:
                    result = lstSelector.Sum(x => x.Int7)?.ToString(format);
                    break;
                case TermNames.Int8:
                    result = lstSelector.Sum(x => x.Int8)?.ToString(format);
                    break;
                case TermNames.Int9:
                    result = lstSelector.Sum(x => x.Int9)?.ToString(format);
                    break;
                case TermNames.Int10:
                    result = lstSelector.Sum(x => x.Int10)?.ToString(format);
                    break;
                case TermNames.Int11:
                    result = lstSelector.Sum(x => x.Int11)?.ToString(format);
                    break;
                case TermNames.Int12:
                    result = lstSelector.Sum(x => x.Int12)?.ToString(format);
                    break;
                case TermNames.Int13:
                    result = lstSelector.Sum(x => x.Int13)?.ToString(format);
                    break;
                case TermNames.Int14:
                    result = lstSelector.Sum(x => x.Int14)?.ToString(format);
                    break;
                case TermNames.Int15:
                    result = lstSelector.Sum(x => x.Int15)?.ToString(format);
                    break;
                case TermNames.Int16:
                    result = lstSelector.Sum(x => x.Int16)?.ToString(format);
                    break;
                case TermNames.Int17:
                    result = lstSelector.Sum(x => x.Int17)?.ToString(format);
                    break;
                case TermNames.Int18:
                    result = lstSelector.Sum(x => x.Int18)?.ToString(format);
                    break;
                case TermNames.Int19:
                    result = lstSelector.Sum(x => x.Int19)?.ToString(format);
                    break;
                case TermNames.Int20:
                    result = lstSelector.Sum(x => x.Int20)?.ToString(format);
                    break;
                // Any term outside the two handled ranges returns an empty string instead of
                // throwing, so an unsupported column displays as blank.
                default:
                    result = "";
                    break;
            }
            // Each branch assigns result before breaking, so the variable is always set here.
            return result;
        }
    }
}
