using System;

/// <summary>
/// Countdown texts: ClockHour gives "hh:mm:ss", ClockMinute "mm:ss" (the minutes then count past
/// 59).
/// </summary>
public class DateTimeFormatter
{
	public static readonly DateTimeFormatter ClockHour = new DateTimeFormatter(true);
	public static readonly DateTimeFormatter ClockMinute = new DateTimeFormatter(false);

	readonly bool _hours;

	DateTimeFormatter(bool hours)
	{
		_hours = hours;
	}

	/// <summary>
	/// Negative seconds show as zero.
	/// </summary>
	public string GetFormatString(double seconds)
	{
		long total = Math.Max(0, (long)seconds);
		if (_hours)
		{
			return string.Format("{0:00}:{1:00}:{2:00}", total / 3600, total / 60 % 60, total % 60);
		}
		return string.Format("{0:00}:{1:00}", total / 60, total % 60);
	}

	/// <summary>
	/// The clock texts hold no words, so a new language changes nothing.
	/// </summary>
	public static void ChangeLanguage()
	{
	}
}
