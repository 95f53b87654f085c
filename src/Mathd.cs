using System;

/// <summary>
/// Mathf for doubles.
/// </summary>
public static class Mathd
{
	public static double Max(double a, double b)
	{
		return Math.Max(a, b);
	}

	public static double Pow(double x, double y)
	{
		return Math.Pow(x, y);
	}
}
