/*
 * Two cardinalities; OneToZeroOrOne is 0 and therefore the default.
 */
namespace Prisarix.Core.Entity {
    public enum OneZeroTypes {
        OneToZeroOrOne,
        OneToOne
    }
}
