/*
 * Stores the gourmet config, parsed from the "config" object of gourmet.json, and eight timing and
 * counter fields. The fields are read from _userData with zero defaults, zeroed by CleanCacheData
 * and written back by SaveCacheData. These three methods must list the same fields: one left out
 * of the save would not persist, and one left out of the clean would survive it.
 */
using UnityEngine;

public sealed class GourmetDataHandler : DataHandler<GourmetDataHandler> {
    private GourmetConfigGather _gourmetConfigGather;
    /// <summary>
    /// The three expiry fields are doubles and the intervals floats; OnLoadUserData reads each one
    /// with the matching doubleValue or floatValue call.
    /// </summary>
    public double expiredTime;
    public float multiple;
    public int freeCount;
    public float autoAttackInterval;
    public double autoAttackExpiredTime;
    public double produceExpiredTime;
    public float produceInterval;
    public int produceIntervalCount;
    public GourmetConfigGather gourmetConfig {
        get {
            return _gourmetConfigGather;
        }
    }
    protected override void OnInit() {
        _configRelativeURL = "gourmet.json";
        _tableName = "gourmet";
        hasTableExtraPrefix = true;
        hasConfigExtraPrefix = true;
    }
    /// <summary>
    /// If the asset has no "config" object, the gather's ReloadConfig is handed null.
    /// </summary>
    protected override void OnLoadConfig(TextAsset textAsset) {
        base.OnLoadConfig(textAsset);
        _gourmetConfigGather = new GourmetConfigGather();
        _gourmetConfigGather.ReloadConfig(DictionaryConvert.dictionaryValue<string, object>(_config, "config", null));
    }

    protected override void OnLoadUserData() {
        base.OnLoadUserData();
        expiredTime = DictionaryConvert.doubleValue<string, object>(_userData, "expiredTime", 0.0);
        multiple = DictionaryConvert.floatValue<string, object>(_userData, "multiple", 0);
        autoAttackInterval = DictionaryConvert.floatValue<string, object>(_userData, "autoAttackInterval", 0);
        autoAttackExpiredTime = DictionaryConvert.doubleValue<string, object>(_userData, "autoAttackExpiredTime", 0.0);
        freeCount = DictionaryConvert.intValue<string, object>(_userData, "freeCount", 0);
        produceInterval = DictionaryConvert.floatValue<string, object>(_userData, "produceInterval", 0);
        produceExpiredTime = DictionaryConvert.doubleValue<string, object>(_userData, "produceExpiredTime", 0.0);
        produceIntervalCount = DictionaryConvert.intValue<string, object>(_userData, "produceIntervalCount", 0);
    }

    /// <summary>
    /// Zeroes only these fields; the parsed config is kept.
    /// </summary>
    public override void CleanCacheData() {
        expiredTime = 0.0;
        multiple = 0f;
        autoAttackInterval = 0f;
        autoAttackExpiredTime = 0.0;
        freeCount = 0;
        produceExpiredTime = 0.0;
        produceInterval = 0f;
        produceIntervalCount = 0;
    }
    /// <summary>
    /// Writes every field back, then leaves the rest of the save to base.SaveCacheData.
    /// </summary>
    public override void SaveCacheData() {
        _userData["expiredTime"] = expiredTime;
        _userData["multiple"] = multiple;
        _userData["freeCount"] = freeCount;
        _userData["autoAttackInterval"] = autoAttackInterval;
        _userData["autoAttackExpiredTime"] = autoAttackExpiredTime;
        _userData["produceExpiredTime"] = produceExpiredTime;
        _userData["produceInterval"] = produceInterval;
        _userData["produceIntervalCount"] = produceIntervalCount;
        base.SaveCacheData();
    }
}
