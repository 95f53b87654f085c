/*
 * Describes one level-up stage: the experience needed, the reward list looked up by reward id, and
 * flags telling whether those rewards include gems or gold.
 */
using System.Collections.Generic;

public class LevelUpStageConfig
{
	public List<ObjectKeyCount> rewards;
	public bool existGem, existGold;
	public double exp;
	public int level;

	public LevelUpStageConfig ()
	{
	}
	
	public void ReloadConfig (int level, Dictionary<string, object> config)
	{
		this.level = level;
		this.exp = DictionaryConvert.doubleValue (config, "needExp", 0);
		int rewardId = DictionaryConvert.intValue (config, "rewardId", 0);
		this.rewards = ConfigHandler<RewardDataHandler>.Instance.GetRewardList (rewardId);
		// Scans every reward entry; a flag is set when any entry has the matching key.
		foreach(ObjectKeyCount item in this.rewards)
		{
			if(item.Key == "resourceGem")
			{
				this.existGem = true;
			}
			if(item.Key == "resourceGold")
			{
				this.existGold = true;
			}
		}

	}

}
