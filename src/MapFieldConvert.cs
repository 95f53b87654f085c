/*
 * Reads a protobuf MapField entry, or returns the default when the map is null or lacks the key.
 */
using Google.Protobuf.Collections;

public static class MapFieldConvert
{
	public static V objectValue<K, V>(this MapField<K, V> map, K key, V defaultValue = default(V))
	{
		V value;
		if (map == null || !map.TryGetValue(key, out value))
		{
			return defaultValue;
		}
		return value;
	}
}
