/*
 * Tells whether a double lies within 1e-9 of zero.
 */
using System;

public static class DoubleConvert
{
	public static bool isZero(double value)
	{
		return Math.Abs(value) < 1e-9;
	}
}
