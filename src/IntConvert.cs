using System;

public static class IntConvert
{
	static readonly Random random = new Random();

	/// <summary>
	/// A random int in [0, count); 0 when count is not positive.
	/// </summary>
	public static int toCCRandomIndex(int count)
	{
		if (count <= 0)
		{
			return 0;
		}
		return random.Next(count);
	}

	/// <summary>
	/// A random index in [0, count); 0 when count is not positive.
	/// </summary>
	public static int toWDRandomIndex(int count)
	{
		return toCCRandomIndex(count);
	}

	/// <summary>
	/// The index FindIndex/IndexOf gives when nothing matched.
	/// </summary>
	public static bool isNotFound(this int index)
	{
		return index < 0;
	}
}
