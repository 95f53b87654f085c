/*
 * Holds the free-gem gift config, parsed from the "config" object of freeGemGift.json, and three
 * persisted values: sequenceCount, claimCount and lastRefreshClaimTime. They are read from
 * _userData on load with zero defaults and written back in SaveCacheData.
 */
using UnityEngine;

public class FreeGemGiftDataHandler : DataHandler<FreeGemGiftDataHandler> {
    private FreeGemGiftConfigGather _freeGemGiftConfig;
	public int sequenceCount;
    public int claimCount;
    public double lastRefreshClaimTime;
    public FreeGemGiftConfigGather freeGemGiftConfig {
        get {
            return _freeGemGiftConfig;
        }
    }
    protected override void OnInit() {
        _configRelativeURL = "freeGemGift.json";
        _tableName = "freeGemGift";
        hasTableExtraPrefix = true;
        hasConfigExtraPrefix = true;
    }
    protected override void OnLoadConfig(TextAsset textAsset) {
        base.OnLoadConfig(textAsset);
        _freeGemGiftConfig = new FreeGemGiftConfigGather();
        _freeGemGiftConfig.ReloadConfig(DictionaryConvert.dictionaryValue<string, object>(_config, "config", null));
    }

    protected override void OnLoadUserData() {
        base.OnLoadUserData();
        sequenceCount = DictionaryConvert.intValue<string, object>(_userData, "sequenceCount", 0);
        claimCount = DictionaryConvert.intValue<string, object>(_userData, "claimCount", 0);
        lastRefreshClaimTime = DictionaryConvert.doubleValue<string, object>(_userData, "lastRefreshClaimTime", 0.0);
    }

    /// <summary>
    /// Only sequenceCount is reset; claimCount and lastRefreshClaimTime keep their values until the
    /// next load.
    /// </summary>
    public override void CleanCacheData() {
        sequenceCount = 0;
    }
    /// <summary>
    /// Writes the three fields into _userData before the base save, so that save includes them.
    /// </summary>
    public override void SaveCacheData() {
        _userData["lastRefreshClaimTime"] = lastRefreshClaimTime;
        _userData["claimCount"] = claimCount;
        _userData["sequenceCount"] = sequenceCount;
        base.SaveCacheData();
    }
}
