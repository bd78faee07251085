/*
 * Exposes the validated CornerRadius dependency property as a typed CLR property.
 */
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Core
{
    partial class C1ContentControl
    {
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
    }
}
