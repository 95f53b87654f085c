/// <summary>
/// Maps one level to the reward id stored for that level.
/// </summary>
public class ShopLevelRewardConfig
{
    public int Level { get; set; } //解锁等级
    public int RewardId { get; set; }
}
