/*
 * WPF converter, usable directly as a markup extension, that turns an integer category id into
 * that category's Title taken from CategoryMain.Instance.CategoryList.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Prisarix.Core.Cate;

namespace Prisarix.Config.CateConfig
{
    public class DependercyItemToTitleConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // Null gives empty text. A value that is not an int, or any exception from the
                // lookup, yields UnsetValue, so the binding uses its fallback or default value.
                if (value == null) return "";
                int id = (int)value;

                return CategoryMain.Instance.CategoryList[id].Title;
            }
            catch (Exception)
            {
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// Only the forward direction is supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => DependencyProperty.UnsetValue;

        public override object ProvideValue(IServiceProvider serviceProvider)
            => this;

    }
}
