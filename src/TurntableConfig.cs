/*
 * Parses the turntable config dictionary into ready-to-use tables. Scalar settings and raw lists
 * are kept as read. rewardSequence is flattened to an int array, and rewardRandom is expanded into
 * a pool where each id repeats count times. Reward id ranges are resolved into arrays of reward
 * lists keyed by int, and each bigReward entry is parsed into a TurntableBigRewardConfig that
 * getTurntableBigRewardConfig looks up by id. Every derived collection is rebuilt from scratch on
 * each reloadConfig.
 */
using System.Collections.Generic;

public class TurntableConfig
{
    /// <summary>
    /// Keys are the reward dictionary's keys converted to int; index 0 of each array holds the list
    /// for minId.
    /// </summary>
    public Dictionary<int, List<ObjectKeyCount>[]> rewardList;
    public List<TurntableBigRewardConfig> bigRewardList;

    public TurntableConfig()
    {
    }

    public int initCount { get; private set; }
    public int limitCount { get; private set; }
    public int refreshTime { get; private set; }
    public int costId { get; private set; }
    public List<object> rewardSequence { get; private set; }
    public List<object> rewardRandom { get; private set; }
    public Dictionary<string, object> reward { get; private set; }
    public List<ObjectKeyCount> costList { get; private set; }
    public int[] rewardSequenceList { get; private set; }
    public List<int> rewardRandomList { get; private set; }
    public List<object> bigReward { get; private set; }

    public void reloadConfig(Dictionary<string, object> config)
    {
        initCount = DictionaryConvert.intValue(config, "initCount");
        limitCount = DictionaryConvert.intValue(config, "limitCount");
        refreshTime = DictionaryConvert.intValue(config, "refreshTime");
        costId = DictionaryConvert.intValue(config, "costId");
        rewardSequence = DictionaryConvert.listValue(config, "rewardSequence");
        rewardRandom = DictionaryConvert.listValue(config, "rewardRandom");
        reward = DictionaryConvert.dictionaryValue(config, "reward");
        bigReward = DictionaryConvert.listValue(config, "bigReward");

        costList = ConfigHandler<CostDataHandler>.Instance.GetCostList(costId);

        List<int> list = new List<int>();
        foreach (var item in rewardSequence)
        {
            list.Add(ObjectConvert.toInt(item));
        }
        rewardSequenceList = list.ToArray();

        rewardRandomList = new List<int>();
        foreach (var item in rewardRandom)
        {
            Dictionary<string, object> data = ObjectConvert.toDictionary(item);
            var id = DictionaryConvert.intValue(data, "id");
            var count = DictionaryConvert.intValue(data, "count");
            // For example, {id 3, count 2} and {id 5, count 1} give [3, 3, 5]; a count of 0 or
            // less adds nothing.
            for (int i = 0 ; i < count; i++)
            {
                rewardRandomList.Add(id);
            }
        }

        rewardList = new Dictionary<int, List<ObjectKeyCount>[]>();
        foreach (var item in reward)
        {
            List<List<ObjectKeyCount>> list2 = new List<List<ObjectKeyCount>>();
            Dictionary<string, object> data = ObjectConvert.toDictionary(item.Value);
            var minId = DictionaryConvert.intValue(data, "minId");
            var maxId = DictionaryConvert.intValue(data, "maxId");
            // For example, minId 101 and maxId 103 give three lists in the order 101, 102, 103; a
            // maxId below minId gives an empty array.
            for (int i = minId; i <= maxId; i++)
            {
                list2.Add(ConfigHandler<RewardDataHandler>.Instance.GetRewardList(i));
            }
            // If two keys convert to the same int, the later entry overwrites the earlier one.
            rewardList[ObjectConvert.toInt(item.Key)] = list2.ToArray();
        }

        bigRewardList = new List<TurntableBigRewardConfig>();
        foreach (var item in bigReward)
        {
            Dictionary<string, object> data = ObjectConvert.toDictionary(item);
            // This local is the new entry, not the bigReward property being iterated.
            TurntableBigRewardConfig bigReward = new TurntableBigRewardConfig();
            bigReward.reloadConfig(data);
            bigRewardList.Add(bigReward);
        }
    }

    public TurntableBigRewardConfig getTurntableBigRewardConfig(int id)
    {
        // Linear search that returns the first entry with a matching id, or null when none
        // matches.
        foreach (TurntableBigRewardConfig item in bigRewardList)
        {
            if (item.id == id) return item;
        }

        return null;
    }
}
