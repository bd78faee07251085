/*
 * Period filter choices; Empty is 0, distinct from Unset, the last member at 9.
 */
namespace Prisarix.Core.Entity {
    public enum PeriodFilterTypes {
        Empty,
        All,
        YearAfterNext,
        NextYear,
        ThisYear,
        LastYear,
        YearBeforeLast,
        Years,
        YearNumber,
        Unset
    }
}
