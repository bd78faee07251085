/*
 * Collects the ids on the right side of the links held by an info item's Base, keeping only links
 * whose BaseRType matches a requested InfoTypes value. One static method does all the work. It
 * filters InfoAZ.Base.BaseBaseLefts by type and projects each remaining link's InfoRId into a new
 * list. No state is kept between calls.
 */
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Utils;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.Core.Utils
{
    public static partial class EntityUtils
    {
        #region 内建函数（非Info实体）

        /// <summary>
        /// InfoAZ and InfoAZ.Base are dereferenced without checks, so both must be non-null before
        /// calling. The result depends only on the links already reachable through BaseBaseLefts.
        /// </summary>
        public static List<int> GetManyManyRelatedInfoAllIds(InfoInterface InfoAZ, InfoTypes infoType)
        {
            // Starts as null and stays null when infoType matches none of the cases below, so that
            // value is what the caller receives for an unlisted type.
            List<int> lstIds = null;

            // All twenty-six cases run the same query and differ only in the InfoTypes constant
            // that BaseRType is compared against. A new type therefore needs its own case here, or
            // it falls through to the null result.
            switch (infoType)
            {
                case InfoTypes.A:
                    // The first ToList materializes the filtered links before the Select runs, and
                    // the second builds the returned list. Duplicate InfoRId values are kept, and
                    // the order follows the collection's enumeration. For example, links (A, 5),
                    // (B, 7), (A, 9) with infoType A give [5, 9]. If the collection holds no A
                    // links, the result is an empty list rather than null.
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.A).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.B:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.B).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.C:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.C).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.D:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.D).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.E:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.E).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.F:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.F).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.G:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.G).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.H:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.H).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.I:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.I).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.J:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.J).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.K:
                    // Same filter-and-project pattern as case A, with K as the compared type.
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.K).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.L:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.L).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.M:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.M).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.N:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.N).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.O:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.O).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.P:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.P).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.Q:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.Q).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.R:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.R).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.S:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.S).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.T:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.T).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.U:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.U).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.V:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.V).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.W:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.W).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.X:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.X).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.Y:
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.Y).ToList().Select(x => x.InfoRId).ToList();
                    break;
                case InfoTypes.Z:
                    // Z is the last handled constant. Any other value, such as an integer cast to
                    // InfoTypes outside A to Z, skips every case.
                    lstIds = InfoAZ.Base.BaseBaseLefts.Where(x => x.BaseRType == InfoTypes.Z).ToList().Select(x => x.InfoRId).ToList();
                    break;
            }

            // Each call returns a newly built list, so callers may modify it without touching the
            // links. They still have to handle the null result for unmatched types.
            return lstIds;
        }
        #endregion

    }
}
