using System;

public static class FloatConvert
{
	static readonly Random random = new Random();

	/// <summary>
	/// A random float in [0, range).
	/// </summary>
	public static float toCCRandom01(this float range)
	{
		return (float)random.NextDouble() * range;
	}

	public static bool isZero(float value)
	{
		return Math.Abs(value) < 1e-6f;
	}
}
