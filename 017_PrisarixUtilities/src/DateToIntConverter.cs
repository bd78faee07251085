/*
 * A WPF converter that marks whether a bound date-time falls on today's date, returning 1 or 0;
 * the markup extension part lets XAML use it inline.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Prisarix.Utilities
{
    /// <summary>
    /// WPF RowBehaiviorProperty用の、時刻が付いた日付から、値を変換するクラス。今日の日付かどうかを表示する用
    /// </summary>
    public class DateToIntConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// The time part is ignored. A null value yields "" instead of a number, and a value that
        /// is not a DateTime makes the cast throw.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            //今日の日付なら1
            if (((DateTime)value).Date == DateTime.Today)
                return 1;

            //今日の日付でないなら0
            else
                return 0;

        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
          => Binding.DoNothing;

        public override object ProvideValue(IServiceProvider serviceProvider)
          => this;
    }
}
