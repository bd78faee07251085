/*
 * Seven relation kinds, matching RelationAllTypes member for member.
 */
namespace Prisarix.Core.Entity {
    public enum RelationTypes {
        Normal,
        One,
        Many,
        ManyMany,
        ParentOne,
        ParentMany,
        ParentManyMany,
    }
}
