// Stand-in for C1.WPF.Core's DoubleArrayTypeConverter: converts the XAML text of a list of
// numbers ("4 2" or "4,2", as WPF's DoubleCollection reads it) to a double array (such as the
// grid's TreeLinesDashArray) and back.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Media;

namespace C1.WPF.Core
{
    public class DoubleArrayTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string text)
                return DoubleCollection.Parse(text).ToArray();
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is System.Collections.Generic.IEnumerable<double> values)
                return string.Join(" ", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
