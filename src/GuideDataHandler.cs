/*
 * Drives the tutorial guides: definitions come from a protobuf GuideConfigRoot in guide.bytes, and
 * each non-discarded guide keeps a progress dictionary in _userData under its id as a string. On
 * load, missing entries are created and guides whose related guides are complete are marked done;
 * then a GuideData is built for each unfinished guide, sorted by Order and given its conditions.
 * While a guide runs, CurrentGuideData and IsGuiding describe it, and StopGuideData records
 * progress according to the config's save flags. Static helpers post notifications only while
 * guiding or while a given guide is unfinished.
 */
using Google.Protobuf.Collections;
using GameLib.NotificationCenter;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named guide ids; the static notification helpers below use ids 3, 5, 8 and 9.
/// </summary>
public class GuideId {
    public const int GuideId1 = 1;
    public const int GuideId2 = 2;
    public const int GuideId3 = 3;
    public const int GuideId4 = 4;
    public const int GuideId5 = 5;
    public const int GuideId6 = 6;
    public const int GuideId7 = 7;
    public const int GuideId8 = 8;
    public const int GuideId9 = 9;
    public const int GuideId10 = 10;
    public const int GuideId11 = 11;
    public const int GuideId12 = 12;
}
/// <summary>
/// Notification names shared between posters and observers of guide events; each constant equals
/// its own name.
/// </summary>
public class GuideNotification {
    public const string PopupWindowOnShowNotification = "PopupWindowOnShowNotification";
    public const string PopupWindowOnHideNotification = "PopupWindowOnHideNotification";
    public const string PopupWindowWillHideNotification = "PopupWindowWillHideNotification";
    public const string TouchGuideLayerMaskNotification = "TouchGuideLayerMaskNotification";
    public const string BackHomeGuideCheckNotification = "BackHomeGuideCheckNotification";
    public const string GuideStepInTouchBlockButtonNotification = "GuideStepInTouchBlockButtonNotification";
    public const string Guide3CheckNotification = "Guide3CheckNotification";
    public const string Guide4CheckNotification = "Guide4CheckNotification";
    public const string Guide6CheckNotification = "Guide6CheckNotification";
    public const string Guide7CheckNotification = "Guide7CheckNotification";
    public const string Guide13CheckNotification = "Guide13CheckNotification";
    public const string WorldMapGetGemNotification = "WorldMapGetGemNotification";
    public const string WorldMapBtnTouchNotification = "WorldMapBtnTouchNotification";
    public const string FightBossFailNotification = "FightBossFailNotification";
    public const string TouchChefBtnNotification = "TouchChefBtnNotification";
    public const string TouchChefExtractBtnNotification = "TouchChefExtractBtnNotification";
    public const string TurntabelGuideTriggerNotification = "TurntabelGuideTriggerNotification";
}
internal sealed class GuideDataHandler : DataHandler<GuideDataHandler> {
    /// <summary>
    /// True while a guide runs, until StopGuideData; the IsGuideN properties and PostNotification
    /// check it.
    /// </summary>
    public bool IsGuiding;
    /// <summary>
    /// Holds only guides that were unfinished at load, ordered by GuideConfig.Order once InitConfig
    /// has run.
    /// </summary>
    public ExtendList<GuideData> GuideDataList {
        get;
        private set;
    }
    /// <summary>
    /// The running guide, null when idle. The IsGuideN properties read it whenever IsGuiding is
    /// true, so IsGuiding must not be true while this is null.
    /// </summary>
    public GuideData CurrentGuideData;
    private GuideConfigRoot _guideConfigRoot;
    /// <summary>
    /// Placeholder key that the constructor puts in IconDictionary with an empty string value.
    /// </summary>
    public const string USERNAMEKEY = "<USERNAME>";
    public Dictionary<string, object> IconDictionary;
    public bool IsGuide1Cure;
    public bool IsGuide1Produce;
    /// <summary>
    /// Each IsGuideN is true only when a guide is running and its config id equals N.
    /// </summary>
    public bool IsGuide1 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 1;
        }
    }
    public bool IsGuide2 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 2;
        }
    }
    public bool IsGuide3 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 3;
        }
    }
    public bool IsGuide4 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 4;
        }
    }
    public bool IsGuide5 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 5;
        }
    }
    public bool IsGuide6 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 6;
        }
    }
    public bool IsGuide7 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 7;
        }
    }
    public bool IsGuide8 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 8;
        }
    }
    public bool IsGuide9 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 9;
        }
    }
    public bool IsGuide10 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 10;
        }
    }
    public bool IsGuide11 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 11;
        }
    }
    public bool IsGuide12 {
        get {
            return IsGuiding && CurrentGuideData.GuideConfig.Id == 12;
        }
    }
    protected override void OnInit() {
        _configRelativeURL = "guide.bytes";
        _tableName = "guide";
        GuideDataList = new ExtendList<GuideData>();
        CurrentGuideData = null;
        isProtobuf = true;
    }

    /// <summary>
    /// Builds IconDictionary with the username placeholder mapped to an empty string; this runs at
    /// construction, before OnInit.
    /// </summary>
    public GuideDataHandler() {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("<USERNAME>", string.Empty);
        IconDictionary = dictionary;
    }
    /// <summary>
    /// Stops every GuideData through a ToArray snapshot before clearing the list, and leaves no
    /// current guide.
    /// </summary>
    public override void CleanCacheData() {
        CurrentGuideData = null;
        IsGuiding = false;
        foreach (GuideData current in GuideDataList.ToArray) {
            current.Stop();
        }
        GuideDataList.Clear();
    }
    protected override void OnLoadConfig(TextAsset textAsset) {
        base.OnLoadConfig(textAsset);
        _guideConfigRoot = GuideConfigRoot.Parser.ParseFrom(textAsset.bytes);
    }

    /// <summary>
    /// Order matters: progress entries must exist in _userData before InitConfig reads them through
    /// GetGuideData.
    /// </summary>
    protected override void OnLoadUserData() {
        CheckReloadLocalAndServerData();
        InitGuideDataList();
    }
    public GuideConfig GetGuideConfig(int guideId) {
        return MapFieldConvert.objectValue<int, GuideConfig>(_guideConfigRoot.Config, guideId, null);
    }
    /// <summary>
    /// For each non-discarded config, creates a default entry (counts 0, stepId 0, not complete)
    /// when none is saved, and marks an incomplete entry complete if any of its relevance guides is
    /// already complete. Example: guide 4 lists relevance id 3; if entry "3" is complete, entry "4"
    /// becomes complete without being played. It saves once at the end, only if something changed.
    /// </summary>
    private void CheckReloadLocalAndServerData() {
        bool flag = false;
        MapField<int, GuideConfig> config = _guideConfigRoot.Config;
        foreach (KeyValuePair<int, GuideConfig> current in config) {
            GuideConfig value = current.Value;
            if (!value.Discard) {
                int id = value.Id;
                Dictionary<string, object> dictionary = DictionaryConvert.dictionaryValue<string, object>(_userData, id.toString(null), null);
                bool flag2 = false;
                if (dictionary == null) {
                    Dictionary<string, object> newData = new Dictionary<string, object>();
                    newData.Add("id", id);
                    newData.Add("triggerCount", 0);
                    newData.Add("completeCount", 0);
                    newData.Add("stepId", 0);
                    newData.Add("complete", false);
                    dictionary = newData;
                    flag2 = true;
                }
                if (!DictionaryConvert.boolValue<string, object>(dictionary, "complete", false)) {
                    if (CheckRelevanceCanComplete(value)) {
                        dictionary["complete"] = true;
                        flag = true;
                    }
                    if (CheckNotSaveCanComplete(value)) {
                        dictionary["complete"] = true;
                        flag = true;
                    }
                }
                // Add throws on a duplicate key, but flag2 is set only when no entry existed under
                // this id.
                if (flag2) {
                    _userData.Add(id.toString(null), dictionary);
                    flag = true;
                }
            }
        }
        if (flag) {
            SaveUserData();
        }
    }
    /// <summary>
    /// Stops and drops any earlier GuideData objects so a second load leaves no stale guides
    /// running, then rebuilds the list.
    /// </summary>
    private void InitGuideDataList() {
        if (GuideDataList.Count > 0) {
            foreach (GuideData current in GuideDataList.ToArray) {
                current.Stop();
            }
            GuideDataList.Clear();
        }
        InitConfig();
    }

    /// <summary>
    /// Each runtime guide is loaded from its saved entry, given its config and initialised;
    /// completed guides are not listed. CreateCondition runs only after the sort, so conditions are
    /// created in Order sequence: Orders 3, 1, 2 give conditions for 1, then 2, then 3.
    /// </summary>
    private void InitConfig() {
        MapField<int, GuideConfig> config = _guideConfigRoot.Config;
        foreach (KeyValuePair<int, GuideConfig> current in config) {
            GuideConfig value = current.Value;
            if (!value.Discard) {
                int id = value.Id;
                Dictionary<string, object> guideData = GetGuideData(id);
                GuideData guideData2 = new GuideData();
                guideData2.ReloadData(guideData);
                guideData2.UpdateGuideConfig(value);
                guideData2.Init();
                if (!guideData2.Complete) {
                    GuideDataList.Add(guideData2);
                }
            }
        }
        GuideDataList.Sort(delegate (GuideData x, GuideData y) {
            return x.GuideConfig.Order.CompareTo(y.GuideConfig.Order);
        });
        GuideData[] toArray = GuideDataList.ToArray;
        foreach (GuideData gd in toArray) {
            gd.CreateCondition();
        }
    }
    /// <summary>
    /// True when any id in RelevanceIds has a saved entry marked complete; missing entries count as
    /// not complete.
    /// </summary>
    private bool CheckRelevanceCanComplete(GuideConfig config) {
        if (config.RelevanceIds != null) {
            foreach (int id in config.RelevanceIds) {
                Dictionary<string, object> dictionary = DictionaryConvert.dictionaryValue<string, object>(_userData, id.toString(null), null);
                if (dictionary != null && DictionaryConvert.boolValue<string, object>(dictionary, "complete", false)) {
                    return true;
                }
            }
        }
        return false;
    }
    private bool CheckNotSaveCanComplete(GuideConfig config) {
        if (config == null) {
            return false;
        }
        return false;
    }
    public void CheckNotSaveCanSave(GuideConfig config) {
        if (config == null) {
            return;
        }
        if (config.NotSave) {
            int id = config.Id;
            bool flag = GetGuideComplete(id);
            if (flag) {
                return;
            }
        }
    }
    /// <summary>
    /// Forces every listed guide complete: adds the full complete and trigger limits to its counts,
    /// writes them into its entry without an immediate save, reloads and stops the GuideData, then
    /// saves once. Example: CompleteLimit 1 on CompleteCount 0 gives 1, so Complete becomes true.
    /// The guides stay in GuideDataList.
    /// </summary>
    public void TestCompleteAllGuide() {
        GuideData[] toArray = GuideDataList.ToArray;
        for (int i = 0; i < toArray.Length; i++) {
            GuideData guideData = toArray[i];
            Dictionary<string, object> dictionary = DictionaryConvert.dictionaryValue<string, object>(_userData, guideData.GuideConfig.Id.toString(null), null);
            guideData.CompleteCount += guideData.GuideConfig.CompleteLimit;
            guideData.TriggerCount += guideData.GuideConfig.Trigger.Limit;
            guideData.Complete = (guideData.CompleteCount >= guideData.GuideConfig.CompleteLimit);
            dictionary["triggerCount"] = guideData.TriggerCount;
            dictionary["completeCount"] = guideData.CompleteCount;
            dictionary["complete"] = guideData.Complete;
            SetUserData(guideData.GuideConfig.Id.toString(null), dictionary, false);
            guideData.ReloadData(dictionary);
            guideData.Stop();
        }
        SaveUserData();
    }
    /// <summary>
    /// True for an empty list; otherwise false at the first guide whose Complete flag is off.
    /// </summary>
    public bool CheckAllGuideComplete() {
        bool result = true;
        GuideData[] toArray = GuideDataList.ToArray;
        for (int i = 0; i < toArray.Length; i++) {
            GuideData guideData = toArray[i];
            if (!guideData.Complete) {
                result = false;
                break;
            }
        }
        return result;
    }
    /// <summary>
    /// Returns the progress dictionary stored under the id as a string, or null when there is none.
    /// </summary>
    public Dictionary<string, object> GetGuideData(int guideId) {
        return DictionaryConvert.dictionaryValue<string, object>(_userData, guideId.toString(null), null);
    }
    /// <summary>
    /// Searches only GuideDataList, so a guide that was already complete at load returns null.
    /// </summary>
    public GuideData GetGuideInstanceData(int guideId) {
        GuideData[] toArray = GuideDataList.ToArray;
        for (int i = 0; i < toArray.Length; i++) {
            GuideData guideData = toArray[i];
            if (guideData.GuideConfig.Id == guideId) {
                return guideData;
            }
        }
        return null;
    }
    /// <summary>
    /// A missing entry or a missing flag both read as not complete.
    /// </summary>
    public bool GetGuideComplete(int guideId) {
        Dictionary<string, object> guideData = GetGuideData(guideId);
        if (guideData == null) {
            return false;
        }
        return DictionaryConvert.boolValue<string, object>(guideData, "complete", false);
    }
    public bool HadAreaIntensifyGuide() {
        return false;
    }
    /// <summary>
    /// Saves at trigger time only when the guide did trigger and the config of CurrentGuideData,
    /// not of the argument, sets TriggerToSaveData; CurrentGuideData must be set.
    /// </summary>
    public void CheckGuideTrigger(GuideData guideData) {
        bool flag = guideData.CheckGuideTriggere();
        if (flag && CurrentGuideData.GuideConfig.TriggerToSaveData) {
            SaveGuideToDataBase();
        }
    }
    /// <summary>
    /// Does nothing when no guide runs. A guide that did not save at trigger time saves now, either
    /// always or, with CheckLastStepToSaveData, only on its last step. The runtime object is then
    /// reloaded from the saved entry and stopped if complete, before CurrentGuideData and IsGuiding
    /// are cleared.
    /// </summary>
    public void StopGuideData() {
        if (CurrentGuideData == null) {
            return;
        }
        Global.Instance.HiddenGuideLayerNode();
        if (!CurrentGuideData.GuideConfig.TriggerToSaveData) {
            if (!CurrentGuideData.GuideConfig.CheckLastStepToSaveData) {
                SaveGuideToDataBase();
            } else {
                if (CurrentGuideData.IsLastStep) {
                    SaveGuideToDataBase();
                }
            }
        }
        Dictionary<string, object> guideData = GetGuideData(CurrentGuideData.GuideConfig.Id);
        CurrentGuideData.ReloadData(guideData);
        if (CurrentGuideData.Complete) {
            CurrentGuideData.Stop();
        }
        CheckNotSaveCanSave(CurrentGuideData.GuideConfig);
        CurrentGuideData = null;
        IsGuiding = false;
    }

    /// <summary>
    /// Stops the guide, hands control back to the user and queues the unlock animation before the
    /// popup manager plays pending animations and popups.
    /// </summary>
    public void EndGuideData() {
        StopGuideData();
        Global.Instance.controlType = GlobalControlType.User;
        SingletonData<PopupManager>.Instance.AddAnimation(AnimationOption.GuideUnlockSystem);
        SingletonData<PopupManager>.Instance.TriggerAniOption();
        SingletonData<PopupManager>.Instance.TriggerPopupOption(true);
    }
    public void SaveCompleteGuideDataWithGuideId(int guideId) {
        GuideData guideInstanceData = GetGuideInstanceData(guideId);
        if (guideInstanceData == null) {
            return;
        }
        bool guideComplete = GetGuideComplete(guideId);
        if (guideComplete) {
            return;
        }
    }

    public void StepCompleteGuideData(GuideData guideData, int stepId) {
        StepCompleteGuideDataById(guideData.GuideConfig.Id, stepId);
    }
    /// <summary>
    /// Records the reached step and sets isUpload to false in the guide's entry, passing true to
    /// SetUserData; guide id 0 and ids with no entry are ignored.
    /// </summary>
    public void StepCompleteGuideDataById(int guideId, int stepId) {
        if (guideId == 0) {
            return;
        }
        Dictionary<string, object> dictionary = GetGuideData(guideId);
        if (dictionary == null) {
            return;
        }
        dictionary["stepId"] = stepId;
        dictionary["isUpload"] = false;
        SetUserData(guideId.toString(null), dictionary, true);
    }
    /// <summary>
    /// Needs CurrentGuideData and an existing saved entry, which CheckReloadLocalAndServerData
    /// creates on load. Unless the config is NotSave, one run counts as one trigger and one
    /// completion, and Complete becomes true once CompleteCount reaches CompleteLimit: a limit of 2
    /// needs two finished runs.
    /// </summary>
    private void SaveGuideToDataBase() {
        if (!CurrentGuideData.GuideConfig.NotSave) {
            Dictionary<string, object> dictionary = DictionaryConvert.dictionaryValue<string, object>(_userData, CurrentGuideData.GuideConfig.Id.toString(null), null);
            CurrentGuideData.CompleteCount++;
            CurrentGuideData.TriggerCount++;
            CurrentGuideData.Complete = (CurrentGuideData.CompleteCount >= CurrentGuideData.GuideConfig.CompleteLimit);
            dictionary["triggerCount"] = CurrentGuideData.TriggerCount;
            dictionary["completeCount"] = CurrentGuideData.CompleteCount;
            dictionary["complete"] = CurrentGuideData.Complete;
            SetUserData(CurrentGuideData.GuideConfig.Id.toString(null), dictionary, true);
        }
    }
    /// <summary>
    /// Forwards a status update to the running guide only while guiding.
    /// </summary>
    public void UpdateGuideStepStatus() {
        if (!IsGuiding) {
            return;
        }
        if (CurrentGuideData != null) {
            CurrentGuideData.UpdateStatus();
        }
    }

    /// <summary>
    /// Static so callers need no handler reference; the post is dropped when no guide is running.
    /// </summary>
    public static void PostNotification(string notificationName, object source = null, object userInfo = null) {
        if (DataHandler<GuideDataHandler>.Instance.IsGuiding) {
            NotificationCenter.Default.Post(notificationName, source, userInfo, false);
        }
    }

    /// <summary>
    /// Each of these helpers posts its notification only while the matching guide (5, 3, 8 or 9) is
    /// not complete in the saved data, whether or not a guide is running.
    /// </summary>
    public static void PostNotificationGuide5() {
        bool bol = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.GuideId5);
        if (bol) return;
        NotificationCenter.Default.Post("BossStayActionNotification", null, null, false);
    }
    public static void PostNotificationGuide3() {
        bool bol = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.GuideId3);
        if (bol) return;
        NotificationCenter.Default.Post("ResourceGoldReloadNotification", null, null, false);
    }
    public static void PostNotificationGuide8() {
        bool bol = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.GuideId8);
        if (bol) return;
        NotificationCenter.Default.Post(GuideNotification.TurntabelGuideTriggerNotification, null, null, false);
    }
    public static void PostNotificationGuide9() {
        bool bol = DataHandler<GuideDataHandler>.Instance.GetGuideComplete(GuideId.GuideId9);
        if (bol) return;
        NotificationCenter.Default.Post(GuideNotification.FightBossFailNotification, null, null, false);
    }

    public void TrackingGuide() {
    }
}
