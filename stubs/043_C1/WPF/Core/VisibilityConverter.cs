// Stand-in for C1.WPF.Core's VisibilityConverter: true shows, false or null collapses (the list
// view's select-all box and the property grid's open button bind through it).
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace C1.WPF.Core
{
    public class VisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility v && v == Visibility.Visible;
        }
    }
}
