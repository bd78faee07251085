/*
 * Year or quarter choices; Other is 0, and quarters Q1–Q4 are 3–6.
 */
namespace Prisarix.Core.Entity {
    public enum PeriodYQTypes {
        Other,
        Year,
        YearAndQuarter,
        Q1,
        Q2,
        Q3,
        Q4
    }
}
