/*
 * Reads a named value from an attribute by reflection: first a public parameterless Get<name>
 * method, then a property whose getter errors become null.
 */
using System;
using System.Reflection;

internal static class AttributeExtensions
{
    public static object GetAttributeValue(this Attribute attribute, string name)
	{
		var type = attribute.GetType();
		var method = type.GetRuntimeMethod("Get" + name, new Type[] { });
		if (method != null)
			return method.Invoke(attribute, null);
		var property = type.GetRuntimeProperty(name);
		if (property != null)
		{
			try
			{
				return property?.GetValue(attribute, null);
			}
			catch { }
		}
		return null;
	}
}
