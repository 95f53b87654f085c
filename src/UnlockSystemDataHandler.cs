/*
 * Tracks which game systems are unlocked. It loads unlock rules from a JSON config table, rebuilds
 * per-system unlock state from saved user data, and unlocks systems when the player's level or
 * food id reaches a configured threshold. Loading the config fills lookup tables of conditions by
 * numeric id and system configs by name, plus extra configs for the turntable and the free gem
 * gift. The checkUnlockSystemBy entry points walk every system config, store each newly met
 * unlock, post an "UnlockSystem" notification for it, and save once if anything changed. Queries
 * read the stored state, except for the turntable and the free gem gift, whose status is computed
 * live from food progress.
 */
using System;
using System.Collections.Generic;
using GameLib.NotificationCenter;
using UnityEngine;

#pragma warning disable 162

public class UnlockSystemDataHandler : DataHandler<UnlockSystemDataHandler>
{

    public const string TableName = "unlockSystem";
    // system list
    public const string GourmetSystem = "gourmet";
    public const string AdBuyFoodSystem = "adBuyFood";
    public const string AdUpgradeFoodSystem = "adUpgradeFood";
    public const string GemBuyFoodSystem = "gemBuyFood";
    public const string SubscriptionSystem = "subscription";
    public const string RankSystem = "rank";
    public const string TimePropSystem = "timeProp";
    public const string TurntableSystem = "turntable";
    public const string ChefSystem = "chef";
    public const string FreeGemGiftSystem = "freeGemGift";
    public const string MissionSystem = "mission";

    /// <summary>
    /// Maps a system name to a number: the turntable gives 1, the mission gives 2, and any other
    /// name, including null, gives 0.
    /// </summary>
    static public int ChangeSystemId(string name)
    {
        if (name == TurntableSystem)
        {
            return 1;
        }
        else if (name == MissionSystem)
        {
            return 2;
        }  
        return 0;
    }

    /// <summary>
    /// Keyed by the integer form of each key under "unlock" in the config.
    /// </summary>
    public Dictionary<int, UnlockConditionConfig>   _unlockConditionConfigs;
    /// <summary>
    /// Keyed by the names under "config". SaveCacheData looks up every stored system here.
    /// </summary>
    public Dictionary<string, UnlockSystemConfig>   _unlockSystemConfigs;
    /// <summary>
    /// Holds only systems that have saved state or were unlocked at runtime. checkTypeSystem treats
    /// a present key as already unlocked.
    /// </summary>
    public Dictionary<string, UnlockSystemData>     _unlockSystemDatas;

    /// <summary>
    /// Read by WillTriggerGuide and emptied by ClearNewUnlockSystems and CleanCacheData.
    /// </summary>
    public List<string>                             _newUnlockSystems;

    public UnlockSystemExtendConfig TurntableExtendConfig;
    public UnlockSystemExtendConfig FreeGemGiftExtendConfig;

    /// <summary>
    /// While false, checkUnlockSystem returns at once, with no state change, save or notification.
    /// </summary>
    public bool updateUnlockSystem;

	// 恢复气泡前端的按钮表
	static public string[] CheckRightButton = new string[]{TurntableSystem,MissionSystem};

    /// <summary>
    /// Creates the collections here because the load and check methods Clear, Add and index into
    /// them without creating them.
    /// </summary>
    protected override void OnInit()
    {
        _configRelativeURL = "unlockSystem.json";
        _tableName = TableName;

        _unlockConditionConfigs = new Dictionary<int, UnlockConditionConfig>();
        _unlockSystemConfigs    = new Dictionary<string, UnlockSystemConfig>();
        _unlockSystemDatas      = new Dictionary<string, UnlockSystemData>();

        _newUnlockSystems = new List<string>();
        updateUnlockSystem = true;
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        // Cleared first so that a reload does not hit Dictionary.Add's duplicate-key exception.
        _unlockConditionConfigs.Clear();
        Dictionary<string, object> unlockDic = _config.dictionaryValue<string, object>("unlock");
        foreach (var item in unlockDic)
        {
            var conditionConfig = new UnlockConditionConfig();
            conditionConfig.ReloadConfig(item.Value.toDictionary());
            _unlockConditionConfigs.Add(item.Key.toInt(), conditionConfig);
        }

        _unlockSystemConfigs.Clear();
        Dictionary<string, object> configDic = _config.dictionaryValue<string, object>("config");
        foreach (var item in configDic)
        {
            var systemConfig = new UnlockSystemConfig();
            // Key is set because GetUnlockSystem reads config.Key as the system name.
            systemConfig.Key = item.Key;
            systemConfig.ReloadConfig(item.Value.toDictionary());
            _unlockSystemConfigs.Add(item.Key, systemConfig);
        }

        // Both extend configs are rebuilt as new objects on each load, replacing the earlier
        // references.
        TurntableExtendConfig = new UnlockSystemExtendConfig();
        var turntableExtend = _config.dictionaryValue<string, object>("turntableExtend");
        TurntableExtendConfig.ReloadConfig(turntableExtend);

        FreeGemGiftExtendConfig = new UnlockSystemExtendConfig();
        FreeGemGiftExtendConfig.ReloadConfig(_config.dictionaryValue<string, object>("freeGemGiftExtend"));
    }

