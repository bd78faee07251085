/*
 * Search relations; None is 0, then three child and three parent kinds.
 */
namespace Prisarix.Core.Entity {
    public enum SearchRelationTypes {
        None,
        ChildOne,
        ChildMany,
        ChildManyMany,
        ParentOne,
        ParentMany,
        ParentManyMany,
    }
}
