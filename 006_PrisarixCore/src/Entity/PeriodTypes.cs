/*
 * Three period granularities; YearOnly is 0, the default value.
 */
namespace Prisarix.Core.Entity {
    public enum PeriodTypes {
        YearOnly,
        BusinessYear,
        Quarter
    }
}
