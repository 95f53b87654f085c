/*
 * Reads one area's stage range, reward id and name from a parameter dictionary, using 0 or null
 * for missing keys, and loads the reward list for that reward id.
 */
using System.Collections.Generic;
using UnityEngine;

public class AreaConfig
{
	public AreaConfig(int id, Dictionary<string, object> parameters)
	{
		this.id = id;
		this.minStage = DictionaryConvert.intValue(parameters, "minStage", 0);
		this.maxStage = DictionaryConvert.intValue(parameters, "maxStage", 0);
		this.rewardId = DictionaryConvert.intValue(parameters, "rewardId", 0);
		this.name = DictionaryConvert.stringValue(parameters, "name", null);
		
		this.rewardList = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(this.rewardId);
		this.gemCount = 0;
		// gemCount totals the counts of every reward keyed resourceGem; for example, rewards of 50
		// and 20 gems give 70.
		foreach (var o in this.rewardList) 
		{
			if (o.Key == "resourceGem") {
				this.gemCount += o.Count;
			}
		}
	}

	public int id { get; private set; }
	public int minStage { get; private set; }
	public int maxStage { get; private set; }
	public int rewardId { get; private set; }
	public string name { get; private set; }
	public List<ObjectKeyCount> rewardList { get; private set; }
	public double gemCount { get; private set; }
}
