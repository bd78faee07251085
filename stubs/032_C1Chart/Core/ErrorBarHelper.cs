// Stand-in for the chart core's ErrorBarHelper and the error-bar contract (IErrorBar), written
// from ErrorBar: the error amounts of the points (a fixed value, a percentage of the value, a
// multiple of the standard deviation or standard error, or custom plus and minus values), the
// data range they reach, and the bars drawn over the symbols.
using System;
using System.Linq;

namespace C1.Chart
{
    public interface IErrorBar : ISeries
    {
        ErrorBarDirection Direction { get; }
        ErrorBarEndStyle EndStyle { get; }
        ErrorAmount ErrorAmount { get; }
        double ErrorValue { get; }
        double CustomPlusErrorValue { get; }
        double CustomMinusErrorValue { get; }
    }

    internal class ErrorBarHelper
    {
        const double CapSize = 8;

        readonly IErrorBar _series;
        double _deviation = double.NaN, _count;

        public ErrorBarHelper(IErrorBar series)
        {
            _series = series;
        }

        /// <summary>
        /// Forgets the statistics of the values, read again at the next use.
        /// </summary>
        public void ClearCache()
        {
            _deviation = double.NaN;
        }

        /// <summary>
        /// The data rectangle widened to the ends of the error bars; null without values.
        /// </summary>
        public _Rect? GetDataRect(_Rect currentRect)
        {
            var ys = _series.GetValues(0);
            if (ys == null)
                return null;
            double min = double.NaN, max = double.NaN;
            foreach (var y in ys.Where(v => DataUtils.IsValid(v)))
            {
                double plus, minus;
                GetErrors(y, out plus, out minus);
                min = double.IsNaN(min) ? y - minus : Math.Min(min, y - minus);
                max = double.IsNaN(max) ? y + plus : Math.Max(max, y + plus);
            }
            if (double.IsNaN(min))
                return null;
            return new _Rect(currentRect.Left, min, currentRect.Width, max - min);
        }

        /// <summary>
        /// Draws the error bar of point i, whose symbol is at (x, y).
        /// </summary>
        public void DrawErrorBar(IRenderEngine engine, int i, double x, double y)
        {
            var ys = _series.GetValues(0);
            if (ys == null || i < 0 || i >= ys.Length || !DataUtils.IsValid(ys[i]))
                return;
            var chart = _series.Chart;
            var axis = _series.AxisY ?? chart?.AxisY;
            if (axis == null)
                return;
            double plus, minus;
            GetErrors(ys[i], out plus, out minus);
            var direction = _series.Direction;
            double top = direction == ErrorBarDirection.Minus ? y : axis.Convert(ys[i] + plus);
            double bottom = direction == ErrorBarDirection.Plus ? y : axis.Convert(ys[i] - minus);
            var style = _series.GetStyle("ErrorBar") ?? _series.GetStyle(null);
            if (style != null)
                style.SetStroke(engine);
            if (style == null || style.Stroke == null)
                engine.SetStroke(chart?.GetColor(chart.Series.IndexOf(_series)));
            if (style == null || double.IsNaN(style.StrokeThickness))
                engine.SetStrokeThickness(1);
            engine.DrawLine(x, top, x, bottom);
            if (_series.EndStyle == ErrorBarEndStyle.Cap)
            {
                if (direction != ErrorBarDirection.Minus)
                    engine.DrawLine(x - 0.5 * CapSize, top, x + 0.5 * CapSize, top);
                if (direction != ErrorBarDirection.Plus)
                    engine.DrawLine(x - 0.5 * CapSize, bottom, x + 0.5 * CapSize, bottom);
            }
        }

        void GetErrors(double y, out double plus, out double minus)
        {
            double value = _series.ErrorValue;
            switch (_series.ErrorAmount)
            {
                case ErrorAmount.Percentage:
                    plus = minus = Math.Abs(y) * value / 100;
                    break;
                case ErrorAmount.StandardDeviation:
                    plus = minus = value * Deviation();
                    break;
                case ErrorAmount.StandardError:
                    plus = minus = _count > 0 ? Deviation() / Math.Sqrt(_count) : 0;
                    break;
                case ErrorAmount.Custom:
                    plus = _series.CustomPlusErrorValue;
                    minus = _series.CustomMinusErrorValue;
                    break;
                default:
                    plus = minus = value;
                    break;
            }
        }

        /// <summary>
        /// The standard deviation of the values (and their count).
        /// </summary>
        double Deviation()
        {
            if (double.IsNaN(_deviation))
            {
                var values = (_series.GetValues(0) ?? new double[0]).Where(v => DataUtils.IsValid(v)).ToArray();
                _count = values.Length;
                if (values.Length < 2)
                {
                    _deviation = 0;
                }
                else
                {
                    double mean = values.Average();
                    _deviation = Math.Sqrt(values.Sum(v => (v - mean) * (v - mean)) / (values.Length - 1));
                }
            }
            return _deviation;
        }
    }
}
