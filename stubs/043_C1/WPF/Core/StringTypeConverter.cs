// Stand-in for C1.WPF.Core's StringTypeConverter: a type converter between values and strings;
// a derived converter supplies the two directions through ConvertToString and ConvertFromString.
using System;
using System.ComponentModel;
using System.Globalization;

namespace C1.WPF.Core
{
    public class StringTypeConverter : TypeConverter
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
                return ConvertFromString(context, culture, text);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
                return ConvertToString(context, culture, value);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public new virtual object ConvertFromString(ITypeDescriptorContext context, CultureInfo culture, string text)
        {
            return text;
        }

        public new virtual string ConvertToString(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return value?.ToString() ?? string.Empty;
        }
    }
}
