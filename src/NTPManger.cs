using System;
using UnityEngine;

/// <summary>
/// The trusted clock, in seconds since the Unix epoch. No time server is to be had: the local clock
/// is taken once, when the clock is first asked for after a boot, as the server time, and it then
/// moves with Time.realtimeSinceStartup (simulated time).
/// </summary>
public class NTPManger
{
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
		_startTime = (DateTime.UtcNow - DTC.UnixDateTime).TotalSeconds;
		_startRealtime = Time.realtimeSinceStartup;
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
