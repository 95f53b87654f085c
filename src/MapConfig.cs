/*
 * Builds a map definition from one key and list pair. Each list element becomes an AreaConfig
 * whose id is its 1-based position in the list. minStage and maxStage span the smallest and
 * largest stage bounds over all areas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MapConfig
{
    public MapConfig(KeyValuePair<string, object> parameters)
    {
        key = parameters.Key;
        areaConfigs = new Dictionary<int, AreaConfig>();

        var areaValues = parameters.Value.toList();
        for (int i = 0; i < areaValues.Count; i++)
        {
            var areaConfig = new AreaConfig(i+1, areaValues[i].toDictionary());
            areaConfigs[areaConfig.id] = areaConfig;
        }
        // With no areas, these seed values stay as they are: Int32.MaxValue and 0.
        minStage = Int32.MaxValue;
        maxStage = 0;

        foreach(var config in areaConfigs)
        {
            minStage = Mathf.Min(config.Value.minStage, minStage);
            maxStage = Mathf.Max(config.Value.maxStage, maxStage);
        }
    }
    public string key;
    public Dictionary<int, AreaConfig> areaConfigs;
    public int minStage { get; private set; }
    public int maxStage { get; private set; }
}
