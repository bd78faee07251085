/*
 * Collects the InfoLId values of the rights on an entity's Base whose BaseLType equals a requested
 * InfoTypes value. The method reads InfoAZ.Base.BaseBaseRights and changes nothing. It shares no
 * state with other code. Every branch runs the same filter-then-project query and differs only in
 * the enum member it compares against.
 */
using System.Collections.Generic;
using System.Linq;
using Prisarix.Core.Entity;

namespace Prisarix.Core.Utils;
public static partial class EntityUtils
{
    /// <summary>
    /// The caller gets one of three outcomes: a list of ids, an empty list when the type matches a
    /// branch but no right carries it, or null when infoType is none of the members A through Z
    /// tested below.
    /// </summary>
    public static List<int>? GetPManyManyRelatedInfoAllIds(InfoInterface InfoAZ, InfoTypes infoType)
    {
        // Null stays the result unless some branch assigns it. This lets a caller tell "type not
        // covered here" (null) apart from "covered but nothing found" (empty list).
        List<int>? baseBaseRightLIds = null;

        // Each check is a separate if, not an else-if chain. Since infoType holds one value, at
        // most one branch assigns. The query keeps the order in which BaseBaseRights yields its
        // items and does not remove duplicate ids. For example, rights (A,5), (B,7), (A,5), (A,9)
        // with infoType A give [5, 5, 9].
        if (infoType == InfoTypes.A)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.A).ToList().Select(x => x.InfoLId).ToList();
        // Same query with B. With the four rights from the example above, the result is [7].
        if (infoType == InfoTypes.B)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.B).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.C)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.C).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.D)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.D).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.E)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.E).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.F)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.F).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.G)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.G).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.H)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.H).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.I)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.I).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.J)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.J).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.K)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.K).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.L)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.L).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.M)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.M).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.N)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.N).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.O)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.O).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.P)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.P).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.Q)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.Q).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.R)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.R).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.S)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.S).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.T)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.T).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.U)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.U).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.V)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.V).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.W)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.W).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.X)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.X).ToList().Select(x => x.InfoLId).ToList();

        if (infoType == InfoTypes.Y)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.Y).ToList().Select(x => x.InfoLId).ToList();

        // Z is the last member tested. Any InfoTypes value outside A to Z skips every branch and
        // leaves the variable null.
        if (infoType == InfoTypes.Z)
            baseBaseRightLIds = InfoAZ.Base.BaseBaseRights.Where(x => x.BaseLType == InfoTypes.Z).ToList().Select(x => x.InfoLId).ToList();

        // A new list is built on each matching call. Changing the returned list therefore does not
        // add or remove entries in BaseBaseRights.
        return baseBaseRightLIds;
    }
}
