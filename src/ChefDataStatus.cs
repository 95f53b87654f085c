/// <summary>
/// ChefData.status as ChefDataHandler names it; the same values as ChefStatus.
/// </summary>
public class ChefDataStatus
{
	public const int lock1		= ChefStatus.Lock;
	public const int unlocking	= ChefStatus.Unlocking;
	public const int complete	= ChefStatus.Unlock;
}
