// Stand-in for C1.WPF.Core's DelegateConverter: a value converter made from functions, as the
// ribbon's tool strip builds its separators' orientation converter and the grid's cells bind with it.
using System;
using System.Globalization;
using System.Windows.Data;

namespace C1.WPF.Core
{
    public partial class DelegateConverter : IValueConverter
    {
        private readonly Func<object, Type, object, CultureInfo, object> _convert;
        private readonly Func<object, Type, object, CultureInfo, object> _convertBack;

        private DelegateConverter(Func<object, Type, object, CultureInfo, object> convert, Func<object, Type, object, CultureInfo, object> convertBack)
        {
            _convert = convert;
            _convertBack = convertBack;
        }

        /// <summary>
        /// A converter that converts with <paramref name="convert"/> and back with
        /// <paramref name="convertBack"/>; without it, converting back is not supported.
        /// </summary>
        public static DelegateConverter Create(Func<object, Type, object, CultureInfo, object> convert, Func<object, Type, object, CultureInfo, object> convertBack = null)
        {
            return new DelegateConverter(convert, convertBack);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return _convert(value, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (_convertBack == null)
                throw new NotSupportedException();
            return _convertBack(value, targetType, parameter, culture);
        }
    }
}
