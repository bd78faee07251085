/*
 * Returns the T of the first IEnumerable<T> interface a type implements, or null when none is
 * found, e.g. string yields char.
 */
using System;
using System.Linq;
using System.Reflection;
internal static class TypeExtensions
{
    public static Type GetEnumerableElementType(this Type type)
	{
		var interfaces = type.GetTypeInfo().ImplementedInterfaces;
		if (interfaces == null)
			return null;
        return interfaces.FirstOrDefault(t => t.IsConstructedGenericType && (t.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>)))?.GenericTypeArguments[0];
	}
}
