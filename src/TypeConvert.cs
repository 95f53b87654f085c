using System;
using System.Reflection;

public static class TypeConvert
{
	/// <summary>
	/// The value of a public static property, inherited ones included, as T. Null for a null type
	/// or a missing property.
	/// </summary>
	public static T getStaticProperty<T>(this Type type, string name) where T : class
	{
		if (type == null)
		{
			return null;
		}
		PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
		if (property == null)
		{
			return null;
		}
		return property.GetValue(null) as T;
	}
}
