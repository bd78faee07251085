using System.Windows.Media;
using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Core;
using System.Windows;
using System.Runtime.CompilerServices;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents the break-even series in the <see cref="FlexChart"/> control.
    /// </summary>
    [C1ControlAttribute(GenerateLifecycleApi = false)]
    public class BreakEven : Series, IBreakEven, ISeries, ILegendItemsProvider
    {
        /// <summary>
        /// Plain fields rather than dependency properties, so these three values cannot be bound or
        /// styled and only change through their setters.
        /// </summary>
        double _fixedCost, _variableCost, _salesPrice;
        BreakEvenHelper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="BreakEven"/> class.
        /// </summary>
        public BreakEven()
        {
            // The helper is created before the styles below are assigned, so it already exists
            // when any invalidation triggered by these assignments runs.
            _helper = new BreakEvenHelper(this);

            // Every new instance starts with the helper's series name, tooltip and colours; a
            // caller overrides them after construction.
            SeriesName = BreakEvenHelper.SeriesName;
            // The main style fills the profit area and the alternate style the loss area, so
            // swapping these two inverts the meaning of the colours.
            Style = new ChartStyle { Fill = new SolidColorBrush(ColorEx.FromArgb(BreakEvenHelper.ProfitAreaColor)) };
            AltStyle = new ChartStyle { Fill = new SolidColorBrush(ColorEx.FromArgb(BreakEvenHelper.LossAreaColor)) };
            SafetyMarginStyle = new ChartStyle { Fill = new SolidColorBrush(ColorEx.FromArgb(BreakEvenHelper.SafetyMarginColor)) };
            // All line styles use a stroke width of 3 so the cost, revenue and break-even lines
            // have the same weight by default.
            SalesRevenueStyle = new ChartStyle { Stroke = new SolidColorBrush(ColorEx.FromArgb(BreakEvenHelper.SalesRevenueColor)), StrokeThickness = 3 };
            TotalCostStyle = new ChartStyle { Stroke = new SolidColorBrush(ColorEx.FromArgb(BreakEvenHelper.TotalCostColor)), StrokeThickness = 3 };
            FixedCostStyle = new ChartStyle { Stroke = new SolidColorBrush(ColorEx.FromArgb(BreakEvenHelper.FixedCostColor)), StrokeThickness = 3 };
            VariableCostStyle = new ChartStyle { Stroke = new SolidColorBrush(ColorEx.FromArgb(BreakEvenHelper.VariableCostColor)), StrokeThickness = 3 };
            MarginalProfitStyle = new ChartStyle { Stroke = new SolidColorBrush(ColorEx.FromArgb(BreakEvenHelper.MarginalProfitColor)), StrokeThickness = 3 };
            BreakEvenStyle = new ChartStyle { Stroke = new SolidColorBrush(ColorEx.FromArgb(BreakEvenHelper.BreakEvenColor)), StrokeThickness = 3 };

            // The tooltip shows only the point value by default.
            Tooltip = "{value}";
        }
        /// <summary>
        /// Gets or sets the fixed cost value.
        /// </summary>
        public double FixedCost
        {
            get
            {
                return _fixedCost;
            }

            set
            {
                // Setting the same value again skips the redraw. The comparison is exact, so a NaN
                // assigned twice still redraws each time because NaN never equals itself.
                if (_fixedCost == value)
                    return;
                _fixedCost = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the variable cost value.
        /// </summary>
        public double VariableCost
        {
            get
            {
                return _variableCost;
            }

            set
            {
                if (_variableCost == value)
                    return;
                _variableCost = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the sales price value.
        /// </summary>
        public double SalesPrice
        {
            get
            {
                return _salesPrice;
            }

            set
            {
                if (_salesPrice == value)
                    return;
                _salesPrice = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Returns the total cost value.
        /// </summary>
        /// <param name="nUnits">Number of units.</param>
        public double GetTotalCost(int nUnits)
        {
            // Linear cost model. For example, a fixed cost of 1000, a variable cost of 5 and 100
            // units give 1000 + 5 × 100 = 1500.
            return FixedCost + VariableCost * nUnits;
        }

        /// <summary>
        /// Returns the sales revenue value.
        /// </summary>
        /// <param name="nUnits">Number of units.</param>
        public double GetSalesRevenue(int nUnits)
        {
            // For example, a price of 20 and 100 units give a revenue of 2000; against the cost of
            // 1500 above, that is a profit of 500.
            return SalesPrice * nUnits;
        }

        /// <summary>
        /// All dimensions come from the helper, so values are derived from the cost and price
        /// settings and not from an items source.
        /// </summary>
        public override double[] GetValues(int dim)
        {
            return _helper.GetValues(dim);
        }

        /// <summary>
        /// The helper draws the break-even areas and lines first, and the base rendering runs after
        /// it.
        /// </summary>
        protected override void OnRendered(IRenderEngine e)
        {
            _helper.Render(e);
            base.OnRendered(e);
        }

        /// <summary>
        /// Always reported as a line chart, whatever chart type is set elsewhere.
        /// </summary>
        protected override ChartType? GetChartType()
        {
            return ChartType.Line;
        }

        /// <summary>
        /// The style used to draw the safety margin between break-even point and the current sales.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        ChartStyle _safetyMarginStyle;

        /// <summary>
        /// Gets or sets the style used to draw the safety margin between break-even point and the current sales.
        /// </summary>
        public ChartStyle SafetyMarginStyle { get => (ChartStyle)GetValue(SafetyMarginStyleProperty); set => SetValue(SafetyMarginStyleProperty, value); }

        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        ChartStyle _salesRevenueStyle;

        /// <summary>
        /// Gets or sets the style used to draw the sales revenue.
        /// </summary>
        public ChartStyle SalesRevenueStyle { get => (ChartStyle)GetValue(SalesRevenueStyleProperty); set => SetValue(SalesRevenueStyleProperty, value); }

        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        ChartStyle _totalCostStyle;

        /// <summary>
        /// Gets or sets the style used to draw the total cost.
        /// </summary>
        public ChartStyle TotalCostStyle { get => (ChartStyle)GetValue(TotalCostStyleProperty); set => SetValue(TotalCostStyleProperty, value); }

        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        ChartStyle _fixedCostStyle;

        /// <summary>
        /// Gets or sets the style used to draw the fixed cost.
        /// </summary>

        public ChartStyle FixedCostStyle { get => (ChartStyle)GetValue(FixedCostStyleProperty); set => SetValue(FixedCostStyleProperty, value); }

        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        ChartStyle _variableCostStyle;

        /// <summary>
        /// Gets or sets the style used to draw the variable cost.
        /// </summary>
        public ChartStyle VariableCostStyle { get => (ChartStyle)GetValue(VariableCostStyleProperty); set => SetValue(VariableCostStyleProperty, value); }

        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        ChartStyle marginalProfitStyle;

        /// <summary>
        /// Gets or sets the style used to draw the marginal profit.
        /// </summary>
        public ChartStyle MarginalProfitStyle { get => (ChartStyle)GetValue(MarginalProfitStyleProperty); set => SetValue(MarginalProfitStyleProperty, value); }

        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        ChartStyle _breakEvenStyle;

        /// <summary>
        /// Gets or sets the style used to draw the break-even point.
        /// </summary>
        public ChartStyle BreakEvenStyle { get => (ChartStyle)GetValue(BreakEvenStyleProperty); set => SetValue(BreakEvenStyleProperty, value); }

        /// <summary>
        /// These names must match the ones the helper asks for; an unknown name, including null,
        /// falls back to the base style.
        /// </summary>
        protected override C1.Chart._Style GetStyle(string name = null)
        {
            switch (name)
            {
                // Throws if the style property has been set to null, because the style is read
                // without a null check. The constructor always sets a value.
                case "SafetyMargin": return SafetyMarginStyle.ToStyle();
                case "SalesRevenue": return SalesRevenueStyle.ToStyle();
                case "TotalCost": return TotalCostStyle.ToStyle();
                case "FixedCost": return FixedCostStyle.ToStyle();
                case "VariableCost": return VariableCostStyle.ToStyle();
                case "MarginalProfit": return MarginalProfitStyle.ToStyle();
                case "BreakEven": return BreakEvenStyle.ToStyle();
            }
            return base.GetStyle(name);
        }

        /// <summary>
        /// The helper supplies the legend entries, so one series can add several entries, one for
        /// each line or area it draws.
        /// </summary>
        int ISeries.GetLegendItemLength()
        {
            return _helper.GetLegendItemLength();
        }

        string ISeries.GetLegendItemName(int index)
        {
            return _helper.GetLegendItemName(index);
        }

        C1.Chart._Style ISeries.GetLegendItemStyle(int index)
        {
            return _helper.GetLegendItemStyle(index);
        }

        /// <summary>
        /// Lets each legend entry carry its own chart type, so an area entry and a line entry can
        /// show different symbols.
        /// </summary>
        ChartType ILegendItemsProvider.GetChartType(int index)
        {
            return _helper.GetLegendItemChartType(index);
        }

        /// <summary>
        /// Identifies the <see cref="SafetyMarginStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty SafetyMarginStyleProperty =
            DependencyPropertyEx.Register<BreakEven, ChartStyle>(nameof(SafetyMarginStyle), null, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="SalesRevenueStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty SalesRevenueStyleProperty =
            DependencyPropertyEx.Register<BreakEven, ChartStyle>(nameof(SalesRevenueStyle), null, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="TotalCostStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty TotalCostStyleProperty =
            DependencyPropertyEx.Register<BreakEven, ChartStyle>(nameof(TotalCostStyle), null, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="FixedCostStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty FixedCostStyleProperty =
            DependencyPropertyEx.Register<BreakEven, ChartStyle>(nameof(FixedCostStyle), null, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="VariableCostStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty VariableCostStyleProperty =
            DependencyPropertyEx.Register<BreakEven, ChartStyle>(nameof(VariableCostStyle), null, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="MarginalProfitStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty MarginalProfitStyleProperty =
            DependencyPropertyEx.Register<BreakEven, ChartStyle>(nameof(MarginalProfitStyle), null, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="BreakEvenStyle"/> property.
        /// </summary>
        public static readonly DependencyProperty BreakEvenStyleProperty =
            DependencyPropertyEx.Register<BreakEven, ChartStyle>(nameof(BreakEvenStyle), null, onChanged: (c, o, n) => { c.Invalidate(); });
    }
}
