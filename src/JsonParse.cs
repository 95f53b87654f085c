/*
 * Converts between JSON text and plain .NET values using LitJson. DeserializeObject parses with
 * JsonMapper, and ToObject walks the JsonData tree into dictionaries, lists and primitives.
 * SerializeObject runs Write, which picks a JSON form from the runtime type, recurses into
 * dictionaries and sequences, and leaves all other objects to JsonMapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using LitJson;

/// <summary>
/// JSON over LitJson, with plain trees: objects are Dictionary&lt;string, object&gt;, arrays
/// List&lt;object&gt;, numbers int, long or double.
/// </summary>
public static class JsonParse
{
	public static string SerializeObject(object o)
	{
		JsonWriter writer = new JsonWriter();
		Write(writer, o);
		return writer.ToString();
	}

	public static object DeserializeObject(string json)
	{
		return ToObject(JsonMapper.ToObject(json));
	}

	static object ToObject(JsonData data)
	{
		if (data == null)
		{
			return null;
		}
		switch (data.GetJsonType())
		{
			case JsonType.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (string key in data.Keys)
				{
					dict[key] = ToObject(data[key]);
				}
				return dict;
			case JsonType.Array:
				List<object> list = new List<object>();
				foreach (JsonData item in (IList)data)
				{
					list.Add(ToObject(item));
				}
				return list;
			case JsonType.String:
				return (string)data;
			case JsonType.Int:
				return (int)data;
			case JsonType.Long:
				return (long)data;
			case JsonType.Double:
				return (double)data;
			case JsonType.Boolean:
				return (bool)data;
		}
		// Any other JSON type, such as None, gives null.
		return null;
	}

	static void Write(JsonWriter writer, object o)
	{
		// The order of these tests matters. string must come before IEnumerable, which a string
		// also is, and IDictionary must come before IEnumerable too; otherwise both would be
		// written as arrays.
		if (o == null)
		{
			writer.Write(null);
		}
		else if (o is string)
		{
			writer.Write((string)o);
		}
		else if (o is bool)
		{
			writer.Write((bool)o);
		}
		else if (o is Enum || o is int || o is long || o is short || o is byte || o is sbyte || o is ushort || o is uint)
		{
			// Enums and integer types up to uint are written as their long value, so an enum
			// becomes its number, not its name.
			writer.Write(Convert.ToInt64(o));
		}
		else if (o is float)
		{
			// Through its shortest text, so that 0.1f is written as 0.1.
			writer.Write(double.Parse(((float)o).ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
		}
		else if (o is double || o is decimal || o is ulong)
		{
			// decimal and ulong go through double, so very large or very precise values are
			// rounded.
			writer.Write(Convert.ToDouble(o));
		}
		else if (o is IDictionary)
		{
			writer.WriteObjectStart();
			foreach (DictionaryEntry entry in (IDictionary)o)
			{
				// Keys become invariant-culture strings, so an int key 5 is written as "5".
				writer.WritePropertyName(Convert.ToString(entry.Key, CultureInfo.InvariantCulture));
				Write(writer, entry.Value);
			}
			writer.WriteObjectEnd();
		}
		else if (o is IEnumerable)
		{
			writer.WriteArrayStart();
			foreach (object item in (IEnumerable)o)
			{
				Write(writer, item);
			}
			writer.WriteArrayEnd();
		}
		else
		{
			JsonMapper.ToJson(o, writer);
		}
	}
}
