// Stand-in for C1.WPF.Accordion's C1Expander and ExpanderButton, as the data filter and the grid's
// column filter use them: WPF's expander (its own look) with the suite's corner radius, and the
// toggle button of an expander's header (a style target only; WPF's expander draws its own).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace C1.WPF.Accordion
{
    public class C1Expander : Expander
    {
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            nameof(CornerRadius), typeof(CornerRadius), typeof(C1Expander), new PropertyMetadata(new CornerRadius()));

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
    }

    public class ExpanderButton : ToggleButton
    {
    }
}
