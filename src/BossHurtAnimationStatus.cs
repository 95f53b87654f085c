/// <summary>
/// The boss hurt clip: Prepare plays "hurt", Over goes back to "hold". None is the unset start.
/// </summary>
public enum BossHurtAnimationStatus
{
	None,
	Prepare,
	Over,
}
