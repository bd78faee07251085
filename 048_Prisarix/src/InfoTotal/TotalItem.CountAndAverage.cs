using System;
using System.Collections.Generic;
using System.Linq;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;

namespace Prisarix.InfoTotal
{
    /// <summary>
    /// Count, average and the number values of one column of the selected records, for the terms
    /// of the current record (Text, Num, Int, Check, Date, Time, Category, Period ...).
    /// </summary>
    public partial class TotalItem
    {
        private static System.Reflection.PropertyInfo TermProperty(TermNames termShortName)
            => typeof(InfoInterface).GetProperty(termShortName.ToString());

        /// <summary>
        /// The number of selected records that have a value in the column: a text that is not
        /// empty, a checked box, any other value that is set. "" for a term that is no column.
        /// </summary>
        private string GetCountOnTermName(TermNames termShortName)
        {
            var property = TermProperty(termShortName);
            if (property == null) return "";
            var count = SelectorInfoInterfaceList().Count(x =>
            {
                var value = property.GetValue(x);
                return value switch
                {
                    null => false,
                    string s => s != "",
                    bool b => b,
                    _ => true,
                };
            });
            return count + "";
        }

        /// <summary>
        /// The average of a Num or Int column over the selected records that have a value in it;
        /// null when none has, "" for any other term.
        /// </summary>
        private string GetAverageOnTermName(TermNames termShortName, string format)
        {
            var property = TermProperty(termShortName);
            if (property == null) return "";
            var list = SelectorInfoInterfaceList();
            if (property.PropertyType == typeof(decimal?))
            {
                return list.Average(x => (decimal?)property.GetValue(x))?.ToString(format);
            }
            if (property.PropertyType == typeof(int?))
            {
                return list.Average(x => (int?)property.GetValue(x))?.ToString(format);
            }
            return "";
        }

        /// <summary>
        /// The set values of a Num or Int column as numbers; null for any other term.
        /// </summary>
        private List<double> NumericValuesOf(List<InfoInterface> list, TermNames termShortName)
        {
            var property = TermProperty(termShortName);
            if (property == null) return null;
            if (property.PropertyType == typeof(decimal?))
            {
                return list.Select(x => (decimal?)property.GetValue(x)).Where(x => x != null).Select(x => (double)x.Value).ToList();
            }
            if (property.PropertyType == typeof(int?))
            {
                return list.Select(x => (int?)property.GetValue(x)).Where(x => x != null).Select(x => (double)x.Value).ToList();
            }
            return null;
        }
    }
}
