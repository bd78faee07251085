using System;
using System.Collections.Generic;
using System.Linq;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Setting;
using Prisarix.InfoGrid;
using MathNet.Numerics.Statistics;

namespace Prisarix.InfoTotal
{
    public partial class TotalItem : NotifyBase, IDisposable
    {
        /// <summary>
        /// Returns the median of one number column (Num or Int) as text, or an empty string when the
        /// column is not handled or has no values.
        /// </summary>
        private string GetMedianOnTermName(TermNames termShortName, string format)
        {
            var list = SelectorInfoInterfaceList();
            List<double> values = null;
            values = NumericValuesOf(list, termShortName);

            // Reached for any term that is not a Num or Int column; such columns show an empty
            // total rather than throwing.
            if (values == null)
            {
                return "";
            }

            // With an even count the median is the mean of the two middle values, so 2, 4, 6, 9
            // gives 5. An empty list gives NaN, which the check below turns into an empty string.
            var value = Statistics.Median(values);
            if (!double.IsNaN(value))
            {
                // format is applied as a standard or custom numeric format string, so "F2" renders
                // 5 as "5.00".
                return value.ToString(format);
            }

            return "";
        }

        /// <summary>
        /// Runs the user total script numbered no against the selected rows and returns its result
        /// as text. format is not used here, so a script result is shown by its own ToString.
        /// </summary>
        private string GetScriptValueOnTermName(TermNames termShortName, string format, int no)
        {
            var infos = SelectorInfoInterfaceList();

            //スクリプト実行
            var globals = new GlobalParamsInfoGrid()
            {
                Context = InfoGridModel.Context,
                InfosList = infos,
            };

            // The script receives the grid context and the same row set as the median, so
            // filtering changes what the script sees too.
            var ret = UserScriptsMain.Instance.RunnableScriptsInstance.RunTotalScript(no, globals);
            // A null script result shows as an empty total.
            if (ret == null) return "";

            return ret.ToString();
        }

        /// <summary>
        /// Picks the row source for every total: with IsEnabledTotalByFilter on, only the rows the
        /// grid currently shows after filtering; otherwise every record in InfosList. Median and
        /// script totals both read from here, so they always agree on the row set.
        /// </summary>
        private List<InfoInterface> SelectorInfoInterfaceList()
        {
            if (_generalMain.GeneralSetting.IsEnabledTotalByFilter)
            {
                // GetFlexGridRows is invoked first so FlexGridRows is refreshed before it is read;
                // without it the total could reflect a previous filter. Only the invoke is
                // null-conditional, so a null InfoGridModel still throws on the next line.
                InfoGridModel?.GetFlexGridRows?.Invoke();
                return InfoGridModel.FlexGridRows;
            }

            // ToList copies the sequence so the caller works on a snapshot rather than the live
            // collection.
            return InfoGridModel.InfosList.ToList();
        }

        /// <summary>
        /// Recomputes the total and assigns Value; a null from GetValue is stored as an empty
        /// string so the bound text never becomes null.
        /// </summary>
        public void UpdateValue()
        {
            Value = GetValue() ?? "";
        }

        /// <summary>
        /// Standard dispose pattern; disposedValue makes repeated calls a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Dropping InfoGridModel releases the reference to the grid; any later total
                    // computation on this item would then fail on the null model.
                    InfoGridModel = null;
                    Disposable.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            // Finalization is suppressed because all cleanup has already run in Dispose(bool).
            GC.SuppressFinalize(this);
        }
    }
}
