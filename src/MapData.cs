/*
 * Holds runtime progress for one map: the current stage, a completion flag and one AreaData per
 * area. Each AreaData keeps a reference back to this map so it can read the stage. The map is
 * created fresh from a MapConfig or restored from saved parameters. updateStage advances areas and
 * recomputes completion, and toDictionary serializes into a reused dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapData
{
    public MapData()
    {
        cacheData = new Dictionary<string, object>();
    }

    public string key;
    public int stage;
    public bool complete;
    public List<AreaData> areaDatas { get; private set; }
    public MapConfig config { get; private set; }

    public void reloadDataByConfig(MapConfig mapConfig)
    {
        this.config = mapConfig;
        key = this.config.key;
        stage = 0;
        complete = false;

        areaDatas = new List<AreaData>();

        // Areas are added in the enumeration order of areaConfigs, and each receives its
        // back-reference right after loading.
        foreach(var kvp in this.config.areaConfigs)
        {
            var areaData = new AreaData();
            areaData.reloadDataByConfig(kvp.Value);
            areaData.mapData = this;
            this.areaDatas.Add(areaData);
        }

        updateValue();
    }

    public void reloadDataByData(MapConfig mapConfig, Dictionary<string, object> parameters)
    {
        config = mapConfig;
        key =config.key;
        stage = parameters.intValue("stage",0);
        complete = parameters.boolValue("complete", false);

        areaDatas = new List<AreaData>();

        var areas = parameters.listValue("area");
        foreach(var map in areas)
        {
            var areaData = new AreaData();
            areaData.reloadDataByData(this.config.areaConfigs, map.toDictionary());
            areaData.mapData = this;
            this.areaDatas.Add(areaData);
        }

        updateValue();
    }

    /// <summary>
    /// Stores the list of area dictionaries once. Each AreaData.toDictionary returns its own reused
    /// instance, so later toDictionary calls refresh these entries in place without rebuilding the
    /// list.
    /// </summary>
    void updateValue()
    {
        var list = new List<object>();
        foreach (var areaData in areaDatas)
        {
            list.Add(areaData.toDictionary());
        }
        cacheData["area"] = list;
    }

    Dictionary<string, object> cacheData;
    public Dictionary<string, object> toDictionary()
    {
        cacheData["complete"] = complete;
        cacheData["stage"] = stage;
        foreach (var areaData in areaDatas)
        {
            areaData.toDictionary();
        }
        return cacheData;

    }
    /// <summary>
    /// Ignored when the stage is unchanged or the map is complete. The loop stops at the first area
    /// this call marks complete, so at most one area completes per call even if the stage passes
    /// several maxStage bounds.
    /// </summary>
    public void updateStage(int stage)
    {
        if (this.stage == stage) return;
        if (this.complete) return;
        this.stage = stage;
        foreach(AreaData areaData in areaDatas)
        {
            if (areaData.updateStage(stage)) break;
        }
        // The map is complete once FindIndex finds no incomplete area.
        complete = areaDatas.FindIndex((x) => { return !x.complete; }).isNotFound();
    }

    /// <summary>
    /// Read-only check: true when some incomplete area has a maxStage below stage; no state is
    /// changed.
    /// </summary>
    public bool checkChangeArea(int stage)
    {
        if (this.complete) return false;
        foreach (AreaData areaData in areaDatas)
        {
            if (areaData.checkChangeArea(stage)) return true;
        }
        return false;
    }


}
