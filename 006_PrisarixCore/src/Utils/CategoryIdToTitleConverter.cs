using Prisarix.Core.Cate;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Prisarix.Core.Utils;

/// <summary>
/// Maps a category id to the title of that category in CategoryMain.Instance.CategoryDict; no id,
/// or an id that names no category, gives null.
/// </summary>
public class CategoryIdToTitleConverter : MarkupExtension, IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not int id || !CategoryMain.Instance.CategoryDict.TryGetValue(id, out var category))
        {
            return null;
        }

        return category.Title;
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
