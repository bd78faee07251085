// Stand-in for the chart core's analysis calculators (C1.Chart TrendLineCalculator,
// LeastSquaresMethod, RegressionStatistics, BaseHistogramCalculator, HistogramCalculator,
// BoxData), written from the series that use them (TrendLine, Histogram, RangedHistogram,
// BoxWhisker, the histogram plotter, C1.WPF.Document's series). They do the calculation: a least
// squares line, the bins of values or of categories, the values of a box.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// The fitted function of a trend line.
    /// </summary>
    public static class LeastSquaresMethod
    {
        /// <summary>
        /// The value at x of the function with the coefficients (a0 + a1 x for a line); NaN when
        /// there are no coefficients.
        /// </summary>
        public static double Aproximate(FitType fitType, double[] coeffs, double x)
        {
            if (coeffs == null || coeffs.Length == 0)
                return double.NaN;
            double y = 0, p = 1;
            foreach (var c in coeffs)
            {
                y += c * p;
                p *= x;
            }
            return y;
        }

        /// <summary>
        /// The least squares line through the valid points: [a0, a1]; null for fewer than two
        /// distinct x values.
        /// </summary>
        internal static double[] FitLine(double[] xs, double[] ys)
        {
            double n = 0, sx = 0, sy = 0, sxx = 0, sxy = 0;
            for (int i = 0; i < ys.Length; i++)
            {
                double x = xs != null ? (i < xs.Length ? xs[i] : double.NaN) : i;
                double y = ys[i];
                if (!DataUtils.IsValid(x, y))
                    continue;
                n++;
                sx += x;
                sy += y;
                sxx += x * x;
                sxy += x * y;
            }
            double d = n * sxx - sx * sx;
            if (n < 2 || d == 0)
                return null;
            double a1 = (n * sxy - sx * sy) / d;
            return new[] { (sy - a1 * sx) / n, a1 };
        }
    }

    /// <summary>
    /// The statistics of a regression.
    /// </summary>
    public class RegressionStatistics
    {
    }

    /// <summary>
    /// Fits a trend line to the x and y values and samples it (SampleCount points between MinX
    /// and MaxX, the data's range where they are NaN).
    /// </summary>
    public class TrendLineCalculator : INotifyPropertyChanged
    {
        FitType _fitType = FitType.Linear;
        int _order = 2, _sampleCount = 200;
        double _minX = double.NaN, _maxX = double.NaN;
        double[] _lastX, _lastY;
        bool _valid;

        public event PropertyChangedEventHandler PropertyChanged;

        public FitType FitType
        {
            get { return _fitType; }
            set { Set(ref _fitType, value, nameof(FitType)); }
        }

        /// <summary>
        /// The order of a polynomial fit.
        /// </summary>
        public int Order
        {
            get { return _order; }
            set { Set(ref _order, value, nameof(Order)); }
        }

        public int SampleCount
        {
            get { return _sampleCount; }
            set { Set(ref _sampleCount, value, nameof(SampleCount)); }
        }

        public double MinX
        {
            get { return _minX; }
            set { Set(ref _minX, value, nameof(MinX)); }
        }

        public double MaxX
        {
            get { return _maxX; }
            set { Set(ref _maxX, value, nameof(MaxX)); }
        }

        public double[] Coeffs { get; private set; }

        public double[] XVals { get; private set; }

        public double[] YVals { get; private set; }

        public void ClearCache()
        {
            _valid = false;
            Coeffs = null;
        }

        /// <summary>
        /// Fits the values (the point index stands for a missing x) unless they are those of the
        /// last fit.
        /// </summary>
        public void Calculate(double[] xs, double[] ys)
        {
            if (_valid && xs == _lastX && ys == _lastY)
                return;
            _lastX = xs;
            _lastY = ys;
            _valid = true;
            XVals = YVals = null;
            Coeffs = ys == null ? null : LeastSquaresMethod.FitLine(xs, ys);
            if (Coeffs == null)
                return;
            double min = MinX, max = MaxX;
            if (double.IsNaN(min) || double.IsNaN(max))
            {
                var valid = (xs ?? Enumerable.Range(0, ys.Length).Select(i => (double)i).ToArray()).Where(v => DataUtils.IsValid(v)).ToArray();
                if (double.IsNaN(min))
                    min = valid.Min();
                if (double.IsNaN(max))
                    max = valid.Max();
            }
            int n = Math.Max(2, SampleCount);
            XVals = new double[n];
            YVals = new double[n];
            for (int i = 0; i < n; i++)
            {
                XVals[i] = min + (max - min) * i / (n - 1);
                YVals[i] = LeastSquaresMethod.Aproximate(FitType, Coeffs, XVals[i]);
            }
        }

        public RegressionStatistics GetRegressionStatistics(double[] xs, double[] ys)
        {
            Calculate(xs, ys);
            return new RegressionStatistics();
        }

        void Set<T>(ref T field, T value, string name)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                _valid = false;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// Puts values into bins: numbers into ranges of BinWidth (or NumberOfBins ranges, or the
    /// square root of the count), with the values beyond the overflow and underflow limits in bins
    /// of their own when shown; or, with labels, the values of each label into one bin.
    /// XVals are the bin starts (the bin number for labels), YVals the counts (sums for labels).
    /// </summary>
    public class BaseHistogramCalculator : INotifyPropertyChanged
    {
        HistogramBinning _binningMode;
        double _binWidth = double.NaN, _overflowBin = double.NaN, _underflowBin = double.NaN;
        int _numberOfBins = 10;
        bool _showOverflowBin, _showUnderflowBin, _sortDescending;
        double[] _lastX, _lastY;
        List<string> _lastLabels;
        bool _valid;
        double _actualBinWidth = double.NaN;
        string[] _xLabels;

        public event PropertyChangedEventHandler PropertyChanged;

        public HistogramBinning BinningMode
        {
            get { return _binningMode; }
            set { Set(ref _binningMode, value, nameof(BinningMode)); }
        }

        /// <summary>
        /// The width of the bins; NaN to choose one. Once calculated, the width that was used.
        /// </summary>
        public double BinWidth
        {
            get { return double.IsNaN(_binWidth) ? _actualBinWidth : _binWidth; }
            set { Set(ref _binWidth, value, nameof(BinWidth)); }
        }

        public int NumberOfBins
        {
            get { return _numberOfBins; }
            set { Set(ref _numberOfBins, value, nameof(NumberOfBins)); }
        }

        public double OverflowBin
        {
            get { return _overflowBin; }
            set { Set(ref _overflowBin, value, nameof(OverflowBin)); }
        }

        public double UnderflowBin
        {
            get { return _underflowBin; }
            set { Set(ref _underflowBin, value, nameof(UnderflowBin)); }
        }

        public bool ShowOverflowBin
        {
            get { return _showOverflowBin; }
            set { Set(ref _showOverflowBin, value, nameof(ShowOverflowBin)); }
        }

        public bool ShowUnderflowBin
        {
            get { return _showUnderflowBin; }
            set { Set(ref _showUnderflowBin, value, nameof(ShowUnderflowBin)); }
        }

        public bool SortDescending
        {
            get { return _sortDescending; }
            set { Set(ref _sortDescending, value, nameof(SortDescending)); }
        }

        public double[] XVals { get; private set; }

        public double[] YVals { get; private set; }

        public void ClearCache()
        {
            _valid = false;
        }

        /// <summary>
        /// The names of the bins of the last calculation.
        /// </summary>
        public string[] XLabels()
        {
            return _xLabels;
        }

        public void Calculate(double[] xs, double[] ys, ChartType chartType, List<string> labels = null)
        {
            if (_valid && xs == _lastX && ys == _lastY && labels == _lastLabels)
                return;
            _lastX = xs;
            _lastY = ys;
            _lastLabels = labels;
            _valid = true;
            if (labels != null)
                BinLabels(ys ?? xs, labels);
            else
                BinValues(xs ?? ys);
            OnCalculated();
        }

        protected virtual void OnCalculated()
        {
        }

        void BinLabels(double[] values, List<string> labels)
        {
            var bins = new List<KeyValuePair<string, double>>();
            for (int i = 0; i < labels.Count; i++)
            {
                double v = values != null && i < values.Length ? values[i] : 1;
                if (!DataUtils.IsValid(v))
                    continue;
                int k = bins.FindIndex(b => b.Key == labels[i]);
                if (k < 0)
                    bins.Add(new KeyValuePair<string, double>(labels[i], v));
                else
                    bins[k] = new KeyValuePair<string, double>(labels[i], bins[k].Value + v);
            }
            if (SortDescending)
                bins = bins.OrderByDescending(b => b.Value).ToList();
            XVals = Enumerable.Range(0, bins.Count).Select(i => (double)i).ToArray();
            YVals = bins.Select(b => b.Value).ToArray();
            _xLabels = bins.Select(b => b.Key).ToArray();
            _actualBinWidth = 1;
        }

        void BinValues(double[] values)
        {
            var valid = values == null ? new double[0] : values.Where(v => DataUtils.IsValid(v)).ToArray();
            XVals = YVals = null;
            _xLabels = null;
            if (valid.Length == 0)
                return;
            double min = valid.Min(), max = valid.Max();
            bool under = ShowUnderflowBin && DataUtils.IsValid(UnderflowBin);
            bool over = ShowOverflowBin && DataUtils.IsValid(OverflowBin);
            double lo = under ? Math.Max(min, UnderflowBin) : min;
            double hi = over ? Math.Min(max, OverflowBin) : max;
            double width = _binWidth;
            if (!(width > 0))
            {
                int count = BinningMode == HistogramBinning.NumberOfBins && NumberOfBins > 0
                    ? NumberOfBins
                    : Math.Max(1, (int)Math.Ceiling(Math.Sqrt(valid.Length)));
                width = hi > lo ? (hi - lo) / count : 1;
            }
            _actualBinWidth = width;
            int bins = Math.Max(1, (int)Math.Floor((hi - lo) / width) + 1);
            var counts = new double[bins];
            double underCount = 0, overCount = 0;
            foreach (var v in valid)
            {
                if (under && v < lo)
                    underCount++;
                else if (over && v > hi)
                    overCount++;
                else
                    counts[Math.Min(bins - 1, Math.Max(0, (int)Math.Floor((v - lo) / width)))]++;
            }
            var xs = new List<double>();
            var ys = new List<double>();
            var names = new List<string>();
            if (under)
            {
                xs.Add(lo - width);
                ys.Add(underCount);
                names.Add("<" + lo.ToString(CultureInfo.CurrentCulture));
            }
            for (int i = 0; i < bins; i++)
            {
                double start = lo + i * width;
                xs.Add(start);
                ys.Add(counts[i]);
                names.Add("[" + start.ToString(CultureInfo.CurrentCulture) + ", " + (start + width).ToString(CultureInfo.CurrentCulture) + ")");
            }
            if (over)
            {
                xs.Add(lo + bins * width);
                ys.Add(overCount);
                names.Add(">" + hi.ToString(CultureInfo.CurrentCulture));
            }
            XVals = xs.ToArray();
            YVals = ys.ToArray();
            _xLabels = names.ToArray();
        }

        protected void Set<T>(ref T field, T value, string name)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                _valid = false;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// The bins of a histogram, and their running totals for the cumulative mode.
    /// </summary>
    public class HistogramCalculator : BaseHistogramCalculator
    {
        bool _cumulativeMode;

        public bool CumulativeMode
        {
            get { return _cumulativeMode; }
            set { Set(ref _cumulativeMode, value, nameof(CumulativeMode)); }
        }

        public double[] CumulativeValues { get; private set; }

        protected override void OnCalculated()
        {
            if (YVals == null)
            {
                CumulativeValues = null;
                return;
            }
            CumulativeValues = new double[YVals.Length];
            double sum = 0;
            for (int i = 0; i < YVals.Length; i++)
            {
                sum += YVals[i];
                CumulativeValues[i] = sum;
            }
        }
    }

    /// <summary>
    /// The values of one box of a box-and-whisker series (of one category).
    /// </summary>
    public class BoxData
    {
        public BoxData(object category, List<double> values, QuartileCalculation quartileCalculation, bool showOutliers)
        {
            Values = values;
        }

        public List<double> Values { get; }
    }
}
