/*
 * Keeps the player's newspaper records, keyed by id, by loading a protobuf config table and
 * merging saved user data into it. Saved entries are restored first, and any config id with no
 * saved entry gets a fresh record built from its config. The merged records are listed in an array
 * and written back into the user data under "list". Status moves from Lock to Unlock to Close, and
 * each step is allowed only from the state before it.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public sealed class NewspaperDataHandler : DataHandler<NewspaperDataHandler>
{
    public NewspaperConfigRoot configRoot { get; private set; }
    private Dictionary<int, NewspaperData> _newspaperDatas;
    public NewspaperData[] newspaperDataList { get; private set; }

    #region 读取配置、存档相关
    protected override void OnInit()
    {
        _configRelativeURL = "newspaper.bytes";
        _tableName = "newspaper";
        isProtobuf = true;
        _newspaperDatas = new Dictionary<int, NewspaperData>();
    }


    /**加载配置*/
    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);
        // OnLoadUserData reads configRoot in two places, so the config must be parsed before user
        // data is loaded.
        configRoot = NewspaperConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    /**加载用户数据*/
    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();
        List<object> datas = DictionaryConvert.listValue<string , object>(_userData, "list");
        if (datas != null)
        {
            foreach (object data in datas) { 
                NewspaperData d = new NewspaperData();
                d.reloadData(ObjectConvert.toDictionary(data), configRoot);
                _newspaperDatas[d.id] = d;
            }
        }
        foreach (NewspaperConfig c in configRoot.Config)
        {
            NewspaperData d;

            // Saved records win: a config id that was already restored from user data is not reset
            // to its config defaults.
            if (_newspaperDatas.TryGetValue(c.Id, out d)) continue;
            d = new NewspaperData();
            d.reloadDataByConfig(c);
            _newspaperDatas[d.id] = d;
        }
        newspaperDataList = DictionaryConvert.getValues(_newspaperDatas);
        // Rewrites "list" so that records created from config are stored along with the restored
        // ones.
        cacheUserData();
    }

    /// <summary>  
    /// 清空内存缓存资料  
    /// </summary>  
    public override void CleanCacheData()
    {
    }

    /// <summary>  
    /// 保存内存中的资料到本地  
    /// </summary>  
    public override void SaveCacheData()
    {
        foreach (KeyValuePair<int, NewspaperData> kv in _newspaperDatas)
        {
            kv.Value.toDictionary();
        }
        base.SaveCacheData();
    }
    #endregion

    public void cacheUserData()
    {
        List<object> list = new List<object>();
        foreach (KeyValuePair<int, NewspaperData> kv in _newspaperDatas)
        {
            list.Add(kv.Value.toDictionary());
        }
        _userData["list"] = list;
    }

    public NewspaperData GetNewspaperDatas(int id)
    {
        return DictionaryConvert.objectValue(_newspaperDatas, id, null);
    }

    //解锁报纸
    public bool unlockNewspaper(NewspaperData newspaperData)
    {
        // Any status other than Lock leaves the record unchanged, so a second call returns false.
        if (newspaperData.status != NewspaperStatus.Lock) return false;
        newspaperData.status = NewspaperStatus.Unlock;
        return true;
    }

    //关闭报纸
    public bool closeNewspaper(NewspaperData newspaperData)
    {
        // A locked record cannot be closed directly; it must be unlocked first.
        if (newspaperData.status != NewspaperStatus.Unlock) return false;
        newspaperData.status = NewspaperStatus.Close;
        return true;
    }

}
