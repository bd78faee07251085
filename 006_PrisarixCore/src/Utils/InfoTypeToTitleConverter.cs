/*
 * WPF converter, usable directly as a XAML markup extension, that shows the title stored for an
 * InfoTypes value in TableMain's InfoTypeTitleList, indexed by the enum's integer value.
 */
using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Prisarix.Core.Utils;

public class InfoTypeToTitleConverter : MarkupExtension, IValueConverter
{
    private TableMain _tableMain;

    public InfoTypeToTitleConverter()
    {
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not InfoTypes infoTypes || !targetType.IsAssignableFrom(typeof(string)))
        {
            return null;
        }

        var index = (int)infoTypes;

        return _tableMain.InfoTypeTitleList[index].Title;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo cultureInfo)
    {
        return Binding.DoNothing;
    }

    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        // The container lookup happens here, not in the constructor, so Convert works only on an
        // instance obtained through ProvideValue.
        _tableMain ??= ContainerLocator.Container.Resolve<TableMain>();

        return this;
    }
}
