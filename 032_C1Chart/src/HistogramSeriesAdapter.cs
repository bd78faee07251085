/*
 * Wraps a plain series so it can be treated as a histogram series, reading appearance, cumulative
 * mode and the normal-curve flag from the owning chart's options, each with a default when the
 * option is unset.
 */
using C1.Chart;

internal class HistogramSeriesAdapter : C1.Chart.IHistogramSeries, C1.Chart.IDistributionSeries
{
    C1.Chart.ISeries series;
    public HistogramSeriesAdapter(C1.Chart.ISeries series)
    {
        this.series = series;
    }

    public C1.Chart.INormalCurve NormalCurve { get { return null; } }
    /// <summary>
    /// The setters here and below discard the value, so these settings change only through the
    /// chart's options.
    /// </summary>
    public bool ShowNormalCurve { get { return this.series.Chart.GetOption<bool>("HistogramNormalCurve", false); } set { } }
    public C1.Chart.HistogramAppearance HistogramAppearance { get { return this.series.Chart.GetOption<C1.Chart.HistogramAppearance>("HistogramAppearance", C1.Chart.HistogramAppearance.Histogram); } set { } }
    public bool CumulativeMode { get { return this.series.Chart.GetOption<bool>("HistogramCumulativeMode", false); } set { } }
    /// <summary>
    /// NaN means this series supplies no bin width of its own.
    /// </summary>
    public double BinWidth { get { return double.NaN; } set { } }
}
