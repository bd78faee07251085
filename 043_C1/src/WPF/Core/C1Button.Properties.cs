/*
 * Exposes the styling dependency properties registered in C1Button.xaml.cs as typed CLR
 * properties. Each getter casts the GetValue result, so values can come from a style, binding or
 * local set, and setters go through the property system.
 */
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    partial class C1Button
    {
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

        public Brush FocusBrush
        {
            get { return (Brush)GetValue(FocusBrushProperty); }
            set { SetValue(FocusBrushProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            // Values pass C1View.OnValidateCornerRadius on set, so a rejected value throws instead
            // of being stored.
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public BorderAlignment BorderAlignment
        {
            // This defaults to BorderAlignment.Inner when it is not set.
            get { return (BorderAlignment)GetValue(BorderAlignmentProperty); }
            set { SetValue(BorderAlignmentProperty, value); }
        }
    }
}
