/*
 * Keeps one ResourceConfig and one ResourceData per id found in the "config" section of
 * resource.json, and persists the data under the user entry "main", keyed by the id as a string.
 * Loading user data walks the config keys, so only configured resources get data. A saved value is
 * used first, then the config's initData.main entry, then a record holding only the id. Lookups
 * return null for unknown ids, and CheckEnough and GetLackCount expect the id to exist.
 */
using System.Collections.Generic;
using UnityEngine;

sealed class ResourceDataHandler : DataHandler<ResourceDataHandler>
{
    public const string WebSocketModuleResource = "Resource";

    private Dictionary<int, ResourceConfig> _resourceConfigs;
    private Dictionary<int, ResourceData> _resourceDatas;

    public Dictionary<int, ResourceData> resourceDatas
    {
        get { return _resourceDatas; }
    }

    protected override void OnInit()
    {
        _resourceConfigs = new Dictionary<int, ResourceConfig>();
        _resourceDatas = new Dictionary<int, ResourceData>();

        _configRelativeURL = "resource.json";
        _tableName = "resource";
    }

    public override void CleanCacheData()
    {
        // Clearing here lets OnLoadUserData Add every id again; Dictionary.Add throws on a key
        // that is already present.
        _resourceDatas.Clear();

        ConfigHandler<ObjectDataHandler>.Instance.CleanDataByType("resource");
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _resourceConfigs.Clear();
        Dictionary<string, object> configs = _config.dictionaryValue<string, object>("config", null);
        foreach (var keyValuePair in configs)
        {
            var changeConfig = new ResourceConfig();
            _resourceConfigs.Add(keyValuePair.Key.toInt(), changeConfig);
            changeConfig.ReloadConfig(keyValuePair.Value.toDictionary());
        }
    }

    protected override void OnLoadUserData()
    {
        Dictionary<string, object> configs = _config.dictionaryValue<string, object>("config", null);
        // Saved values are keyed by the same string ids as the config.
        Dictionary<string, object> mains = _userData.dictionaryValue<string, object>("main", null);
        foreach (var keyValuePair in configs)
        {
            var resData = new ResourceData();
            _resourceDatas.Add(keyValuePair.Key.toInt(), resData);

            object value = null;
            if (mains != null && mains.TryGetValue(keyValuePair.Key, out value))
            {
                resData.ReloadData(value.toDictionary());
            }
            else
            {
                // For an id with no saved value, the starting state comes from the config's
                // initData.main entry for that id.
                Dictionary<string, object> d = _config.dictionaryValue<string, object>("initData");
                Dictionary<string, object> main = d.dictionaryValue<string, object>("main");
                Dictionary<string, object> initDic = main.dictionaryValue<string, object>(keyValuePair.Key);
                // With no initial entry, ReloadData receives a dictionary holding only the id.
                if (initDic == null)
                {
                    var dic = new Dictionary<string, object>();
                    dic.Add("id", keyValuePair.Key);
                    initDic = dic;
                }
                resData.ReloadData(initDic);
            }
        }
    }

    public override void SaveCacheData()
    {
        // Reuses the existing "main" dictionary, so entries for ids outside _resourceDatas remain,
        // while each known id is overwritten with its current Data.
        Dictionary<string, object> mains = _userData.dictionaryValue<string, object>("main");
        if (mains == null)
        {
            mains = new Dictionary<string, object>();
            _userData["main"] = mains;
        }

        foreach (var keyValuePair in _resourceDatas)
        {
            mains[keyValuePair.Key.ToString()] = keyValuePair.Value.Data;
        }

        base.SaveCacheData();
    }

    public ResourceConfig GetCacheConfig(int id)
    {
        return _resourceConfigs.objectValue<int, ResourceConfig>(id, null);
    }

    public ResourceData GetCacheData(int id)
    {
        return _resourceDatas.objectValue<int, ResourceData>(id, null);
    }

    public bool CheckEnough(int id, double cost)
    {
        ResourceData resourceData = GetCacheData(id);
        return resourceData.CheckEnough(cost);
    }

    public double GetLackCount(int id, double cost)
    {
        ResourceData resourceData = GetCacheData(id);
        return resourceData.GetLackCount(cost);
    }

    /// <summary>
    /// Restores one resource to its initData.main entry without saving; SaveCacheData has to run to
    /// persist the change.
    /// </summary>
    public void resetResource(int id)
    {
        var resourceData = GetCacheData(id);
        Dictionary<string, object> d = _config.dictionaryValue<string, object>("initData");
        Dictionary<string, object> main = d.dictionaryValue<string, object>("main");
        Dictionary<string, object> initDic = main.dictionaryValue<string, object>(id.ToString());
        resourceData.ReloadData(initDic);
    }
    /// <summary>
    /// Resets every resource to initData and saves at once. The "main" user entry is replaced by
    /// a copy of the initData dictionary.
    /// </summary>
    public void revertInit()
    {
        Dictionary<string, object> d = _config.dictionaryValue<string, object>("initData");
        Dictionary<string, object> main = d.dictionaryValue<string, object>("main");
        if (_userData != null) {
            _userData["main"] = new Dictionary<string, object>(main);
        }
        foreach (KeyValuePair<int, ResourceData> keyValuePair in _resourceDatas)
        {
            // Looks the entry up by the data's own Id rather than the dictionary key; an id
            // missing from initData passes null to ReloadData.
            Dictionary<string, object> d2 = main.dictionaryValue<string, object>(keyValuePair.Value.Id.ToString(), null);
            keyValuePair.Value.ReloadData(d2);
        }
        // Saving writes each resource's current Data into the fresh "main" copy, replacing the
        // copied initData values for configured ids.
        SaveCacheData();
    }
}
