// Hand-written members of the generated RewardConfig (RewardConfig.proto); kept apart so that a regenerate keeps them.
public sealed partial class RewardConfig
{
	public ObjectKeyCount FirstReward
	{
		get
		{
			return List[0];
		}
	}
}
