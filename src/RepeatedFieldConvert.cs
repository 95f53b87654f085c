using System.Collections.Generic;
using Google.Protobuf.Collections;

public static class RepeatedFieldConvert
{
	/// <summary>
	/// A new list with the items, so that changing it leaves the field alone.
	/// </summary>
	public static List<T> toList<T>(this RepeatedField<T> field)
	{
		return new List<T>(field);
	}
}
