/*
 * Runs a dynamic LINQ filter over one of the entity sets on the context and returns the matches as
 * InfoInterface records. GetResultExpression first joins the caller's expression strings into one
 * lambda text that ORs them together. It then picks the entity set from table.InfoType and runs
 * the query with Base eager-loaded. Finally it stamps the given table onto every returned record's
 * Base. Each expression string must be valid System.Linq.Dynamic.Core syntax against the chosen
 * entity type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Dynamic.Core;

using Microsoft.EntityFrameworkCore;
using Prisarix.Core.Entity;
using Prisarix.Core;

namespace Prisarix.Utils
{
    /// <summary>
    /// 表達式に関する共通処理クラス
    /// </summary>
    public class ExpressionUtils
    {
        /// <summary>
        /// 汎用リストを返す
        /// </summary>
        public List<InfoInterface> GetResultExpression(List<string> expressionList, Table table, PrisarixEntities context) {
            //expressionリスト結合
            var linqExpression = new StringBuilder();
            // The lambda parameter is named x, so each expression must reach fields through x.
            // Example: ["x.Id == 1", "x.Kind == 2"] builds "x => (x.Id == 1)||(x.Kind == 2)".
            linqExpression.Append("x => ");
            for (int i = 0; i < expressionList.Count; i++) {
                // The separator goes only before the second and later items, so the text never
                // starts or ends with a dangling ||.
                if (i > 0) linqExpression.Append("||");
                // Wrapping each expression in parentheses keeps its own && or || grouped. Without
                // them, an && inside one term would bind across the OR joining it to its
                // neighbours.
                linqExpression.Append("(" + expressionList[i] + ")");
            }

            //動的LINQでSQL実行（includeでテーブル結合）
            var sExpression = linqExpression.ToString();

            // Every case below assigns retList or throws, so the variable is definitely assigned
            // before the loop that follows.
            List<InfoInterface> retList;
            // Every case runs the same query on a different set. Where parses the string against
            // that set's entity type, Include loads Base in the same query, and ToList executes it
            // and upcasts the rows. A new InfoTypes member needs its own case here; otherwise it
            // falls to the default and throws.
            switch (table.InfoType) {
                case InfoTypes.A:
                    // An expression naming a field that this entity type lacks fails when Where
                    // parses the string, before any SQL is sent.
                    retList = context.InfoAs
                            .Where(sExpression)
                            .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.B:
                    retList = context.InfoBs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.C:
                    retList = context.InfoCs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.D:
                    retList = context.InfoDs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.E:
                    retList = context.InfoEs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.F:
                    retList = context.InfoFs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.G:
                    retList = context.InfoGs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.H:
                    retList = context.InfoHs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.I:
                    retList = context.InfoIs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.J:
                    retList = context.InfoJs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.K:
                    retList = context.InfoKs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.L:
                    retList = context.InfoLs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.M:
                    retList = context.InfoMs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.N:
                    retList = context.InfoNs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.O:
                    retList = context.InfoOs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.P:
                    retList = context.InfoPs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.Q:
                    retList = context.InfoQs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.R:
                    retList = context.InfoRs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.S:
                    retList = context.InfoSs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.T:
                    retList = context.InfoTs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.U:
                    retList = context.InfoUs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.V:
                    retList = context.InfoVs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.W:
                    retList = context.InfoWs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.X:
                    retList = context.InfoXs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.Y:
                    retList = context.InfoYs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                case InfoTypes.Z:
                    retList = context.InfoZs
                        .Where(sExpression)
                        .Include(x => x.Base).ToList<InfoInterface>();
                    break;
                // An InfoType with no case throws InvalidOperationException with no message
                // instead of returning an empty list.
                default:
                    throw new InvalidOperationException();
            }

            // Each loaded record's Base is given the table passed in, so callers can tell which
            // table the rows came from. This relies on the Include above having loaded Base for
            // every row.
            foreach (var info in retList) {
                info.Base.Table = table;
            }
            return retList;
        }
    }
}
