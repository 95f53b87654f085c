/*
 * Tracks one ad stage's charges: num is the number of uses available and count is the progress
 * toward the next one. A stage with no config or a zero Count is unlimited, so canUse is true and
 * use changes nothing. Otherwise use spends a charge and fill recharges it. State comes from a
 * config (count 0, num 1) or from saved id, count and num, and toDictionary writes it back.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf.Collections;


public class AdsUpgradeData
{
    public int id { get; private set; }
    public int count { get; private set; }
    public int num { get; private set; }

    public AdsStageConfig config { get; private set; }
    public AdsPropertyConfig propertyConfig { get; private set; }

    public Dictionary<string, object> cacheData;
    
    public AdsUpgradeData()
    {

    }
    
    public void reloadByConfig(AdsStageConfig config, MapField<int, AdsPropertyConfig> propertyConfigs)
    {
        this.config = config;
        this.id = this.config.Id;
        this.count = 0;
        this.num = 1;

        AdsPropertyConfig pconfig = null;
        // When the id has no property config, this falls back to the first entry in the map's
        // enumeration order; an empty map leaves it null.
        if (!propertyConfigs.TryGetValue(this.id, out pconfig))
        {
            foreach (var item in propertyConfigs)
            {
                pconfig = item.Value;
                break;
            }
        }
        propertyConfig = pconfig;

        this.cacheData = new Dictionary<string, object>();
    }

    public void reloadByData(Dictionary<string, object> parameters, RepeatedField<AdsStageConfig> stageConfigs, MapField<int, AdsPropertyConfig> propertyConfigs)
    {
        this.id = DictionaryConvert.intValue(parameters, "id", 0);
        this.count = DictionaryConvert.intValue(parameters, "count", 0);
        this.num = DictionaryConvert.intValue(parameters, "num", 0);

        // If no stage config matches the saved id, config is left as it was, which on a new
        // instance is null and makes the entry unlimited.
        foreach (var config in stageConfigs)
        {
            if (config.Id == this.id)
            {
                this.config = config;
                break;
            }
        }

        AdsPropertyConfig pconfig = null;
        if (!propertyConfigs.TryGetValue(this.id, out pconfig))
        {
            foreach (var item in propertyConfigs)
            {
                pconfig = item.Value;
                break;
            }
        }
        propertyConfig = pconfig;

        this.cacheData = new Dictionary<string, object>();
    }

    public bool canUse()
    {
        if (this.config == null || this.config.Count == 0)
            return true;
        
        if (this.num >= 1)
            return true;
        
        return false;
    }
    
    public void use()
    {
        if (this.config == null || this.config.Count == 0)
            return;
        
        this.num--;
    }
    
    /// <summary>
    /// Only depleted, limited entries advance. Example: with Count 3 and num 0, three calls raise
    /// num to 1 and reset count to 0.
    /// </summary>
    public void fill()
    {
        if (this.canUse())
            return;
        
        this.count++;
        if (this.count < this.config.Count)
            return;
        
        this.num++;
        this.count = 0;
    }
    
    /// <summary>
    /// Reuses the one dictionary made at reload, so every reference returned earlier reflects later
    /// calls.
    /// </summary>
    public Dictionary<string, object> toDictionary()
    {
        this.cacheData["id"] = this.id;
        this.cacheData["count"] = this.count;
        this.cacheData["num"] = this.num;
        return this.cacheData;
    }
}
