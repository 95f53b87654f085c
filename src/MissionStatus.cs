/// <summary>
/// Integer codes for a mission's status, stored as ints in saved mission data.
/// </summary>
public class MissionStatus
{
	public const int Uncomplete 	= 0;		// 未完成
	public const int Complete		= 1;       	// 已完成
	public const int Claim			= 2;		// 领取过
	
	public MissionStatus ()
	{
	}
}
