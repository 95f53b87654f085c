/// <summary>
/// Visiting gourmet: Check polls until the system unlocks, Prepare waits for the interval,
/// StayPrepare asks for a unit, Stay while it sits on a plate, then Over.
/// </summary>
public enum GourmetStatus
{
	None,
	Check,
	Prepare,
	StayPrepare,
	Stay,
	Over,
}
