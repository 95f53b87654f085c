using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Loose conversions for values out of JSON trees, where a number may be an int, a long, a double
/// or a string. Each takes a default for a missing or unusable value.
/// </summary>
public static class ObjectConvert
{
	static readonly string[] MPUnits = { "", "K", "M", "B", "T" };

	public static string toString(this object o, string defaultValue = null)
	{
		if (o == null)
		{
			return defaultValue;
		}
		return Convert.ToString(o, CultureInfo.InvariantCulture);
	}

	public static int toInt(this object o, int defaultValue = 0)
	{
		if (o == null)
		{
			return defaultValue;
		}
		if (o is int)
		{
			return (int)o;
		}
		if (o is string)
		{
			int i;
			if (int.TryParse((string)o, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			{
				return i;
			}
			double d;
			if (double.TryParse((string)o, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				return (int)d;
			}
			return defaultValue;
		}
		if (o is bool)
		{
			return (bool)o ? 1 : 0;
		}
		if (o is Enum)
		{
			return Convert.ToInt32(o);
		}
		if (o is IConvertible)
		{
			return (int)Convert.ToDouble(o, CultureInfo.InvariantCulture);
		}
		return defaultValue;
	}

	public static double toDouble(this object o, double defaultValue = 0)
	{
		if (o == null)
		{
			return defaultValue;
		}
		if (o is string)
		{
			double d;
			if (double.TryParse((string)o, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				return d;
			}
			return defaultValue;
		}
		if (o is bool)
		{
			return (bool)o ? 1 : 0;
		}
		if (o is IConvertible)
		{
			return Convert.ToDouble(o, CultureInfo.InvariantCulture);
		}
		return defaultValue;
	}

	public static float toFloat(this object o, float defaultValue = 0)
	{
		return (float)toDouble(o, defaultValue);
	}

	public static bool toBool(this object o, bool defaultValue = false)
	{
		if (o == null)
		{
			return defaultValue;
		}
		if (o is bool)
		{
			return (bool)o;
		}
		if (o is string)
		{
			string s = ((string)o).Trim().ToLowerInvariant();
			if (s == "true" || s == "yes")
			{
				return true;
			}
			if (s == "false" || s == "no")
			{
				return false;
			}
		}
		if (o is IConvertible)
		{
			return toDouble(o, defaultValue ? 1 : 0) != 0;
		}
		return defaultValue;
	}

	public static Dictionary<string, object> toDictionary(this object o, Dictionary<string, object> defaultValue = null)
	{
		Dictionary<string, object> dict = o as Dictionary<string, object>;
		return dict != null ? dict : defaultValue;
	}

	public static List<object> toList(this object o, List<object> defaultValue = null)
	{
		List<object> list = o as List<object>;
		return list != null ? list : defaultValue;
	}

	/// <summary>
	/// Null, or a destroyed Unity object.
	/// </summary>
	public static bool isNull(this object o)
	{
		if (o == null)
		{
			return true;
		}
		UnityEngine.Object unityObject = o as UnityEngine.Object;
		return !ReferenceEquals(unityObject, null) && unityObject == null;
	}

	/// <summary>
	/// A big number as the game shows it: whole below 1000, else three significant digits and a
	/// unit, K, M, B, T, then aa, ab ... zz (12345 gives "12.3K", 1500000 gives "1.50M").
	/// </summary>
	public static string toMPString(this double value)
	{
		if (double.IsNaN(value) || double.IsInfinity(value))
		{
			return "0";
		}
		string sign = value < 0 ? "-" : "";
		value = Math.Abs(value);
		if (value < 1000)
		{
			return sign + Math.Floor(value).ToString("0", CultureInfo.InvariantCulture);
		}

		int unit = 0;
		while (value >= 1000 && unit < MPUnits.Length + 26 * 26 - 1)
		{
			value /= 1000;
			unit++;
		}
		// Cut, not rounded, so that 999.99K never shows as 1000K.
		string number;
		if (value >= 100)
		{
			number = Math.Floor(value).ToString("0", CultureInfo.InvariantCulture);
		}
		else if (value >= 10)
		{
			number = (Math.Floor(value * 10) / 10).ToString("0.0", CultureInfo.InvariantCulture);
		}
		else
		{
			number = (Math.Floor(value * 100) / 100).ToString("0.00", CultureInfo.InvariantCulture);
		}
		return sign + number + MPUnit(unit);
	}

	public static string toMPString(this long value)
	{
		return toMPString((double)value);
	}

	public static string toMPString(this int value)
	{
		return toMPString((double)value);
	}

	static string MPUnit(int unit)
	{
		if (unit < MPUnits.Length)
		{
			return MPUnits[unit];
		}
		int n = unit - MPUnits.Length;
		return new string(new char[] { (char)('a' + n / 26), (char)('a' + n % 26) });
	}
}
