// Stand-in for C1.WPF.Core's C1ToggleButton: WPF's toggle button with the suite's mouse-over and
// pressed brushes and its dispose pattern, as the gradient brush editor, the ribbon and the
// application's property-grid helper use it. No template for it can be had here.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace C1.WPF.Core
{
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class C1ToggleButton : ToggleButton, IDependencyObject, IDisposable
    {
        public static readonly DependencyProperty MouseOverBrushProperty = DependencyPropertyEx.Register<C1ToggleButton, Brush>(nameof(MouseOverBrush), null);

        public static readonly DependencyProperty PressedBrushProperty = DependencyPropertyEx.Register<C1ToggleButton, Brush>(nameof(PressedBrush), null);

        public C1ToggleButton()
        {
            SA3.LicenseHelper.Validate(typeof(C1ToggleButton), this);
        }

        public Brush MouseOverBrush
        {
            get { return (Brush)GetValue(MouseOverBrushProperty); }
            set { SetValue(MouseOverBrushProperty, value); }
        }

        public Brush PressedBrush
        {
            get { return (Brush)GetValue(PressedBrushProperty); }
            set { SetValue(PressedBrushProperty, value); }
        }

        public void Dispose()
        {
        }
    }
}
