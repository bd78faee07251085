/*
 * Returns, in a configurable sort order, the objects linked to a source record's base through its
 * Rights collection, with `infoType` choosing which member of each Rights element is read. The
 * lookup first finds the Base row whose Id equals the source's BaseId. It then keeps the elements
 * where the chosen member is non-null, projects that member and sorts it with a property string
 * parsed at run time by System.Linq.Dynamic.Core. Finally it casts the results to InfoInterface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using Prisarix.Core.Entity;

namespace Prisarix.Core.Utils;

public static partial class EntityUtils
{
    /// <summary>
    /// Returns null when no Base row matches, and an empty list when the base exists but no Rights
    /// element has the chosen member set, so callers can tell a missing base from one with no
    /// links. Any infoType that no case matches throws.
    /// </summary>
    public static List<InfoInterface>? GetManyManyRelatedInfoByOrder(PrisarixEntities context, Table table, InfoTypes infoType, InfoInterface sourceInfo)
    {
        // This is read before the switch, so `table.Ex` and its `OrderPropertySet` must be
        // non-null even when the base turns out to be missing. Otherwise a NullReferenceException
        // is raised before any lookup.
        var propName = table.Ex.OrderPropertySet.OrderString;
        // Every case looks up the base by this Id, not by the source record's own Id.
        var baseId = sourceInfo.BaseId;

        // The case arms differ only in which member of each Rights element they filter on and
        // project. A new arm must change both the `Where` and the `Select` to the same member.
        switch (infoType)
        {
            case InfoTypes.A:
            {
                // `FirstOrDefault` takes the first Base with a matching Id and yields null when
                // there is none, which the next line turns into a null result.
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                // After the `Select`, the element type is that of member A, so `propName` must
                // name a property of that type. A string naming no such property fails when
                // Dynamic LINQ parses it. `AsQueryable` wraps the already-retrieved Rights
                // sequence, so the ordering runs in memory over it. `Cast` throws
                // InvalidCastException during `ToList` if an element does not implement
                // InfoInterface.
                return obj.Rights.Where(x => x.A != null).Select(x => x.A).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.B:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.B != null).Select(x => x.B).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.C:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                // Worked example: if the base has three Rights elements and two of them have a
                // non-null C, the result holds those two C values. If OrderString is "Name", they
                // come back sorted ascending by that property, and "Name desc" gives descending
                // order under Dynamic LINQ's syntax.
                return obj.Rights.Where(x => x.C != null).Select(x => x.C).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.D:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                // The null check on D runs before the projection, so the sort never sees null
                // elements. Without it, Dynamic LINQ would evaluate the property on a null
                // reference.
                return obj.Rights.Where(x => x.D != null).Select(x => x.D).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.E:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.E != null).Select(x => x.E).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.F:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.F != null).Select(x => x.F).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.G:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.G != null).Select(x => x.G).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.H:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.H != null).Select(x => x.H).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.I:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.I != null).Select(x => x.I).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.J:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.J != null).Select(x => x.J).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.K:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.K != null).Select(x => x.K).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.L:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.L != null).Select(x => x.L).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.M:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.M != null).Select(x => x.M).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.N:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                // Same pattern for N: each Rights element contributes at most one entry, so the
                // list length is the count of elements whose N is set.
                return obj.Rights.Where(x => x.N != null).Select(x => x.N).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.O:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.O != null).Select(x => x.O).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.P:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.P != null).Select(x => x.P).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.Q:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.Q != null).Select(x => x.Q).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.R:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.R != null).Select(x => x.R).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.S:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.S != null).Select(x => x.S).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.T:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.T != null).Select(x => x.T).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.U:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.U != null).Select(x => x.U).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.V:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.V != null).Select(x => x.V).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.W:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.W != null).Select(x => x.W).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.X:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.X != null).Select(x => x.X).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.Y:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                return obj.Rights.Where(x => x.Y != null).Select(x => x.Y).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
            case InfoTypes.Z:
            {
                var obj = context.Bases.FirstOrDefault(x => x.Id == baseId);
                if (obj is null) return null;
                // This is the last arm. Any value past Z, or an undefined value cast into
                // InfoTypes, falls through to the throw below.
                return obj.Rights.Where(x => x.Z != null).Select(x => x.Z).AsQueryable().OrderBy(propName).Cast<InfoInterface>().ToList();
            }
        }

        // This is reached only when `infoType` matches none of the cases above. A found base with
        // no links never reaches it, because that case returns an empty list instead.
        throw new InvalidCastException();
    }
}
