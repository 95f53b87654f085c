/*
 * Loads "offline.json" into a new OfflineConfig on each config load and holds public gold fields,
 * which this handler never reads or writes. Loading and saving user data are left to the
 * DataHandler base.
 */
using UnityEngine;

public sealed class OfflineDataHandler : DataHandler<OfflineDataHandler>
{
    private OfflineConfig _offlineConfig;
    
    public double originOfflineAddGold;
    public double offlineAddGold;
    public int resourceGoldKey;

    public OfflineConfig offlineConfig
    {
        get { return _offlineConfig; }
    }

    protected override void OnInit()
    {
        _configRelativeURL = "offline.json";
        _tableName = "offline";
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _offlineConfig = new OfflineConfig();
        _offlineConfig.ReloadConfig(_config);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();
    }

    public override void CleanCacheData()
    {
    }

    public override void SaveCacheData()
    {
        base.SaveCacheData();
    }
}
