/*
 * Builds Entity Framework queries over one of the per-letter info tables chosen by an InfoTypes
 * value. A table's stored filter string can narrow the query and its stored order string sorts it,
 * both applied as System.Linq.Dynamic.Core text expressions. GetQueryableBase picks the DbSet,
 * GetQueryableBaseWithFilter adds the filter, and the two public list methods add ordering and run
 * the query. GetBaseIdsOnInfoType keeps its own copy of the same enum-to-table mapping, so a new
 * InfoTypes member must be added to both switches.
 */
using Prisarix.Core.Entity;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel;
using System.Linq.Dynamic.Core;

namespace Prisarix.Core.Utils;

public static partial class EntityUtils
{
    /// <summary>
    /// Reads the BaseId of every row in the chosen table with no filter or order. An InfoTypes
    /// value with no arm yields null here rather than an exception, so callers must handle a null
    /// list.
    /// </summary>
    public static List<int> GetBaseIdsOnInfoType(PrisarixEntities context, InfoTypes infoType)
    {
        return infoType switch
        {
            InfoTypes.A => context.InfoAs.Select(x => x.BaseId).ToList(),
            InfoTypes.B => context.InfoBs.Select(x => x.BaseId).ToList(),
            InfoTypes.C => context.InfoCs.Select(x => x.BaseId).ToList(),
            InfoTypes.D => context.InfoDs.Select(x => x.BaseId).ToList(),
            InfoTypes.E => context.InfoEs.Select(x => x.BaseId).ToList(),
            InfoTypes.F => context.InfoFs.Select(x => x.BaseId).ToList(),
            InfoTypes.G => context.InfoGs.Select(x => x.BaseId).ToList(),
            InfoTypes.H => context.InfoHs.Select(x => x.BaseId).ToList(),
            InfoTypes.I => context.InfoIs.Select(x => x.BaseId).ToList(),
            InfoTypes.J => context.InfoJs.Select(x => x.BaseId).ToList(),
            InfoTypes.K => context.InfoKs.Select(x => x.BaseId).ToList(),
            InfoTypes.L => context.InfoLs.Select(x => x.BaseId).ToList(),
            InfoTypes.M => context.InfoMs.Select(x => x.BaseId).ToList(),
            InfoTypes.N => context.InfoNs.Select(x => x.BaseId).ToList(),
            InfoTypes.O => context.InfoOs.Select(x => x.BaseId).ToList(),
            InfoTypes.P => context.InfoPs.Select(x => x.BaseId).ToList(),
            InfoTypes.Q => context.InfoQs.Select(x => x.BaseId).ToList(),
            InfoTypes.R => context.InfoRs.Select(x => x.BaseId).ToList(),
            InfoTypes.S => context.InfoSs.Select(x => x.BaseId).ToList(),
            InfoTypes.T => context.InfoTs.Select(x => x.BaseId).ToList(),
            InfoTypes.U => context.InfoUs.Select(x => x.BaseId).ToList(),
            InfoTypes.V => context.InfoVs.Select(x => x.BaseId).ToList(),
            InfoTypes.W => context.InfoWs.Select(x => x.BaseId).ToList(),
            InfoTypes.X => context.InfoXs.Select(x => x.BaseId).ToList(),
            InfoTypes.Y => context.InfoYs.Select(x => x.BaseId).ToList(),
            InfoTypes.Z => context.InfoZs.Select(x => x.BaseId).ToList(),
            _ => null
        };
    }

    /// <summary>
    /// Loads the filtered rows with their Base navigation eagerly included and sorted by the
    /// table's order string, then casts each to InfoInterface after the query has run.
    /// Table.Ex.OrderPropertySet is dereferenced without a null check, so it must be set.
    /// </summary>
    public static List<InfoInterface> GetAllItemWithTableFilterAndOrderByOrderProperty(PrisarixEntities context, Table table, InfoTypes infoType)
    {
        return GetQueryableBaseWithFilter(context, table, infoType)
            .Include(x => x.Base)
            .OrderBy(table.Ex.OrderPropertySet.OrderString).ToList().ConvertAll(x => (InfoInterface)x);
    }

    public static List<int> GetAllItemBaseIdsWithTableFilterAndOrderByOrderProperty(PrisarixEntities context, Table table, InfoTypes infoType)
    {
        // Ordering comes before the Select because the order string names entity properties, which
        // no longer exist once rows are projected to int. Only the ids are read from the database,
        // so no Include is needed.
        return GetQueryableBaseWithFilter(context, table, infoType)
            .OrderBy(table.Ex.OrderPropertySet.OrderString)
            .Select(x => x.BaseId).ToList();
    }
    
    /// <summary>
    /// Unmapped InfoTypes values throw InvalidEnumArgumentException here, and both list methods
    /// inherit that behaviour through GetQueryableBaseWithFilter.
    /// </summary>
    private static IQueryable<InfoInterface> GetQueryableBase(PrisarixEntities Context, InfoTypes infoType)
    {
        return infoType switch
        {
            InfoTypes.A => Context.InfoAs,
            InfoTypes.B => Context.InfoBs,
            InfoTypes.C => Context.InfoCs,
            InfoTypes.D => Context.InfoDs,
            InfoTypes.E => Context.InfoEs,
            InfoTypes.F => Context.InfoFs,
            InfoTypes.G => Context.InfoGs,
            InfoTypes.H => Context.InfoHs,
            InfoTypes.I => Context.InfoIs,
            InfoTypes.J => Context.InfoJs,
            InfoTypes.K => Context.InfoKs,
            InfoTypes.L => Context.InfoLs,
            InfoTypes.M => Context.InfoMs,
            InfoTypes.N => Context.InfoNs,
            InfoTypes.O => Context.InfoOs,
            InfoTypes.P => Context.InfoPs,
            InfoTypes.Q => Context.InfoQs,
            InfoTypes.R => Context.InfoRs,
            InfoTypes.S => Context.InfoSs,
            InfoTypes.T => Context.InfoTs,
            InfoTypes.U => Context.InfoUs,
            InfoTypes.V => Context.InfoVs,
            InfoTypes.W => Context.InfoWs,
            InfoTypes.X => Context.InfoXs,
            InfoTypes.Y => Context.InfoYs,
            InfoTypes.Z => Context.InfoZs,
            _ => throw new InvalidEnumArgumentException()
        };
    }

    private static IQueryable<InfoInterface> GetQueryableBaseWithFilter(PrisarixEntities context, Table table, InfoTypes infoType)
    {
        IQueryable<InfoInterface> query = GetQueryableBase(context, infoType);
        // FilterSetting may be null. The null-conditional then gives a null expression, which the
        // check below treats the same as an empty one, leaving the query unfiltered.
        string filterExpression = table.Ex.FilterSetting?.FilterExpression;

        if (!string.IsNullOrEmpty(filterExpression)) 
        {
            // Dynamic LINQ parses the expression at runtime against the entity type, so a
            // malformed string or an unknown property name fails at runtime rather than at compile
            // time.
            query = query.Where(filterExpression);
        }
        return query;
    }
}
