/*
 * Computes the minimum of one chosen field across the records returned by
 * SelectorInfoInterfaceList and returns it as formatted text, as part of the partial TotalItem
 * class. The caller passes a term name that selects one of the numbered Num, Int, Date or Time
 * fields, together with a format pattern applied to the result. Each handled name maps to a single
 * Min over the same record sequence, so only the requested column is read. Term names outside
 * those four groups produce empty text, and a field with no value in any record produces null. No
 * state is kept between calls, so the result depends only on the arguments and the records the
 * list supplies at that moment.
 */
using System;
using System.Linq;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;

namespace Prisarix.InfoTotal
{
    public partial class TotalItem
	{

        /// <summary>
        /// The result takes one of three forms: the formatted minimum, null when the selected field
        /// has no value in any record or there are no records, or an empty string when the term
        /// name is not one of the 80 handled cases (Num1 to Num20, Int1 to Int20, Date1 to Date20
        /// and Time1 to Time20).
        /// </summary>
        private string GetMinOnTermName(TermNames termShortName, string format)
        {
            // The list is fetched once, before the switch, so it is obtained even for term names
            // that end in the default branch. Each handled case then reads it with exactly one Min
            // call.
            var items = SelectorInfoInterfaceList();
            // Declared without an initial value, so C# definite assignment forces every branch,
            // including default, to set it before the return. A new case that forgets the
            // assignment fails to compile instead of returning an unset result.
            string text;
            // Each case name must match the property read in its lambda. A mismatch would still
            // compile, because all the fields of a group share a shape, but it would report the
            // minimum of a different column under the requested name.
            switch (termShortName)
            {
				case TermNames.Num1:
                    // Min over nullable values skips nulls and yields null instead of throwing
                    // when the sequence is empty or all null. A field that is empty on some
                    // records therefore never lowers the minimum. For example, values 5, null and
                    // 3 give 3.
                    // The null-conditional call keeps text null when no record has a value. The
                    // format pattern is passed straight through, so a pattern the field's type
                    // does not accept throws a FormatException here rather than falling back to
                    // empty text.
                    text = items.Min(x => x.Num1)?.ToString(format);
                    break;

				// Num2 through Num20 follow the same rule as Num1. For example, a column holding
				// only null and null yields null, while 0 and null yield 0, which is then passed
				// through the format pattern.
				case TermNames.Num2:
                    text = items.Min(x => x.Num2)?.ToString(format);
                    break;
				
				case TermNames.Num3:
                    text = items.Min(x => x.Num3)?.ToString(format);
                    break;
				
				case TermNames.Num4:
                    text = items.Min(x => x.Num4)?.ToString(format);
                    break;
				
				case TermNames.Num5:
                    text = items.Min(x => x.Num5)?.ToString(format);
                    break;
				
				case TermNames.Num6:
                    text = items.Min(x => x.Num6)?.ToString(format);
                    break;
				
				case TermNames.Num7:
                    text = items.Min(x => x.Num7)?.ToString(format);
                    break;
				
				case TermNames.Num8:
                    text = items.Min(x => x.Num8)?.ToString(format);
                    break;
				
				case TermNames.Num9:
                    text = items.Min(x => x.Num9)?.ToString(format);
                    break;
				
				case TermNames.Num10:
                    text = items.Min(x => x.Num10)?.ToString(format);
                    break;
				
				case TermNames.Num11:
                    text = items.Min(x => x.Num11)?.ToString(format);
                    break;
				
				case TermNames.Num12:
                    text = items.Min(x => x.Num12)?.ToString(format);
                    break;
				
				case TermNames.Num13:
                    text = items.Min(x => x.Num13)?.ToString(format);
                    break;
				
				case TermNames.Num14:
                    text = items.Min(x => x.Num14)?.ToString(format);
                    break;
				
				case TermNames.Num15:
                    text = items.Min(x => x.Num15)?.ToString(format);
                    break;
				
				case TermNames.Num16:
                    text = items.Min(x => x.Num16)?.ToString(format);
                    break;
				
				case TermNames.Num17:
                    text = items.Min(x => x.Num17)?.ToString(format);
                    break;
				
				case TermNames.Num18:
                    text = items.Min(x => x.Num18)?.ToString(format);
                    break;
				
				case TermNames.Num19:
                    text = items.Min(x => x.Num19)?.ToString(format);
                    break;
				
				case TermNames.Num20:
                    text = items.Min(x => x.Num20)?.ToString(format);
                    break;
				
				// The Int fields use the same nullable Min and null-conditional formatting. For
				// example, values 4, -2 and null give -2. Zero is a real value here and is
				// distinct from null, so a column of zeros returns formatted zero text, not null.
				case TermNames.Int1:
                    text = items.Min(x => x.Int1)?.ToString(format);
                    break;
				
				case TermNames.Int2:
                    text = items.Min(x => x.Int2)?.ToString(format);
                    break;
				
				case TermNames.Int3:
                    text = items.Min(x => x.Int3)?.ToString(format);
                    break;
				
				case TermNames.Int4:
                    text = items.Min(x => x.Int4)?.ToString(format);
                    break;
				
				case TermNames.Int5:
                    text = items.Min(x => x.Int5)?.ToString(format);
                    break;
				
				case TermNames.Int6:
                    text = items.Min(x => x.Int6)?.ToString(format);
                    break;
				
				case TermNames.Int7:
                    text = items.Min(x => x.Int7)?.ToString(format);
                    break;
				
				case TermNames.Int8:
                    text = items.Min(x => x.Int8)?.ToString(format);
                    break;
				
				case TermNames.Int9:
                    text = items.Min(x => x.Int9)?.ToString(format);
                    break;
				
				case TermNames.Int10:
                    text = items.Min(x => x.Int10)?.ToString(format);
                    break;
				
				case TermNames.Int11:
                    text = items.Min(x => x.Int11)?.ToString(format);
                    break;
				
				case TermNames.Int12:
                    text = items.Min(x => x.Int12)?.ToString(format);
                    break;
				
				case TermNames.Int13:
                    text = items.Min(x => x.Int13)?.ToString(format);
                    break;
				
				case TermNames.Int14:
                    text = items.Min(x => x.Int14)?.ToString(format);
                    break;
				
				case TermNames.Int15:
                    text = items.Min(x => x.Int15)?.ToString(format);
                    break;
				
				case TermNames.Int16:
                    text = items.Min(x => x.Int16)?.ToString(format);
                    break;
				
				case TermNames.Int17:
                    text = items.Min(x => x.Int17)?.ToString(format);
                    break;
				
				case TermNames.Int18:
                    text = items.Min(x => x.Int18)?.ToString(format);
                    break;
				
				case TermNames.Int19:
                    text = items.Min(x => x.Int19)?.ToString(format);
                    break;
				
				case TermNames.Int20:
                    text = items.Min(x => x.Int20)?.ToString(format);
                    break;
				
				// Min compares values by the field type's own default ordering, exactly as for the
				// Num and Int fields. The format string is interpreted by that type's ToString, so
				// a pattern that suits a numeric column may mean something different or throw when
				// used with a Date term.
				case TermNames.Date1:
                    text = items.Min(x => x.Date1)?.ToString(format);
                    break;
				
				case TermNames.Date2:
                    text = items.Min(x => x.Date2)?.ToString(format);
                    break;
				
				case TermNames.Date3:
                    text = items.Min(x => x.Date3)?.ToString(format);
                    break;
				
				case TermNames.Date4:
                    text = items.Min(x => x.Date4)?.ToString(format);
                    break;
				
				case TermNames.Date5:
                    text = items.Min(x => x.Date5)?.ToString(format);
                    break;
				
				case TermNames.Date6:
                    text = items.Min(x => x.Date6)?.ToString(format);
                    break;
				
				case TermNames.Date7:
                    text = items.Min(x => x.Date7)?.ToString(format);
                    break;
				
				case TermNames.Date8:
                    text = items.Min(x => x.Date8)?.ToString(format);
                    break;
				
				case TermNames.Date9:
                    text = items.Min(x => x.Date9)?.ToString(format);
                    break;
				
				case TermNames.Date10:
                    text = items.Min(x => x.Date10)?.ToString(format);
                    break;
				
				case TermNames.Date11:
                    text = items.Min(x => x.Date11)?.ToString(format);
                    break;
				
				case TermNames.Date12:
                    text = items.Min(x => x.Date12)?.ToString(format);
                    break;
				
				case TermNames.Date13:
                    text = items.Min(x => x.Date13)?.ToString(format);
                    break;
				
				case TermNames.Date14:
                    text = items.Min(x => x.Date14)?.ToString(format);
                    break;
				
				case TermNames.Date15:
                    text = items.Min(x => x.Date15)?.ToString(format);
                    break;
				
				case TermNames.Date16:
                    text = items.Min(x => x.Date16)?.ToString(format);
                    break;
				
				case TermNames.Date17:
                    text = items.Min(x => x.Date17)?.ToString(format);
                    break;
				
				case TermNames.Date18:
                    text = items.Min(x => x.Date18)?.ToString(format);
                    break;
				
				case TermNames.Date19:
                    text = items.Min(x => x.Date19)?.ToString(format);
                    break;
				
				case TermNames.Date20:
                    text = items.Min(x => x.Date20)?.ToString(format);
                    break;
				
				// The Time fields repeat the pattern once more. All four groups share the single
				// format parameter, so the caller must supply a pattern suited to whichever group
				// the term name selects, or the ToString call can fail for that type.
				case TermNames.Time1:
                    text = items.Min(x => x.Time1)?.ToString(format);
                    break;
				
				case TermNames.Time2:
                    text = items.Min(x => x.Time2)?.ToString(format);
                    break;
				
				case TermNames.Time3:
                    text = items.Min(x => x.Time3)?.ToString(format);
                    break;
				
				case TermNames.Time4:
                    text = items.Min(x => x.Time4)?.ToString(format);
                    break;
				
				case TermNames.Time5:
                    text = items.Min(x => x.Time5)?.ToString(format);
                    break;
				
				case TermNames.Time6:
                    text = items.Min(x => x.Time6)?.ToString(format);
                    break;
				
				case TermNames.Time7:
                    text = items.Min(x => x.Time7)?.ToString(format);
                    break;
				
				case TermNames.Time8:
                    text = items.Min(x => x.Time8)?.ToString(format);
                    break;
				
				case TermNames.Time9:
                    text = items.Min(x => x.Time9)?.ToString(format);
                    break;
				
				case TermNames.Time10:
                    text = items.Min(x => x.Time10)?.ToString(format);
                    break;
				
				case TermNames.Time11:
                    text = items.Min(x => x.Time11)?.ToString(format);
                    break;
				
				case TermNames.Time12:
                    text = items.Min(x => x.Time12)?.ToString(format);
                    break;
				
				case TermNames.Time13:
                    text = items.Min(x => x.Time13)?.ToString(format);
                    break;
				
				case TermNames.Time14:
                    text = items.Min(x => x.Time14)?.ToString(format);
                    break;
				
				case TermNames.Time15:
                    text = items.Min(x => x.Time15)?.ToString(format);
                    break;
				
				case TermNames.Time16:
                    text = items.Min(x => x.Time16)?.ToString(format);
                    break;
				
				case TermNames.Time17:
                    text = items.Min(x => x.Time17)?.ToString(format);
                    break;
				
				case TermNames.Time18:
                    text = items.Min(x => x.Time18)?.ToString(format);
                    break;
				
				case TermNames.Time19:
                    text = items.Min(x => x.Time19)?.ToString(format);
                    break;
				
				case TermNames.Time20:
                    text = items.Min(x => x.Time20)?.ToString(format);
                    break;
				

                // Any TermNames value not listed above lands here and gets an empty string rather
                // than null. This lets a caller tell an unsupported term, which gives empty text,
                // from a supported term with no data, which gives null.
                default:
                    text = "";
                    break;
            }

            // The returned text may be null, so callers that concatenate it, measure its length or
            // compare it must allow for a missing minimum as well as for the empty-string case.
            return text;
        }

    }
}
