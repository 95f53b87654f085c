/*
 * Parses stage.bytes as a protobuf StageConfigRoot and fills one StageData from the saved "data"
 * entry, or from config when no entry exists. Both paths also take BossDataHandler's configRoot,
 * which must already be loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class StageDataHandler : DataHandler<StageDataHandler>
{
    public StageConfigRoot configRoot { get; private set; }

    public StageData stageData { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "stage.bytes";
        _tableName = "stage";
        
        isProtobuf = true;
        
        stageData = new StageData();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        configRoot = StageConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();
        
        Dictionary<string, object> data = _userData.dictionaryValue<string, object>("data", null);
        if(data == null)
            stageData.reloadDataByConfig(configRoot, DataHandler<BossDataHandler>.Instance.configRoot);
        else
            stageData.reloadDataByData(data, configRoot, DataHandler<BossDataHandler>.Instance.configRoot);

        // Writes the data back at once, so a fresh start is stored in user data before the first
        // save.
        _userData["data"] = stageData.toDictionary();
    }

    public override void CleanCacheData()
    {
    }

    public override void SaveCacheData()
    {
        _userData["data"] = stageData.toDictionary();

        base.SaveCacheData();
    }

}
