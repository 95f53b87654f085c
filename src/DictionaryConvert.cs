/*
 * Extension reads on Dictionary that fall back to the caller's default when the dictionary or the
 * key is null or the key is absent. The typed readers go through entry, which returns the found
 * value as object and hands it to toInt, toFloat and the other converters. Those converters decide
 * what counts as an unusable value and which default is used then.
 */
using System.Collections.Generic;

/// <summary>
/// Typed reads of dictionary entries, each with a default for a missing key, a missing dictionary
/// or an unusable value.
/// </summary>
public static class DictionaryConvert
{
	public static V objectValue<K, V>(this Dictionary<K, V> dict, K key, V defaultValue = default(V))
	{
		V value;
		// The null key is checked first because TryGetValue throws ArgumentNullException on a null
		// key.
		if (dict == null || key == null || !dict.TryGetValue(key, out value))
		{
			return defaultValue;
		}
		return value;
	}

	/// <summary>
	/// A missing dictionary, a null key and an absent key all give null, so the converters get the
	/// same input in each case.
	/// </summary>
	static object entry<K, V>(Dictionary<K, V> dict, K key)
	{
		V value;
		if (dict == null || key == null || !dict.TryGetValue(key, out value))
		{
			return null;
		}
		return value;
	}

	public static int intValue<K, V>(this Dictionary<K, V> dict, K key, int defaultValue = 0)
	{
		return entry(dict, key).toInt(defaultValue);
	}

	public static float floatValue<K, V>(this Dictionary<K, V> dict, K key, float defaultValue = 0)
	{
		return entry(dict, key).toFloat(defaultValue);
	}

	public static double doubleValue<K, V>(this Dictionary<K, V> dict, K key, double defaultValue = 0)
	{
		return entry(dict, key).toDouble(defaultValue);
	}

	public static bool boolValue<K, V>(this Dictionary<K, V> dict, K key, bool defaultValue = false)
	{
		return entry(dict, key).toBool(defaultValue);
	}

	public static string stringValue<K, V>(this Dictionary<K, V> dict, K key, string defaultValue = null)
	{
		return entry(dict, key).toString(defaultValue);
	}

	public static List<object> listValue<K, V>(this Dictionary<K, V> dict, K key, List<object> defaultValue = null)
	{
		return entry(dict, key).toList(defaultValue);
	}

	public static Dictionary<string, object> dictionaryValue<K, V>(this Dictionary<K, V> dict, K key, Dictionary<string, object> defaultValue = null)
	{
		return entry(dict, key).toDictionary(defaultValue);
	}

	public static List<V> getValuesList<K, V>(Dictionary<K, V> dict)
	{
		// A null dict throws here, unlike in the readers above; the list is a new copy, so
		// changing it leaves dict as it was.
		return new List<V>(dict.Values);
	}

	public static V[] getValues<K, V>(Dictionary<K, V> dict)
	{
		return getValuesList(dict).ToArray();
	}

	/// <summary>
	/// Copies every entry of other into dict, replacing the entries it already has.
	/// </summary>
	public static void addEntriesFromDictionary<K, V>(this Dictionary<K, V> dict, Dictionary<K, V> other)
	{
		if (other == null)
		{
			return;
		}
		foreach (KeyValuePair<K, V> kv in other)
		{
			dict[kv.Key] = kv.Value;
		}
	}

	public static bool isEmpty<K, V>(Dictionary<K, V> dict)
	{
		return dict == null || dict.Count == 0;
	}
}
