using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The trusted clock, in seconds since the Unix epoch. No time server is to be had: the local clock,
/// taken once when the clock is first asked for after a boot, plus the saved offset of the game's
/// clock over it, is the server time, and it then moves with Time.realtimeSinceStartup (simulated
/// time). SaveOffset keeps that offset when the app goes to the background, so that the clock goes on
/// from one start to the next and the time away is the local clock's time between them.
/// </summary>
public class NTPManger
{
	const string OffsetKey = "NTPMangerOffset";

	static NTPManger _instance;

	readonly double _startTime;
	readonly float _startRealtime;

	static NTPManger()
	{
		Engine.onReset += () => _instance = null;
	}

	public static NTPManger Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new NTPManger();
			}
			return _instance;
		}
	}

	NTPManger()
	{
		_startTime = LocalTime + double.Parse(PlayerPrefs.GetString(OffsetKey, "0"), CultureInfo.InvariantCulture);
		_startRealtime = Time.realtimeSinceStartup;
	}

	/// <summary>The machine's clock, in seconds since the Unix epoch.</summary>
	static double LocalTime
	{
		get
		{
			return (DateTime.UtcNow - DTC.UnixDateTime).TotalSeconds;
		}
	}

	public void SaveOffset()
	{
		PlayerPrefs.SetString(OffsetKey, (doubleTime - LocalTime).ToString(CultureInfo.InvariantCulture));
	}

	public double doubleTime
	{
		get
		{
			return _startTime + (Time.realtimeSinceStartup - _startRealtime);
		}
	}

	public int time
	{
		get
		{
			return (int)doubleTime;
		}
	}
}
