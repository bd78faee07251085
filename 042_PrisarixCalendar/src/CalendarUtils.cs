using System;
using Prisarix.Core;
using static Prisarix.Core.BaseTerm.TermNames;
using static Prisarix.Core.BaseTerm.TermTypes;
using BaseTerm = Prisarix.Core.BaseTerm;

namespace Prisarix.Calendar;

/// <summary>
/// Maps each term name to one of the calendar display types.
/// </summary>
public class CalendarUtils
{
    /// <summary>
    /// Every enum value must fall in one of the ranges below; a value left out reaches the
    /// default branch and throws.
    /// </summary>
    public BaseTerm.TermTypes GetTermTypeFromTermShortName(BaseTerm.TermNames termShortName)
    {
        switch (termShortName)
        {
            // The field blocks of the records, in TermNames order.
            case >= Text1 and <= Text100:
                return Text;
            case >= Num1 and <= Num20:
                return BaseTerm.TermTypes.Decimal;
            case >= Int1 and <= Int20:
                return Int;
            case >= Check1 and <= Check20:
                return Check;
            case >= Date1 and <= Date20:
                return Date;
            case >= Time1 and <= Time20:
                return Time;
            case >= Category1 and <= Category20:
                return Category;
            // The period and the ids are numbers, the times of change dates, the accounts and
            // the extra data text.
            case Period1:
            case BaseId:
            case BaseManyId:
            case BaseOneId:
                return Int;
            case UpdatedAt:
            case CreatedAt:
                return Date;
            case UpdatedBy:
            case CreatedBy:
            case Ex:
                return Text;
            // Throws a bare Exception with no message, so the caller receives no indication of
            // which term name was unmapped.
            default:
                throw new Exception();
        }
    }
}
