/*
 * Two membership tests, Number, and five aggregates from Count to Sum.
 */
namespace Prisarix.Core.Entity {
    public enum ManyOperatorTypes {
        Contains,
        NotContains,
        Number,
        Count,
        Average,
        Max,
        Min,
        Sum
    }
}
