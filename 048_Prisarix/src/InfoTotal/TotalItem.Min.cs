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
        /// Returns the smallest value of the chosen field across the selected records, formatted
        /// with format. Returns null when every selected record has no value in that field, or when
        /// there are no selected records at all. Returns empty text for any TermNames value that is
        /// not one of the listed Num, Int, Date or Time fields, so callers must tell null apart
        /// from empty text if they need to.
        /// </summary>
        private string GetMinOnTermName(TermNames termShortName, string format)
        {
            // The selection is read once and reused by whichever case matches. Each case runs Min
            // over it once, so the selected records are walked a single time per call.
            var items = SelectorInfoInterfaceList();
            string text;
            switch (termShortName)
            {
				case TermNames.Num1:
                    // Min over nullable values skips nulls and yields null instead of throwing
                    // when the sequence is empty or all null. A field that is empty on some
                    // records therefore never lowers the minimum. For example, values 5, null and
                    // 3 give 3.
                    var minNum1 = items.Min(x => x.Num1);
                    // The null-conditional call keeps text null when no record has a value. The
                    // format pattern is passed straight through, so a pattern the field's type
                    // does not accept throws a FormatException here rather than falling back to
                    // empty text.
                    text = minNum1?.ToString(format);
                    break;

				case TermNames.Num2:
                    var minNum2 = items.Min(x => x.Num2);
                    text = minNum2?.ToString(format);
                    break;
				
				case TermNames.Num3:
                    var minNum3 = items.Min(x => x.Num3);
                    text = minNum3?.ToString(format);
                    break;
				
				case TermNames.Num4:
                    var minNum4 = items.Min(x => x.Num4);
                    text = minNum4?.ToString(format);
                    break;
				
				case TermNames.Num5:
                    var minNum5 = items.Min(x => x.Num5);
                    text = minNum5?.ToString(format);
                    break;
				
				case TermNames.Num6:
                    var minNum6 = items.Min(x => x.Num6);
                    text = minNum6?.ToString(format);
                    break;
				
				case TermNames.Num7:
                    var minNum7 = items.Min(x => x.Num7);
                    text = minNum7?.ToString(format);
                    break;
				
				case TermNames.Num8:
                    var minNum8 = items.Min(x => x.Num8);
                    text = minNum8?.ToString(format);
                    break;
				
				case TermNames.Num9:
                    var minNum9 = items.Min(x => x.Num9);
                    text = minNum9?.ToString(format);
                    break;
				
				case TermNames.Num10:
                    var minNum10 = items.Min(x => x.Num10);
                    text = minNum10?.ToString(format);
                    break;
				
				case TermNames.Num11:
                    var minNum11 = items.Min(x => x.Num11);
                    text = minNum11?.ToString(format);
                    break;
				
				case TermNames.Num12:
                    var minNum12 = items.Min(x => x.Num12);
                    text = minNum12?.ToString(format);
                    break;
				
				case TermNames.Num13:
                    var minNum13 = items.Min(x => x.Num13);
                    text = minNum13?.ToString(format);
                    break;
				
				case TermNames.Num14:
                    var minNum14 = items.Min(x => x.Num14);
                    text = minNum14?.ToString(format);
                    break;
				
				case TermNames.Num15:
                    var minNum15 = items.Min(x => x.Num15);
                    text = minNum15?.ToString(format);
                    break;
				
				case TermNames.Num16:
                    var minNum16 = items.Min(x => x.Num16);
                    text = minNum16?.ToString(format);
                    break;
				
				case TermNames.Num17:
                    var minNum17 = items.Min(x => x.Num17);
                    text = minNum17?.ToString(format);
                    break;
				
				case TermNames.Num18:
                    var minNum18 = items.Min(x => x.Num18);
                    text = minNum18?.ToString(format);
                    break;
				
				case TermNames.Num19:
                    var minNum19 = items.Min(x => x.Num19);
                    text = minNum19?.ToString(format);
                    break;
				
				case TermNames.Num20:
                    var minNum20 = items.Min(x => x.Num20);
                    text = minNum20?.ToString(format);
                    break;
				
				// Whole-number fields take the same path. A decimal-place pattern still applies to
				// them, so "N2" turns 3 into "3.00".
				case TermNames.Int1:
                    var minInt1 = items.Min(x => x.Int1);
                    text = minInt1?.ToString(format);
                    break;
				
				case TermNames.Int2:
                    var minInt2 = items.Min(x => x.Int2);
                    text = minInt2?.ToString(format);
                    break;
				
				case TermNames.Int3:
                    var minInt3 = items.Min(x => x.Int3);
                    text = minInt3?.ToString(format);
                    break;
				
				case TermNames.Int4:
                    var minInt4 = items.Min(x => x.Int4);
                    text = minInt4?.ToString(format);
                    break;
				
				case TermNames.Int5:
                    var minInt5 = items.Min(x => x.Int5);
                    text = minInt5?.ToString(format);
                    break;
				
				case TermNames.Int6:
                    var minInt6 = items.Min(x => x.Int6);
                    text = minInt6?.ToString(format);
                    break;
				
				case TermNames.Int7:
                    var minInt7 = items.Min(x => x.Int7);
                    text = minInt7?.ToString(format);
                    break;
				
				case TermNames.Int8:
                    var minInt8 = items.Min(x => x.Int8);
                    text = minInt8?.ToString(format);
                    break;
				
				case TermNames.Int9:
                    var minInt9 = items.Min(x => x.Int9);
                    text = minInt9?.ToString(format);
                    break;
				
				case TermNames.Int10:
                    var minInt10 = items.Min(x => x.Int10);
                    text = minInt10?.ToString(format);
                    break;
				
				case TermNames.Int11:
                    var minInt11 = items.Min(x => x.Int11);
                    text = minInt11?.ToString(format);
                    break;
				
				case TermNames.Int12:
                    var minInt12 = items.Min(x => x.Int12);
                    text = minInt12?.ToString(format);
                    break;
				
				case TermNames.Int13:
                    var minInt13 = items.Min(x => x.Int13);
                    text = minInt13?.ToString(format);
                    break;
				
				case TermNames.Int14:
                    var minInt14 = items.Min(x => x.Int14);
                    text = minInt14?.ToString(format);
                    break;
				
				case TermNames.Int15:
                    var minInt15 = items.Min(x => x.Int15);
                    text = minInt15?.ToString(format);
                    break;
				
				case TermNames.Int16:
                    var minInt16 = items.Min(x => x.Int16);
                    text = minInt16?.ToString(format);
                    break;
				
				case TermNames.Int17:
                    var minInt17 = items.Min(x => x.Int17);
                    text = minInt17?.ToString(format);
                    break;
				
				case TermNames.Int18:
                    var minInt18 = items.Min(x => x.Int18);
                    text = minInt18?.ToString(format);
                    break;
				
				case TermNames.Int19:
                    var minInt19 = items.Min(x => x.Int19);
                    text = minInt19?.ToString(format);
                    break;
				
				case TermNames.Int20:
                    var minInt20 = items.Min(x => x.Int20);
                    text = minInt20?.ToString(format);
                    break;
				
				// Date fields are compared by their own ordering, so the earliest date wins. A
				// custom format such as "yyyy/MM/dd" applies only to the date value.
				case TermNames.Date1:
                    var minDate1 = items.Min(x => x.Date1);
                    text = minDate1?.ToString(format);
                    break;
				
				case TermNames.Date2:
                    var minDate2 = items.Min(x => x.Date2);
                    text = minDate2?.ToString(format);
                    break;
				
				case TermNames.Date3:
                    var minDate3 = items.Min(x => x.Date3);
                    text = minDate3?.ToString(format);
                    break;
				
				case TermNames.Date4:
                    var minDate4 = items.Min(x => x.Date4);
                    text = minDate4?.ToString(format);
                    break;
				
				case TermNames.Date5:
                    var minDate5 = items.Min(x => x.Date5);
                    text = minDate5?.ToString(format);
                    break;
				
				case TermNames.Date6:
                    var minDate6 = items.Min(x => x.Date6);
                    text = minDate6?.ToString(format);
                    break;
				
				case TermNames.Date7:
                    var minDate7 = items.Min(x => x.Date7);
                    text = minDate7?.ToString(format);
                    break;
				
				case TermNames.Date8:
                    var minDate8 = items.Min(x => x.Date8);
                    text = minDate8?.ToString(format);
                    break;
				
				case TermNames.Date9:
                    var minDate9 = items.Min(x => x.Date9);
                    text = minDate9?.ToString(format);
                    break;
				
				case TermNames.Date10:
                    var minDate10 = items.Min(x => x.Date10);
                    text = minDate10?.ToString(format);
                    break;
				
				case TermNames.Date11:
                    var minDate11 = items.Min(x => x.Date11);
                    text = minDate11?.ToString(format);
                    break;
				
				case TermNames.Date12:
                    var minDate12 = items.Min(x => x.Date12);
                    text = minDate12?.ToString(format);
                    break;
				
				case TermNames.Date13:
                    var minDate13 = items.Min(x => x.Date13);
                    text = minDate13?.ToString(format);
                    break;
				
				case TermNames.Date14:
                    var minDate14 = items.Min(x => x.Date14);
                    text = minDate14?.ToString(format);
                    break;
				
				case TermNames.Date15:
                    var minDate15 = items.Min(x => x.Date15);
                    text = minDate15?.ToString(format);
                    break;
				
				case TermNames.Date16:
                    var minDate16 = items.Min(x => x.Date16);
                    text = minDate16?.ToString(format);
                    break;
				
				case TermNames.Date17:
                    var minDate17 = items.Min(x => x.Date17);
                    text = minDate17?.ToString(format);
                    break;
				
				case TermNames.Date18:
                    var minDate18 = items.Min(x => x.Date18);
                    text = minDate18?.ToString(format);
                    break;
				
				case TermNames.Date19:
                    var minDate19 = items.Min(x => x.Date19);
                    text = minDate19?.ToString(format);
                    break;
				
				case TermNames.Date20:
                    var minDate20 = items.Min(x => x.Date20);
                    text = minDate20?.ToString(format);
                    break;
				
				// Time fields use the same rule, so the shortest or earliest time wins. The format
				// must be one the time field's type accepts, and format strings that suit dates
				// may not suit times.
				case TermNames.Time1:
                    var minTime1 = items.Min(x => x.Time1);
                    text = minTime1?.ToString(format);
                    break;
				
				case TermNames.Time2:
                    var minTime2 = items.Min(x => x.Time2);
                    text = minTime2?.ToString(format);
                    break;
				
				case TermNames.Time3:
                    var minTime3 = items.Min(x => x.Time3);
                    text = minTime3?.ToString(format);
                    break;
				
				case TermNames.Time4:
                    var minTime4 = items.Min(x => x.Time4);
                    text = minTime4?.ToString(format);
                    break;
				
				case TermNames.Time5:
                    var minTime5 = items.Min(x => x.Time5);
                    text = minTime5?.ToString(format);
                    break;
				
				case TermNames.Time6:
                    var minTime6 = items.Min(x => x.Time6);
                    text = minTime6?.ToString(format);
                    break;
				
				case TermNames.Time7:
                    var minTime7 = items.Min(x => x.Time7);
                    text = minTime7?.ToString(format);
                    break;
				
				case TermNames.Time8:
                    var minTime8 = items.Min(x => x.Time8);
                    text = minTime8?.ToString(format);
                    break;
				
				case TermNames.Time9:
                    var minTime9 = items.Min(x => x.Time9);
                    text = minTime9?.ToString(format);
                    break;
				
				case TermNames.Time10:
                    var minTime10 = items.Min(x => x.Time10);
                    text = minTime10?.ToString(format);
                    break;
				
				case TermNames.Time11:
                    var minTime11 = items.Min(x => x.Time11);
                    text = minTime11?.ToString(format);
                    break;
				
				case TermNames.Time12:
                    var minTime12 = items.Min(x => x.Time12);
                    text = minTime12?.ToString(format);
                    break;
				
				case TermNames.Time13:
                    var minTime13 = items.Min(x => x.Time13);
                    text = minTime13?.ToString(format);
                    break;
				
				case TermNames.Time14:
                    var minTime14 = items.Min(x => x.Time14);
                    text = minTime14?.ToString(format);
                    break;
				
				case TermNames.Time15:
                    var minTime15 = items.Min(x => x.Time15);
                    text = minTime15?.ToString(format);
                    break;
				
				case TermNames.Time16:
                    var minTime16 = items.Min(x => x.Time16);
                    text = minTime16?.ToString(format);
                    break;
				
				case TermNames.Time17:
                    var minTime17 = items.Min(x => x.Time17);
                    text = minTime17?.ToString(format);
                    break;
				
				case TermNames.Time18:
                    var minTime18 = items.Min(x => x.Time18);
                    text = minTime18?.ToString(format);
                    break;
				
				case TermNames.Time19:
                    var minTime19 = items.Min(x => x.Time19);
                    text = minTime19?.ToString(format);
                    break;
				
				case TermNames.Time20:
                    var minTime20 = items.Min(x => x.Time20);
                    text = minTime20?.ToString(format);
                    break;
				

                // Fields without a minimum case, including any added to TermNames later, fall
                // through to here and show as empty text rather than null. A new numeric, date or
                // time field needs its own case above to get a minimum.
                default:
                    text = "";
                    break;
            }

            // text is assigned on every path through the switch, so the value returned is always
            // one of three things: the formatted minimum, null, or empty text.
            return text;
        }

    }
}
