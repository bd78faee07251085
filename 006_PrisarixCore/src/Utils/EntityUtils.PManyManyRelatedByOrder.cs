/*
 * Collects the entities of one chosen letter kind that are linked to a source record's base
 * through the base's Lefts rows, sorted by an order string taken from the table. A single method
 * switches on the requested kind. Each branch loads the base by id, keeps only the Lefts rows
 * whose matching letter reference is set, and projects those references. It then sorts them with a
 * string-based OrderBy from System.Linq.Dynamic.Core and widens them to InfoInterface. The context
 * is used only to find the base; the remaining steps work on that base's Lefts collection.
 */
using Prisarix.Core.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace Prisarix.Core.Utils
{
    public static partial class EntityUtils
    {
        /// <summary>
        /// Returns null only when no base matches sourceInfo.BaseId. A base that exists but has no
        /// matching Lefts rows yields an empty list instead. The table argument is read only for
        /// its order string.
        /// </summary>
        public static List<InfoInterface> GetPManyManyRelatedInfoByOrder(PrisarixEntities context, Table table, InfoTypes infoType, InfoInterface sourceInfo)
        {
            // Read once before the switch so every branch sorts by the same expression. The string
            // is parsed at runtime by the dynamic OrderBy, so text the library cannot parse, or a
            // property the selected entity type lacks, throws at the sort rather than at compile
            // time.
            string infoOrderString = table.Ex.OrderPropertySet.OrderString;
            // The related entities are reached through the source record's base, not through the
            // record itself. Two records sharing a BaseId therefore get the same result for the
            // same table and kind.
            int baseId = sourceInfo.BaseId;
            // Each named case repeats the same steps and differs only in which letter reference of
            // a Lefts row it reads. A change to one branch has to be copied to the others to keep
            // them consistent.
            switch (infoType)
            {
                case InfoTypes.A:
                    // FirstOrDefault gives null instead of throwing when no base has this id, and
                    // the next check turns that into a null result.
                    Base? baseOfA = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfA == null)
                    {
                        // Callers must tell this null apart from an empty list, which means the
                        // base exists but links no A entity.
                        return null;
                    }
                    // The null filter drops Lefts rows whose A reference is unset, so the
                    // projection holds only actual entities. No de-duplication is done, so an A
                    // entity referenced by two rows appears twice. AsQueryable is what lets the
                    // string OrderBy apply to the collection. Cast then widens each element to
                    // InfoInterface; an element that cannot convert throws InvalidCastException
                    // when ToList enumerates.
                    return baseOfA.Lefts.Where(x => x.A != null).Select(x => x.A).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.B:
                    Base? baseOfB = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfB == null)
                    {
                        return null;
                    }
                    return baseOfB.Lefts.Where(x => x.B != null).Select(x => x.B).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.C:
                    Base? baseOfC = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfC == null)
                    {
                        return null;
                    }
                    // Worked case: with infoType C and a BaseId of 7, suppose base 7 has three
                    // Lefts rows, two of which carry a C reference. The filter keeps those two,
                    // the projection yields the two C entities, and they come back as a
                    // two-element list ordered by the table's order string.
                    return baseOfC.Lefts.Where(x => x.C != null).Select(x => x.C).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.D:
                    Base? baseOfD = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfD == null)
                    {
                        return null;
                    }
                    return baseOfD.Lefts.Where(x => x.D != null).Select(x => x.D).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.E:
                    Base? baseOfE = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfE == null)
                    {
                        return null;
                    }
                    return baseOfE.Lefts.Where(x => x.E != null).Select(x => x.E).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.F:
                    Base? baseOfF = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfF == null)
                    {
                        return null;
                    }
                    return baseOfF.Lefts.Where(x => x.F != null).Select(x => x.F).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.G:
                    Base? baseOfG = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfG == null)
                    {
                        return null;
                    }
                    return baseOfG.Lefts.Where(x => x.G != null).Select(x => x.G).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.H:
                    Base? baseOfH = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfH == null)
                    {
                        return null;
                    }
                    return baseOfH.Lefts.Where(x => x.H != null).Select(x => x.H).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.I:
                    Base? baseOfI = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfI == null)
                    {
                        return null;
                    }
                    return baseOfI.Lefts.Where(x => x.I != null).Select(x => x.I).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.J:
                    Base? baseOfJ = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfJ == null)
                    {
                        return null;
                    }
                    return baseOfJ.Lefts.Where(x => x.J != null).Select(x => x.J).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.K:
                    Base? baseOfK = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfK == null)
                    {
                        return null;
                    }
                    return baseOfK.Lefts.Where(x => x.K != null).Select(x => x.K).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.L:
                    Base? baseOfL = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfL == null)
                    {
                        return null;
                    }
                    // Like every other branch, this one looks up the base again by id. Only one
                    // case runs per call, so each call makes exactly one lookup.
                    return baseOfL.Lefts.Where(x => x.L != null).Select(x => x.L).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.M:
                    Base? baseOfM = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfM == null)
                    {
                        return null;
                    }
                    return baseOfM.Lefts.Where(x => x.M != null).Select(x => x.M).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.N:
                    Base? baseOfN = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfN == null)
                    {
                        return null;
                    }
                    return baseOfN.Lefts.Where(x => x.N != null).Select(x => x.N).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.O:
                    Base? baseOfO = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfO == null)
                    {
                        return null;
                    }
                    return baseOfO.Lefts.Where(x => x.O != null).Select(x => x.O).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.P:
                    Base? baseOfP = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfP == null)
                    {
                        return null;
                    }
                    return baseOfP.Lefts.Where(x => x.P != null).Select(x => x.P).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.Q:
                    Base? baseOfQ = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfQ == null)
                    {
                        return null;
                    }
                    return baseOfQ.Lefts.Where(x => x.Q != null).Select(x => x.Q).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.R:
                    Base? baseOfR = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfR == null)
                    {
                        return null;
                    }
                    // ToList builds a new list on each call. Adding or removing items in the
                    // result therefore leaves the base's Lefts collection unchanged.
                    return baseOfR.Lefts.Where(x => x.R != null).Select(x => x.R).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.S:
                    Base? baseOfS = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfS == null)
                    {
                        return null;
                    }
                    return baseOfS.Lefts.Where(x => x.S != null).Select(x => x.S).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.T:
                    Base? baseOfT = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfT == null)
                    {
                        return null;
                    }
                    return baseOfT.Lefts.Where(x => x.T != null).Select(x => x.T).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.U:
                    Base? baseOfU = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfU == null)
                    {
                        return null;
                    }
                    return baseOfU.Lefts.Where(x => x.U != null).Select(x => x.U).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.V:
                    Base? baseOfV = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfV == null)
                    {
                        return null;
                    }
                    return baseOfV.Lefts.Where(x => x.V != null).Select(x => x.V).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.W:
                    Base? baseOfW = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfW == null)
                    {
                        return null;
                    }
                    return baseOfW.Lefts.Where(x => x.W != null).Select(x => x.W).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.X:
                    Base? baseOfX = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfX == null)
                    {
                        return null;
                    }
                    return baseOfX.Lefts.Where(x => x.X != null).Select(x => x.X).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.Y:
                    Base? baseOfY = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfY == null)
                    {
                        return null;
                    }
                    return baseOfY.Lefts.Where(x => x.Y != null).Select(x => x.Y).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                case InfoTypes.Z:
                    Base? baseOfZ = context.Bases.FirstOrDefault(x => x.Id == baseId);
                    if (baseOfZ == null)
                    {
                        return null;
                    }
                    // Z is the last letter handled. Every InfoTypes value without its own case
                    // goes to the default below.
                    return baseOfZ.Lefts.Where(x => x.Z != null).Select(x => x.Z).AsQueryable().OrderBy(infoOrderString).Cast<InfoInterface>().ToList();
                default:
                    // Any InfoTypes value outside the named letters ends here with
                    // InvalidCastException. A kind added to the enum without a matching case here
                    // makes this method throw for that kind.
                    throw new InvalidCastException();
            }
        }
    }
}
