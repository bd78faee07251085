using System.Windows;
using System.Windows.Controls;
#if !SILVERLIGHT
#endif
using System.Windows.Media;
using Media = System.Windows.Media;
using C1.Chart;
using C1.WPF.Chart;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using C1.WPF;
using C1.WPF.Core;

namespace C1.WPF.Chart
{
    public class ColorAxis : Axis, IColorAxis, ICustomRendering
    {
        private ColorAxisRenderer _rend;
        public ColorAxis()
        {
            MajorTickMarks = TickMark.Inside;
            AxisLine = false;
            TickLength = 12;
            _rend = new ColorAxisRenderer(this);
        }

        public override AxisType AxisType
        {
            get
            {
                if (Position == C1.Chart.Position.Left || Position == C1.Chart.Position.Right) return AxisType.Y;
                else return AxisType.X;
            }
        }

        protected override double GetHeight(IRenderEngine engine, double maxWidth)
        {
            return base.GetHeight(engine, maxWidth) + (MajorTickMarks == TickMark.Inside ? TickLength : 0);
        }

        internal GradientColorScale Scale { get; set; }

        #region ICustomRendering
        bool ICustomRendering.OnRendering(IRenderEngine engine)
        {
            return _rend.OnRendering(engine);
        }

        void ICustomRendering.OnRendered(IRenderEngine engine)
        {
        }

        object IColorAxis.CreateGradientBrush(int clr1, int clr2, _Point pt1, _Point pt2, _Rect r)
        {
            if (((FlexChart)Chart).RenderMode == RenderMode.Direct2D)
            {
                var p1 = new System.Windows.Point(r.Left + r.Width * pt1.X, r.Top + r.Height * pt1.Y);
                var p2 = new System.Windows.Point(r.Left + r.Width * pt2.X, r.Top + r.Height * pt2.Y);
                var brush = new System.Windows.Media.LinearGradientBrush(ColorEx.FromArgb(clr1), ColorEx.FromArgb(clr2), p1, p2);
                brush.MappingMode = BrushMappingMode.Absolute;
                return brush;
            }
            else return new System.Windows.Media.LinearGradientBrush(ColorEx.FromArgb(clr1), ColorEx.FromArgb(clr2), new Point(pt1.X, pt1.Y), new Point(pt2.X, pt2.Y));
        }

        IColorScale IColorAxis.GetScale()
        {
            return Scale;
        }
        #endregion

     }
}
