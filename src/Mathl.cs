using System;

/// <summary>
/// Mathf for longs.
/// </summary>
public static class Mathl
{
	public static long CeilToLong(double value)
	{
		return (long)Math.Ceiling(value);
	}
}
