// Stand-in for the generated part of C1.WPF.Chart's NormalCurve: the dependency properties that its
// [C1DependencyProperty] fields declare (a property, its registration and its change callback).
using C1.WPF.Core;
using System.ComponentModel;
using System.Windows;
using C1.Chart;
using C1.CodeGeneration;

namespace C1.WPF.Chart
{
    public partial class NormalCurve
    {
        public static readonly DependencyProperty VisibleProperty =
            DependencyPropertyEx.Register<NormalCurve, bool>(nameof(Visible), default(bool), onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        public bool Visible
        {
            get { return (bool)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        public static readonly DependencyProperty LineStyleProperty =
            DependencyPropertyEx.Register<NormalCurve, ChartStyle>(nameof(LineStyle), default(ChartStyle), onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        public ChartStyle LineStyle
        {
            get { return (ChartStyle)GetValue(LineStyleProperty); }
            set { SetValue(LineStyleProperty, value); }
        }
    }
}
