/*
 * Loads the many-side rows that point at one base record, picking the entity set by an InfoTypes
 * value and sorting them with an order string taken from the table's settings. Both inputs are
 * read before the switch. Each of the 26 cases then runs the same query against its own set, so
 * changing the query shape means editing every case alike.
 */
using Prisarix.Core.Entity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace Prisarix.Core.Utils {
    public static partial class EntityUtils {

        /// <summary>
        /// Returns rows of the chosen info type whose BaseManyId equals the source's BaseId, with
        /// Base loaded, as a materialized list typed as InfoInterface; no matches gives an empty
        /// list.
        /// </summary>
        public static List<InfoInterface> GetManyRelatedInfoByOrder(PrisarixEntities context, Table table, InfoTypes infoType, InfoInterface sourceInfo) {
            // The order string is parsed at run time by System.Linq.Dynamic.Core, so property
            // names in it must exist on whichever entity the switch picks, or OrderBy throws.
            // Example: InfoTypes.C with BaseId 7 and an order naming one of InfoC's properties
            // followed by desc returns the InfoCs rows with BaseManyId 7, sorted descending on
            // that property.
            string order = table.Ex.OrderPropertySet.OrderString;
            // Copying BaseId into a local lets every query lambda capture a plain int. A null
            // table or sourceInfo throws here, before any query runs.
            int baseId = sourceInfo.BaseId;
            switch (infoType) {
                // Include makes Base available on each returned row without a separate load.
                // ToList runs the query at once, so callers get a finished list rather than a
                // query they can still extend.
                case InfoTypes.A: return context.InfoAs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.B: return context.InfoBs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.C: return context.InfoCs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.D: return context.InfoDs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.E: return context.InfoEs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.F: return context.InfoFs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.G: return context.InfoGs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.H: return context.InfoHs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.I: return context.InfoIs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.J: return context.InfoJs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.K: return context.InfoKs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.L: return context.InfoLs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.M: return context.InfoMs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.N: return context.InfoNs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.O: return context.InfoOs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.P: return context.InfoPs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.Q: return context.InfoQs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.R: return context.InfoRs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.S: return context.InfoSs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.T: return context.InfoTs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.U: return context.InfoUs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.V: return context.InfoVs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.W: return context.InfoWs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.X: return context.InfoXs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.Y: return context.InfoYs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                case InfoTypes.Z: return context.InfoZs.Include(x => x.Base).Where(x => x.BaseManyId == baseId).OrderBy(order).Cast<InfoInterface>().ToList();
                // Any InfoTypes value not listed above, including an undefined cast integer, ends
                // here, after the order string and BaseId have already been read.
                default: throw new InvalidCastException();
            }
        }
    }
}
