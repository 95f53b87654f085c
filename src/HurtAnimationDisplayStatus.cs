/// <summary>
/// Phases of one hurt animation track: Stay is idle, Mix plays, MixOver fades out.
/// </summary>
public enum HurtAnimationDisplayStatus
{
	Stay,
	Mix,
	MixOver,
}
