/*
 * Keeps the player's food items, per-id counters and production records for the "food" table, with
 * tuning read from a protobuf FoodConfigRoot in food.bytes. OnLoadUserData rebuilds the in-memory
 * dictionaries and lists from _userData, and the two count maps also have string-keyed mirrors
 * that addFoodCount and addFoodActualCount update on every call. SaveCacheData copies the food
 * list, production list, instance counter and compound count back into _userData before the base
 * save. getNextFoodData and the property lookups read ConfigRoot, so the config must be loaded
 * before they are used.
 */
using Google.Protobuf.Collections;
using System.Collections.Generic;
using UnityEngine;
internal sealed class FoodDataHandler : DataHandler<FoodDataHandler> {
    /// <summary>
    /// Food items keyed by instanceId rather than food id; a later item with the same instanceId
    /// replaces the earlier one.
    /// </summary>
    private Dictionary<int, FoodData> _foodDatas;
    /// <summary>
    /// Last instance id handed out; getNextFoodData increments it before use, so with no saved
    /// value (default 1) the first new item gets instance id 2.
    /// </summary>
    private int _currentMaxInstanceId;
    /// <summary>
    /// Highest food id among the loaded items, never below 1; propertyConfig uses it to pick its
    /// row.
    /// </summary>
    public int currentMaxId;
    public Dictionary<int, int> foodCounts;
    /// <summary>
    /// String-keyed mirror of foodCounts with string values; SaveCacheData never writes foodCounts
    /// itself, so counts reach the save data only through this object. It is null until
    /// OnLoadUserData runs and again after CleanCacheData.
    /// </summary>
    private Dictionary<string, object> _foodCountCacheData;
    public Dictionary<int, int> foodActualCounts;
    private Dictionary<string, object> _foodActualCountCacheData;
    public Dictionary<int, FoodCircleConfig> foodCircleConfigs;
    public int compoundCount;
    /// <summary>
    /// Reusable buffers that SaveCacheData and revertInit clear and refill on every call.
    /// </summary>
    private List<object> _foodCacheData;
    private List<object> _foodProduceCacheData;
    public string mainSceneOutput;
    public Dictionary<int, FoodData> foodDatas {
        get {
            return _foodDatas;
        }
    }
    public FoodConfigRoot ConfigRoot {
        get;
        private set;
    }
    public List<FoodProduceData> produceDatas {
        get;
        private set;
    }
    /// <summary>
    /// Sets the file, table and protobuf flags before any load, and creates the collections so
    /// CleanCacheData and the lookups never meet null maps; the two count mirrors are created
    /// later, in OnLoadUserData.
    /// </summary>
    protected override void OnInit() {
        _configRelativeURL = "food.bytes";
        _tableName = "food";
        hasTableExtraPrefix = true;
        hasConfigExtraPrefix = true;
        isProtobuf = true;
        _foodDatas = new Dictionary<int, FoodData>();
        foodCounts = new Dictionary<int, int>();
        foodActualCounts = new Dictionary<int, int>();
        foodCircleConfigs = new Dictionary<int, FoodCircleConfig>();
        produceDatas = new List<FoodProduceData>();
        _foodCacheData = new List<object>();
        _foodProduceCacheData = new List<object>();
    }

