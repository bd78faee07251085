using C1.Chart;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents the HistogramSeries series that can be bound to the data and displayed in the <see cref="FlexChart"/>.
    /// </summary>
    public class RangedHistogram : Series, ISeries, IStyleProvider, IRangedHistogramSeries, IDistributionSeries
    {
        /// <summary>
        /// Does the binning for this series; each option property below reads and writes it
        /// directly.
        /// </summary>
        private BaseHistogramCalculator _calc;

        /// <summary>
        /// Initializes a new instance of the <see cref="RangedHistogram"/> class.
        /// </summary>
        public RangedHistogram()
        {
            _calc = new BaseHistogramCalculator();
            // Any change to a binning option on the calculator redraws the series, so the option
            // setters need no invalidation of their own.
            _calc.PropertyChanged += (s, e) => { Invalidate(); };
        }

        /// <summary>
        /// Gets the Y or X values to chart.
        /// </summary>
        /// <param name="dim">The dimension: 0 for Y values, 1 for X values.</param>
        /// <returns>An array of values to chart.</returns>
        public override double[] GetValues(int dim)
        {
            // Both raw dimensions are read and binned on every call, whichever dimension is asked
            // for.
            var xs = base.GetValues(1);
            var ys = base.GetValues(0);
            Calculate(xs, ys);

            if (dim == 0)
            {
                return _calc.YVals;
            }
            else if (dim == 1)
            {
                return _calc.XVals;
            }

            // Only 0 and 1 are valid dimensions; any other value returns null.
            return null;
        }
        /// <summary>
        /// Builds one label string per source item in ActualBindingX from the items themselves, so
        /// the calculator can bin by text as well as by number.
        /// </summary>
        void Calculate(double[] xs, double[] ys)
        {
            if (!string.IsNullOrEmpty(ActualBindingX))
            {
                List<string> labelList = null;
                // The ActualBindingX check repeats the outer one; here only a null items source
                // leaves the label list null.
                if (ActualItemsSource != null && !string.IsNullOrEmpty(ActualBindingX))
                {
                    labelList = new List<string>();

                    IEnumerable enmbl = ActualItemsSource as IEnumerable;
                    // An IListSource, such as a DataTable, is not enumerable itself; its list is
                    // enumerated instead.
                    if (enmbl == null && ActualItemsSource is IListSource)
                    {
                        enmbl = ((IListSource)ActualItemsSource).GetList();
                    }
                    if (enmbl != null)
                    {
                        foreach (object obj in enmbl)
                        {
                            object val = null;
                            if (obj is System.Data.DataRowView)
                            {
                                // A column missing from the row gives an empty label instead of
                                // throwing.
                                try
                                {
                                    val = ((System.Data.DataRowView)obj)[ActualBindingX];
                                }
                                catch
                                {
                                    val = null;
                                }
                            }
                            else
                            {
                                // Items without the named property also get an empty label, so the
                                // label list keeps one entry per item.
                                PropertyInfo property = obj.GetType().GetProperty(ActualBindingX);
                                if (property != null)
                                    val = property.GetValue(obj, null);
                            }
                            // int, float and decimal are turned into double before ToString, so
                            // they format the same way as double values.
                            if (val is int || val is float || val is decimal)
                            {
                                val = Convert.ToDouble(val);
                            }
                            labelList.Add(val == null ? "" : val.ToString());
                        }
                    }
                }

                _calc.Calculate(xs, ys, ChartType.Histogram, labelList);
            }
            else
            {
                _calc.Calculate(xs, ys, ChartType.Histogram, null);
            }
        }

        /// <summary>
        /// Called when the value of the <see cref="Series.ItemsSource"/> has changed.
        /// </summary>
        protected override void OnItemsSourceChanged()
        {
            // Cached bins from the old data must not survive a new items source.
            _calc.ClearCache();
            base.OnItemsSourceChanged();
        }

        #region ** ISeries

        /// <summary>
        /// The chart type is always Histogram; the setter ignores any value.
        /// </summary>
        ChartType? ISeries.ChartType
        {
            get { return ChartType.Histogram; }
            set { }
        }

        #endregion

        #region ** IRangedHistogramSeries
        string[] IRangedHistogramSeries.GetXLabels()
        {
            // Recalculated first so the labels match the current data and options.
            Calculate(base.GetValues(1), base.GetValues(0));
            return _calc.XLabels();
        }
        #endregion ** IRangedHistogramSeries

        #region ** options

        /// <summary>
        /// Decides how bins are created for the histogram.
        /// </summary>
        public HistogramBinning BinMode
        {
            get { return _calc.BinningMode; }
            set { _calc.BinningMode = value; }
        }
        /// <summary>
        /// Gets or sets the interval between successive bins (including overflow and underflow).
        /// </summary>
        public double BinWidth
        {
            get { return _calc.BinWidth; }
            set { _calc.BinWidth = value; }
        }
        /// <summary>
        /// Gets or sets the value for overflow bin.
        /// </summary>
        public double OverflowBin
        {
            get { return _calc.OverflowBin; }
            set { _calc.OverflowBin = value; }
        }
        /// <summary>
        /// Gets or sets the value for underflow bin.
        /// </summary>
        public double UnderflowBin
        {
            get { return _calc.UnderflowBin; }
            set { _calc.UnderflowBin = value; }
        }

        /// <summary>
        /// Gets or sets the number of bins.
        /// </summary>
        public int NumberOfBins
        {
            get { return _calc.NumberOfBins; }
            set { _calc.NumberOfBins = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the overflow bin should be shown on the chart.
        /// </summary>
        public bool ShowOverflowBin
        {
            get { return _calc.ShowOverflowBin; }
            set { _calc.ShowOverflowBin = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the underflow bin should be shown on the chart.
        /// </summary>
        public bool ShowUnderflowBin
        {
            get { return _calc.ShowUnderflowBin; }
            set { _calc.ShowUnderflowBin = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it should sort the data in the descending order.
        /// </summary>
        public bool SortDescending
        {
            get { return _calc.SortDescending; }
            set { _calc.SortDescending = value; }
        }

        #endregion
    }
}
