using System;
using System.Linq;
using Prisarix.Core;
using TermNames = Prisarix.Core.BaseTerm.TermNames;

namespace Prisarix.InfoTotal
{
    public partial class TotalItem : NotifyBase, IDisposable
    {
        /// <summary>
        /// Returns the total of one numeric field across the records from
        /// SelectorInfoInterfaceList(), formatted with the given format string. Only the twenty Num
        /// and twenty Int term names are summed; any other term name gives an empty string.
        /// </summary>
        private string GetSumOnTermName(TermNames termShortName, string format)
        {
            // Fetched once per call, so each total reflects the records at the moment it is asked
            // for.
            var lstSelector = SelectorInfoInterfaceList();
            string result;
            switch (termShortName)
            {
                case TermNames.tnNum1:
                    // The ?. operator compiles here only because Sum over a nullable selector
                    // returns a nullable. Enumerable.Sum skips null values and yields zero when
                    // the sequence is empty or every value is null, so a column with no entries
                    // shows a formatted zero, for example "0.00" with format "N2". Decimal
                    // addition throws OverflowException if the total goes past the decimal range.
                    result = lstSelector.Sum(x => x.Num1)?.ToString(format);
                    break;
                case TermNames.tnNum2:
                    result = lstSelector.Sum(x => x.Num2)?.ToString(format);
                    break;
                case TermNames.tnNum3:
                    result = lstSelector.Sum(x => x.Num3)?.ToString(format);
                    break;
                case TermNames.tnNum4:
                    result = lstSelector.Sum(x => x.Num4)?.ToString(format);
                    break;
                case TermNames.tnNum5:
                    result = lstSelector.Sum(x => x.Num5)?.ToString(format);
                    break;
                case TermNames.tnNum6:
                    result = lstSelector.Sum(x => x.Num6)?.ToString(format);
                    break;
                case TermNames.tnNum7:
                    result = lstSelector.Sum(x => x.Num7)?.ToString(format);
                    break;
                case TermNames.tnNum8:
                    result = lstSelector.Sum(x => x.Num8)?.ToString(format);
                    break;
                case TermNames.tnNum9:
                    result = lstSelector.Sum(x => x.Num9)?.ToString(format);
                    break;
                case TermNames.tnNum10:
                    result = lstSelector.Sum(x => x.Num10)?.ToString(format);
                    break;
                case TermNames.tnNum11:
                    result = lstSelector.Sum(x => x.Num11)?.ToString(format);
                    break;
                case TermNames.tnNum12:
                    result = lstSelector.Sum(x => x.Num12)?.ToString(format);
                    break;
                case TermNames.tnNum13:
                    result = lstSelector.Sum(x => x.Num13)?.ToString(format);
                    break;
                case TermNames.tnNum14:
                    result = lstSelector.Sum(x => x.Num14)?.ToString(format);
                    break;
                case TermNames.tnNum15:
                    result = lstSelector.Sum(x => x.Num15)?.ToString(format);
                    break;
                case TermNames.tnNum16:
                    result = lstSelector.Sum(x => x.Num16)?.ToString(format);
                    break;
                case TermNames.tnNum17:
                    result = lstSelector.Sum(x => x.Num17)?.ToString(format);
                    break;
                case TermNames.tnNum18:
                    result = lstSelector.Sum(x => x.Num18)?.ToString(format);
                    break;
                case TermNames.tnNum19:
                    result = lstSelector.Sum(x => x.Num19)?.ToString(format);
                    break;
                case TermNames.tnNum20:
                    result = lstSelector.Sum(x => x.Num20)?.ToString(format);
                    break;
                // The Int fields go through the integer Sum, which adds in a checked context. A
                // total beyond Int32.MaxValue throws OverflowException instead of wrapping to a
                // negative number. For example, two records of 2,000,000,000 each overflow here,
                // even though each value fits on its own.
                case TermNames.tnInt1:
                    // The format is applied as a numeric format for an integer. A format such as
                    // "N2" still shows two decimals, so 1234 becomes "1,234.00" under an
                    // invariant-style culture.
                    result = lstSelector.Sum(x => x.Int1)?.ToString(format);
                    break;
                case TermNames.tnInt2:
                    result = lstSelector.Sum(x => x.Int2)?.ToString(format);
                    break;
                case TermNames.tnInt3:
                    result = lstSelector.Sum(x => x.Int3)?.ToString(format);
                    break;
                case TermNames.tnInt4:
                    result = lstSelector.Sum(x => x.Int4)?.ToString(format);
                    break;
                case TermNames.tnInt5:
                    result = lstSelector.Sum(x => x.Int5)?.ToString(format);
                    break;
                case TermNames.tnInt6:
                    result = lstSelector.Sum(x => x.Int6)?.ToString(format);
                    break;
                case TermNames.tnInt7:
                    result = lstSelector.Sum(x => x.Int7)?.ToString(format);
                    break;
                case TermNames.tnInt8:
                    result = lstSelector.Sum(x => x.Int8)?.ToString(format);
                    break;
                case TermNames.tnInt9:
                    result = lstSelector.Sum(x => x.Int9)?.ToString(format);
                    break;
                case TermNames.tnInt10:
                    result = lstSelector.Sum(x => x.Int10)?.ToString(format);
                    break;
                case TermNames.tnInt11:
                    result = lstSelector.Sum(x => x.Int11)?.ToString(format);
                    break;
                case TermNames.tnInt12:
                    result = lstSelector.Sum(x => x.Int12)?.ToString(format);
                    break;
                case TermNames.tnInt13:
                    result = lstSelector.Sum(x => x.Int13)?.ToString(format);
                    break;
                case TermNames.tnInt14:
                    result = lstSelector.Sum(x => x.Int14)?.ToString(format);
                    break;
                case TermNames.tnInt15:
                    result = lstSelector.Sum(x => x.Int15)?.ToString(format);
                    break;
                case TermNames.tnInt16:
                    result = lstSelector.Sum(x => x.Int16)?.ToString(format);
                    break;
                case TermNames.tnInt17:
                    result = lstSelector.Sum(x => x.Int17)?.ToString(format);
                    break;
                case TermNames.tnInt18:
                    result = lstSelector.Sum(x => x.Int18)?.ToString(format);
                    break;
                case TermNames.tnInt19:
                    result = lstSelector.Sum(x => x.Int19)?.ToString(format);
                    break;
                case TermNames.tnInt20:
                    result = lstSelector.Sum(x => x.Int20)?.ToString(format);
                    break;
                // Callers get an empty string, not null, for a term that is not summable, so the
                // result can be bound directly without a null check.
                default:
                    result = "";
                    break;
            }
            // Result is the formatted total, or an empty string from the default branch.
            return result;
        }
    }
}
