/*
 * Provides a range-slider scrollbar bound to one chart axis, plus a small event-arguments class
 * that carries a point. Setting ParentAxis detaches the scrollbar from the previous chart and runs
 * initialization. Initialization registers the scrollbar with the chart and, once the chart is
 * loaded, takes orientation, full range and selected window from the axis and positions the
 * control over the axis area. After that, each slider value change writes the selected window back
 * to the axis Min and Max, mirrored when the axis is reversed. The two repeat buttons shift the
 * window by a fixed fraction of the full range, and chart size changes between Loaded and Unloaded
 * re-run the positioning.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using C1.WPF.Chart;
using C1.Chart;
using C1.WPF.Core;
using System.Windows.Controls.Primitives;
using C1.WPF.Input;
using Orientation = System.Windows.Controls.Orientation;

namespace C1.WPF.Chart.Interaction
{
    /// <summary>
    /// Horizontal for an X axis and vertical otherwise. Minimum and Maximum hold the axis's full
    /// range, and LowerValue and UpperValue hold the visible part of it.
    /// </summary>
    [TemplatePart(Name = "DecreaseButton", Type = typeof(RepeatButton))]
    [TemplatePart(Name = "IncreaseButton", Type = typeof(RepeatButton))]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1AxisScrollbar : C1RangeSlider
    {
        internal RepeatButton _elementDecreaseButton;
        internal RepeatButton _elementIncreaseButton;
        private Axis _parentAxis;
        /// <summary>
        /// Set once the range and layout have been taken from a loaded chart; cleared whenever
        /// ParentAxis changes so that the new axis is read again.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Fraction of Maximum minus Minimum moved by one button click, for example 5 on a 0..100
        /// range.
        /// </summary>
        private const double OffSet = 0.05;
        internal const string DecreaseButtonElementName = "DecreaseButton";
        internal const string IncreaseButtonElementName = "IncreaseButton";

        public static readonly DependencyProperty ScrollButtonsVisibleProperty = DependencyProperty.Register(nameof(ScrollButtonsVisible), typeof(bool), typeof(C1AxisScrollbar), new PropertyMetadata(true));
        public static readonly DependencyProperty SelectedAreaBrushProperty = DependencyProperty.Register(nameof(SelectedAreaBrush), typeof(Brush), typeof(C1AxisScrollbar), new PropertyMetadata(null));

        static C1AxisScrollbar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1AxisScrollbar), new FrameworkPropertyMetadata(typeof(C1AxisScrollbar)));
        }

        /// <summary>
        /// Loaded subscribes to chart resizing and retries initialization; Unloaded drops the
        /// resize subscription.
        /// </summary>
        public C1AxisScrollbar() : base()
        {
            this.Loaded += OnAxisScrollbarLoaded;
            this.Unloaded += OnAxisScrollbarUnloaded;
            SA3.LicenseHelper.Validate(typeof(C1AxisScrollbar), this);
        }

        private FlexChart ParentChart
        {
            get
            {
                if (ParentAxis == null)
                {
                    return null;
                }

                return ParentAxis.Chart as FlexChart;
            }
        }

        internal Axis ParentAxis
        {
            get
            {
                return _parentAxis;
            }

            set
            {
                if (_parentAxis != value)
                {
                    // ParentChart is still read through the old axis here, so the scrollbar is
                    // removed from the chart it was registered with before the field changes.
                    if (ParentChart != null)
                    {
                        ParentChart.RemoveScrollbar(this);
                    }

                    _parentAxis = value;
                    _initialized = false;
                    InitializeAxisScrollbar();
                }
            }
        }

        public bool ScrollButtonsVisible
        {
            get { return (bool)GetValue(ScrollButtonsVisibleProperty); }
            set { SetValue(ScrollButtonsVisibleProperty, value); }
        }

        public Brush SelectedAreaBrush
        {
            get { return (Brush)GetValue(SelectedAreaBrushProperty); }
            set { SetValue(SelectedAreaBrushProperty, value); }
        }

        /// <summary>
        /// Can run several times, from the ParentAxis setter and from Loaded. AddScrollbar is
        /// called on every run until initialization completes, and the range is read only once the
        /// chart is loaded.
        /// </summary>
        private void InitializeAxisScrollbar()
        {
            // Return if ParentChart is null
            if (ParentChart == null)
            {
                return;
            }

            //Return if already initialized
            if (_initialized)
            {
                return;
            }

            ParentChart.AddScrollbar(this);

            // Initialize if ParentAxis is not null and parentChart is loaded.
            if (ParentAxis != null && ParentChart.IsLoaded)
            {
                Orientation = (ParentAxis.AxisType == AxisType.X) ? Orientation.Horizontal : Orientation.Vertical;
                // The chained assignments start with the whole range selected.
                UpperValue = Maximum = GetMaximumValue();
                LowerValue = Minimum = GetMinimumValue();
                ValueChange = UpperValue - LowerValue;
                SetAxisScrollbarSize();
                _initialized = true;
            }

            // Removing before adding keeps a single subscription however often this runs.
            ValueChanged -= OnAxisScrollbarValueChanged;
            ValueChanged += OnAxisScrollbarValueChanged;
        }

        /// <summary>
        /// Vertical bars default to the left side and horizontal bars to the bottom. Offsets use
        /// the axis title's height as its thickness in either orientation, so the bar is shifted
        /// past the title. A horizontal bar is laid out only once the chart has a nonzero
        /// ActualHeight, and it then spans the plot area's width.
        /// </summary>
        internal void SetAxisScrollbarSize()
        {
            Position position = ParentAxis.Position;
            AxisRenderer _axrend = ParentAxis._axrend;

            if (Orientation == Orientation.Vertical)
            {
                if (position == Position.Auto)
                {
                    position = Position.Left;
                }

                double left = 0d;
                if (position.IsLeft())
                {
                    left = _axrend.AxisRect.Left + _axrend.TitleSize.Height;
                    Canvas.SetLeft(this, left);
                }
                else if (position.IsRight())
                {
                    // On the right the bar's own desired width is also subtracted, so its right
                    // edge sits at the axis rectangle's right edge less the title.
                    left = _axrend.AxisRect.Right - _axrend.TitleSize.Height - DesiredSize.Width;
                    Canvas.SetLeft(this, left);
                }

                Arrange(new Rect(left, _axrend.AxisRect.Top, DesiredSize.Width, _axrend.AxisRect.Height));
                Height = ParentAxis._axrend.AxisRect.Height;
            }
            else
            {
                if (position == Position.Auto)
                {
                    position = Position.Bottom;
                }

                if (ParentChart.ActualHeight != 0)
                {
                    Width = ParentChart.PlotRect.Width;
                    Canvas.SetLeft(this, ParentChart.PlotRect.X);

                    if (position.IsBottom())
                    {
                        double bottom = _axrend.AxisRect.Bottom - _axrend.TitleSize.Height - DesiredSize.Height;
                        Canvas.SetTop(this, bottom);
                        Arrange(new Rect(ParentChart.PlotRect.X, bottom, Width, DesiredSize.Height));
                    }
                    else if (position.IsTop())
                    {
                        double top = _axrend.AxisRect.Top + _axrend.TitleSize.Height;
                        Canvas.SetTop(this, top);
                        Arrange(new Rect(ParentChart.PlotRect.X, top, Width, DesiredSize.Height));
                    }
                }
            }
        }

        /// <summary>
        /// Uses the axis minimum unless Minimum has a local non-NaN value; an invalid result falls
        /// back to the current Minimum.
        /// </summary>
        private double GetMinimumValue()
        {
            var minValue = AutoCalculate(MinimumProperty) ? ParentAxis.GetMin() : Minimum;
            if (!DataUtils.IsValid(minValue))
            {
                return Minimum;
            }

            return minValue;
        }

        /// <summary>
        /// Applies the same rule as GetMinimumValue to Maximum.
        /// </summary>
        private double GetMaximumValue()
        {
            var maxValue = AutoCalculate(MaximumProperty) ? ParentAxis.GetMax() : Maximum;
            if (!DataUtils.IsValid(maxValue))
            {
                return Maximum;
            }

            return maxValue;
        }

        /// <summary>
        /// True when no local value is set or when the local value is NaN.
        /// </summary>
        private bool AutoCalculate(DependencyProperty property)
        {
            var val = ReadLocalValue(property);
            return val == DependencyProperty.UnsetValue || (val is double && double.IsNaN((double)val));
        }

        /// <summary>
        /// Both buttons are looked up by their template part names and wired before the base
        /// template logic runs.
        /// </summary>
        public override void OnApplyTemplate()
        {
            _elementDecreaseButton = GetTemplateChild(DecreaseButtonElementName) as RepeatButton;
            _elementDecreaseButton.Click += OnElementDecreaseButtonClick;

            _elementIncreaseButton = GetTemplateChild(IncreaseButtonElementName) as RepeatButton;
            _elementIncreaseButton.Click += OnElementIncreaseButtonClick;

            base.OnApplyTemplate();
        }

        /// <summary>
        /// ValueChange is brought up to the window width before the event is raised, so handlers
        /// see the current width.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            ValueChange = UpperValue - LowerValue;
            base.OnValueChanged(e);
        }

        /// <summary>
        /// For a reversed axis the window is mirrored within the full range: with Minimum 0,
        /// Maximum 100, LowerValue 20 and UpperValue 50, the axis gets Max 80 and Min 50.
        /// </summary>
        private void OnAxisScrollbarValueChanged(object sender, EventArgs e)
        {
            if (ParentAxis.Reversed)
            {
                ParentAxis.Max = Maximum - LowerValue + Minimum;
                ParentAxis.Min = Maximum - UpperValue + Minimum;
            }
            else
            {
                ParentAxis.Max = UpperValue;
                ParentAxis.Min = LowerValue;
            }
        }

        private void OnAxisScrollbarLoaded(object sender, RoutedEventArgs e)
        {
            if (ParentChart != null)
            {
                ParentChart.SizeChanged += OnParentChartSizeChanged;
            }

            InitializeAxisScrollbar();
        }

        private void OnAxisScrollbarUnloaded(object sender, RoutedEventArgs e)
        {
            if (ParentChart != null)
            {
                ParentChart.SizeChanged -= OnParentChartSizeChanged;
            }
        }

        private void OnParentChartSizeChanged(object sender, SizeChangedEventArgs e)
        {
            SetAxisScrollbarSize();
        }

        /// <summary>
        /// Moves the window toward Minimum while keeping its width. On 0..100 with a 20..50 window,
        /// LowerValue becomes 15 and UpperValue 45. The upper value moves by the difference between
        /// the old LowerValue and the value read back after assignment.
        /// </summary>
        private void OnElementDecreaseButtonClick(object sender, RoutedEventArgs e)
        {
            var lowerValue = LowerValue;
            LowerValue = LowerValue - (OffSet * (Maximum - Minimum));
            UpperValue = UpperValue - (lowerValue - LowerValue);
        }

        /// <summary>
        /// Mirrors the decrease handler: UpperValue moves up by the step, and LowerValue follows by
        /// the change UpperValue actually took.
        /// </summary>
        private void OnElementIncreaseButtonClick(object sender, RoutedEventArgs e)
        {
            var upperValue = UpperValue;
            UpperValue = UpperValue + (OffSet * (Maximum - Minimum));
            LowerValue = LowerValue + (UpperValue - upperValue);
        }
    }

    /// <summary>
    /// Immutable wrapper for a Point passed with an event.
    /// </summary>
    public class PositionChangedArgs : EventArgs
    {
        private Point _pt;

        public PositionChangedArgs(Point pt)
        {
            _pt = pt;
        }

        public Point Position
        {
            get { return _pt; }
        }
    }
}
