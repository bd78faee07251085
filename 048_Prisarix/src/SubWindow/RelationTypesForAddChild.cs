/*
 * Four relation kinds, starting with None, that ShowSelectView takes for adding children.
 */
namespace Prisarix.SubWindow
{
    public enum RelationTypesForAddChild
    {   
        None,
        Many,
        ManyMany,
        PManyMany
    }
}
