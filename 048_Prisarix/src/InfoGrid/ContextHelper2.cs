/*
 * Builds sorted, paged Entity Framework queries over info records. The main overload starts from
 * the table's extension settings. It loads the Base navigation, adds an include for each related
 * collection flagged for query inclusion, applies an optional Dynamic LINQ filter string and then
 * a Dynamic LINQ order string, and passes the result to PagedIndex with the pagination settings
 * and page index. The two smaller overloads skip the table settings: one sorts InfoA records by a
 * fixed order, the other takes an OrderPropertySet directly.
 */
using Prisarix.Core;
using Prisarix.Core.Entity;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic.Core;

namespace Prisarix.InfoGrid;

public static class ContextHelper2
{
    /// <summary>
    /// Include paths, the filter and the order are all taken from table.Ex. Any exception raised
    /// while they are composed is rethrown as a general Exception, so a bad enum value and a bad
    /// filter string surface the same way.
    /// </summary>
    public static IQueryable<InfoInterface> GetQueryableOrderByInfoInterface(MyEFPagination pagination, int pageIndex, IQueryable<InfoInterface> queryA, Table table)
    {
        try
        {
            // Loads Base on its own, so it is present even when no relation entry is flagged for
            // inclusion.
            queryA = queryA.Include(x => x.Base);

            #region ManyRelationInclude
            // Each flagged one-to-many entry adds the collection on Base whose letter matches its
            // InfoType. An InfoType outside A through Z throws InvalidEnumArgumentException, which
            // the catch below wraps.
            foreach (RelationTableWithDisplay relationTable in table.Ex.ManyRelationTableList)
            {
                if (relationTable.IsQueryInclude)
                {
                    queryA = relationTable.InfoType switch
                    {
                        InfoTypes.A => queryA.Include(x => x.Base.As),
                        InfoTypes.B => queryA.Include(x => x.Base.Bs),
                        InfoTypes.C => queryA.Include(x => x.Base.Cs),
                        InfoTypes.D => queryA.Include(x => x.Base.Ds),
                        InfoTypes.E => queryA.Include(x => x.Base.Es),
                        InfoTypes.F => queryA.Include(x => x.Base.Fs),
                        InfoTypes.G => queryA.Include(x => x.Base.Gs),
                        InfoTypes.H => queryA.Include(x => x.Base.Hs),
                        InfoTypes.I => queryA.Include(x => x.Base.Is),
                        InfoTypes.J => queryA.Include(x => x.Base.Js),
                        InfoTypes.K => queryA.Include(x => x.Base.Ks),
                        InfoTypes.L => queryA.Include(x => x.Base.Ls),
                        InfoTypes.M => queryA.Include(x => x.Base.Ms),
                        InfoTypes.N => queryA.Include(x => x.Base.Ns),
                        InfoTypes.O => queryA.Include(x => x.Base.Os),
                        InfoTypes.P => queryA.Include(x => x.Base.Ps),
                        InfoTypes.Q => queryA.Include(x => x.Base.Qs),
                        InfoTypes.R => queryA.Include(x => x.Base.Rs),
                        InfoTypes.S => queryA.Include(x => x.Base.Ss),
                        InfoTypes.T => queryA.Include(x => x.Base.Ts),
                        InfoTypes.U => queryA.Include(x => x.Base.Us),
                        InfoTypes.V => queryA.Include(x => x.Base.Vs),
                        InfoTypes.W => queryA.Include(x => x.Base.Ws),
                        InfoTypes.X => queryA.Include(x => x.Base.Xs),
                        InfoTypes.Y => queryA.Include(x => x.Base.Ys),
                        InfoTypes.Z => queryA.Include(x => x.Base.Zs),
                        _ => throw new InvalidEnumArgumentException()
                    };
                }
            }
            #endregion

            #region ManyManyRelationInclude
            // Many-to-many entries go through the Base.Rights collection, then ThenInclude the
            // single navigation named by the entry's InfoType letter, so one Rights row loads one
            // related record of that kind.
            foreach (RelationTableWithDisplay relationTable in table.Ex.ManyManyRelationTableList)
            {
                if (relationTable.IsQueryInclude)
                {
                    queryA = relationTable.InfoType switch
                    {
                        InfoTypes.A => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.A),
                        InfoTypes.B => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.B),
                        InfoTypes.C => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.C),
                        InfoTypes.D => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.D),
                        InfoTypes.E => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.E),
                        InfoTypes.F => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.F),
                        InfoTypes.G => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.G),
                        InfoTypes.H => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.H),
                        InfoTypes.I => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.I),
                        InfoTypes.J => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.J),
                        InfoTypes.K => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.K),
                        InfoTypes.L => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.L),
                        InfoTypes.M => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.M),
                        InfoTypes.N => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.N),
                        InfoTypes.O => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.O),
                        InfoTypes.P => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.P),
                        InfoTypes.Q => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.Q),
                        InfoTypes.R => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.R),
                        InfoTypes.S => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.S),
                        InfoTypes.T => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.T),
                        InfoTypes.U => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.U),
                        InfoTypes.V => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.V),
                        InfoTypes.W => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.W),
                        InfoTypes.X => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.X),
                        InfoTypes.Y => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.Y),
                        InfoTypes.Z => queryA.Include(x => x.Base.Rights).ThenInclude(x => x.Z),
                        _ => throw new InvalidEnumArgumentException()
                    };
                }
            }
            #endregion

            // A missing FilterSetting or an empty expression leaves the query unfiltered.
            // Otherwise the string is parsed by Dynamic LINQ against InfoInterface members, and a
            // parse error lands in the catch.
            var filterExpression = table.Ex.FilterSetting?.FilterExpression;
            if (!string.IsNullOrEmpty(filterExpression))
            {
                queryA = queryA.Where(filterExpression);
            }

            // Ordering comes before PagedIndex, so each page is a slice of the sorted sequence
            // rather than a sorted slice.
            var orderString = table.Ex.OrderPropertySet.OrderString;
            var query = queryA.OrderBy(orderString).PagedIndex(pagination, pageIndex);

            return query;
        }
        catch (Exception e)
        {
            // The message, in Japanese, says an error occurred while preparing to sort or filter
            // by the given property. The original exception is appended to it as text through
            // string concatenation, not set as InnerException.
            throw new Exception("指定したプロパティでソートするか、フィルターを行う準備の際に、エラーが発生しました。:" + e);
        }
    }

    /// <summary>
    /// Also loads each record's Base.Bs, sorted by Date1 ascending within the include. The records
    /// themselves are sorted newest Date1 first, with Id breaking ties: two records sharing a Date1
    /// appear in ascending Id order.
    /// </summary>
    public static IQueryable<InfoA> GetQueryableOrderByInfoA(MyEFPagination pagination, int pageIndex, IQueryable<InfoA> queryA)
    {
        var query = queryA;
        return query.Include(x => x.Base.Bs.OrderBy(b => b.Date1)).OrderBy("Date1 desc, Id").PagedIndex(pagination, pageIndex);
    }

    /// <summary>
    /// Always includes Base.As and sorts by the caller's OrderPropertySet, with no filter and no
    /// exception wrapping, so errors from the order string reach the caller unchanged.
    /// </summary>
    public static IQueryable<InfoInterface> GetQueryableOrderByInfoInterface(MyEFPagination pagination, int pageIndex, IQueryable<InfoInterface> queryA, OrderPropertySet orderProperty)
    {
        queryA = queryA.Include(x => x.Base.As);

        return queryA.OrderBy(orderProperty.OrderString).PagedIndex(pagination, pageIndex);
    }
}
