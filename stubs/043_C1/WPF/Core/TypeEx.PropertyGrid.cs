// Stand-in for C1.WPF.Core's TypeEx members that the property grid's editors ask: whether a type
// holds a date with a time of day or an unsigned integer, the item type of a collection, and the
// summary of a property from the XML documentation file beside its assembly.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace C1.WPF.Core
{
    internal static partial class TypeEx
    {
        private static readonly ConcurrentDictionary<Assembly, Dictionary<string, string>> _summaries = new ConcurrentDictionary<Assembly, Dictionary<string, string>>();

        /// <summary>
        /// Whether the type holds a date with a time of day.
        /// </summary>
        public static bool IsDateAndTime(this Type type)
        {
            type = type.GetNonNullableType();
            return type == typeof(DateTime) || type == typeof(DateTimeOffset);
        }

        public static bool IsNumericIntegralUnsigned(this Type type)
        {
            type = type.GetNonNullableType();
            return type == typeof(byte) || type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong);
        }

        /// <summary>
        /// The T of the IEnumerable&lt;T&gt; that the collection implements; else the type of its
        /// first item, or object when it has none.
        /// </summary>
        public static Type GetItemType(this IEnumerable source)
        {
            if (source == null)
                return typeof(object);
            var type = source.GetType();
            if (type.IsArray)
                return type.GetElementType();
            var enumerable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (enumerable != null)
                return enumerable.GetGenericArguments()[0];
            foreach (var item in source)
            {
                if (item != null)
                    return item.GetType();
            }
            return typeof(object);
        }

        /// <summary>
        /// The summary text that the documentation file (the assembly's name with .xml) gives the
        /// property; null when there is none.
        /// </summary>
        public static string GetSummary(this PropertyInfo property)
        {
            var type = property?.DeclaringType;
            if (type == null)
                return null;
            var summaries = _summaries.GetOrAdd(type.Assembly, LoadSummaries);
            return summaries.TryGetValue("P:" + type.FullName?.Replace('+', '.') + "." + property.Name, out var summary) ? summary : null;
        }

        private static Dictionary<string, string> LoadSummaries(Assembly assembly)
        {
            var summaries = new Dictionary<string, string>();
            try
            {
                var location = assembly.IsDynamic ? null : assembly.Location;
                var file = string.IsNullOrEmpty(location) ? null : Path.ChangeExtension(location, ".xml");
                if (file == null || !File.Exists(file))
                    return summaries;
                foreach (var member in XDocument.Load(file).Descendants("member"))
                {
                    var name = (string)member.Attribute("name");
                    var summary = member.Element("summary");
                    if (name != null && summary != null)
                        summaries[name] = string.Join(" ", summary.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            catch (Exception)
            {
                // An unreadable documentation file gives no summaries.
            }
            return summaries;
        }
    }
}
