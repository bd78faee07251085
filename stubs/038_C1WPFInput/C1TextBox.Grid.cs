// Stand-in for the member of C1.WPF.Input's C1TextBox that the grid's cell editors set besides
// those in C1TextBox.cs: the corner radius (kept; WPF draws the box its own way).
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    public partial class C1TextBox
    {
        public static readonly DependencyProperty CornerRadiusProperty = DependencyPropertyEx.Register<C1TextBox, CornerRadius>(nameof(CornerRadius), new CornerRadius());

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
    }
}
