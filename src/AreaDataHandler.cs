/*
 * Builds one MapData per configured map, restoring each from the saved user data when its key is
 * present and otherwise from config, and exposes the map keyed "map1" as the current one. Saving
 * writes every map back into the user data under its config key, and stage queries are forwarded
 * to the current map.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class AreaDataHandler : DataHandler<AreaDataHandler> 
{
    Dictionary<string, MapData> _mapDatas;
    Dictionary<string, MapConfig> _mapConfigs;

    public MapData currentMapData { get; private set; }
    public List<AreaData> areaDatas
    {
        get
        {
            return currentMapData.areaDatas;
        }
    }

    #region IDataHandler implementation
    protected override void OnInit ()
	{
        _configRelativeURL = "area.json";
        _tableName = "area";
        _mapDatas = new Dictionary<string, MapData>();
        _mapConfigs = new Dictionary<string, MapConfig>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        MapConfig cfg;
        // Entries are stored by key without clearing, so a repeated load overwrites same-named
        // maps and keeps the others.
        foreach(var kv in _config)
        {
            cfg = new MapConfig(kv);
            _mapConfigs[kv.Key] = cfg;
        }
    }

	protected override void OnLoadUserData()
	{
        base.OnLoadUserData();

        MapData mapData;
        Dictionary<string, object> data;
        object tempData;
        foreach(var kv in _mapConfigs)
        {
            mapData = new MapData();
            tempData = null;
            if (_userData.TryGetValue(kv.Key, out tempData))
            {
                data = tempData.toDictionary();
                mapData.reloadDataByData(kv.Value, data);
            }
            else
            {
                mapData.reloadDataByConfig(kv.Value);
            }
            _mapDatas[kv.Key] = mapData;
        }

        // Writes every map back at once, so maps built only from config also get an entry in the
        // user data.
        cacheUserData();

        // load current map
        currentMapData = _mapDatas["map1"];
    }

    /// <summary>
    /// Left empty and without a base call, so the inherited cleanup does not run for this handler.
    /// </summary>
    public override void CleanCacheData()
    {
    }

    public override void SaveCacheData()
    {
        // Refreshes every map's entry in the user data before the base save writes it.
        foreach (var kv in _mapDatas) _userData[kv.Key] = kv.Value.toDictionary();
        base.SaveCacheData();
    }

    #endregion

    void cacheUserData()
    {
        foreach (var kv in _mapDatas) _userData[kv.Key] = kv.Value.toDictionary();
    }

	public void updateStage(int stage)
	{
        currentMapData.updateStage(stage);
	}

    public bool checkChangeArea(int stage)
    {
        return currentMapData.checkChangeArea(stage);
    }
}
