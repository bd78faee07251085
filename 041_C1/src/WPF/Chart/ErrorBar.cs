using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Core;
using System.Windows;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents an error-bar.
    /// </summary>
    [C1ControlAttribute(GenerateLifecycleApi = false)]
    public class ErrorBar : Series, IErrorBar
    {
        /// <summary>
        /// Holds the per-point error computation and drawing logic; created once in the constructor
        /// and never replaced, so every override below may use it without a null check.
        /// </summary>
        private ErrorBarHelper _helper;

        /// <summary>
        /// Create a new instance of ErrorBar.
        /// </summary>
        public ErrorBar()
        {
            _helper = new ErrorBarHelper(this);
        }

        #region ** dependency properties

        [C1DependencyPropertyAttribute(OnChangedCallback = "Invalidate")]
        private ErrorBarDirection _direction;

        [C1DependencyPropertyAttribute(OnChangedCallback = "Invalidate")]
        private ErrorBarEndStyle _endStyle;

        /// <summary>
        /// Changing how the error size is found clears the helper's cache as well as redrawing.
        /// </summary>
        [C1DependencyPropertyAttribute(OnChangedCallback = "OnErrorBarPropertyChanged")]
        private ErrorAmount _errorAmount;

        [C1DependencyPropertyAttribute(OnChangedCallback = "OnErrorBarPropertyChanged")]
        private double _customPlusErrorValue;

        [C1DependencyPropertyAttribute(OnChangedCallback = "OnErrorBarPropertyChanged")]
        private double _customMinusErrorValue;

        [C1DependencyPropertyAttribute(OnChangedCallback = "OnErrorBarPropertyChanged")]
        private double _errorValue;

        /// <summary>
        /// Style changes only redraw; cached error amounts are kept.
        /// </summary>
        [C1DependencyPropertyAttribute(OnChangedCallback = "Invalidate")]
        private ChartStyle _errorBarStyle;
        #endregion

        #region ** internal members

        /// <summary>
        /// Called when a property that changes the computed error size is set. Properties that only
        /// change appearance call Invalidate alone, because cached amounts stay valid for them.
        /// </summary>
        private void OnErrorBarPropertyChanged()
        {
            // The cache must be cleared before invalidating, otherwise the redraw would reuse
            // error amounts computed from the old ErrorAmount or error values and the bars would
            // not change.
            ClearData();
            Invalidate();
        }

        internal void ClearData()
        {
            _helper.ClearCache();
        }

        /// <summary>
        /// Gets a value indicating whether the series uses some kind of custom symbol
        /// (rather than the symbols designed from the series chartType).
        /// </summary>
        protected override bool HasCustomSymbol
        {
            // Always true, so the base series raises OnSymbolRendered for each point, which is
            // where the error bar is drawn.
            get { return true; }
        }

        /// <summary>
        /// The data rectangle is delegated to the helper so the plotted range can take in the error
        /// bars as well as the points. Without this, bars reaching past the largest or smallest
        /// value could be clipped.
        /// </summary>
        protected override _Rect? GetDataRect(_Rect currentRect)
        {
            return _helper.GetDataRect(currentRect);
        }

        protected override void OnSymbolRendered(IRenderEngine engine, int i, double x, double y)
        {
            // The base symbol is rendered first and the error bar is drawn after it at the same x
            // and y, so the bar is painted over the symbol.
            base.OnSymbolRendered(engine, i, x, y);
            _helper.DrawErrorBar(engine, i, x, y);
        }

        /// <summary>
        /// Applies the specified style.
        /// </summary>
        /// <param name="style">
        /// Style to apply.
        /// </param>
        /// <param name="name">
        /// Name of the style to apply. Possible names:
        /// <ol>
        /// <li>Axis</li>
        /// <li>AxisTick</li>
        /// <li>AxisLabel</li>
        /// <li>AxisTitle</li>
        /// <li>AxisMajorGridLine</li>
        /// <li>AxisMinorGridLine</li>
        /// <li>Legend</li>
        /// <li>LegendTitle</li>
        /// <li>LegendItem</li>
        /// <li>Title</li>
        /// <li>ChartArea</li>
        /// <li>Footer</li>
        /// <li>Plot</li>
        /// <li>Header</li>
        /// <li>Series</li>
        /// <li>SeriesSymbol</li>
        /// <li>SeriesText</li>
        /// <li>DataPoint</li>
        /// <li>DataPointLabel</li>
        /// <li>ScrollBar</li>
        /// <li>ColorRange</li>
        /// <li>SizeRange</li>
        /// <li>PlotFrame</li>
        /// <li>CrossLines</li>
        /// <li>ZeroLine</li>
        /// <li>SlicesLines</li>
        /// <li>CenterPoint</li>
        /// </ol>
        /// You can also specify Custom_1, Custom_2, etc. This can be used to apply formatting to
        /// a specific collection index of AxisX, AxisY, ValueLabels, or DataPoints.
        /// For example: "Custom_3_AxisX" sets the style of the third AxisX element of a collection,
        /// "Custom_2_ValueLabels" sets the style of the second ValueLabel element of a collection.
        /// </param>
        protected override void SetStyle(_Style style, string name)
        {
            // A null style is passed through as null, which clears ErrorBarStyle rather than
            // building an empty ChartStyle.
            ChartStyle cs = style == null ? null : new ChartStyle(style);
            switch (name)
            {
                // "ErrorBar" is the only name handled here; every other name, including the ones
                // listed above, falls through to the base series.
                case "ErrorBar":
                    // Setting the property goes through the dependency property, so its callback
                    // triggers a redraw.
                    ErrorBarStyle = cs;
                    break;
                default:
                    base.SetStyle(style, name);
                    break;
                    
            }
        }

        /// <summary>
        /// Returns the style by name.
        /// </summary>
        /// <param name="name">
        /// Name of the style. Possible names:
        /// <ol>
        /// <li>Axis</li>
        /// <li>AxisTick</li>
        /// <li>AxisLabel</li>
        /// <li>AxisTitle</li>
        /// <li>AxisMajorGridLine</li>
        /// <li>AxisMinorGridLine</li>
        /// <li>Legend</li>
        /// <li>LegendTitle</li>
        /// <li>LegendItem</li>
        /// <li>Title</li>
        /// <li>ChartArea</li>
        /// <li>Footer</li>
        /// <li>Plot</li>
        /// <li>Header</li>
        /// <li>Series</li>
        /// <li>SeriesSymbol</li>
        /// <li>SeriesText</li>
        /// <li>DataPoint</li>
        /// <li>DataPointLabel</li>
        /// <li>ScrollBar</li>
        /// <li>ColorRange</li>
        /// <li>SizeRange</li>
        /// <li>PlotFrame</li>
        /// <li>CrossLines</li>
        /// <li>ZeroLine</li>
        /// <li>SlicesLines</li>
        /// <li>CenterPoint</li>
        /// </ol>
        /// </param>
        protected override _Style GetStyle(string name = null)
        {
            switch (name)
            {
                case "ErrorBar":
                    // A new style object is produced on every call from the current ChartStyle, or
                    // null when no error bar style is set.
                    return (ErrorBarStyle == null) ? null : ErrorBarStyle.ToStyle();
                default:
                    break;
            }
            
            return base.GetStyle(name);
        }

        #endregion

        # region Dependency Properties
        /// <summary>
        /// Gets or sets the direction of the error bars.
        /// </summary>
        public ErrorBarDirection Direction
        {
            get { return (ErrorBarDirection)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the end style of the error bars.
        /// </summary>
        public ErrorBarEndStyle EndStyle
        {
            get { return (ErrorBarEndStyle)GetValue(EndStyleProperty); }
            set { SetValue(EndStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the amount of errors to display.
        /// </summary>
        public ErrorAmount ErrorAmount
        {
            get { return (ErrorAmount)GetValue(ErrorAmountProperty); }
            set { SetValue(ErrorAmountProperty, value); }
        }

        /// <summary>
        /// Gets or sets the positive error value if ErrorAmount is "Custom".
        /// </summary>
        public double CustomPlusErrorValue
        {
            get { return (double)GetValue(CustomPlusErrorValueProperty); }
            set { SetValue(CustomPlusErrorValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the negative error value if ErrorAmount is "Custom".
        /// </summary>
        public double CustomMinusErrorValue
        {
            get { return (double)GetValue(CustomMinusErrorValueProperty); }
            set { SetValue(CustomMinusErrorValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the error value if ErrorAmount is FixedValue or Custom.
        /// </summary>
        public double ErrorValue
        {
            get { return (double)GetValue(ErrorValueProperty); }
            set { SetValue(ErrorValueProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style of the ErrorBar.
        /// </summary>
        public ChartStyle ErrorBarStyle
        {
            get { return (ChartStyle)GetValue(ErrorBarStyleProperty); }
            set { SetValue(ErrorBarStyleProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="Direction "/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty =
            DependencyPropertyEx.Register<ErrorBar, ErrorBarDirection>("Direction",
            default(ErrorBarDirection),
            null,
            new System.Action<ErrorBar, ErrorBarDirection, ErrorBarDirection>((ErrorBar c, ErrorBarDirection o, ErrorBarDirection n) =>
            {
                { c.Invalidate(); }
            }));

        /// <summary>
        /// Identifies the <see cref="EndStyle "/> dependency property.
        /// </summary>
        public static readonly DependencyProperty EndStyleProperty =
            DependencyPropertyEx.Register<ErrorBar, ErrorBarEndStyle>("EndStyle",
            default(ErrorBarEndStyle),
            null,
            new System.Action<ErrorBar, ErrorBarEndStyle, ErrorBarEndStyle>((ErrorBar c, ErrorBarEndStyle o, ErrorBarEndStyle n) =>
            {
                { c.Invalidate(); }
            }));

        /// <summary>
        /// Identifies the <see cref="ErrorAmount "/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ErrorAmountProperty =
            DependencyPropertyEx.Register<ErrorBar, ErrorAmount>("ErrorAmount",
            default(ErrorAmount),
            null,
            new System.Action<ErrorBar, ErrorAmount, ErrorAmount>((ErrorBar c, ErrorAmount o, ErrorAmount n) =>
            {
                { c.OnErrorBarPropertyChanged(); }
            }));

        /// <summary>
        /// Identifies the <see cref="CustomPlusErrorValue "/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CustomPlusErrorValueProperty =
            DependencyPropertyEx.Register<ErrorBar, double>("CustomPlusErrorValue",
            0.0,
            null,
            new System.Action<ErrorBar, double, double>((ErrorBar c, double o, double n) =>
            {
                { c.OnErrorBarPropertyChanged(); }
            }));

        /// <summary>
        /// Identifies the <see cref="CustomMinusErrorValue "/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CustomMinusErrorValueProperty =
            DependencyPropertyEx.Register<ErrorBar, double>("CustomMinusErrorValue",
            0.0,
            null,
            new System.Action<ErrorBar, double, double>((ErrorBar c, double o, double n) =>
            {
                { c.OnErrorBarPropertyChanged(); }
            }));

        /// <summary>
        /// Identifies the <see cref="ErrorValue "/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ErrorValueProperty =
            DependencyPropertyEx.Register<ErrorBar, double>("ErrorValue",
            0.0,
            null,
            new System.Action<ErrorBar, double, double>((ErrorBar c, double o, double n) =>
            {
                { c.OnErrorBarPropertyChanged(); }
            }));

        /// <summary>
        /// Identifies the <see cref="ErrorBarStyle "/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ErrorBarStyleProperty =
            DependencyPropertyEx.Register<ErrorBar, ChartStyle>("ErrorBarStyle",
            null,
            null,
            new System.Action<ErrorBar, ChartStyle, ChartStyle>((ErrorBar c, ChartStyle o, ChartStyle n) =>
            {
                { c.Invalidate(); }
            }));
        #endregion Dependency Properties
    }
}
