/*
 * Loads the speedup config from speedup.json and persists one expiry time, expiredTime, under the
 * user key of the same name. CleanCacheData resets it to 0.
 */
using UnityEngine;

public sealed class SpeedupDataHandler : DataHandler<SpeedupDataHandler>
{
    private SpeedupConfig _speedupConfig;

    // 加速的过期时间
    public double expiredTime;

    public SpeedupConfig speedupConfig
    {
        get { return _speedupConfig; }
    }
    
    protected override void OnInit()
    {
        _configRelativeURL = "speedup.json";
        _tableName = "speedup";
        hasTableExtraPrefix = true;
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        _speedupConfig = new SpeedupConfig();
        _speedupConfig.ReloadConfig(_config);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        // A save without this key starts the expiry at 0.
        expiredTime = DictionaryConvert.doubleValue(_userData, "expiredTime", 0);
    }

    public override void CleanCacheData()
    {
        expiredTime = 0;
    }

    public override void SaveCacheData()
    {
        _userData["expiredTime"] = expiredTime;
        
        base.SaveCacheData();
    }
}
