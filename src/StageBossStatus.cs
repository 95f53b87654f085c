/// <summary>
/// Integer codes for a boss's lock state, as stored in BossData.status.
/// </summary>
public class StageBossStatus
{
    public const int Lock = 1;
    public const int Unlock = 2;
}