    public override void CleanCacheData()
    {
        base.CleanCacheData();
        ClearNewUnlockSystems();
        // Drops the player's runtime unlock state but keeps the loaded config tables.
        _unlockSystemDatas.Clear();
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        // A saved entry is either a bare value read as an unlocked flag or a dictionary handed to
        // ReloadData.
        foreach (var item in _userData)
        {
            var data = item.Value as Dictionary<string, object>;
            var systemData = new UnlockSystemData();
            systemData.System = item.Key;

            if (data == null)
            {
                systemData.ReloadUnlocked(item.Value.toBool());
            }
            else
            {
                systemData.ReloadData(item.Value.toDictionary());
            }

            // Add throws on a duplicate key, so this expects _unlockSystemDatas to start empty, as
            // after OnInit or CleanCacheData.
            _unlockSystemDatas.Add(item.Key, systemData);
        }
    }

    #region get

    public UnlockConditionConfig GetUnlockConditionConfig(int unlockId)
    {
        return _unlockConditionConfigs.objectValue<int, UnlockConditionConfig>(unlockId);
    }

    public UnlockSystemData GetCacheData(string key)
    {
        return _unlockSystemDatas.objectValue<string, UnlockSystemData>(key);
    }

    public void ClearNewUnlockSystems()
    {
        _newUnlockSystems.Clear();
    }

