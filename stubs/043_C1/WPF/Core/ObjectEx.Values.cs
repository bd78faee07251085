// Stand-in for C1.WPF.Core's ObjectEx members that read and write a value along a property path
// and convert a value to another type, as the input controls (combo-box text, multi-select checked
// member), the property grid and the grid call them.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace C1.WPF.Core
{
    internal static partial class ObjectEx
    {
        /// <summary>
        /// Reads the value at a dotted property path of <paramref name="source"/>.
        /// </summary>
        public static object GetPropertyValue(this object source, string path)
        {
            return GetPropertyValue<object>(source, path, null, null, null);
        }

        /// <summary>
        /// Writes <paramref name="value"/> (through the converter's ConvertBack, if any, then
        /// converted to the property's type) to the property at the end of a dotted path.
        /// </summary>
        public static void SetPropertyValue(this object target, string path, object value, IValueConverter converter = null)
        {
            if (target == null || string.IsNullOrEmpty(path))
                return;
            int last = path.LastIndexOf('.');
            var owner = last < 0 ? target : GetPropertyValue(target, path.Substring(0, last));
            if (owner == null)
                return;
            var name = last < 0 ? path : path.Substring(last + 1);
            var property = owner.GetType().GetProperty(name);
            if (property == null)
                throw new ArgumentException($"'{owner.GetType().Name}' has no property '{name}'.", nameof(path));
            if (converter != null)
                value = converter.ConvertBack(value, property.PropertyType, null, CultureInfo.CurrentCulture);
            property.SetValue(owner, ChangeType(value, property.PropertyType, null, CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Converts <paramref name="value"/> to <typeparamref name="T"/>; a formattable value
        /// becomes a string with the format and culture given (the current culture without one).
        /// </summary>
        public static T Convert<T>(object value, string format, IFormatProvider provider)
        {
            return (T)ChangeType(value, typeof(T), format, provider ?? CultureInfo.CurrentCulture);
        }

        private static object ChangeType(object value, Type type, string format, IFormatProvider provider)
        {
            if (value == null)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return value is IFormattable formattable ? formattable.ToString(format, provider) : value.ToString();
            var target = Nullable.GetUnderlyingType(type) ?? type;
            var converter = TypeDescriptor.GetConverter(target);
            if (value is string text && converter.CanConvertFrom(typeof(string)))
                return converter.ConvertFromString(null, provider as CultureInfo ?? CultureInfo.CurrentCulture, text);
            if (value is IConvertible)
                return System.Convert.ChangeType(value, target, provider);
            return converter.ConvertFrom(null, provider as CultureInfo ?? CultureInfo.CurrentCulture, value);
        }
    }
}
