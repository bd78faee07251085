/*
 * Looks up the info records linked to a base entity through a database context. One method works
 * from a base item, a relation kind and a 1-based position, and returns null for unsupported
 * combinations. The other method looks a record up by its own id across twenty-six info tables and
 * eagerly loads its Base. Both return the shared InfoInterface type, so callers can treat any info
 * kind alike.
 */
using Prisarix.Core.Entity;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace Prisarix.Core.Utils
{
    public static partial class EntityUtils
    {
        /// <summary>
        /// Only kinds A and B are resolved; kind C, and any kind not listed in an inner switch,
        /// breaks out and ends at the final null return. The no argument is used only by Many and
        /// ManyMany, where it is a 1-based position.
        /// </summary>
        public static InfoInterface GetInfoAZ(PrisarixEntities context, Base item, InfoTypes infotype, RelationTypes relationType, int no)
        {
            switch (relationType)
            {
                // Normal looks in the info table itself for the first row whose BaseId matches
                // item.Id. First throws when no such row exists, so a missing link is an exception
                // here rather than a null.
                case RelationTypes.Normal:
                    switch (infotype)
                    {
                        case InfoTypes.C:
                            break;
                        case InfoTypes.A:
                            return context.InfoAs.First(x => x.BaseId == item.Id);
                        case InfoTypes.B:
                            return context.InfoBs.First(x => x.BaseId == item.Id);
                    }
                    break;
                // One reads a single navigation property (AOne or BOne) from the base row fetched
                // again by item.Id. The result is whatever that property holds, which may be null.
                case RelationTypes.One:
                    switch (infotype)
                    {
                        case InfoTypes.C:
                            break;
                        case InfoTypes.A:
                            return context.Bases.First(x => x.Id == item.Id).AOne;
                        case InfoTypes.B:
                            return context.Bases.First(x => x.Id == item.Id).BOne;
                    }
                    break;
                case RelationTypes.Many:
                    switch (infotype)
                    {
                        case InfoTypes.C:
                            break;
                        case InfoTypes.A:
                            var aInfos = context.Bases.First(x => x.Id == item.Id).As;
                            // Converts the 1-based no to an index and returns null when that index
                            // is past the end. For example, with Count 2, no = 3 gives 2 <= 2 and
                            // returns null, while no = 2 returns element 1.
                            if (aInfos.Count <= no - 1)
                            {
                                return null;
                            }
                            return aInfos[no - 1];
                        case InfoTypes.B:
                            var bInfos = context.Bases.First(x => x.Id == item.Id).Bs;
                            if (bInfos.Count <= no - 1)
                            {
                                return null;
                            }
                            return bInfos[no - 1];
                    }
                    break;
                // ManyMany walks the base's Rights collection and keeps only entries whose A (or
                // B) side is set. The no-th remaining entry's A or B is returned, so entries
                // lacking that side never count toward the position.
                case RelationTypes.ManyMany:
                    switch (infotype)
                    {
                        case InfoTypes.C:
                            break;
                        case InfoTypes.A:
                            // The filtered sequence is enumerated twice, once by Count() and once
                            // by ElementAt(). With three matching rights and no = 4, Count() gives
                            // 3 <= 3, and the method returns null.
                            var aEntities = context.Bases.First(x => x.Id == item.Id)?.Rights.Where(x => x.A != null);
                            if (aEntities.Count() <= no - 1)
                            {
                                return null;
                            }
                            return aEntities.ElementAt(no - 1)?.A;
                        case InfoTypes.B:
                            var bEntities = context.Bases.First(x => x.Id == item.Id)?.Rights.Where(x => x.B != null);
                            if (bEntities.Count() <= no - 1)
                            {
                                return null;
                            }
                            return bEntities.ElementAt(no - 1)?.B;
                    }
                    break;
            }
            // Reached for kind C, for any kind or relation type outside the switches, and after
            // every break.
            return null;
        }

        /// <summary>
        /// Maps each InfoTypes value to its own table and looks the row up by that table's Id, not
        /// by BaseId.
        /// </summary>
        public static InfoInterface GetInfoInterfaceOnId(PrisarixEntities context, int id, InfoTypes infoType)
        {
            // Each arm includes the Base navigation so callers get the owning base loaded with the
            // record. FirstOrDefault yields null when no row has the id. An enum value with no
            // arm, such as an undefined cast integer, reaches the discard arm and throws
            // InvalidOperationException.
            InfoInterface infoInteface = infoType switch
            {
                InfoTypes.A => context.InfoAs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.B => context.InfoBs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.C => context.InfoCs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.D => context.InfoDs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.E => context.InfoEs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.F => context.InfoFs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.G => context.InfoGs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.H => context.InfoHs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.I => context.InfoIs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.J => context.InfoJs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.K => context.InfoKs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.L => context.InfoLs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.M => context.InfoMs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.N => context.InfoNs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.O => context.InfoOs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.P => context.InfoPs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.Q => context.InfoQs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.R => context.InfoRs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.S => context.InfoSs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.T => context.InfoTs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.U => context.InfoUs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.V => context.InfoVs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.W => context.InfoWs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.X => context.InfoXs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.Y => context.InfoYs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                InfoTypes.Z => context.InfoZs.Include(x => x.Base).FirstOrDefault(x => x.Id == id),
                _ => throw new InvalidOperationException()
            };
            // May be null when the id was not found in the chosen table.
            return infoInteface;
        }
    }
}
