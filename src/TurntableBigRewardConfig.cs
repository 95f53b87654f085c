/*
 * Describes one turntable big-reward entry. It reads id, count and rewardId, resolves rewardId to
 * a reward list through RewardDataHandler, and totals the gems from entries keyed "resourceGem".
 */
using System.Collections.Generic;

public class TurntableBigRewardConfig
{
    public List<ObjectKeyCount> rewardList;

    public TurntableBigRewardConfig()
    {
    }

    public int id { get; private set; }
    public int count { get; private set; }
    public int rewardId { get; private set; }
    public double gemCount { get; private set; }
    
    public void reloadConfig(Dictionary<string, object> config)
    {
        id = DictionaryConvert.intValue(config, "id");
        count = DictionaryConvert.intValue(config, "count");
        rewardId = DictionaryConvert.intValue(config, "rewardId");
        
        rewardList = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(rewardId);

        // Reset before summing so a reload does not add to the old total; for example, resourceGem
        // entries of 50 and 30 give 80.
        gemCount = 0;
        foreach (ObjectKeyCount item in rewardList)
        {
            if (item.Key == "resourceGem") gemCount += item.Count;
        }
    }
}
