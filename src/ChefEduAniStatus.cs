/// <summary>
/// Chef icon animation on the main scene. None is the unset start, so the first Standby plays "hold".
/// </summary>
public enum ChefEduAniStatus
{
	None,
	Standby,
	Attack,
}
