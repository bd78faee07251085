using Prisarix.Core.Cate;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Prisarix.Core.Utils;

/// <summary>
/// Maps a category id to a brush of the category's colour. A category with no colour, no id or an
/// id that names no category gives the colour text passed as the parameter, such as "#FF000000".
/// </summary>
public class CategoryIdToColorConverter : MarkupExtension, IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        string color = null;
        if (value is int id && CategoryMain.Instance.CategoryDict.TryGetValue(id, out var category))
        {
            color = category.Color;
        }
        if (string.IsNullOrEmpty(color))
        {
            color = parameter as string;
        }

        try
        {
            return string.IsNullOrEmpty(color) ? DependencyProperty.UnsetValue : CoreUtil.GetBrushFromString(color);
        }
        catch (Exception)
        {
            // A text that names no colour yields UnsetValue and not an exception.
            return DependencyProperty.UnsetValue;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Binding.DoNothing;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }
}
