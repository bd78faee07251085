/*
 * Seven layout choices, from detail-only to list and history arrangements.
 */
namespace Prisarix.Core.BaseTerm {
    public enum CombLayoutTypes {
        OnlyDetail,
        RightList,
        TopRightListBottomRightHistory,
        BottomList,
        BottomLeftListRightHistory,
        EvmetoGroup,
        EvmetoPerson
    }
}
