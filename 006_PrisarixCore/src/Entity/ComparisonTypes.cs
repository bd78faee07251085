/*
 * Sixteen operators: And and Or as connectives, then value comparisons, string matches with
 * negations, and boolean tests.
 */
namespace Prisarix.Core.Entity {
    public enum ComparisonTypes {
        And,
        Or,
        Equal,
        NotEqual,
        LessThan,
        GreaterThan,
        LessThanOrEqual,
        GreaterThanOrEqual,
        Contains,
        NotContains,
        StartsWith,
        NotStartsWith,
        EndsWith,
        NotEndsWith,
        IsTrue,
        IsFalse
    }
}
