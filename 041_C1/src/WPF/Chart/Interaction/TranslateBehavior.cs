/*
 * Lets a user pan a FlexChart by dragging. Once attached, a drag helper reports the drag start and
 * each drag delta. Each accepted delta moves both axis ranges by the data distance between the
 * start point and the start point plus the delta, clamped to each axis's initial minimum and
 * maximum. TranslationMode picks the directions the drag helper follows, and changing it on an
 * attached chart rebuilds the helper through a detach followed by an attach.
 */
using C1.CodeGeneration;
using C1.WPF.Chart;
using C1.WPF.Core;
using System;
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Chart.Interaction
{
    /// <summary>
    /// TranslateBehavior class can be attached to a chart to support translation
    /// </summary>
    [C1Control(GenerateLifecycleApi = false)]
    public class TranslateBehavior : DependencyObject, IBehavior
    {
        #region Private members
        /// <summary>
        /// Pointer position relative to the chart when the drag began; it is both the hit-test
        /// point and the origin to which each drag delta is added.
        /// </summary>
        Point _ptStart;        
        C1DragHelper _dragHelper;
        #endregion

        #region Private Properties
        /// <summary>
        /// Set only through IBehavior.Chart; a chart that is not a FlexChart leaves it null.
        /// </summary>
        private FlexChart ParentChart
        {
            get;
            set;
        }
        #endregion

        #region IBehaviorMembers
        C1.Chart.IChart IBehavior.Chart
        {
            get
            {
                return ParentChart;
            }
            set
            {
                ParentChart = (value as FlexChart);
            }
        }

        /// <summary>
        /// Does nothing while a helper already exists, so a mode change must go through OnDetach
        /// first. GestureMode.None still installs an XY helper, and translation is then blocked in
        /// HandleDragDelta instead.
        /// </summary>
        void IBehavior.OnAttach()
        {
            // handle DragHelper
            if (_dragHelper == null)
            {
                switch (TranslationMode)
                {
                    case GestureMode.X:
                        _dragHelper = new C1DragHelper(ParentChart, C1DragHelperMode.X);
                        break;
                    case GestureMode.Y:
                        _dragHelper = new C1DragHelper(ParentChart, C1DragHelperMode.Y);
                        break;
                    case GestureMode.None:
                    case GestureMode.XY:
                        _dragHelper = new C1DragHelper(ParentChart, C1DragHelperMode.XY);
                        break;
                }

                _dragHelper.DragStarted += HandleDragStarted;
                _dragHelper.DragDelta += HandleDragDelta;
            }
        }

        /// <summary>
        /// Unhooks both handlers and finalizes the helper, then clears the field so the next
        /// OnAttach builds a fresh one.
        /// </summary>
        void IBehavior.OnDetach() 
        {
            if (_dragHelper != null)
            {
                _dragHelper.DragStarted -= HandleDragStarted;
                _dragHelper.DragDelta -= HandleDragDelta;
                _dragHelper.FinalizeHelper();
                _dragHelper = null;
            }
        }
        #endregion     

        #region Private Methods                

        /// <summary>
        /// Worked example on X: if the start point maps to data x 10 and start plus delta maps to
        /// 12, xOffset is -2. A range of 20..40 then becomes 18..38, provided 18 is not below the
        /// initial minimum.
        /// </summary>
        private void PerformTranslation(Point pt, Point ht)
        {
            // A drag that started over the legend moves nothing.
            if (ParentChart.HitTest(ht).ChartElement == C1.Chart.ChartElement.Legend)
                return;
            Axis ax = ParentChart.AxisX, ay = ParentChart.AxisY;
            Point screenEndPt = new Point(_ptStart.X + pt.X, _ptStart.Y + pt.Y);
            Point screenSrtPt = ht;
            Point dataEndPt = ParentChart.PointToData(screenEndPt);
            Point dataSrtPt = ParentChart.PointToData(screenSrtPt);
            var currentMinX = ax.GetMin();
            var currentMaxX = ax.GetMax();
            var currentMinY = ay.GetMin();
            var currentMaxY = ay.GetMax();
            var xOffset = dataSrtPt.X - dataEndPt.X;
            var yOffset = dataSrtPt.Y - dataEndPt.Y;
            var initMaxX = ax.InitMax;
            var initMinX = ax.InitMin;
            var initMaxY = ay.InitMax;
            var initMinY = ay.InitMin;
            // An axis moves only if the edge on the side of the move stays within its initial
            // bounds; otherwise that axis's whole step is dropped rather than partly applied. Min
            // and Max are assigned while InnerUpdating is true, and it is reset to false
            // afterwards.
            if (xOffset <= 0 && (currentMinX + xOffset) >= initMinX || xOffset >= 0 && (currentMaxX + xOffset) <= initMaxX)
            {
                ax.InnerUpdating = true;
                ax.Min = Math.Max(currentMinX + xOffset, initMinX);
                ax.Max = Math.Min(currentMaxX + xOffset, initMaxX);
                ax.InnerUpdating = false;
            }
            if (yOffset <= 0 && (currentMinY + yOffset) >= initMinY || yOffset >= 0 && (currentMaxY + yOffset) <= initMaxY)
            {
                ay.InnerUpdating = true;
                ay.Min = Math.Max(currentMinY + yOffset, initMinY);
                ay.Max = Math.Min(currentMaxY + yOffset, initMaxY);
                ay.InnerUpdating = false;
            }
        }

        /// <summary>
        /// Rebuilds only when a chart is attached; before that, OnAttach reads the new mode itself.
        /// </summary>
        private void OnTranslationModeChanged()
        {
            // reinstalls dragHelper when mode changes
            if (ParentChart != null)
            {
                var owner = this as IBehavior;
                owner.OnDetach();
                owner.OnAttach();
            }
        }
        #endregion        

        #region EventHandlers
        private void HandleDragStarted(object sender, C1DragStartedEventArgs e)
        {
            _ptStart = e.GetPosition(ParentChart);
        }

        /// <summary>
        /// Skipped entirely for GestureMode.None. Mouse drags always translate. For other devices
        /// the delta is used only when the original arguments are ManipulationDeltaEventArgs whose
        /// scale is exactly 1 on both axes, so a pinch or any other argument type does nothing
        /// here.
        /// </summary>
        private void HandleDragDelta(object sender, C1DragDeltaEventArgs e)
        {
            if (this.TranslationMode == GestureMode.None)
                return;
            ManipulationDeltaEventArgs arg = e.OriginalEventArgs as ManipulationDeltaEventArgs;
            //  prevent translate when there is a multi-touch event
            if (e.PointerDeviceType == C1PointerDeviceType.Mouse || (arg != null && arg.DeltaManipulation.Scale.X == 1 && arg.DeltaManipulation.Scale.Y == 1))
            {
                PerformTranslation(e.DeltaTranslation, _ptStart);
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// Backing declaration of the <see cref="TranslationMode"/> dependency property.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(OnTranslationModeChanged))]
        private GestureMode _translationMode = GestureMode.XY;

        /// <summary>
        /// Identifies the <see cref="TranslationMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TranslationModeProperty =
            DependencyPropertyEx.Register<TranslateBehavior, GestureMode>(nameof(TranslationMode), GestureMode.XY, null,
                (c, o, n) => { c.OnTranslationModeChanged(); });

        private static void OnTranslationModeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var c = obj as TranslateBehavior;
            var oldValue = (GestureMode)e.OldValue;
            if (c != null)
            {
                (c as TranslateBehavior).OnTranslationModeChanged();
            }
        }

        /// <summary>
        /// Gets or sets the translation mode of the translate behavior.
        /// </summary>
        public GestureMode TranslationMode
        {
            get { return (GestureMode)GetValue(TranslationModeProperty); }
            set { SetValue(TranslationModeProperty, value); }
        }
        #endregion    
    }
}