    /// <summary>
    /// Empties the in-memory food state and drops the count mirrors, so addFoodCount and
    /// addFoodActualCount need OnLoadUserData again before use. _currentMaxInstanceId, currentMaxId
    /// and compoundCount keep their values.
    /// </summary>
    public override void CleanCacheData() {
        _foodCountCacheData = null;
        _foodActualCountCacheData = null;
        _foodDatas.Clear();
        foodCounts.Clear();
        foodActualCounts.Clear();
        produceDatas.Clear();
        ConfigHandler<ObjectDataHandler>.Instance.CleanDataByType("resource");
    }
    protected override void OnLoadConfig(TextAsset textAsset) {
        base.OnLoadConfig(textAsset);
        // Parses the whole asset as a FoodConfigRoot; getPropertyConfig indexes its Property list.
        ConfigRoot = FoodConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    protected override void OnLoadUserData() {
        _currentMaxInstanceId = DictionaryConvert.intValue<string, object>(_userData, "maxInstanceId", 1);
        // Reset before the scan so it reflects only the loaded list; with an empty or missing list
        // it stays 1.
        currentMaxId = 1;
        List<object> list = DictionaryConvert.listValue<string, object>(_userData, "list", null);
        if (list != null) {
            foreach (object current in list) {
                FoodData foodData = new FoodData();
                foodData.ReloadData(current.toDictionary());
                _foodDatas[foodData.instanceId] = foodData;
                // Example: items with ids 3, 1 and 5 leave currentMaxId at 5.
                currentMaxId = Mathf.Max(currentMaxId, foodData.id);
            }
        }
        _foodCountCacheData = DictionaryConvert.dictionaryValue<string, object>(_userData, "count", null);
        // When no saved map exists, an empty one is attached to _userData under "count", so later
        // increments have a place to be written.
        if (_foodCountCacheData == null) {
            _foodCountCacheData = new Dictionary<string, object>();
            _userData["count"] = _foodCountCacheData;
        }
        else {
            foreach (KeyValuePair<string, object> countEntry in _foodCountCacheData) {
                foodCounts[countEntry.Key.toInt(0)] = countEntry.Value.toInt(0);
            }
        }
        _foodActualCountCacheData = DictionaryConvert.dictionaryValue<string, object>(_userData, "actualCount", null);
        if (_foodActualCountCacheData == null) {
            _foodActualCountCacheData = new Dictionary<string, object>();
            _userData["actualCount"] = _foodActualCountCacheData;
        }
        else {
            foreach (KeyValuePair<string, object> actualCountEntry in _foodActualCountCacheData) {
                foodActualCounts[actualCountEntry.Key.toInt(0)] = actualCountEntry.Value.toInt(0);
            }
        }
        // Cleared first so a second load does not duplicate production records; _foodDatas is not
        // cleared here, so its entries are only overwritten by matching instanceId.
        produceDatas.Clear();
        List<object> produceList = DictionaryConvert.listValue<string, object>(_userData, "produceData", null);
        if (produceList != null) {
            foreach (object produceEntry in produceList) {
                FoodProduceData foodProduceData = new FoodProduceData();
                foodProduceData.ReloadData(produceEntry.toDictionary());
                produceDatas.Add(foodProduceData);
            }
        }
        compoundCount = DictionaryConvert.intValue<string, object>(_userData, "compoundCount", 0);
    }

    /// <summary>
    /// Reserves the next instance id and builds a FoodData with 1 as its second argument; an id of
    /// 0 means the BuyId of the property row for currentMaxId. The item is not stored here; addFood
    /// does that. Example: counter 7, id 0, currentMaxId 3 gives instance 8 with the BuyId of
    /// Property[2].
    /// </summary>
    public FoodData getNextFoodData(int id, int source) {
        _currentMaxInstanceId++;
        if (id == 0) {
            id = getCurrentBuyId;
        }
        return new FoodData(_currentMaxInstanceId, 1, source, id);
    }

    public FoodPropertyConfig propertyConfig {
        get {
            return getPropertyConfig(currentMaxId);
        }
    }
    /// <summary>
    /// Food ids are 1-based against the 0-based Property list and clamped into range: with 4 rows,
    /// id 0 reads row 0 and id 9 reads row 3.
    /// </summary>
    public FoodPropertyConfig getPropertyConfig(int foodId) {
        RepeatedField<FoodPropertyConfig> property = ConfigRoot.Property;
        return property[Mathf.Clamp(foodId - 1, 0, property.Count - 1)];
    }
    public int getCurrentBuyId {
        get {
            return propertyConfig.BuyId;
        }
    }
    public FoodData GetCacheData(int id) {
        return _foodDatas.objectValue(id, null);
    }
    public void addFood(FoodData data, int source) {
        _foodDatas[data.instanceId] = data;
    }
    public void removeFood(FoodData data) {
        _foodDatas.Remove(data.instanceId);
    }
    /// <summary>
    /// Adds to the running count for a food id (an unknown id starts at 0) and writes the new total
    /// as a string into the mirror, which must already exist.
    /// </summary>
    public void addFoodCount(int id, int count = 1) {
        int oldCount = 0;
        foodCounts.TryGetValue(id, out oldCount);
        int newCount = oldCount + count;
        foodCounts[id] = newCount;
        _foodCountCacheData[id.ToString()] = newCount.ToString();
    }
    /// <summary>
    /// Same as addFoodCount for the actual-count map, and also returns the new total: an old count
    /// of 4 plus the default 1 returns 5.
    /// </summary>
    public int addFoodActualCount(int id, int count = 1) {
        int oldCount = 0;
        foodActualCounts.TryGetValue(id, out oldCount);
        int newCount = oldCount + count;
        foodActualCounts[id] = newCount;
        _foodActualCountCacheData[id.ToString()] = newCount.ToString();
        return newCount;
    }
    /// <summary>
    /// Rebuilds the "list" and "produceData" arrays from the live collections on every save; counts
    /// are not copied here because the mirrors already hold them. base.SaveCacheData runs last so
    /// it sees the updated entries.
    /// </summary>
    public override void SaveCacheData() {
        _userData["maxInstanceId"] = _currentMaxInstanceId;
        _foodCacheData.Clear();
        foreach (KeyValuePair<int, FoodData> current in _foodDatas) {
            _foodCacheData.Add(current.Value.toDictionary());
        }
        _userData["list"] = _foodCacheData;
        _foodProduceCacheData.Clear();
        foreach (FoodProduceData current2 in produceDatas) {
            _foodProduceCacheData.Add(current2.toDictionary());
        }
        _userData["produceData"] = _foodProduceCacheData;
        _userData["compoundCount"] = compoundCount;
        base.SaveCacheData();
    }

    /// <summary>
    /// Resets the instance counter and currentMaxId to 1, empties the food items and production
    /// records, writes the emptied lists into _userData and then saves through SaveCacheData.
    /// Counts, actual counts and compoundCount are left unchanged.
    /// </summary>
    public void revertInit() {
        _currentMaxInstanceId = 1;
        currentMaxId = _currentMaxInstanceId;
        _userData["maxInstanceId"] = _currentMaxInstanceId;
        _foodCacheData.Clear();
        _foodDatas.Clear();
        foreach (KeyValuePair<int, FoodData> current in _foodDatas) {
            _foodCacheData.Add(current.Value.toDictionary());
        }
        _userData["list"] = _foodCacheData;
        _foodProduceCacheData.Clear();
        produceDatas.Clear();
        foreach (FoodProduceData current2 in produceDatas) {
            _foodProduceCacheData.Add(current2.toDictionary());
        }
        _userData["produceData"] = _foodProduceCacheData;
        SaveCacheData();
    }
}
