/*
 * Relation kinds with the same seven members and values as RelationTypes.
 */
namespace Prisarix.Core.Entity {
    public enum RelationAllTypes {
        Normal,
        One,
        Many,
        ManyMany,
        ParentOne,
        ParentMany,
        ParentManyMany
    }
}
