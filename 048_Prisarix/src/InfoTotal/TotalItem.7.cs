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
        /// Returns the median of one score or press column as text, or an empty string when the
        /// column is not handled or has no values.
        /// </summary>
        private string GetMedianOnTermName(TermNames termShortName, string format)
        {
            var list = SelectorInfoInterfaceList();
            List<double> values = null;
            switch (termShortName)
            {
                case TermNames.Score1:
                    // Rows whose column is null are dropped before the median, so they do not
                    // count as zero. The ?? 0 only unwraps the nullable and never supplies a value
                    // after the Where. Example: 3, null, 7, 10 gives the median of 3, 7, 10, which
                    // is 7.
                    values = list.Where(a => a.Score1 != null).Select(a => a.Score1 ?? 0).ToList();
                    break;
                case TermNames.Score2:
                    values = list.Where(a => a.Score2 != null).Select(a => a.Score2 ?? 0).ToList();
                    break;
                case TermNames.Score3:
                    values = list.Where(a => a.Score3 != null).Select(a => a.Score3 ?? 0).ToList();
                    break;
                case TermNames.Score4:
                    values = list.Where(a => a.Score4 != null).Select(a => a.Score4 ?? 0).ToList();
                    break;
                case TermNames.Score5:
                    values = list.Where(a => a.Score5 != null).Select(a => a.Score5 ?? 0).ToList();
                    break;
                case TermNames.Score6:
                    values = list.Where(a => a.Score6 != null).Select(a => a.Score6 ?? 0).ToList();
                    break;
                case TermNames.Score7:
                    values = list.Where(a => a.Score7 != null).Select(a => a.Score7 ?? 0).ToList();
                    break;
                case TermNames.Score8:
                    values = list.Where(a => a.Score8 != null).Select(a => a.Score8 ?? 0).ToList();
                    break;
                case TermNames.Score9:
                    values = list.Where(a => a.Score9 != null).Select(a => a.Score9 ?? 0).ToList();
                    break;
                case TermNames.Score10:
                    values = list.Where(a => a.Score10 != null).Select(a => a.Score10 ?? 0).ToList();
                    break;
                case TermNames.Score11:
                    values = list.Where(a => a.Score11 != null).Select(a => a.Score11 ?? 0).ToList();
                    break;
                case TermNames.Score12:
                    values = list.Where(a => a.Score12 != null).Select(a => a.Score12 ?? 0).ToList();
                    break;
                case TermNames.Score13:
                    values = list.Where(a => a.Score13 != null).Select(a => a.Score13 ?? 0).ToList();
                    break;
                case TermNames.Score14:
                    values = list.Where(a => a.Score14 != null).Select(a => a.Score14 ?? 0).ToList();
                    break;
                case TermNames.Score15:
                    values = list.Where(a => a.Score15 != null).Select(a => a.Score15 ?? 0).ToList();
                    break;
                case TermNames.Score16:
                    values = list.Where(a => a.Score16 != null).Select(a => a.Score16 ?? 0).ToList();
                    break;
                case TermNames.Score17:
                    values = list.Where(a => a.Score17 != null).Select(a => a.Score17 ?? 0).ToList();
                    break;
                case TermNames.Score18:
                    values = list.Where(a => a.Score18 != null).Select(a => a.Score18 ?? 0).ToList();
                    break;
                case TermNames.Score19:
                    values = list.Where(a => a.Score19 != null).Select(a => a.Score19 ?? 0).ToList();
                    break;
                case TermNames.Score20:
                    values = list.Where(a => a.Score20 != null).Select(a => a.Score20 ?? 0).ToList();
                    break;
                case TermNames.Score21:
                    values = list.Where(a => a.Score21 != null).Select(a => a.Score21 ?? 0).ToList();
                    break;
                case TermNames.Score22:
                    values = list.Where(a => a.Score22 != null).Select(a => a.Score22 ?? 0).ToList();
                    break;
                case TermNames.Score23:
                    values = list.Where(a => a.Score23 != null).Select(a => a.Score23 ?? 0).ToList();
                    break;
                case TermNames.Score24:
                    values = list.Where(a => a.Score24 != null).Select(a => a.Score24 ?? 0).ToList();
                    break;
                case TermNames.Score25:
                    values = list.Where(a => a.Score25 != null).Select(a => a.Score25 ?? 0).ToList();
                    break;
                case TermNames.Score26:
                    values = list.Where(a => a.Score26 != null).Select(a => a.Score26 ?? 0).ToList();
                    break;
                case TermNames.Score27:
                    values = list.Where(a => a.Score27 != null).Select(a => a.Score27 ?? 0).ToList();
                    break;
                case TermNames.Score28:
                    values = list.Where(a => a.Score28 != null).Select(a => a.Score28 ?? 0).ToList();
                    break;
                case TermNames.Score29:
                    values = list.Where(a => a.Score29 != null).Select(a => a.Score29 ?? 0).ToList();
                    break;
                case TermNames.Score30:
                    values = list.Where(a => a.Score30 != null).Select(a => a.Score30 ?? 0).ToList();
                    break;
                case TermNames.Press1:
                    values = list.Where(a => a.Press1 != null).Select(a => a.Press1 ?? 0).ToList();
                    break;
                case TermNames.Press2:
                    values = list.Where(a => a.Press2 != null).Select(a => a.Press2 ?? 0).ToList();
                    break;
                case TermNames.Press3:
                    values = list.Where(a => a.Press3 != null).Select(a => a.Press3 ?? 0).ToList();
                    break;
                case TermNames.Press4:
                    values = list.Where(a => a.Press4 != null).Select(a => a.Press4 ?? 0).ToList();
                    break;
                case TermNames.Press5:
                    values = list.Where(a => a.Press5 != null).Select(a => a.Press5 ?? 0).ToList();
                    break;
                case TermNames.Press6:
                    values = list.Where(a => a.Press6 != null).Select(a => a.Press6 ?? 0).ToList();
                    break;
                case TermNames.Press7:
                    values = list.Where(a => a.Press7 != null).Select(a => a.Press7 ?? 0).ToList();
                    break;
                case TermNames.Press8:
                    values = list.Where(a => a.Press8 != null).Select(a => a.Press8 ?? 0).ToList();
                    break;
                case TermNames.Press9:
                    values = list.Where(a => a.Press9 != null).Select(a => a.Press9 ?? 0).ToList();
                    break;
                case TermNames.Press10:
                    values = list.Where(a => a.Press10 != null).Select(a => a.Press10 ?? 0).ToList();
                    break;

            }

            // Reached for any TermNames value without a case above; such columns show an empty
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
            var value = GetValue() ?? "";
            Value = value;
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
