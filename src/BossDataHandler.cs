/*
 * Loads the boss table from the protobuf-encoded boss.bytes asset through BossConfigRoot's parser
 * and exposes it as configRoot; user data loading and saving fall through to the base handler, and
 * cache cleaning does nothing.
 */
using UnityEngine;

public sealed class BossDataHandler : DataHandler<BossDataHandler>
{
    public BossConfigRoot configRoot { get; private set; }

    protected override void OnInit()
    {
        _configRelativeURL = "boss.bytes";
        _tableName = "boss";
        isProtobuf = true;
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        configRoot = BossConfigRoot.Parser.ParseFrom(textAsset.bytes);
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
