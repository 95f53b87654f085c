/// <summary>
/// Phases of a food activation skill. None is the unset start, so the first Prepare runs its action.
/// </summary>
public enum ActivateSkillStatus
{
	None,
	Prepare,
	PrepareOver,
	Stay,
	Over,
}
