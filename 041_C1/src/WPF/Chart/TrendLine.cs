using C1.Chart;
using C1.WPF.Core;
using C1.WPF.Rendering;
using System.Windows;
using C1.CodeGeneration;
// ReSharper disable UseNameofExpression

namespace C1.WPF.Chart
{
    /// <summary>
    /// Defines trend line for series.
    /// </summary>
    [C1Control(GenerateLifecycleApi = false)]
    public class TrendLine : Series, ISeries
    {
        #region fields

        TrendLineCalculator _calc;
        [C1DependencyProperty(OnChangedCallback = "OnFitTypeChanged")]
        private FitType _fitType = FitType.Linear;
        /// <summary>
        /// Default degree is 2, a quadratic, when a polynomial fit is chosen.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "OnOrderChanged")]
        private int _order = 2;
        /// <summary>
        /// By default the fitted curve is drawn from 200 samples.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "OnSampleCountChanged")]
        private int _sampleCount = 200;
        /// <summary>
        /// NaN leaves the lower bound of the fitted range unset.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "OnMinXChanged")]
        private double _minX = double.NaN;
        /// <summary>
        /// NaN leaves the upper bound of the fitted range unset.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "OnMaxXChanged")]
        private double _maxX = double.NaN;
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="TrendLine"/> class.
        /// </summary>
        public TrendLine()
            : base()
        {
            this._calc = new TrendLineCalculator();
            // Any change to the calculator's settings redraws the series.
            _calc.PropertyChanged += (s, e) =>
            {
                this.Invalidate();
            };
        }
        #endregion

        #region public
        /// <summary>
        /// An array of the regression coefficients. You can use this to write your own reference line function.
        /// </summary>
        public double[] Coefficients
        {
            get { return this._calc.Coeffs; }
        }
        #endregion

        #region overrides
        /// <summary>
        /// Gets the value for each point for trend line. The returned values are approximated.
        /// </summary>
        /// <param name="dim">X or Y axis.</param>
        /// <returns>The array contains approximate values.</returns>
        public override double[] GetValues(int dim)
        {
            // Source values are passed in the order index 1 then index 0, and output dim 0 returns
            // YVals while dim 1 returns XVals, so the indexes are swapped from their plain
            // meaning.
            this._calc.Calculate(base.GetValues(1), base.GetValues(0));
            if (dim == 0)
                return _calc.YVals;
            if (dim == 1)
                return _calc.XVals;
            return null;
        }

        /// <summary>
        /// Approximates the value of the dependent variable according to the regression line function.
        /// </summary>
        /// <param name="x">The independent variable value.</param>
        /// <returns>The value of the dependent variable.</returns>
        public double Approximate(double x)
        {
            // The fit is computed lazily, only when no coefficients exist yet.
            if (_calc.Coeffs == null)
            {
                _calc.Calculate(base.GetValues(1), base.GetValues(0));
            }
            // Coefficients are used as already computed, so they reflect the data of the last
            // calculation.
            return LeastSquaresMethod.Aproximate(FitType, _calc.Coeffs, x);
        }

        /// <summary>
        /// Calculates and returns the statistics of a regression line.
        /// </summary>
        /// <returns>Regression statistics</returns>
        public RegressionStatistics GetRegressionStatistics() {
            // Computed fresh from current series values each call.
            return _calc.GetRegressionStatistics(base.GetValues(1), base.GetValues(0)); 
        }

        #endregion

        #region ISeries Members

        ChartType? ISeries.ChartType
        {
            get
            {
                // A trend line is always drawn as a line; setting a chart type has no effect.
                return ChartType.Line;
            }
            set
            {
            }
        }

        #endregion
        #region private

        // reset calculator cache when ItemsSource changed.
        protected override void OnItemsSourceChanged()
        {
            // Clears fit results computed from the old source so they are not reused for the new
            // data.
            _calc.ClearCache();
            base.OnItemsSourceChanged();
        }

        /// <summary>
        /// FitType
        /// </summary>
        private void OnFitTypeChanged()
        {
            // Each property change is copied to the calculator, whose change event then redraws
            // the series.
            _calc.FitType = FitType;
        }
        /// <summary>
        /// Order
        /// </summary>
        private void OnOrderChanged()
        {
            _calc.Order = Order;
        }
        /// <summary>
        /// SampleCount
        /// </summary>
        private void OnSampleCountChanged()
        {
            _calc.SampleCount = SampleCount;
        }
        /// <summary>
        /// MinX
        /// </summary>
        private void OnMinXChanged()
        {
            _calc.MinX = MinX;
        }
        /// <summary>
        /// MaxX
        /// </summary>
        private void OnMaxXChanged()
        {
            _calc.MaxX = MaxX;
        }
        #endregion
        #region property
        /// <summary>
        /// Gets or sets the FitType defines the algorithm used for building the regression model over the set of (X, Y) points.
        /// </summary>
        public FitType FitType
        {
            get { return (FitType)GetValue(FitTypeProperty); }
            set { SetValue(FitTypeProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Order defines the degree of the polynomial that will be used in the approximation function. The higher is the value of the Order, the better 
        /// the regression line describes the (x, y) dependence but it may also lead to lost of precision along the regression line. The maximum value for this property 
        /// is 10.
        /// </summary>
        public int Order
        {
            get { return (int)GetValue(OrderProperty); }
            set { SetValue(OrderProperty, value); }
        }
        /// <summary>
        /// Gets or sets a property defining number of samples used to build the regression 
        /// model when the TrendLineCalculator.FitType is set to LeastSquaresFit.
        /// </summary>
        public int SampleCount
        {
            get { return (int)GetValue(SampleCountProperty); }
            set { SetValue(SampleCountProperty, value); }
        }
        /// <summary>
        /// Gets or sets a minimal value of the independent argument which is used in the regression model.
        /// </summary>
        public double MinX
        {
            get { return (double)GetValue(MinXProperty); }
            set { SetValue(MinXProperty, value); }
        }
        /// <summary>
        /// Gets or sets a maximal value of the independent argument which is used in the regression model.
        /// </summary>
        public double MaxX
        {
            get { return (double)GetValue(MaxXProperty); }
            set { SetValue(MaxXProperty, value); }
        }


        /// <summary>
        /// Id of FitType property.
        /// </summary>
        public static readonly DependencyProperty FitTypeProperty =
            DependencyPropertyEx.Register<TrendLine, FitType>("FitType", FitType.Linear, null, (c, o, n) => { c.OnFitTypeChanged(); });

        /// <summary>
        /// Id of Order property.
        /// </summary>
        public static readonly DependencyProperty OrderProperty =
            DependencyPropertyEx.Register<TrendLine, int>("Order", 2, null, (c, o, n) => { c.OnOrderChanged(); });

        /// <summary>
        /// Id of SampleCount property.
        /// </summary>
        public static readonly DependencyProperty SampleCountProperty =
            DependencyPropertyEx.Register<TrendLine, int>("SampleCount", 200, null, (c, o, n) => { c.OnSampleCountChanged(); });

        /// <summary>
        /// Id of MinX property.
        /// </summary>
        public static readonly DependencyProperty MinXProperty =
            DependencyPropertyEx.Register<TrendLine, double>("MinX", double.NaN, null, (c, o, n) => { c.OnMinXChanged(); });
        
        /// <summary>
        /// Id of MaxX property.
        /// </summary>
        public static readonly DependencyProperty MaxXProperty =
            DependencyPropertyEx.Register<TrendLine, double>("MaxX", double.NaN, null, (c, o, n) => { c.OnMaxXChanged(); });
        #endregion
    }
}
