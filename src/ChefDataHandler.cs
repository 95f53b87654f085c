/*
 * Builds chef definitions from a JSON config, then merges them with the player's saved chef
 * records. Config loading fills id-keyed skill, use-skill and chef lookups. User data loading
 * rebuilds unlock progress, turns saved entries into ChefData, and adds defaults for configured
 * chefs that have no saved entry. It then writes the merged list back and derives a sorted array
 * of non-Friend chefs. The status and selection helpers change ChefData objects directly.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class ChefDataHandler : DataHandler<ChefDataHandler>
{
    public const int SubscribeChefId = 9;

    public int maxSelectCount { get; private set; }

    private Dictionary<int, ChefSkillConfig> _chefSkillConfigs;
    private Dictionary<int, ChefUseSkillConfig> _chefUseSkillConfigs;
    private ChefUnlockConfig _chefUnlockConfig;
    private Dictionary<int, ChefConfig> _chefConfigs;

    private ChefUnlockData _chefUnlockData;
    public ChefUnlockData chefUnlockData
    {
        get
        {
            return _chefUnlockData;
        }
    }

    /// <summary>
    /// Player chef records keyed by chef id, holding both saved entries and defaults created for
    /// configured chefs missing from the save.
    /// </summary>
    private Dictionary<int, ChefData> _chefDatas;
    public Dictionary<int, ChefData> chefDatas
    {
        get
        {
            return _chefDatas;
        }
    }

    /// <summary>
    /// Non-Friend chefs ordered by config order, then id, rebuilt only when user data loads.
    /// </summary>
    public ChefData[] chefDataList { get; private set; }

    public int turntableAddition { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "chef.json";
        _tableName = "chef";

        _chefSkillConfigs = new Dictionary<int, ChefSkillConfig>();
        _chefUseSkillConfigs = new Dictionary<int, ChefUseSkillConfig>();
        _chefConfigs = new Dictionary<int, ChefConfig>();

        _chefDatas = new Dictionary<int, ChefData>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        maxSelectCount = DictionaryConvert.intValue(_config, "maxSelectCount");

        _chefUnlockConfig = new ChefUnlockConfig();
        _chefUnlockConfig.reloadConfig(DictionaryConvert.dictionaryValue(_config, "unlock"));

        // Skills and use-skills are parsed before chef properties because each ChefConfig resolves
        // its skills against these two dictionaries; a missing list is skipped, and a repeated id
        // replaces the earlier entry.
        List<object> cfgs = DictionaryConvert.listValue(_config, "skill");

        if (cfgs != null)
        {
            foreach (object cfg in cfgs)
            {
                ChefSkillConfig chefSkillConfig = new ChefSkillConfig();
                chefSkillConfig.reloadConfig(ObjectConvert.toDictionary(cfg));
                _chefSkillConfigs[chefSkillConfig.id] = chefSkillConfig;
            }
        }

        cfgs = DictionaryConvert.listValue(_config, "useSkill");
        if (cfgs != null)
        {
            foreach (object cfg in cfgs)
            {
                ChefUseSkillConfig chefUseSkillConfig = new ChefUseSkillConfig();
                chefUseSkillConfig.reloadConfig(ObjectConvert.toDictionary(cfg));
                _chefUseSkillConfigs[chefUseSkillConfig.id] = chefUseSkillConfig;
            }
        }

        cfgs = DictionaryConvert.listValue(_config, "property");
        if (cfgs != null)
        {
            foreach (object cfg in cfgs)
            {
                ChefConfig chefConfig = new ChefConfig();
                chefConfig.reloadConfig(ObjectConvert.toDictionary(cfg), _chefSkillConfigs, _chefUseSkillConfigs);
                _chefConfigs[chefConfig.id] = chefConfig;
            }
        }
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        _chefUnlockData = new ChefUnlockData();
        // Unlock progress is rebuilt from the saved unlock section against the unlock config that
        // OnLoadConfig created, and its serialized form is written back so user data holds the
        // normalized unlock entry.
        _chefUnlockData.reloadData(DictionaryConvert.dictionaryValue(_userData, "unlock"), _chefUnlockConfig);
        _userData["unlock"] = _chefUnlockData.toDictionary();

        loadUserData("list", _chefDatas, _chefConfigs);

        List<ChefData> cds = DictionaryConvert.getValuesList(_chefDatas);

        // Friend-type chefs stay in chefDatas but are left out of the display array; ties on order
        // fall back to id, so order 2 id 5, order 1 id 7 and order 1 id 3 sort to ids 3, 7, 5.
        List<ChefData> list = cds.FindAll(x => x.Config.type != ChefType.Friend);

        list.Sort((x, y) =>
        {
            int result = x.Config.order.CompareTo(y.Config.order);

            if (result == 0)
            {
                result = x.id.CompareTo(y.id);
            }

            return result;
        });

        chefDataList = list.ToArray();
    }

    /// <summary>
    /// Saved entries under key go in first, then each config id without a record gets a fresh
    /// ChefData from its config, so saved progress wins over defaults; the merged set is then
    /// written back under the same key.
    /// </summary>
    void loadUserData(string key, Dictionary<int, ChefData> cds, Dictionary<int, ChefConfig> ccs)
    {
        List<object> chefs = DictionaryConvert.listValue<string, object>(_userData, key);

        if (chefs != null)
        {
            foreach (object cd in chefs)
            {
                ChefData chefData = new ChefData();
                chefData.reloadDataByData(ObjectConvert.toDictionary(cd), ccs);
                cds[chefData.id] = chefData;
            }
        }

        foreach (KeyValuePair<int, ChefConfig> kvp in ccs)
        {
            ChefData chefData = null;
            if (cds.TryGetValue(kvp.Key, out chefData))
            {
                continue;
            }

            chefData = new ChefData();
            chefData.reloadDataByConfig(kvp.Value);
            cds[chefData.id] = chefData;
        }

        cacheUserData(key, cds);
    }

    public override void CleanCacheData()
    {
    }

    public override void SaveCacheData()
    {
        _chefUnlockData.toDictionary();

        foreach (KeyValuePair<int, ChefData> kvp in _chefDatas)
        {
            kvp.Value.toDictionary();
        }

        base.SaveCacheData();
    }

    public void cacheUserData(string key, Dictionary<int, ChefData> cds)
    {
        List<object> chefs = new List<object>();
        foreach (KeyValuePair<int, ChefData> kvp in cds)
        {
            chefs.Add(kvp.Value.toDictionary());
        }

        _userData[key] = chefs;
    }

    public void unlockChef(ChefData data)
    {
        data.status = ChefDataStatus.complete;
    }

    /// <summary>
    /// Only a chef in lock1 moves to unlocking unless force is set; unlockChef, by contrast, sets
    /// complete with no status check.
    /// </summary>
    public void unlockingChef(ChefData data, bool force = false)
    {
        if (data.status == ChefDataStatus.lock1 || force)
        {
            data.status = ChefDataStatus.unlocking;
        }
    }

    public void selectChef(ChefData data, bool select)
    {
        data.selected = select;
    }

    /// <summary>
    /// Indexes past the end of the cost list reuse the last cost, e.g. with three costs index 5
    /// reads costList[2].
    /// </summary>
    public int getUnlockingCost(int index)
    {
        int[] list = _chefUnlockConfig.costList;

        return list[Mathf.Min(list.Length - 1, index)];
    }
}
