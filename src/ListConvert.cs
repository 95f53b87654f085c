using System.Collections.Generic;

public static class ListConvert
{
	/// <summary>
	/// The item at index, or the default for a missing list or an index out of range.
	/// </summary>
	public static T objectValue<T>(this List<T> list, int index, T defaultValue = default(T))
	{
		if (list == null || index < 0 || index >= list.Count)
		{
			return defaultValue;
		}
		return list[index];
	}
}
