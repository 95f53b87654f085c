/*
 * Builds per-event collection reward lists and tracks which rewards were claimed. After the base
 * load, every event in EventDataHandler's full list expands its config section into one reward
 * list per food id, so event data must already be loaded. Claim flags live in the user data's
 * reward section.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class CollectDataHandler : DataHandler<CollectDataHandler>
{
    Dictionary<string, List<ObjectKeyCount>> _collectConfigs;
    Dictionary<string, object> _rewardDatas;

    protected override void OnInit()
    {
        _configRelativeURL = "collect.json";
        _tableName = "collect";

        _collectConfigs = new Dictionary<string, List<ObjectKeyCount>>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        foreach (EventData ed in DataHandler<EventDataHandler>.Instance.allEventDataList)
        {
            loadCollectConfig(ed.config.Key, ed.foodKey, ed.config.MaxFoodId, _collectConfigs);
        }

        _rewardDatas = DictionaryConvert.dictionaryValue(_userData, "reward");

        if(_rewardDatas == null)
        {
            _rewardDatas = new Dictionary<string, object>();
            _userData["reward"] = _rewardDatas;
        }
    }

    public override void CleanCacheData()
    {
    }

    void loadCollectConfig(string configkey, string key, int maxId, Dictionary<string, List<ObjectKeyCount>> collectConfigs)
    {
        Dictionary<string, object> all = ObjectConvert.toDictionary(_config[configkey]);

        object obj = null;
        object objOld = null;
        // Ids run from 1 to maxId, and each id missing from the config reuses the previous id's
        // reward: with entries for ids 1 and 3 and maxId 4, ids 1 and 2 get reward 1's list and
        // ids 3 and 4 get reward 3's. Lists are stored under key followed by the id.
        for (int i = 0; i < maxId; i++)
        {
            int id = i + 1;

            if (!all.TryGetValue(id.ToString(), out obj))
            {
                obj = objOld;
            }

            objOld = obj;
            
            int rewardId = ObjectConvert.toInt(obj);
            
            collectConfigs[key + id] = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(rewardId);
        }
    }

    /// <summary>
    /// Returns true only for the first claim of a key and marks it claimed; a repeat call returns
    /// false and changes nothing.
    /// </summary>
    public bool saveClaimReward(string key)
    {
        bool result = DictionaryConvert.boolValue(_rewardDatas, key);

        if(result)
        {
            return false;
        }

        _rewardDatas[key] = true;

        return true;
    }

    public List<ObjectKeyCount> getRewardList(string key)
    {
        return DictionaryConvert.objectValue(_collectConfigs, key, (List<ObjectKeyCount>)null);
    }

    public bool getClaimReward(string key)
    {
        return DictionaryConvert.boolValue(_rewardDatas, key, false);
    }
}
