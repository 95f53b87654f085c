/*
 * Loads mission definitions from the "mission" list of mission.json into a map keyed by id. On
 * user-data load it builds a MissionGroupData from those definitions, the config's "group" list
 * and the saved "group" entry. The group's cached form is then written straight back to
 * _userData["group"].
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionDataHandler : DataHandler<MissionDataHandler> {
    private Dictionary<int, MissionConfig> _missionConfigs;
    public MissionGroupData missionGroup;

    protected override void OnInit() {
        _configRelativeURL = "mission.json";
        _tableName = "mission";
        hasConfigExtraPrefix = true;
        hasTableExtraPrefix = true;
        _missionConfigs = new Dictionary<int, MissionConfig>();
    }
    protected override void OnLoadConfig(TextAsset textAsset) {
        base.OnLoadConfig(textAsset);
        List<object> list = DictionaryConvert.listValue<string, object>(_config, "mission", null);
        if (list != null) {
            foreach (object current in list) {
                MissionConfig missionConfig = new MissionConfig();
                missionConfig.reloadConfig(current.toDictionary());
                // A later definition with the same id replaces the earlier one.
                _missionConfigs[missionConfig.id] = missionConfig;
            }
        }
    }

    protected override void OnLoadUserData() {
        base.OnLoadUserData();
        missionGroup = new MissionGroupData();
        string key = "group";
        // The "group" key is read from the config for the list and from the user data for the
        // saved progress.
        missionGroup.reloadData(_missionConfigs, DictionaryConvert.listValue<string, object>(_config, key, null), DictionaryConvert.dictionaryValue<string, object>(_userData, key, null));
        cacheUserData();
    }

    public override void CleanCacheData() {
    }

    private void cacheUserData() {
        _userData["group"] = missionGroup.cacheUserData();
    }
    /// <summary>
    /// Calls missionGroup.toDictionary before the base save; missionGroup is created in
    /// OnLoadUserData and must exist by then.
    /// </summary>
    public override void SaveCacheData() {
        missionGroup.toDictionary();
        base.SaveCacheData();
    }
}
