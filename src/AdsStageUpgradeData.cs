/*
 * Keeps one AdsUpgradeData per ad stage, plus a list of their dictionaries for saving. Entries are
 * rebuilt either from stage configs, which gives fresh counters, or from a saved list. Both paths
 * end by refilling cacheData. fill advances every entry's recharge counter, and getUpgradeData
 * picks one usable entry whose level window covers an id.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf.Collections;
using UnityEngine;
using FairyGUI;


public class AdsStageUpgradeData
{
    public List<AdsUpgradeData> datas { get; private set; }
    /// <summary>
    /// Holds the same dictionary objects that each entry's toDictionary returns, so refreshing an
    /// entry also updates this list.
    /// </summary>
    public List<object> cacheData { get; private set; }
    
    public AdsStageUpgradeData()
    {
        this.datas = new List<AdsUpgradeData>();
        this.cacheData = new List<object>();
    }
    
    public void reloadByConfig(RepeatedField<AdsStageConfig> stageConfigs, MapField<int, AdsPropertyConfig> propertyConfigs)
    {
        datas.Clear();
        foreach (var config in stageConfigs)
        {
            AdsUpgradeData adata = new AdsUpgradeData();
            adata.reloadByConfig(config, propertyConfigs);
            datas.Add(adata);
        }
        updateValue();
    }

    public void reloadByData(List<object> list, RepeatedField<AdsStageConfig> stageConfigs, MapField<int, AdsPropertyConfig> propertyConfigs)
    {
        datas.Clear();
        foreach (var item in list)
        {
            AdsUpgradeData adata = new AdsUpgradeData();
            adata.reloadByData(ObjectConvert.toDictionary(item, null), stageConfigs, propertyConfigs);
            datas.Add(adata);
        }
        updateValue();
    }
    
    private void updateValue()
    {
        cacheData.Clear();
        foreach (AdsUpgradeData data in datas)
        {
            cacheData.Add(data.toDictionary());
        }
    }

    public void fill()
    {
        foreach (AdsUpgradeData data in datas)
        {
            data.fill();
        }
    }

    /// <summary>
    /// The loop's return values are not needed: toDictionary rewrites each entry's own dictionary,
    /// which cacheData already references, so the returned list carries current values.
    /// </summary>
    public List<object> toList()
    {
        foreach (AdsUpgradeData data in datas)
        {
            data.toDictionary();
        }
        return cacheData;
    }

    public AdsUpgradeData getUpgradeData(int id, int currentMaxId)
    {
        List<AdsUpgradeData> array = new List<AdsUpgradeData>();
        foreach (var data in datas)
        {
            if(!data.canUse())
                continue;

            AdsPropertyConfig pconfig = data.propertyConfig;
            if (pconfig == null)
                continue;
            
            // The window is counted back from currentMaxId and clamped to at least 1, and a
            // negative TriggerMinLevel stretches it down to 1. Example: currentMaxId 20, min level
            // 5 and max level 10 give 15 and 10, so ids 10 to 15 qualify.
            int temp1 = Mathf.Max(pconfig.TriggerMinLevel < 0 ? 1 : currentMaxId - pconfig.TriggerMinLevel, 1);
            int temp2 = Mathf.Max(currentMaxId - pconfig.TriggerMaxLevel, 1);
            int max = Mathf.Max(temp1, temp2);
            int min = Mathf.Min(temp1, temp2);
            if (id < min || id > max)
                continue;
            
            array.Add(data);
        }
        
        // Null when no entry is both usable and in range; otherwise one match is chosen by a
        // random index.
        if (array.Count == 0)
            return null;
        
        return array[IntConvert.toCCRandomIndex(array.Count)];
    }
}
