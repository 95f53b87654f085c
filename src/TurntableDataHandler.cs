/*
 * Loads turntable.json into a TurntableConfig, then builds TurntableData either from the saved
 * "turntable" entry or from config alone.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class TurntableDataHandler : DataHandler<TurntableDataHandler>
{
    public TurntableConfig turntableConfig { get; private set; }

    public TurntableData turntableData { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "turntable.json";
        _tableName = "turntable";
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        turntableConfig = new TurntableConfig();
        turntableConfig.reloadConfig(_config);
    }

    /// <summary>
    /// Overrides LoadUserData itself and runs after the base load. turntableConfig must already
    /// exist, and the data object is recreated on every call.
    /// </summary>
    public override void LoadUserData()
    {
        base.LoadUserData();

        turntableData = new TurntableData();
        Dictionary<string, object> data = _userData.dictionaryValue<string, object>("turntable", null);
        if(data == null)
            turntableData.reloadDataByConfig(turntableConfig);
        else
            turntableData.reloadDataByData(data, turntableConfig);

        // Stores the built data immediately, so a fresh start is present in user data before any
        // save.
        _userData["turntable"] = turntableData.toDictionary();
    }

    public override void SaveCacheData()
    {
        _userData["turntable"] = turntableData.toDictionary();

        base.SaveCacheData();
    }
}
