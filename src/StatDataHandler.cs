/// <summary>
/// Persists one counter, popupRateWindowCount, read from user data on load with 0 when absent and
/// written back before the base save; only a table name is set, with no config file.
/// </summary>
public sealed class StatDataHandler : DataHandler<StatDataHandler>
{
    public int popupRateWindowCount;

    protected override void OnInit()
    {
        _tableName = "stat";
        
        hasTableExtraPrefix = true;
    }

    protected override void OnLoadConfig(UnityEngine.TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        popupRateWindowCount = DictionaryConvert.intValue(_userData, "popupRateWindowCount", 0);
    }

    public override void SaveCacheData()
    {
        _userData["popupRateWindowCount"] = popupRateWindowCount;
        
        base.SaveCacheData();
    }
}