    /// <summary>
    /// Returns true as soon as any newly unlocked system's config has TriggerGuide set, and false
    /// for an empty list.
    /// </summary>
    public bool WillTriggerGuide()
    {
        foreach (var systemName in _newUnlockSystems)
        {
            var systemConfig = GetUnlockSystemConfig(systemName);
            if (systemConfig.TriggerGuide)
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region active

    public UnlockSystemConfig GetUnlockSystemConfig(string system)
    {
        return _unlockSystemConfigs.objectValue<string, UnlockSystemConfig>(system);
    }
    /// <summary>
    /// Resolves in two steps: the system config, then its child keyed by the id as a string, then
    /// the condition table entry for that child's UnlockId. For example, id 2 looks up child "2".
    /// </summary>
    public UnlockConditionConfig GetUnlockConditionConfig(string type, int id)
    {
        var systemConfig = GetUnlockSystemConfig(type);
        var childConfig = systemConfig.GetChildSystemConfig(id.toString());
        return GetUnlockConditionConfig(childConfig.UnlockId);
    }
    public UnlockConditionConfig GetUnlockConditionConfig(string type)
    {
        var systemConfig = GetUnlockSystemConfig(type);
        return GetUnlockConditionConfig(systemConfig.UnlockId);
    }
    /// <summary>
    /// Reads the child's own UnlockConditionConfig rather than going through the condition table by
    /// UnlockId.
    /// </summary>
    public int GetUnlockLevel(string type, int id)
    {
        var systemConfig = GetUnlockSystemConfig(type);
        var childConfig = systemConfig.GetChildSystemConfig(id.toString());
        return childConfig.UnlockConditionConfig.Level;
    }
    public int GetUnlockLevel(string type)
    {
        var systemConfig = GetUnlockSystemConfig(type);
        return systemConfig.UnlockConditionConfig.Level;
    }
    public int GetUnlockExp(string type, int id)
    {
        var systemConfig = GetUnlockSystemConfig(type);
        var childConfig = systemConfig.GetChildSystemConfig(id.toString());
        return childConfig.UnlockConditionConfig.Exp;
    }
    public int GetUnlockExp(string type)
    {
        var systemConfig = GetUnlockSystemConfig(type);
        return systemConfig.UnlockConditionConfig.Exp;
    }
    /// <summary>
    /// Puts the level number into the localized "Level {0}" text. For example, level 5 fills {0}
    /// with 5.
    /// </summary>
    public string GetUnlockLevelStr(string type)
    {
        var level = GetUnlockLevel(type);
        return string.Format(Common.LocalizedStringForKey("Level {0}", true), level);
    }
    /// <summary>
    /// A null system counts as unlocked. The turntable and the free gem gift skip stored data
    /// entirely. Otherwise the stored entry is used, then its child if one is named, and a missing
    /// entry at either step returns defaultValue.
    /// </summary>
    public bool isSystemUnlocked(string system, string childSystem = null, bool defaultValue = false)
    {
        if (system == null)
        {
            return true;
        }

        if (system == TurntableSystem)
        {
            return isTurntableSystemUnlocked();
        }
        else if (system == FreeGemGiftSystem)
        {
            return isFreeGemGiftSystemUnlocked();
        }

        UnlockSystemData unlock = null;
        _unlockSystemDatas.TryGetValue(system, out unlock);
        if (unlock != null && childSystem != null)
        {
            unlock = unlock.GetChildSystem(childSystem);
        }
        return unlock == null ? defaultValue : unlock.IsUnlocked;
    }

    /// <summary>
    /// 获取等级解锁列表
    /// </summary>
    /// <param name="userLevel"></param>
    /// <returns></returns>
    public List<string> GetUnlockSystem(int userLevel)
    {
        // Lists only exact level matches. A system whose condition is level 5 is listed for
        // userLevel 5 but not for 6. Parent systems, hidden-UI systems and non-level conditions
        // are skipped.
        var systemList = new List<string>();
        foreach (var item in _unlockSystemConfigs)
        {
            var config = item.Value;
            var system = config.Key;
            if (config.Type == UnlockSystemType.Parent)
            {
                // child type 
                continue;
            }

            // 隐藏解锁ＵＩ
            if (config.HideUnlockUI)
            {
                continue;
            }

            if (config.UnlockConditionConfig.Type != UnlockConditionType.Level)
            {
                continue;
            }

            if (config.UnlockConditionConfig.Level == userLevel)
            {
                systemList.Add(system);
            }
        }
        return systemList;
    }

    #endregion

    #region unlock

    /// <summary>
    /// Only Normal and Parent configs are checked. Each unlock posts its own notification inside
    /// the helpers, and the save runs once at the end if at least one helper reported a change.
    /// </summary>
    private void checkUnlockSystem(UnlockConditionType type, int optionId)
    {
        if (!updateUnlockSystem)
        {
            return;
        }

        bool posted = false;
        foreach (var item in _unlockSystemConfigs)
        {
            var key = item.Key;
            var v = item.Value;
            if (v.Type == UnlockSystemType.Normal)
            {
                if (checkTypeSystem(key, v, type, optionId))
                {
                    posted = true;
                }
            }
            else if (v.Type == UnlockSystemType.Parent)
            {
                if (checkTypeParent(key, v, type, optionId))
                {
                    posted = true;
                }
            }
        }

        if (posted)
        {
            SaveCacheData();
        }
    }

    private bool checkTypeSystem(string k, UnlockSystemConfig v, UnlockConditionType type, int optionId)
    {
        // 已经解锁
        UnlockSystemData unlockData = null;
        // Any stored entry counts as done, whatever its IsUnlocked value, so a normal system
        // unlocks at most once.
        if (_unlockSystemDatas.TryGetValue(k, out unlockData))
        {
            return false;
        }

        var condition = v.UnlockConditionConfig;
        bool reach = false;
        // Both thresholds are inclusive. A Level 5 condition is reached by optionId 5 or 7 but not
        // 4. The condition type must equal the trigger type, so a food id trigger never unlocks a
        // level-gated system.
        if (condition.Type == type && type == UnlockConditionType.FoodId)
        {
            if (condition.FoodId <= optionId)
            {
                reach = true;
            }
        }

        if (condition.Type == type && type == UnlockConditionType.Level)
        {
            if (condition.Level <= optionId)
            {
                reach = true;
            }
        }

        // 条件未达成
        if (!reach)
        {
            return false;
        }

        unlockData = new UnlockSystemData();
        unlockData.System = k;
        unlockData.ReloadUnlocked(true);

        // Stored before the notification, so listeners calling isSystemUnlocked for this name
        // already see the entry.
        _unlockSystemDatas[k] = unlockData;

        // notification
        GameLib.NotificationCenter.NotificationCenter.Default.Post("UnlockSystem", k, unlockData, false);
        return true;
    }

    private bool checkTypeParent(string k, UnlockSystemConfig v, UnlockConditionType type, int optionId)
    {
        UnlockSystemData unlockData = null;
        // A parent with no entry yet gets a fresh object, which is stored only if at least one
        // child is reached.
        if (!_unlockSystemDatas.TryGetValue(k, out unlockData))
        {
            unlockData = new UnlockSystemData();
            unlockData.System = k;
        }

        // Collects only newly reached children, each mapped to true. Children already present in
        // the data are skipped.
        var configDic = new Dictionary<string, object>();
        foreach (var kv in v.Configs)
        {
            var childKey = kv.Key;
            var childConfig = kv.Value;

            // 已经解锁
            if (unlockData.GetChildSystem(childKey) != null)
            {
                continue;
            }

            var condition = childConfig.UnlockConditionConfig;
            bool reach = false;
            if (condition.Type == type && type == UnlockConditionType.FoodId)
            {
                if (condition.FoodId <= optionId)
                {
                    reach = true;
                }
            }

            if (condition.Type == type && type == UnlockConditionType.Level)
            {
                if (condition.Level <= optionId)
                {
                    reach = true;
                }
            }

            if (reach)
            {
                // 存储
                configDic[childKey] = true;
            }
        }

        // For example, if two of three children are reached, configDic holds two entries, the
        // parent data is reloaded with them, and one notification is posted for the parent key.
        if (configDic.Count > 0)
        {
            // reload
            unlockData.ReloadData(configDic);
            _unlockSystemDatas[k] = unlockData;
            // notification
            GameLib.NotificationCenter.NotificationCenter.Default.Post("UnlockSystem", k, unlockData, false);
            return true;
        }

        return false;
    }

    public void checkUnlockSystemByFoodId(int foodId)
    {
        checkUnlockSystem(UnlockConditionType.FoodId, foodId);
    }

    public void checkUnlockSystemByLevel(int level)
    {
        checkUnlockSystem(UnlockConditionType.Level, level);
    }

    #endregion

    #region save

    /// <summary>
    /// Writes each stored system into _userData in the shape chosen by its config Type, then lets
    /// the base save. Every stored key must exist in _unlockSystemConfigs, because the indexer
    /// throws otherwise.
    /// </summary>
    public override void SaveCacheData()
    {
        foreach (var item in _unlockSystemDatas)
        {
            var key = item.Key;
            var systemData = item.Value;
            var systemConfig = _unlockSystemConfigs[key];
            _userData[key] = systemData.toObject(systemConfig.Type);
        }

        base.SaveCacheData();
    }

    #endregion

    #region 系统

    // turntable
    private bool isTurntableSystemUnlocked()
    {
        // && binds tighter than ||. With foodId 10, compoundCount 3 and maxFoodId 12, a max id of
        // 10 with 3 compounds unlocks, 11 with 0 does not, and 12 unlocks regardless of count.
        return DataHandler<FoodDataHandler>.Instance.currentMaxId == TurntableExtendConfig.foodId && DataHandler<FoodDataHandler>.Instance.compoundCount >= TurntableExtendConfig.compoundCount
            || DataHandler<FoodDataHandler>.Instance.currentMaxId >= TurntableExtendConfig.maxFoodId;
    }

    // freegem
    private bool isFreeGemGiftSystemUnlocked()
    {
		// Uses the same rule as the turntable, reading the free gem gift's extend config.
		return DataHandler<FoodDataHandler>.Instance.currentMaxId == FreeGemGiftExtendConfig.foodId && DataHandler<FoodDataHandler>.Instance.compoundCount >= FreeGemGiftExtendConfig.compoundCount
			|| DataHandler<FoodDataHandler>.Instance.currentMaxId >= FreeGemGiftExtendConfig.maxFoodId;
    }

    #endregion
}
