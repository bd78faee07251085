/*
 * Converts script values between types under a culture. The static helpers take the culture as an
 * argument, and the instance wrappers supply the abstract Culture that a subclass provides,
 * alongside GetObjectByName for resolving identifiers. ValueToString feeds TryToDateTime and the
 * string branch of TryAsType, and numeric parsing goes through Utils.TryCastNumber. The Try
 * methods report failure through their bool result and set a default out value. The To methods
 * call them and throw when they fail.
 */
using System;
using System.Globalization;
using C1.Document;

namespace C1.Report.ScriptEngine
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public abstract class ScriptEngineContext
    {
        /// <summary>
        /// Returns object by it's name. Used in cases when context is connected to some object model and identifiers can be used to get values.
        /// </summary>
        /// <param name="name">Object name.</param>
        /// <returns>Object by its name or null if name is not defined.</returns>
        public abstract object GetObjectByName(string name);

        /// <summary>
        /// Culture used for formatting strings, parsing values and so on.
        /// </summary>
        public abstract CultureInfo Culture { get; }

        /// <summary>
        /// Null and DBNull become an empty string, and strings pass through unchanged. Each listed
        /// numeric type and DateTime is formatted with the given format and culture, so 1234.5 with
        /// format "N1" follows the culture's group and decimal separators. Any other type, bool
        /// included, falls through to its parameterless ToString, so format and culture are ignored
        /// for it.
        /// </summary>
        public static string ValueToString(object o, CultureInfo culture, string format)
        {
            if (o == null || o == DBNull.Value) return string.Empty;
            
            // in general ToString(... is slow so it's called for known types.
            if (o is string) return (string)o;
            if (o is byte) return ((byte)o).ToString(format, culture);
            if (o is sbyte) return ((sbyte)o).ToString(format, culture);
            if (o is short) return ((short)o).ToString(format, culture);
            if (o is int) return ((int)o).ToString(format, culture);
            if (o is long) return ((long)o).ToString(format, culture);
            if (o is ushort) return ((ushort)o).ToString(format, culture);
            if (o is uint) return ((uint)o).ToString(format, culture);
            if (o is ulong) return ((ulong)o).ToString(format, culture);
            if (o is decimal) return ((decimal)o).ToString(format, culture);
            // Float uses the format string and the culture, like the other numeric
            // types.
            if (o is float) return ((float)o).ToString(format, culture);
            if (o is double) return ((double)o).ToString(format, culture);
            if (o is DateTime) return ((DateTime)o).ToString(format, culture);

            return o.ToString();
        }

        /// <summary>
        /// Uses the same type dispatch as the overload above but without a format string, so each
        /// known type uses its default format for the culture. Other types still use the
        /// parameterless ToString.
        /// </summary>
        public static string ValueToString(object o, CultureInfo culture)
        {
            if (o == null || o == DBNull.Value) return string.Empty;
            
            // in general ToString(... is slow so it's called for known types.
            if (o is string) return (string)o;
            if (o is byte) return ((byte)o).ToString(culture);
            if (o is sbyte) return ((sbyte)o).ToString(culture);
            if (o is short) return ((short)o).ToString(culture);
            if (o is int) return ((int)o).ToString(culture);
            if (o is long) return ((long)o).ToString(culture);
            if (o is ushort) return ((ushort)o).ToString(culture);
            if (o is uint) return ((uint)o).ToString(culture);
            if (o is ulong) return ((ulong)o).ToString(culture);
            if (o is decimal) return ((decimal)o).ToString(culture);
            if (o is float) return ((float)o).ToString(culture);
            if (o is double) return ((double)o).ToString(culture);
            if (o is DateTime) return ((DateTime)o).ToString(culture);

            return o.ToString();
        }

        /// <summary>
        /// Converts value to string using culture formatting, if value is null returns Null.
        /// </summary>
        public static string ValueToStringCheckNull(object o, CultureInfo culture)
        {
            // IsNull decides between the converted text and the Strings.Null resource text, so
            // null-like values show that text instead of the empty string that ValueToString would
            // give.
            if (o.IsNull() == false)
                return ValueToString(o, culture);
            return C1.Document.Strings.Null;
        }

        /// <summary>
        /// Converts value to string using culture formatting.
        /// </summary>
        public string ValueToString(object o)
        {
            // Uses the Culture that the subclass supplies.
            return ValueToString(o, Culture);
        }

        /// <summary>
        /// Converts value to string using culture formatting, if value is null returns Null.
        /// </summary>
        public string ValueToStringCheckNull(object o)
        {
            if (o.IsNull() == false)
                return ValueToString(o);
            return C1.Document.Strings.Null;
        }

        /// <summary>
        /// Accepts a bool as is, and accepts any value that Utils.IsNumber recognizes as a number,
        /// treating nonzero as true: 0.5 gives true and 0 gives false. Other values, strings
        /// included, fail with boolValue set to false.
        /// </summary>
        public static bool TryAsBool(object value, out bool boolValue)
        {
            if (value is bool)
            {
                boolValue = (bool)value;
                return true;
            }
            if (Utils.IsNumber(value))
            {
                boolValue = Utils.AsNumber(value) != 0;
                return true;
            }
            boolValue = false;
            return false;
        }

        /// <summary>
        /// Passes nullAsZero through to Utils.TryCastNumber unchanged, so its effect on null input
        /// depends on that helper.
        /// </summary>
        public static bool TryToDbl(object o, CultureInfo culture, bool nullAsZero, out double value)
        {
            return Utils.TryCastNumber(o, culture, nullAsZero, out value);
        }

        public bool TryToDbl(object o, bool nullAsZero, out double value)
        {
            return Utils.TryCastNumber(o, Culture, nullAsZero, out value);
        }        

        /// <summary>
        /// Converts through the double path and casts to int, which truncates toward zero: 2.9
        /// gives 2 and -2.9 gives -2. On failure value is 0.
        /// </summary>
        public bool TryToInt(object o, bool nullAsZero, out int value)
        {
            double dbl;
            if (TryToDbl(o, nullAsZero, out dbl))
            {
                value = (int)dbl;
                return true;
            }
            value = 0;
            return false;
        }

        /// <summary>
        /// A DateTime is returned as is. Null, DBNull and numbers are rejected outright, so a
        /// number is never read as a date. Anything else is turned into text with ValueToString and
        /// parsed with DateTime.TryParse under the same culture. A failed parse leaves value at
        /// default(DateTime).
        /// </summary>
        public static bool TryToDateTime(object o, CultureInfo culture, out DateTime value)
        {
            if (o is DateTime)
            {
                value = (DateTime)o;
                return true;
            }
            if (o == null || o == DBNull.Value || Utils.IsNumber(o) ||
                !DateTime.TryParse(
                ValueToString(o, culture),
                culture,
                DateTimeStyles.None,
                out value))
            {
                value = default(DateTime);
                return false;
            }
            return true;
        }

        public bool TryToDateTime(object o, out DateTime value)
        {
            return TryToDateTime(o, Culture, out value);
        }

        public bool TryAsType(object o, Type type, out object value)
        {
            return TryAsType(o, type, Culture, out value);
        }

        /// <summary>
        /// Returns the value unchanged when IsNull reports it null or when its runtime type is
        /// exactly the target. Target types are then compared by exact equality against a fixed
        /// list. Any type not listed, such as an enum or a nullable type, goes to its
        /// TypeDescriptor converter.
        /// </summary>
        public bool TryAsType(object o, Type type, CultureInfo culture, out object value)
        {
            // return "as is" if null or exact type.
            if (o.IsNull() || o.GetType() == type)
            {
                value = o;
                return true;
            }

            value = null;
            if (type == typeof(bool))
            {
                bool boolValue;
                if (!TryAsBool(o, out boolValue))
                    return false;
                value = boolValue;
            }
            else if (type == typeof(DateTime))
            {
                DateTime dateTimeValue;
                if (!TryToDateTime(o, culture, out dateTimeValue))
                    return false;
                value = dateTimeValue;
            }
            else if (type == typeof(string))
            {
                // String conversion cannot fail here, because null values were already returned
                // above.
                value = ValueToString(o, culture);
            }
            else if (type == typeof(byte))
            {
                double num;
                // Numeric targets parse with nullAsZero true and then cast the double explicitly,
                // so fractions are truncated: 3.7 to int gives 3, and -1.2 gives -1.
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (byte)num;
            }
            else if (type == typeof(sbyte))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (sbyte)num;
            }
            else if (type == typeof(short))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (short)num;
            }
            else if (type == typeof(ushort))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (ushort)num;
            }
            else if (type == typeof(int))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (int)num;
            }
            else if (type == typeof(uint))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (uint)num;
            }
            else if (type == typeof(ulong))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (ulong)num;
            }
            else if (type == typeof(long))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (long)num;
            }
            else if (type == typeof(decimal))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (decimal)num;
            }
            else if (type == typeof(float))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = (float)num;
            }
            else if (type == typeof(double))
            {
                double num;
                if (!Utils.TryCastNumber(o, culture, true, out num))
                    return false;
                value = num;
            }
            else
            {
                // Handles any type not listed above: an exception from ConvertFrom is caught and
                // reported as a failed conversion, with value left null.
                var cvt = System.ComponentModel.TypeDescriptor.GetConverter(type);                
                try 
                {
                    value = cvt.ConvertFrom(o);     
                }
                catch
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Throws a general Exception when the conversion fails; its message formats the
        /// ScriptEngineInvalidValueNotNumber resource with o.FormatValue().
        /// </summary>
        public double ToDbl(object o, bool nullAsZero)
        {
            double value;
            if (TryToDbl(o, nullAsZero, out value))
            {
                return value;
            }
            throw new Exception(string.Format(Strings.ScriptEngineInvalidValueNotNumber, o.FormatValue()));
        }

        public double ToDbl(object o)
        {
            // In this overload a null value counts as zero.
            return ToDbl(o, true);
        }

        public int ToInt(object o, bool nullAsZero)
        {
            // Truncates the double toward zero, like TryToInt, but throws instead of reporting
            // failure.
            return (int)ToDbl(o, nullAsZero);
        }

        public int ToInt(object o)
        {
            return ToInt(o, true);
        }

        /// <summary>
        /// Throws with the ScriptEngineInvalidValueNotDateTime message when TryToDateTime fails,
        /// numeric input included.
        /// </summary>
        public DateTime ToDateTime(object o)
        {
            DateTime value;
            if (TryToDateTime(o, out value))
            {
                return value;
            }
            throw new Exception(string.Format(Strings.ScriptEngineInvalidValueNotDateTime, o.FormatValue()));
        }
    }
}
