/*
 * Tracks one area's state inside a map, built either fresh from an AreaConfig or restored from
 * saved parameters plus the config table. The owning MapData must be assigned to mapData, because
 * progress reads the map's current stage from it. Completion is set by updateStage once the stage
 * passes config.maxStage, and the state is written out through a reused dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class AreaData
{
    public AreaData()
    {
        cacheData = new Dictionary<string, object>();
    }
    public AreaConfig config { get; private set; }
    public int id;
    public bool complete;
    public bool claimReward;

    public MapData mapData;

    /// <summary>
    /// Returns 0 once complete and 100 while the map stage is below minStage; otherwise it returns
    /// (stage - minStage - 1, floored at 0) / (maxStage - minStage) * 100, so minStage 10, maxStage
    /// 20 and stage 15 give 4 / 10 * 100 = 40.
    /// </summary>
    public double progess
    {
        get
        {
            if (complete) return 0;
            if (mapData.stage < config.minStage) return 100;
            var delta = Mathf.Max(mapData.stage - config.minStage - 1,0);
            return (float)delta / (float)(config.maxStage - config.minStage) * 100;
        }
    }

    public void reloadDataByConfig(AreaConfig areaConfig)
    {
        this.config = areaConfig;
        id = config.id;
        complete = false;
        claimReward = false;
    }

    public void reloadDataByData(Dictionary<int,AreaConfig> areaConfigs, Dictionary<string, object> parameters)
    {
        id = parameters.intValue("id", 0);
        config = areaConfigs[id];
        complete = parameters.boolValue("complete", false);
        claimReward = parameters.boolValue("claimReward", false);
    }

    /// <summary>
    /// Reused by toDictionary, which overwrites the same three keys and returns this same instance
    /// on every call.
    /// </summary>
    Dictionary<string, object> cacheData;
    public Dictionary<string, object> toDictionary()
    {
        cacheData["id"] = id;
        cacheData["complete"] = complete;
        cacheData["claimReward"] = claimReward;
        return cacheData;
    }
    public bool updateStage(int stage)
    {
        // Once complete, later stages leave the flag untouched, so completion never reverts here.
        if (complete) return false;
        complete = (stage > config.maxStage);
        return complete;
    }

    public bool checkChangeArea(int stage)
    {
        if (complete) return false;
        return stage > config.maxStage;
    }


}
