using System;
using System.Collections;
using System.Collections.Generic;
using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Core;
using System.Windows;
using System.Runtime.CompilerServices;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents the box series in the <see cref="FlexChart"/> and <see cref="FlexPie"/> controls.
    /// </summary>
    [C1ControlAttribute(GenerateLifecycleApi = false)]
    public class BoxWhisker : Series, IBoxWhisker
    {
        /// <summary>
        /// Built lazily from the data in place when first needed, and dropped again whenever the
        /// items source or the quartile calculation changes, so the boxes are recomputed from fresh
        /// data only on demand.
        /// </summary>
        BoxWhiskerHelper _helper;

        /// <summary>
        /// Every interface call below goes through this getter, so the first call after the cache
        /// is cleared pays for reading the whole items source again.
        /// </summary>
        BoxWhiskerHelper Helper
        {
            get
            {
                if(_helper == null)
                {
                    _helper = new BoxWhiskerHelper(this, GetData());
                }
                return _helper;
            }
        }
        /// <summary>
        /// Pairs each item's X binding value with its Y value in source order. Items are not
        /// grouped or sorted here; equal keys appear as separate entries.
        /// </summary>
        internal List<Tuple<Object, double>> GetData()
        {
            var itemsSource = ActualItemsSource;
            var bindingX = ActualBindingX;
            var binding = ActualBinding;
            var data = new List<Tuple<object, double>>();
            // With no items source, or no X binding to group by, the result is an empty list
            // rather than null, so the helper always receives a list.
            if (itemsSource != null && !string.IsNullOrEmpty(bindingX))
            {
                if (itemsSource is IEnumerable it)
                {
                    foreach (var item in it)
                    {
                        // The key is kept as the raw bound object, not converted to a number, so
                        // category keys such as strings are preserved as they are.
                        var key = DataUtils.GetValue(item, bindingX);
                        // The Y binding goes through the numeric conversion, so every value stored
                        // is a double whatever type the bound property has.
                        double value = DataUtils.ToDouble(DataUtils.GetValue(item, binding));
                        data.Add(new Tuple<object, double>(key, value));
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Dropping the cache is enough; the next access through the helper property rebuilds it
        /// from the current source.
        /// </summary>
        internal void ClearData()
        {
            _helper = null;
        }

        /// <summary>
        /// The cache must be cleared before invalidating, otherwise the redraw would reuse
        /// quartiles computed under the previous calculation.
        /// </summary>
        private void OnQuartileCalculationChanged()
        {
            ClearData();
            Invalidate();
        }

        /// <summary>
        /// The cache is cleared before the base handler runs, so anything the base triggers that
        /// reaches the helper already sees the new source.
        /// </summary>
        protected override void OnItemsSourceChanged()
        {
            _helper = null;
            base.OnItemsSourceChanged();
        }

        /// <summary>
        /// Display-only options such as this one just invalidate; they do not clear the cached
        /// helper because the computed data stays the same.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        bool _showMeanLine = false;

        /// <summary>
        /// Gets or sets a value that determines whether to draw a line for point mean values.
        /// </summary>
        public bool ShowMeanLine { get => (bool)GetValue(ShowMeanLineProperty); set => SetValue(ShowMeanLineProperty, value); }

        /// <summary>
        /// Unlike the display options, this one changes the computed quartiles, so its callback
        /// also discards the cached helper.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(OnQuartileCalculationChanged))]
        QuartileCalculation _quartileCalculation = QuartileCalculation.Exclusive;

        /// <summary>
        /// Gets or sets a <see cref="QuartileCalculation"/> enum which determines the quartile calculation.
        /// </summary>
        public QuartileCalculation QuartileCalculation { get => (QuartileCalculation)GetValue(QuartileCalculationProperty); set => SetValue(QuartileCalculationProperty, value); }

        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        bool _showOutliers = true;

        /// <summary>
        /// Gets or sets a value that determines whether or not to show outlier items in the box plot.
        /// </summary>
        public bool ShowOutliers { get => (bool)GetValue(ShowOutliersProperty); set => SetValue(ShowOutliersProperty, value); }

        /// <summary>
        /// Default 0.1 matches the value registered on the dependency property below; the two must
        /// be kept in step.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        double _gapWidth = 0.1;

        /// <summary>
        /// Gets or sets the gap width value between two consecutive boxes.
        /// </summary>
        public double GapWidth { get => (double)GetValue(GapWidthProperty); set => SetValue(GapWidthProperty, value); }

        /// <summary>
        /// Default 0.8 matches the value registered on the dependency property below.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        double _groupWidth = 0.8;

        /// <summary>
        /// Gets or sets the group width value.
        /// </summary>
        public double GroupWidth { get => (double)GetValue(GroupWidthProperty); set => SetValue(GroupWidthProperty, value); }

        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        bool _showMeanMarks = true;

        /// <summary>
        /// Gets or sets a value determines whether or not to show the mean marks on the boxes.
        /// </summary>
        public bool ShowMeanMarks { get => (bool)GetValue(ShowMeanMarksProperty); set => SetValue(ShowMeanMarksProperty, value); }

        [C1DependencyProperty(OnChangedCallback = nameof(Invalidate))]
        bool _showInnerPoints = false;

        /// <summary>
        /// Gets or sets a value that determines whether to show all the data in the center of the box instead of the mean value.
        /// </summary>
        public bool ShowInnerPoints { get => (bool)GetValue(ShowInnerPointsProperty); set => SetValue(ShowInnerPointsProperty, value); }

        /// <summary>
        /// Identifies the <see cref="ShowMeanLine"/> property.
        /// </summary>
        public static readonly DependencyProperty ShowMeanLineProperty =
            DependencyPropertyEx.Register<BoxWhisker, bool>(nameof(ShowMeanLine), false, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="QuartileCalculation"/> property.
        /// </summary>
        public static readonly DependencyProperty QuartileCalculationProperty =
            DependencyPropertyEx.Register<BoxWhisker, QuartileCalculation>(nameof(QuartileCalculation), QuartileCalculation.Exclusive, onChanged: (c, o, n) => { c.OnQuartileCalculationChanged(); });

        /// <summary>
        /// Identifies the <see cref="ShowOutliers"/> property.
        /// </summary>
        public static readonly DependencyProperty ShowOutliersProperty =
            DependencyPropertyEx.Register<BoxWhisker, bool>(nameof(ShowOutliers), true, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="GapWidth"/> property.
        /// </summary>
        public static readonly DependencyProperty GapWidthProperty =
            DependencyPropertyEx.Register<BoxWhisker, double>(nameof(GapWidth), 0.1, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="GroupWidth"/> property.
        /// </summary>
        public static readonly DependencyProperty GroupWidthProperty =
            DependencyPropertyEx.Register<BoxWhisker, double>(nameof(GroupWidth), 0.8, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="ShowMeanMarks"/> property.
        /// </summary>
        public static readonly DependencyProperty ShowMeanMarksProperty =
            DependencyPropertyEx.Register<BoxWhisker, bool>(nameof(ShowMeanMarks), true, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Identifies the <see cref="ShowInnerPoints"/> property.
        /// </summary>
        public static readonly DependencyProperty ShowInnerPointsProperty =
            DependencyPropertyEx.Register<BoxWhisker, bool>(nameof(ShowInnerPoints), false, onChanged: (c, o, n) => { c.Invalidate(); });

        /// <summary>
        /// Lets the helper rewrite the X item list of the chart to match the grouped keys of this
        /// series.
        /// </summary>
        List<object> IBoxWhisker.UpdateXItems(List<object> items)
        {
            return Helper.UpdateXItems(items);
        }

        int IBoxWhisker.GetXItemCount()
        {
            return Helper.GetXItemCount();
        }

        List<BoxData> IBoxWhisker.GetBoxData()
        {
            return Helper.GetBoxData();
        }

        /// <summary>
        /// Items are looked up through the helper, so an index refers to the helper's ordering, not
        /// necessarily the position in the items source.
        /// </summary>
        protected override object GetItem(int index)
        {
            return Helper.GetItem(index);
        }

        /// <summary>
        /// Only dimension 0 is supplied by the helper; other dimensions keep the base series
        /// behaviour.
        /// </summary>
        public override double[] GetValues(int dim)
        {
            if (dim == 0)
                return Helper.GetValues();
            return base.GetValues(dim);
        }
    }
}
