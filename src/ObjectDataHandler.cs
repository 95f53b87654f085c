/*
 * Holds the object catalogue parsed from protobuf, indexed by key for direct lookup and searchable
 * by type and fid. It uses the catalogue to check whether the player can pay for costs. Shortfalls
 * come from GetLackCount, which asks ResourceDataHandler only about resource-type objects and
 * treats every other type as zero, so the enough-checks and lack lists all follow that rule. Cost
 * ids are resolved through CostDataHandler, and MergeObjectList and MultiplyObjectConfig build new
 * key-count results without changing their inputs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Google.Protobuf.Collections;

public sealed class ObjectDataHandler : ConfigHandler<ObjectDataHandler> 
{
    /// <summary>
    /// Values compared against ObjectConfig.Type; of these, only ObjectTypeResource drives logic in
    /// this class.
    /// </summary>
    public const string ObjectTypeMoney = "money";
    public const string ObjectTypeResource = "resource";
    public const string ObjectTypeFood = "food";

    public const string ObjectTypeSystem = "system";
    public const string ObjectTypeChef = "chef";
    public const string ObjectTypeGourmet = "gourmet";
    public const string ObjectTypeTimeProp = "timeProp";
    public const string ObjectTypeMultipleSpeed = "multipleSpeed";
    public const string ObjectTypeMultipleGold = "multipleGold";

    public const string ObjectTyoeExpEnergy = "energy";

    /// <summary>
    /// Key-to-config index rebuilt on every config load; Dictionary.Add throws if two configs share
    /// a key.
    /// </summary>
    Dictionary<string, ObjectConfig> _objectMap;

    public ObjectConfigRoot ConfigRoot { get; private set; }

	public ObjectDataHandler(){}

	#region IDataHandler implementation
	protected override void OnInit ()
	{
        isProtobuf = true;
        _configRelativeURL = "object.bytes";
        _objectMap = new Dictionary<string, ObjectConfig>();
	}

	protected override void OnLoadConfig ( TextAsset textAsset)
	{
        base.OnLoadConfig(textAsset);

        ConfigRoot = ObjectConfigRoot.Parser.ParseFrom(textAsset.bytes);

        // Cleared first so that a reload doesn't keep stale entries or collide with keys from the
        // previous load.
        _objectMap.Clear();
        foreach (ObjectConfig cfg in ConfigRoot.Config)
        {
            _objectMap.Add(cfg.Key, cfg);
        }
	}

	#endregion

	public void CleanCacheData()
	{
        foreach(ObjectConfig cfg in ConfigRoot.Config)
        {
            cfg.CleanCache();
        }
	}

	#region External Value
	public RepeatedField<ObjectConfig> GetObjectConfigs()
    {
        return ConfigRoot.Config;
    }

    public void CleanDataByKey(string key)
    {
        ObjectConfig cfg = GetObjectConfig(key);
        cfg.CleanCache();
    }

    public void CleanDataByType(string type)
    {
        foreach (ObjectConfig cfg in ConfigRoot.Config) {
            if (cfg.Type == type)
            {
                cfg.CleanCache();
            }
        }
    }

    public string GetObjectKey(string type, int fid)
    {
        ObjectConfig cfg = GetObjectConfig(type, fid);
        return cfg.Key;
    }

    /// <summary>
    /// An empty key is logged as an error but still looked up; an unknown key logs an error and
    /// returns null.
    /// </summary>
    public ObjectConfig GetObjectConfig(string key)
    {
        if(string.IsNullOrEmpty(key)) {
            Debug.LogError("GetObjectConfig is null ");
        }
        ObjectConfig conf = null;
        if (_objectMap.TryGetValue(key, out conf))
        {
            return conf;
        }
        Debug.LogError("Can't GetObjectConfig key " + key);
        return null;
    }

    /// <summary>
    /// Linear search that returns the first config matching both type and fid, or null when none
    /// does; GetObjectKey needs a match, because it reads Key from the result.
    /// </summary>
    public ObjectConfig GetObjectConfig(string type, int fid)
    {
        foreach (ObjectConfig obj in ConfigRoot.Config)
        {
            if (obj.Type == type && obj.Fid == fid)
            {
                return obj;
            }
        }
        return null;
    }

    /// <summary>
    /// A null item counts as affordable; a shortfall maps to GOLD_NOT_ENOUGH for resource-type
    /// objects and to OBJECT_NOT_ENOUGH otherwise.
    /// </summary>
    public ServerErrorCode CheckEnough(ObjectKeyCount item)
    {
        if (ObjectConvert.isNull(item))
        {
            return ServerErrorCode.NO_ERROR;
        }
        ServerErrorCode error = ServerErrorCode.NO_ERROR;
        ObjectConfig objCfg = GetObjectConfig(item.Key);
        double lackCount = GetLackCount(item);
        if (lackCount > 0)
        {
            if (objCfg.Type == ObjectDataHandler.ObjectTypeResource)
            {
                error = ServerErrorCode.GOLD_NOT_ENOUGH;
            }
            if (error == ServerErrorCode.NO_ERROR)
            {
                error = ServerErrorCode.OBJECT_NOT_ENOUGH;
            }
        }
        return error;
    }

    /// <summary>
    /// Only resource-type objects are checked, using the object's fid and the requested count;
    /// every other type returns 0 and so never counts as lacking.
    /// </summary>
    public double GetLackCount(ObjectKeyCount item)
    {
        ObjectConfig objCfg = GetObjectConfig(item.Key);
        string type = objCfg.Type;
        int fid = objCfg.Fid;
        double lackCount = 0;

        if (type == ObjectTypeResource)
        {
            lackCount = DataHandler<ResourceDataHandler>.Instance.GetLackCount(fid, item.Count);
        }

        return lackCount;
    }

    public ServerErrorCode CheckEnough(int costId)
    {
        return CheckEnough(ConfigHandler<CostDataHandler>.Instance.GetCostList(costId));
    }

    /// <summary>
    /// A null list returns NO_ERROR and items with a null key are skipped. The scan stops at the
    /// first item with a shortfall, which gives GOLD_NOT_ENOUGH only if it is the resource with fid
    /// 1. Any other short item gives OBJECT_NOT_ENOUGH.
    /// </summary>
    public ServerErrorCode CheckEnough(List<ObjectKeyCount> objects)
    {
        if (ObjectConvert.isNull(objects))
        {
            return ServerErrorCode.NO_ERROR;
        }

        bool checkOK = true;
        ServerErrorCode error = ServerErrorCode.NO_ERROR;
        foreach (ObjectKeyCount item in objects)
        {
            if(item.Key == null) {
                continue;
            }
            if (GetLackCount(item) > 0)
            {
                checkOK = false;
                ObjectConfig objCfg = GetObjectConfig(item.Key);
                if (objCfg.Type == ObjectDataHandler.ObjectTypeResource && objCfg.Fid == 1)
                {
                    error = ServerErrorCode.GOLD_NOT_ENOUGH;
                }
                break;
            }
        }
        if (!checkOK && error == ServerErrorCode.NO_ERROR)
        {
            error = ServerErrorCode.OBJECT_NOT_ENOUGH;
        }
        return error;
    }

    public double GetFirstLackCount(int costId)
    {
        return GetLackCount(ConfigHandler<CostDataHandler>.Instance.GetFirstCost(costId));
    }

    public List<ObjectKeyCount> GetLackCountList(int costId, bool ignoreZeroCount = false)
    {
        List<ObjectKeyCount> objects = GetLackCountList(ConfigHandler<CostDataHandler>.Instance.GetCostList(costId), ignoreZeroCount);
        if (ObjectConvert.isNull(objects))
        {
            Debug.LogError("Cannot find lack count from this cost ID : " + costId);
        }
        return objects;
    }

    /// <summary>
    /// Produces one entry per item with a non-null key, holding that item's shortfall; with
    /// ignoreZeroCount set, items that are fully covered are left out.
    /// </summary>
    public List<ObjectKeyCount> GetLackCountList(List<ObjectKeyCount> objects, bool ignoreZeroCount = false)
    {
        List<ObjectKeyCount> list = new List<ObjectKeyCount>();
        foreach (ObjectKeyCount kc in objects)
        {
            if(kc.Key == null) {
                continue;
            }
            double count = GetLackCount(kc);
            if (ignoreZeroCount && count == 0)
            {
                continue;
            }
            list.Add(new ObjectKeyCount(kc.Key, count));
        }
        return list;
    }

    /// <summary>
    /// If either list is null, the other list itself is returned. Otherwise the result has one
    /// entry per item of objects2, with the counts of every same-key item in objects1 added,
    /// followed by the objects1 items whose key never appears in objects2. For example, objects1 =
    /// [a:2, b:3] and objects2 = [a:5, c:1] gives [a:7, c:1, b:3].
    /// </summary>
    public List<ObjectKeyCount> MergeObjectList(List<ObjectKeyCount> objects1, List<ObjectKeyCount> objects2)
    {
        if (objects1 == null)
        {
            return objects2;
        }
        else if (objects2 == null)
        {
            return objects1;
        }
        List<ObjectKeyCount> objects = new List<ObjectKeyCount>();
        foreach (ObjectKeyCount o2 in objects2)
        {
            string key = o2.Key;
            double count = o2.Count;
            foreach (ObjectKeyCount o1 in objects1)
            {
                if (key.Equals(o1.Key))
                {
                    count += o1.Count;
                }
            }
            ObjectKeyCount obj = new ObjectKeyCount(key, count);
            objects.Add(obj);
        }
        foreach (ObjectKeyCount o1 in objects1)
        {
            string key = o1.Key;
            double count = o1.Count;
            bool ok = false;
            foreach (ObjectKeyCount o2 in objects2)
            {
                if (key.Equals(o2.Key))
                {
                    ok = true;
                    break;
                }
            }
            if (!ok)
            {
                ObjectKeyCount obj = new ObjectKeyCount(key, count);
                objects.Add(obj);
            }
        }
        return objects;
    }

    /// <summary>
    /// Returns a new pair and leaves the input untouched; for example, a count of 3 with multiply 4
    /// gives 12.
    /// </summary>
    public ObjectKeyCount MultiplyObjectConfig(ObjectKeyCount objectKeyCount, long multiply)
    {
        return new ObjectKeyCount(objectKeyCount.Key, objectKeyCount.Count * multiply);
    }
	#endregion

}
