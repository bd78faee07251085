/*
 * Adds wheel or pinch zooming and double-tap zooming to a FlexChart, and is switched on and off
 * through IBehavior. OnAttach creates a zoom helper and a tap helper on the parent chart, so Chart
 * must be set before OnAttach runs. A zoom gesture first records its start point, and each delta
 * then rescales the axes around that point. A double-tap records the point and zooms once by a
 * fixed factor. PerformScale does all the scaling: it rescales the current axis ranges about the
 * data point under the pointer and clamps the result to each axis's initial range.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.Chart;

namespace C1.WPF.Chart.Interaction
{
    /// <summary>
    /// Buit-in behavior to enable zooming in/out for a chart.
    /// </summary>
    [C1Control(GenerateLifecycleApi = false)]
    public partial class ZoomBehavior : DependencyObject, IBehavior
    {
        /// <summary>
        /// Shared by the gesture and double-tap handlers; every delta in one gesture scales around
        /// this point.
        /// </summary>
        private Point _ptStart;
        /// <summary>
        /// Factor for a single double-tap; the inversion in PerformScale turns 2 into a visible
        /// range half as wide.
        /// </summary>
        private const double ScaleValue = 2.0;
        private FlexChart ParentChart { get; set; }

#region PRIVATE METHODS

        /// <summary>
        /// Performs zoom in/out for the chart.
        /// </summary>
        /// <param name="scaleX">The scale x.</param>
        /// <param name="scaleY">The scale y.</param>
        /// <param name="ht">The point were mouse pressed.</param>
        private void PerformScale(double scaleX, double scaleY, Point ht)
        {
            // Gestures over the legend leave the axes untouched.
            var ele = ParentChart.HitTest(ht).ChartElement;
            if (ele == ChartElement.Legend)
                return;
            // A gesture factor above 1 means zoom in, so the range is multiplied by its inverse.
            scaleX = 1 / scaleX;
            scaleY = 1 / scaleY;
            Axis axisX = ParentChart.AxisX;
            Axis axisY = ParentChart.AxisY;
            // Compares the initial range with the range that would result; for example, an initial
            // range of 100 shrinking to 0.0075 gives 13333, which exceeds 10000, so that axis
            // keeps its current range.
            if ((axisX.InitMax - axisX.InitMin) / (scaleX * (axisX.ActualMax - axisX.ActualMin)) > MaxZoom)
                scaleX = 1;
            if ((axisY.InitMax - axisY.InitMin) / (scaleY * (axisY.ActualMax - axisY.ActualMin)) > MaxZoom)
                scaleY = 1;

            // The pixel point is mapped to data coordinates so that this data value stays fixed on
            // screen.
            Point p = ParentChart.PointToData(ht, false);

            var minX = axisX.GetMin();
            var maxX = axisX.GetMax();
            var minY = axisY.GetMin();
            var maxY = axisY.GetMax();

            // Example: p.X=5, range 0..10, scaleX=0.5 gives Max 7.5 and Min 2.5, a range of width
            // 5 still centred on 5.
            var localMaxX = p.X + (maxX - p.X) * scaleX;
            var localMinX = p.X - (p.X - minX) * scaleX;
            var localMaxY = p.Y + (maxY - p.Y) * scaleY;
            var localMinY = p.Y - (p.Y - minY) * scaleY;

            axisX.InnerUpdating = true;
            // Clamping keeps zooming out from going past the axis's initial bounds.
            axisX.Min = Math.Max(localMinX, axisX.InitMin);
            axisX.Max = Math.Min(localMaxX, axisX.InitMax);
            axisX.InnerUpdating = false;

            axisY.InnerUpdating = true;
            axisY.Min = Math.Max(localMinY, axisY.InitMin);
            axisY.Max = Math.Min(localMaxY, axisY.InitMax);
            axisY.InnerUpdating = false;
        }

        private void HandleZoomStarted(object sender, C1ZoomStartedEventArgs e)
        {
            _ptStart = e.GetPosition(this.ParentChart);
        }

        private void HandleZoomDelta(object sender, C1ZoomDeltaEventArgs e)
        {
            var deltaScaleX = e.DeltaScale.X;
            var deltaScaleY = e.DeltaScale.Y;
            // XY keeps both gesture factors; X or Y locks the other axis at 1, and None locks
            // both.
            switch (ZoomMode)
            {
                case GestureMode.X:
                    deltaScaleY = 1d;
                    break;
                case GestureMode.Y:
                    deltaScaleX = 1d;
                    break;
                case GestureMode.None:
                    deltaScaleX = deltaScaleY = 1d;
                    break;
            }


            PerformScale(deltaScaleX, deltaScaleY, this._ptStart);
        }

        private void HandleDoubleTapped(object sender, C1TappedEventArgs e)
        {
            _ptStart = e.GetPosition(this.ParentChart);

            // With mode None both factors are 1, so PerformScale leaves the ranges unchanged.
            var sx = ZoomMode == GestureMode.X || ZoomMode == GestureMode.XY ? ScaleValue : 1;
            var sy = ZoomMode == GestureMode.Y || ZoomMode == GestureMode.XY ? ScaleValue : 1;
            PerformScale(sx, sy, _ptStart);
        }


#endregion PRIVATE METHODS

#region PUBLIC PROPERTIES

        /// <summary>
        /// Gets or sets the property defining zooming mode : X/Y/XY/None.
        /// </summary>
        public GestureMode ZoomMode
        {
            get { return (GestureMode)GetValue(ZoomModeProperty); }
            set { SetValue(ZoomModeProperty, value); }
        }

        [C1DependencyProperty]
        private GestureMode _zoomMode = GestureMode.XY;

        /// <summary>
        /// Gets or sets the maximum zoom value. Default = 10000.
        /// </summary>
        [DefaultValue(10000)]
        public double MaxZoom
        {
            get;
            set;
        } = 10000;

#endregion


#region IBehavior MEMBERS
        void IBehavior.OnAttach()
        {
            // The null checks keep a repeated attach from creating extra helpers or duplicate
            // handler subscriptions.
            if (_zoomHelper == null)
            {
                _zoomHelper = new C1ZoomHelper(this.ParentChart, false, true, true);
                _zoomHelper.ZoomStarted += HandleZoomStarted;
                _zoomHelper.ZoomDelta += HandleZoomDelta;
            }

            if (_tapHelper == null)
            {
                _tapHelper = new C1TapHelper(this.ParentChart, false, false, true);
                _tapHelper.DoubleTapped += HandleDoubleTapped;
            }
        }

        void IBehavior.OnDetach()
        {
            if (_zoomHelper != null)
            {
                _zoomHelper.ZoomStarted -= HandleZoomStarted;
                _zoomHelper.ZoomDelta -= HandleZoomDelta;
                // Handlers are removed before the helper is finalized, and the field is nulled so
                // a later attach builds a new helper.
                _zoomHelper.FinalizeHelper();
                _zoomHelper = null;
            }

            if (_tapHelper != null)
            {
                _tapHelper.DoubleTapped -= HandleDoubleTapped;
                _tapHelper.FinalizeHelper();
                _tapHelper = null;
            }
        }


        IChart IBehavior.Chart
        {
            get { return ParentChart; }
            // A chart that is not a FlexChart leaves ParentChart null.
            set { ParentChart = value as FlexChart; }
        }

        private C1ZoomHelper _zoomHelper;
        private C1TapHelper _tapHelper;
#endregion
    }
}
