/*
 * Holds one shop product's settings, which ReloadConfig reads from a config dictionary, passing a
 * default of zero, false or null to each read. The level rewards are rebuilt on each reload from a
 * dictionary whose string keys are levels and whose values are reward ids. LevelRewardId uses a
 * fixed reward id when one is set and otherwise looks up the entry for the user's current level.
 * CheckResourceEnough passes the cost id to the object handler, and RewardKeyCount passes the
 * reward id to the reward handler.
 */
using System.Collections.Generic;
using UnityEngine.Purchasing;

public class ShopProductConfig
{
    public Dictionary<string, object> Config { get; private set; }
    public int ProductId { get; private set; }
    public string Type { get; private set; }
    public int Order { get; private set; }
    public bool Visible { get; private set; }
    public int CostId { get; private set; }
    public int RewardId { get; private set; }
    public string Title { get; private set; }
    public string Desc { get; private set; }
    public float Price { get; private set; }
    public string Url { get; private set; }
    public ProductType ProductType { get; private set; }
    public string ProductIdentifier { get; private set; }
    public float Bonus { get; private set; }
    public bool IsHot { get; private set; }
    public int LimitCount { get; private set; }
    public Dictionary<int, ShopLevelRewardConfig> LevelRewards { get; private set; }

    public ServerErrorCode CheckResourceEnough
    {
        get
        {
            return ConfigHandler<ObjectDataHandler>.Instance.CheckEnough(CostId);
        }
    }

    public int LevelRewardId
    {
        get
        {
            // A nonzero RewardId takes the place of the level table. For example, RewardId 0, user
            // level 3 and levelRewards {"3": 12} give 12, and a level with no entry gives 0.
            if (RewardId != 0)
            {
                return RewardId;
            }

            ShopLevelRewardConfig levelReward = GetLevelReward(DataHandler<UserDataHandler>.Instance.GameUserData.userLevel);
            if (ObjectConvert.isNull(levelReward))
            {
                return 0;
            }

            return levelReward.RewardId;
        }
    }

    public ObjectKeyCount RewardKeyCount
    {
        get
        {
            return ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(RewardId);
        }
    }

    public ShopLevelRewardConfig GetLevelReward(int level)
    {
        // Only an exact level match is found; a level without its own entry gives null.
        return DictionaryConvert.objectValue<int, ShopLevelRewardConfig>(LevelRewards, level, null);
    }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        Config = config;
        ProductId = DictionaryConvert.intValue(Config, "productId", 0);
        Type = DictionaryConvert.stringValue(Config, "type", null);
        Order = DictionaryConvert.intValue(Config, "order", 0);
        Visible = DictionaryConvert.boolValue(Config, "visible", false);
        CostId = DictionaryConvert.intValue(Config, "costId", 0);
        RewardId = DictionaryConvert.intValue(Config, "rewardId", 0);
        Title = DictionaryConvert.stringValue(Config, "title", null);
        Desc = DictionaryConvert.stringValue(Config, "desc", null);
        Price = DictionaryConvert.floatValue(Config, "price", 0f);
        Url = DictionaryConvert.stringValue(Config, "url", null);
        Bonus = DictionaryConvert.floatValue(Config, "bonus", 0f);
        IsHot = DictionaryConvert.boolValue(Config, "isHot", false);
        LimitCount = DictionaryConvert.intValue(Config, "limitCount", 0);
        ProductIdentifier = DictionaryConvert.stringValue(Config, "productIdentifier", null);
        // The stored integer is cast straight to the ProductType enum of Unity Purchasing, so it
        // must match one of that enum's values.
        ProductType = (ProductType) DictionaryConvert.intValue(Config, "productType", 0);
        // A new dictionary is built on each reload, so entries from an earlier config are not
        // kept.
        LevelRewards = new Dictionary<int, ShopLevelRewardConfig>();
        Dictionary<string, object> levelRewardDics = DictionaryConvert.dictionaryValue(Config,
            "levelRewards", null);
        if (!DictionaryConvert.isEmpty(levelRewardDics))
        {
            foreach (KeyValuePair<string, object> kvPair in levelRewardDics)
            {
                ShopLevelRewardConfig levelReward = new ShopLevelRewardConfig();
                levelReward.Level = ObjectConvert.toInt(kvPair.Key);
                levelReward.RewardId = ObjectConvert.toInt(kvPair.Value);
                // Two keys that parse to the same level make Add throw.
                LevelRewards.Add(levelReward.Level, levelReward);
            }
        }
    }
}
