/// <summary>
/// Boss animation phases: showdown, hold (can be healed), heal. None is the unset start.
/// </summary>
public enum BossAnimationStatus
{
	None,
	Prepare,
	Stay,
	Over,
}
