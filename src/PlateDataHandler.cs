/*
 * Builds the plate slot array from a protobuf config and the saved "list". It also derives
 * per-level plate counts from the stage table and writes the slots back into user data.
 * OnLoadConfig must run before OnLoadUserData, because the array size comes from
 * ConfigRoot.MaxCount, and StageDataHandler's configRoot must already be loaded for the count
 * table. The slot with id n sits at index n-1; both the load loop and GetCacheData depend on this.
 */
using System.Collections.Generic;
using DataTable;
using UnityEngine;

sealed class PlateDataHandler : DataHandler<PlateDataHandler>
{
    public const string SystemName = "plate";
    
    public PlateData[] plateDatas { get; private set; }
    public PlateConfigRoot ConfigRoot { get; private set; }
    public Dictionary<int, PlateCountConfig> plateCountConfigs;

    public int gemPlateCount;

    protected override void OnInit()
    {
        _configRelativeURL = "plate.bytes";
        _tableName = SystemName;

        hasTableExtraPrefix = true;
        hasConfigExtraPrefix = true;
        isProtobuf = true;

        plateCountConfigs = new Dictionary<int, PlateCountConfig>();
    }

    public override void CleanCacheData()
    {
        plateDatas = null;
        ConfigHandler<ObjectDataHandler>.Instance.CleanDataByType("resource");
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        ConfigRoot = PlateConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    protected override void OnLoadUserData()
    {
        // Saved ids must lie in 1..MaxCount, since each saved entry is stored at index id-1.
        plateDatas = new PlateData[ConfigRoot.MaxCount];

        List<object> list = _userData.listValue("list", null);
        if (list == null)
        {
            for (var i = 0; i < plateDatas.Length; i++)
            {
                var plateData = new PlateData(i + 1, PlateStatus.Lock, 0);
                plateDatas[i] = plateData;
            }
        }
        else
        {
            foreach (object obj in list)
            {
                var plateData = new PlateData();
                plateData.ReloadData(obj.toDictionary());
                plateDatas[plateData.id - 1] = plateData;
            }

            // Slots from index list.Count onward are filled as locked, which assumes the saved
            // entries occupy the first slots. For example, with MaxCount 6 and saved ids 1..4,
            // slots 5 and 6 are created locked.
            if (list.Count < plateDatas.Length)
            {
                for (var i = list.Count; i < plateDatas.Length; i++)
                {
                    var plateData = new PlateData(i + 1, PlateStatus.Lock, 0);
                    plateDatas[i] = plateData;
                }
            }
        }

        onLoadCountConfig();

        gemPlateCount = _userData.intValue("gemPlateCount", 0);

        // Rewrites "list" at once, so user data holds every slot, including newly created locked
        // ones.
        cacheUserData();
    }

    public override void SaveCacheData()
    {
        _userData["gemPlateCount"] = gemPlateCount;
        foreach (var plateData in plateDatas)
        {
            plateData.toDictionary();
        }

        base.SaveCacheData();
    }

    public void cacheUserData()
    {
        var list = new List<object>();
        if (plateDatas != null)
        {
            foreach (var plateData in plateDatas)
            {
                list.Add(plateData.toDictionary());
            }
        }

        if (_userData != null)
        {
            _userData["list"] = list;
        }
    }

    public PlateData GetCacheData(int id)
    {
        return plateDatas[id - 1];
    }

    /// <summary>
    /// For stage levels 1..N, where N is the stage config's Property count, takes the configured
    /// plate count or carries the previous level's count forward. For example, counts {1:2, 3:4}
    /// give level 1 count 2 diff 0, level 2 count 2 diff 0, and level 3 count 4 diff 2.
    /// </summary>
    private void onLoadCountConfig()
    {
        plateCountConfigs.Clear();
        var curCount = 0;
        var prevCount = 0;
        for (int lev = 0; lev < DataHandler<StageDataHandler>.Instance.configRoot.Property.Count; lev++)
        {
            var level = lev + 1;
            if (!ConfigRoot.Count.TryGetValue(level, out curCount))
            {
                curCount = prevCount;
            }

            var plateCountConfig = new PlateCountConfig();
            plateCountConfig.level = level;
            plateCountConfig.count = curCount;
            plateCountConfig.prevCountDiff = lev == 0 ? 0 : curCount - prevCount;
            prevCount = curCount;
            plateCountConfigs[level] = plateCountConfig;
        }
    }

    /// <summary>
    /// Returns a level whose count equals the given count, or 1 if none does. When several levels
    /// share that count, which one is returned follows the dictionary's enumeration order.
    /// </summary>
    public int getUnlockLevel(int count)
    {
        foreach (var keyValuePair in plateCountConfigs)
        {
            if (keyValuePair.Value.count == count)
            {
                return keyValuePair.Value.level;
            }
        }
        return 1;
    }
}
