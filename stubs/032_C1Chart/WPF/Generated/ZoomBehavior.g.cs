// Stand-in for the generated part of C1.WPF.Chart's ZoomBehavior: the dependency property that its
// [C1DependencyProperty] field _zoomMode declares, with the field's default.
using System.Windows;
using C1.Chart;

namespace C1.WPF.Chart.Interaction
{
    public partial class ZoomBehavior
    {
        public static readonly DependencyProperty ZoomModeProperty =
            DependencyProperty.Register(nameof(ZoomMode), typeof(GestureMode), typeof(ZoomBehavior), new PropertyMetadata(GestureMode.XY));
    }
}
