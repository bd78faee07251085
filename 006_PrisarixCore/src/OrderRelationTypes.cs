/*
 * Ordering relation kinds; Normal is 0, and PManyMany is the last at 3.
 */
namespace Prisarix.Core {
    public enum OrderRelationTypes {
        Normal,
        Many,
        ManyMany,
        PManyMany
    }
}
