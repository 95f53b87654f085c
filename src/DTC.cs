using System;

/// <summary>
/// Date and time constants.
/// </summary>
public static class DTC
{
	/// <summary>
	/// The Unix epoch, 1970-01-01 00:00 UTC: NTP times are seconds added to it.
	/// </summary>
	public static readonly DateTime UnixDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
}
