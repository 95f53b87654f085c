/*
 * Game-session facade between the scene's UI and the per-module data handlers: food, chefs,
 * gourmet and free-gem-gift appearances, resources, stage, events, missions and more. It turns
 * player actions into changes on those handlers and announces them through its C# events. preload
 * must run first: it creates the dirty-module set, loads the current scene's event data and then
 * calls each start method, and stop removes the subscriptions again. Each frame, update advances
 * timers and phase machines, while lateUpdate saves every module marked through addCacheData, so
 * many changes in one frame still cost one save per module. Shared multipliers (chef bonuses, gold
 * and speed boosts) live in fields here and feed the output, cost and offline formulas.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Google.Protobuf;
using Google.Protobuf.Collections;

using DG.Tweening;

using GameLib.NotificationCenter;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using GameSDK;

using EducationUI;

public class EducationData
{
    public event OnChangeResource changeResourceEvent;
    public event OnChangeUserData changeUserDataEvent;
    public event OnCompleteUnlockPlateData completeUnlockPlateDataEvent;

    public event OnChangeMaxFoodId changeMaxFoodIdEvent;

    public event OnChangeLevel changeLevelEvent;

    public event OnPrepareAppearGourmet prepareAppearGourmetEvent;
    public event OnAppearGourmet appearGourmetEvent;
    public event OnDisappearGourmet disappearGourmetEvent;

    public event OnUnlockChef unlockChefEvent;
    public event OnSelectChef selectChefEvent;
    public event OnUpgradeChef upgradeChefEvent;

    public event OnReloadEventStatus reloadEventStatusEvent;
    public event OnUnlockEvent unlockEventEvent;

    public event OnExpireChange expireChangeEvent;
    public event OnExpireOver expireOverEvent;

    public event OnStartSubscription startSubscriptionEvent;
    public event OnStopSubscription stopSubscriptionEvent;

    public event OnAreaChange areaChangeEvent;

    public event OnStageChange stageChangeEvent;

    public event OnUnlockSystem unlockSystemEvent;

    public event OnPrepareAppearFreeGemGift prepareAppearFreeGemGiftEvent;
    public event OnAppearFreeGemGift appearFreeGemGiftEvent;
    public event OnDisappearFreeGemGift disappearFreeGemGiftEvent;

    /// <summary>
    /// Scene node that interval callbacks and reward claims use to spawn foods, play attacks and
    /// redraw output; stop sets it to null, and those callbacks expect it to be set.
    /// </summary>
    public EducationNode mainNode;
    /// <summary>
    /// Module keys waiting to be saved; the int value is only a marker, so a module marked several
    /// times before the next flush is still saved once.
    /// </summary>
    Dictionary<string, int> _saveCacheCounts;

    public void preload()
    {
        // Created before anything else because preloadEvent and the start methods already call
        // addCacheData.
        _saveCacheCounts = new Dictionary<string, int>();

        // OnApplicationFocus refreshes timers and flushes saves when focus changes; stop removes
        // this handler again.
        Global.Instance.OnFocus += OnApplicationFocus;

        // Has to precede the start methods: startChef and startResource read
        // currentEventData.isEvent, which preloadEvent loads from the current scene name.
        preloadEvent();

        // Later steps read state from earlier ones: startChef and startArea read stageData, and
        // startGourmet and startFreeGemGift read unlock state. startResourceOver comes last so its
        // updateResource(0) folds every boost built in startResource into multipleGold and
        // multipleSpeed before the first frame.
        startUser();
        startStage();
        startFood();
        startGourmet();
        startChef();
        startRightButton();
        startResource();
        startEvent();
        startSubscription();
        startFaceBook();
        startPlate();
        startAds();
        startArea();
        startFreeGemGift();
        startResourceOver();

        // Other code posts an "UnlockSystem" notification whose Source names the module and whose
        // UserInfo carries the unlock data; stop removes this registration.
        NotificationCenter.Default.Register("UnlockSystem", this, (msg) =>
        {
            this.unlockSystem(ObjectConvert.toString(msg.Source), msg.UserInfo as UnlockSystemData);
        });
    }

    public void preloadOver(bool firstLogin)
    {
        preloadSubscriptionOver();

        // On a first login the unlock checks are run again against the stored level and highest
        // food id, so systems the player already qualifies for get unlocked.
        if (firstLogin)
        {
            UnlockSystemDataHandler.Instance.checkUnlockSystemByLevel(userData.userLevel);
            UnlockSystemDataHandler.Instance.checkUnlockSystemByFoodId(currentMaxId);
        }
    }

    public void update(float dt)
    {
        // Because updateChef runs before updateResource, time that chef use-skills add to
        // autoAttackMultipleData in this frame is counted by the same frame's updateResource.
        updateChef(dt);
        updateResource(dt);
        updateGourmet(dt);
        updateAds(dt);

        updateSubscription(dt);
        updateStage(dt);

        updateFreeGemGift(dt);
        updateNtpTime(dt);
    }

    float _ntpTimeDelay;

    /// <summary>
    /// Once a second, the turntable refill and the daily mission reset follow the server clock.
    /// </summary>
    void updateNtpTime(float dt)
    {
        _ntpTimeDelay += dt;
        if (_ntpTimeDelay < 1)
        {
            return;
        }
        // Reset to 0 rather than reduced by 1, so any excess over one second is dropped.
        _ntpTimeDelay = 0;
        // A true result marks the turntable module for saving; the mission group is saved through
        // saveMission in the same way.
        if (turntableData.updateByNtpTime(NTPManger.Instance.time))
        {
            addCacheData("turntable");
        }
        if (missionGroup.updateByNtpTime(NTPManger.Instance.time))
        {
            saveMission();
        }
    }

    public void lateUpdate(float dt)
    {
        // Runs after all of the frame's update work, so every addCacheData call made during the
        // frame is flushed together.
        lateUpdateCacheData(dt);
    }

    public void stop()
    {
        // Dropping the subscribers means UI objects from the ended session are no longer called
        // when data changes.
        changeResourceEvent = null;
        changeUserDataEvent = null;
        completeUnlockPlateDataEvent = null;

        changeMaxFoodIdEvent = null;

        changeLevelEvent = null;

        appearGourmetEvent = null;
        disappearGourmetEvent = null;

        unlockChefEvent = null;
        selectChefEvent = null;
        upgradeChefEvent = null;

        reloadEventStatusEvent =null;
        unlockEventEvent = null;

        expireChangeEvent = null;
        expireOverEvent = null;

        startSubscriptionEvent = null;
        stopSubscriptionEvent = null;

        areaChangeEvent = null;
        stageChangeEvent = null;

        unlockSystemEvent = null;

        // Released before the stop helpers run; none of the helpers below read mainNode.
        mainNode = null;

        // Each stop helper removes the subscriptions that its start counterpart added on handler
        // singletons, which would otherwise keep calling into this instance.
        stopStage();
        stopAds();
        stopFaceBook();
        stopSubscription();
        stopFood();
        stopUser();
        stopChef();
        stopEvent();

        Global.Instance.OnFocus -= OnApplicationFocus;

        NotificationCenter.Default.RemoveRegister("UnlockSystem", this, null);
    }

    void OnApplicationFocus(bool focusStatus)
    {
        Debug.Log("OnApplicationFocus:" + focusStatus);

        // Each refresh returns at once when focus is lost; on regaining focus the resource boosts
        // and chef use-skill timers re-apply their stored expire time through setExpireTime.
        refreshResourceExpireTime(focusStatus);
        refreshSubscriptionExpireTime(focusStatus);
        refreshMultipleUseSkillChefExpireTime(focusStatus);

        // Popups such as the offline reward are only checked when focus returns.
        if (focusStatus)
        {
            checkPopup();
        }
        else
        {
            // On losing focus, dirty modules are saved at once instead of waiting for the next
            // lateUpdate; the flush ignores its dt argument.
            lateUpdateCacheData(0);
        }
    }

    /// <summary>
    /// Saves each dirty module through ModuleManager's handler map. A key missing from moduleDatas
    /// would throw KeyNotFoundException from the dictionary indexer.
    /// </summary>
    void lateUpdateCacheData(float dt)
    {
        if (_saveCacheCounts.Count == 0)
        {
            return;
        }

        // The set is only cleared after the loop, because a Dictionary cannot be changed while it
        // is being enumerated.
        foreach (var data in _saveCacheCounts)
        {
            IDataHandler dataHandler = ModuleManager.Instance.moduleDatas[data.Key];
            dataHandler.SaveCacheData();
        }
        _saveCacheCounts.Clear();
    }

    void addCacheData(string module)
    {
        // Writing through the indexer instead of Add means a repeated mark does not throw and the
        // set keeps one entry.
        _saveCacheCounts[module] = 1;
    }

    /// <summary>
    /// Saves every registered module whatever its mark, then clears the pending set, since
    /// everything has just been written.
    /// </summary>
    void saveCacheData()
    {
        Dictionary<string, IDataHandler> moduleDatas = ModuleManager.Instance.moduleDatas;
        foreach (var data in moduleDatas)
        {
            data.Value.SaveCacheData();
        }
        _saveCacheCounts.Clear();
    }

    void unlockSystem(string module, UnlockSystemData data)
    {
        // Subscribers hear about every unlocked system; for the mission module the mission group
        // is also started here, so missions begin as soon as their system unlocks.
        if (this.unlockSystemEvent != null)
        {
            this.unlockSystemEvent(module, data);
        }

        if (module == "mission")
        {
            startMission();
        }
    }

    /// <summary>
    /// Runs on each focus regain: the offline reward check comes first, then the subscription
    /// checks and the daily refresh of the free-gem-gift claim count.
    /// </summary>
    public void checkPopup()
    {
        checkPopupOffline();
        checkPopupSubscriptionGem();
        checkPopupSubscriptionWindow();
        checkRefreshFreeGemGift();
    }

    public AdsConfigRoot adsConfigRoot
    {
        get
        {
            return AdsDataHandler.Instance.ConfigRoot;
        }
    }

    public AdsUpgradeData currentAdsUpgradeData { get; private set; }
    public AdsStageUpgradeData adsStageUpgradeData
    {
        get
        {
            return AdsDataHandler.Instance.adsStageUpgradeData;
        }
    }

    /// <summary>
    /// True only when the adBuyFood system is unlocked, the ads handler's BuyFoodCountdown flag is
    /// set and some food id in range matches the ad-buy id.
    /// </summary>
    public bool adsHadFree
    {
        get
        {
            var isSystemUnlocked = UnlockSystemDataHandler.Instance.isSystemUnlocked("adBuyFood");
            return isSystemUnlocked && AdsDataHandler.Instance.BuyFoodCountdown && GetCanShowAdFree();
        }
    }

    void startAds()
    {
        AdsDataHandler.Instance.ChangeAdBuyFoodEvent += changeAdBuyFoodEvent;
        AdsDataHandler.Instance.ChangeAdUpgradeFoodEvent += changeAdUpgradeFoodEvent;
    }

    void stopAds()
    {
        AdsDataHandler.Instance.ChangeAdBuyFoodEvent -= changeAdBuyFoodEvent;
        AdsDataHandler.Instance.ChangeAdUpgradeFoodEvent -= changeAdUpgradeFoodEvent;
    }

    /// <summary>
    /// Picks the ads stage entry for the highest food at index currentMaxId - 1, clamped into the
    /// list: currentMaxId 0 uses entry 0, and currentMaxId 50 with 20 entries uses entry 19. The
    /// upgrade data is rebuilt from that entry and the ads module is marked dirty.
    /// </summary>
    void reloadAdsUpgradeData()
    {
        var stageRoot = adsConfigRoot.Config.StageRoot;
        var stage = stageRoot[Mathf.Clamp(currentMaxId - 1, 0, stageRoot.Count - 1)].Stage;
        adsStageUpgradeData.reloadByConfig(stage, adsConfigRoot.Config.Property);

        addCacheData("ads");
    }

    public void updateAds(float dt)
    {
        AdsDataHandler.Instance.UpdateRemainingTime();
    }

    /// <summary>
    /// Gem buying is offered for exactly two food ids below the highest one: with currentMaxId 10
    /// and limits 3 and 5, only foods 7 and 5 qualify.
    /// </summary>
    public bool CheckShowGemBuy(int foodId)
    {
        var isSystemUnlocked = UnlockSystemDataHandler.Instance.isSystemUnlocked("gemBuyFood");
        if (!isSystemUnlocked)
        {
            return false;
        }
        int dfoodId1 = currentMaxId - adsConfigRoot.Config.LimitGemBuyLevel1;
        int dfoodId2 = currentMaxId - adsConfigRoot.Config.LimitGemBuyLevel2;
        return foodId == dfoodId1 || foodId == dfoodId2;
    }

    /// <summary>
    /// Ad buying targets a single id: currentMaxId minus the stage entry's LimitAdBuyLevel, found
    /// with the same clamped index as reloadAdsUpgradeData, and only while BuyFoodCountdown is set.
    /// </summary>
    public bool CheckShowAdBuy(int foodId)
    {
        var isSystemUnlocked = UnlockSystemDataHandler.Instance.isSystemUnlocked("adBuyFood");
        if (!isSystemUnlocked)
        {
            return false;
        }
        var stageRoot = adsConfigRoot.Config.StageRoot;
        var item = stageRoot[Mathf.Clamp(currentMaxId - 1, 0, stageRoot.Count - 1)];
        return foodId == (currentMaxId - item.LimitAdBuyLevel) && AdsDataHandler.Instance.BuyFoodCountdown;
    }

    /// <summary>
    /// Besides returning an answer, this stores the matching upgrade data in currentAdsUpgradeData,
    /// which GetUpgradeFoodId then uses up; GetUpgradeFoodId has to follow a call that returned
    /// true.
    /// </summary>
    public bool CheckCanUpgradeFood(int id)
    {
        var isSystemUnlocked = UnlockSystemDataHandler.Instance.isSystemUnlocked("adUpgradeFood");
        if (!isSystemUnlocked)
        {
            return false;
        }
        if (!AdsDataHandler.Instance.canUpgradeAds)
        {
            return false;
        }

        currentAdsUpgradeData = adsStageUpgradeData.getUpgradeData(id, currentMaxId);
        return currentAdsUpgradeData != null;
    }

    /// <summary>
    /// Uses up the upgrade prepared by CheckCanUpgradeFood: it turns off canUpgradeAds, marks the
    /// data used, clears the field and returns the target id clamped to 1..currentMaxId. Example:
    /// currentMaxId 12 and UpgradeLevel 3 give 9, while UpgradeLevel 20 gives 1.
    /// </summary>
    public int GetUpgradeFoodId()
    {
        AdsDataHandler.Instance.canUpgradeAds = false;

        currentAdsUpgradeData.use();

        var level = currentAdsUpgradeData.propertyConfig.UpgradeLevel;

        currentAdsUpgradeData = null;

        addCacheData("ads");

        return Mathf.Clamp(currentMaxId - level, 1, currentMaxId);
    }

    /// <summary>
    /// CheckShowAdBuy accepts only one id, so this scan in effect asks whether that id lies within
    /// 1..maxId while the system is unlocked and the countdown flag is set.
    /// </summary>
    public bool GetCanShowAdFree()
    {
        for (int i = 1; i <= maxId; i++)
        {
            if (CheckShowAdBuy(i))
            {
                return true;
            }
        }
        return false;
    }

    void changeAdBuyFoodEvent()
    {

    }

    void changeAdUpgradeFoodEvent()
    {

    }

    public List<AreaData> areaDatas
    {
        get
        {
            return AreaDataHandler.Instance.areaDatas;
        }
    }

    /// <summary>
    /// Returns the first area not yet complete. When every area is complete it returns the last
    /// one, so callers always get an entry from a non-empty list.
    /// </summary>
    public AreaData currentAreaData
    {
        get
        {
            foreach (var item in areaDatas)
            {
                if (!item.complete)
                {
                    return item;
                }
            }
            return areaDatas[areaDatas.Count - 1];
        }
    }

    /// <summary>
    /// Returns the area just after the current one, capped at the last: with three areas and the
    /// current one at index 2, index 2 itself is returned.
    /// </summary>
    public AreaData getAreaStage()
    {
        var curAreaData = currentAreaData;
        var curIndex = areaDatas.FindIndex(x => x.id == curAreaData.id);
        curIndex = Mathf.Min(curIndex + 1, areaDatas.Count - 1);
        return areaDatas[curIndex];
    }

    /// <summary>
    /// The claimed flag is set only when the area has a reward list; the area module is marked
    /// dirty either way.
    /// </summary>
    public void claimAreaReward(AreaData areaData)
    {
        var rewardList = areaData.config.rewardList;
        if (rewardList != null)
        {
            claimRewardListByParameters(rewardList, default(ClaimRewardParameters));

            areaData.claimReward = true;
        }

        addCacheData("area");
    }

    /// <summary>
    /// True while some completed area still has its reward unclaimed.
    /// </summary>
    public bool hasClaimAreaReward()
    {
        foreach (var item in areaDatas)
        {
            if (item.complete && !item.claimReward)
            {
                return true;
            }
        }
        return false;
    }

    void startArea()
    {
        updateAreaByStage(stageData.stage);
    }

    /// <summary>
    /// Set when the player moves into a new area past the first; this class only ever sets it.
    /// </summary>
    public bool changeArea;

    /// <summary>
    /// Area ids are compared before and after the handler applies the stage, so the change event
    /// fires only on a real area change, and not when the new area id is 1 or lower.
    /// </summary>
    void updateAreaByStage(int nextStage)
    {
        int prevAreaId = currentAreaData.id;
        AreaDataHandler.Instance.updateStage(nextStage);
        if (prevAreaId != currentAreaData.id && currentAreaData.id > 1)
        {
            if (areaChangeEvent != null)
            {
                areaChangeEvent(true);
            }
            changeArea = true;
        }

        addCacheData("area");
    }

    public ChefUnlockData chefUnlockData
    {
        get
        {
            return ChefDataHandler.Instance.chefUnlockData;
        }
    }

    public ChefData[] chefDataList
    {
        get
        {
            return ChefDataHandler.Instance.chefDataList;
        }
    }

    public int maxChefSelectCount
    {
        get
        {
             return ChefDataHandler.Instance.maxSelectCount;
        }
    }

    public float chefOutputRate { get; private set; } // 产出加成
    public ExtendList<ChefData> chefTimeAttackDatas { get; private set; } // 定时伤害
    public ExtendList<ChefData> chefTapAttackDatas { get; private set; } // tap伤害
    public ExtendList<ChefData> chefCompoundDatas { get; private set; } // 合成加面包
    public float chefProduceReduceDelayRate { get; private set; }// 随机加面包时间缩短
    public float chefGoldRewardRate { get; private set; } // 金币加成
    public ExtendList<ChefData> chefOfflineDatas { get; private set; } //离线加成

    public ExtendList<ChefData> selectChefList { get; private set; } //选中厨师列表

    /// <summary>
    /// Multiplier on gold food cost used by getFoodCostByLogic, starting at 1; chefBuyRateInt
    /// tracks the same change in whole percent with the opposite sign.
    /// </summary>
    public float chefBuyRate;
    public int chefBuyRateInt;
    /// <summary>
    /// Added to the configured maximum in offlineMaxTime; chefOfflineAddition multiplies offline
    /// gold.
    /// </summary>
    public int chefOfflineTime;
    public float chefOfflineAddition;

    /// <summary>
    /// UI wrappers per chef id, created on demand by getChefUIData and dropped in stopChef.
    /// </summary>
    private Dictionary<int, ChefUIData> _chefUIDatas;

    void startChef()
    {
        _chefUIDatas = new Dictionary<int, ChefUIData>();
        // Every aggregate starts neutral (rates 1, lists empty), so the sums and products built
        // from the chefs begin from a known base.
        chefOutputRate = 1f;
        chefTimeAttackDatas = new ExtendList<ChefData>();
        chefTapAttackDatas = new ExtendList<ChefData>();
        chefCompoundDatas = new ExtendList<ChefData>();
        chefProduceReduceDelayRate = 1f;
        chefGoldRewardRate = 1f;
        chefBuyRate = 1f;
        chefOfflineTime = 0;
        chefOfflineAddition = 1f;
        chefOfflineDatas = new ExtendList<ChefData>();
        selectChefList = new ExtendList<ChefData>();

        // Chefs whose unlock stage has been reached leave Lock before the selection is rebuilt.
        unlockingChef(stageData.stage);

        // Only chefs that are both selected and fully unlocked enter the selection; use-skill
        // events are registered for every chef, selected or not.
        foreach (var item in chefDataList)
        {
            if (item.selected && item.status == ChefStatus.Unlock)
            {
                selectChefList.Add(item);
            }

            registerChefSkillEvent(item);
        }
        // Recomputes all passive bonuses from the selection. In an event scene it does nothing, so
        // there the neutral values above stay in place.
        addChefSkillBouns();

        startMultipleUseSkillChef();
    }

    void stopChef()
    {
        stopMultipleUseSkillChef();

        foreach (var item in chefDataList)
        {
            removeRegisterChefSkillEvent(item);
        }

        _chefUIDatas.Clear();
        chefTimeAttackDatas.Clear();
        chefTapAttackDatas.Clear();
        chefOfflineDatas.Clear();
        chefCompoundDatas.Clear();
        selectChefList.Clear();
    }

    /// <summary>
    /// Cached, so repeated UI lookups for one chef return the same object.
    /// </summary>
    public ChefUIData getChefUIData(ChefData d)
    {
        ChefUIData chefUIData = null;
        if (!_chefUIDatas.TryGetValue(d.id,out chefUIData))
        {
            chefUIData = new ChefUIData(d, this);
            _chefUIDatas[d.id] = chefUIData;
        }
        return chefUIData;
    }

    public ChefUIData getChefUIDataById(int id)
    {
        var chefData = ChefDataHandler.Instance.chefDatas[id];
        return getChefUIData(chefData);
    }

    /// <summary>
    /// Promotes every locked chef whose config stage is at or below the given stage through the
    /// handler, then marks the chef module dirty even when nothing changed.
    /// </summary>
    public void unlockingChef(int stage)
    {
        foreach (var item in chefDataList)
        {
            if (item.status == ChefStatus.Lock && item.Config.stage <= stage)
            {
                ChefDataHandler.Instance.unlockingChef(item, true);
            }
        }
        saveChef();
    }

    /// <summary>
    /// The gem price depends on how many chefs are already fully unlocked (getUnlockChefCount), not
    /// on how many are unlocking.
    /// </summary>
    public int getUnlockChefCost()
    {
        return ChefDataHandler.Instance.getUnlockingCost(getUnlockChefCount());
    }

    public int getUnlockingChefCount()
    {
        var count = 0;
        foreach (var item in chefDataList)
        {
            if (item.status == ChefStatus.Unlocking)
            {
                count++;
            }
        }
        return count;
    }

    public bool checkUnlockChef()
    {
        return checkGemEnough(getUnlockChefCost());
    }

    /// <summary>
    /// True only when every chef has Unlock status; an empty chef list also gives true.
    /// </summary>
    public bool checkUnlockAll()
    {
        var count = 0;
        foreach (var item in chefDataList)
        {
            if (item.status != ChefStatus.Unlock)
            {
                count++;
            }
        }
        return count == 0;
    }

    /// <summary>
    /// Picks the next chef to unlock: a fixed sequence id comes first and advances the sequence;
    /// otherwise a weighted draw is made among the Unlocking chefs.
    /// </summary>
    public void unlockChef()
    {
        ChefData data = null;
        if (chefUnlockData.hasSequenceId)
        {
            data = ChefDataHandler.Instance.chefDatas[chefUnlockData.sequenceId];
            chefUnlockData.sequenceIndex++;
        }
        else
        {
            List<ChefData> unlockList = new List<ChefData>();
            foreach (var item in chefDataList)
            {
                if (item.status == ChefStatus.Unlocking)
                {
                    unlockList.Add(item);
                }
            }
            int unlockWeightCount = 0;
            foreach (var item in unlockList)
            {
                unlockWeightCount += item.Config.weight;
            }
            // Each candidate's weight is subtracted from the drawn value in list order, and the
            // first candidate that brings it to zero or below wins: with weights 3 and 5 and a
            // drawn 4, 4-3=1 goes on and 1-5=-4 picks the second chef.
            var unlockWeightRandomIndex = IntConvert.toCCRandomIndex(unlockWeightCount);
            foreach (var item in unlockList)
            {
                unlockWeightRandomIndex -= item.Config.weight;
                if (unlockWeightRandomIndex <= 0)
                {
                    data = item;
                    break;
                }
            }
        }
        // After the handler unlocks the chef it is selected at once, so its passive bonuses apply
        // straight away.
        ChefDataHandler.Instance.unlockChef(data);

        selectChef(data, true);

        if (unlockChefEvent != null)
        {
            unlockChefEvent(data);
        }

        ChannelManager.Instance.TrackingUnlockChef(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, data.id, currentMaxId);
        saveChef();
    }

    public int getUnlockChefCount()
    {
        var count = 0;
        foreach (var item in chefDataList)
        {
            if (item.status == ChefStatus.Unlock)
            {
                count++;
            }
        }
        return count;
    }

    public bool checkSelectChefCount()
    {
        return true;
    }

    /// <summary>
    /// Rejects chefs that are not fully unlocked. The handler sets data.selected, and the list and
    /// bonuses are then brought in line with that flag, so selecting a chef already listed, or
    /// deselecting one not listed, changes nothing but the event and the save.
    /// </summary>
    public bool selectChef(ChefData data, bool select)
    {
        if (select && !checkSelectChefCount())
        {
            return false;
        }
        if (data.status != ChefStatus.Unlock)
        {
            return false;
        }
        ChefDataHandler.Instance.selectChef(data, select);

        if (data.selected && !selectChefList.Contains(data))
        {
            selectChefList.Add(data);
            addChefSkillBonus(data);
        }
        else if (!data.selected && selectChefList.Contains(data))
        {
            selectChefList.Remove(data);
            removeChefSkillBonus(data);
        }

        if (selectChefEvent != null)
        {
            selectChefEvent();
        }
        saveChef();
        return true;
    }

    public bool checkUpgradeChef(ChefData data)
    {
        return checkGemEnough(data.upgradeCost);
    }

    /// <summary>
    /// The bonuses are swapped around the level change: the old-level amounts are taken off before
    /// level++ and the new-level amounts added after, so the aggregates never mix two levels. If a
    /// chef's output addition is 0.1 before and 0.15 after, chefOutputRate moves from 1.1 to 1.15.
    /// </summary>
    public void upgardeChef(ChefData data)
    {
        if (data.isMaxLevel)
        {
            return;
        }

        bool selected = selectChefList.Contains(data);
        if (selected)
        {
            removeChefSkillBonusByData(data);
        }
        // The buy bonus is force-removed only while the use-skill status is Unlock; the add after
        // the level change re-applies it only in that same status, and does so for unselected
        // chefs too.
        if (data.containsUseSkill && data.useSkillData.status == ChefUseSkillStatus.Unlock)
        {
            removeChefUseSkillBonusByData(data, true);
        }
        data.level++;
        if (selected)
        {
            addChefSkillBonusByData(data);
        }
        addChefUseSkillBonusByData(data);
        upgradeChefEvent(data);

        ChannelManager.Instance.TrackingUpgradeChef(DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, data.id, currentMaxId);
        saveChef();
    }

    /// <summary>
    /// Rebuilds from scratch: every aggregate is reset and each selected chef is added again.
    /// Nothing happens in event scenes.
    /// </summary>
    void addChefSkillBouns()
    {
        if (currentEventData.isEvent)
        {
            return;
        }

        chefOutputRate = 1f;
        chefTimeAttackDatas.Clear();
        chefTapAttackDatas.Clear();
        chefCompoundDatas.Clear();
        chefProduceReduceDelayRate = 1f;
        chefGoldRewardRate = 1f;
        chefBuyRate = 1f;
        chefBuyRateInt = 0;
        chefOfflineTime = 0;
        chefOfflineAddition = 1f;
        chefOfflineDatas.Clear();

        foreach (var item in selectChefList)
        {
            addChefSkillBonus(item);
        }
    }

    void addChefSkillBonus(ChefData item)
    {
        addChefSkillBonusByData(item);
        addChefUseSkillBonusByData(item);
    }

    void removeChefSkillBonus(ChefData item, bool force = false)
    {
        removeChefSkillBonusByData(item);
        removeChefUseSkillBonusByData(item, force);
    }

    /// <summary>
    /// Passive bonuses combine in different ways: output, gold reward and offline addition are
    /// summed onto a base of 1, offline time is summed as plain units, attack and compound skills
    /// join lists, and produce reduction multiplies. Produce rates 0.2 and 0.5 give
    /// chefProduceReduceDelayRate 1 × 0.8 × 0.5 = 0.4.
    /// </summary>
    void addChefSkillBonusByData(ChefData item)
    {
        if (item.Config.skillConfig.containsOutputSkill())
        {
            chefOutputRate += item.output.addition;
        }
        if (item.Config.skillConfig.containsTimeAttackSkill())
        {
            chefTimeAttackDatas.Add(item);
        }
        if (item.Config.skillConfig.containsTapAttackSkill())
        {
            chefTapAttackDatas.Add(item);
        }
        if (item.Config.skillConfig.containsCompoundSkill())
        {
            chefCompoundDatas.Add(item);
        }
        if (item.Config.skillConfig.containsProduceReduceSkill())
        {
            chefProduceReduceDelayRate *= (1 - item.produceReduce.rate);
        }
        if (item.Config.skillConfig.containsGoldRewardSkill())
        {
            chefGoldRewardRate += item.goldReward.addition;
        }
        if (item.Config.skillConfig.containsOfflineTimeSkill())
        {
            chefOfflineTime += item.offlineTime.time;
        }
        if (item.Config.skillConfig.containsOfflineSkill())
        {
            chefOfflineAddition += item.offline.addition;
            chefOfflineDatas.Add(item);
        }
    }

    /// <summary>
    /// The inverse of addChefSkillBonusByData. Produce reduction is undone by division, so removing
    /// the 0.2 chef from 0.4 gives 0.5. The per-chef attack and compound counters are zeroed, so a
    /// chef selected again starts fresh.
    /// </summary>
    void removeChefSkillBonusByData(ChefData item)
    {
        if (item.Config.skillConfig.containsOutputSkill())
        {
            chefOutputRate -= item.output.addition;
        }
        if (item.Config.skillConfig.containsTimeAttackSkill())
        {
            chefTimeAttackDatas.Remove(item);
            item.currentTimeAttackDelay = 0;
        }
        if (item.Config.skillConfig.containsTapAttackSkill())
        {
            chefTapAttackDatas.Remove(item);
            item.currentTapAttackCount = 0;
        }
        if (item.Config.skillConfig.containsCompoundSkill())
        {
            chefCompoundDatas.Remove(item);
            item.currentCompundDelay = 0;
        }
        if (item.Config.skillConfig.containsProduceReduceSkill())
        {
            chefProduceReduceDelayRate /= (1 - item.produceReduce.rate);
        }
        if (item.Config.skillConfig.containsGoldRewardSkill())
        {
            chefGoldRewardRate -= item.goldReward.addition;
        }
        if (item.Config.skillConfig.containsOfflineTimeSkill())
        {
            chefOfflineTime -= item.offlineTime.time;
        }
        if (item.Config.skillConfig.containsOfflineSkill())
        {
            chefOfflineAddition -= item.offline.addition;
            chefOfflineDatas.Remove(item);
        }
    }

    /// <summary>
    /// Applies the buy-cost skill only while the use-skill status is Unlock, unless force is set: a
    /// rate of 0.1 moves chefBuyRate from 1 to 1.1 and chefBuyRateInt from 0 to -10.
    /// </summary>
    void addChefUseSkillBonusByData(ChefData item, bool force = false)
    {
        if(!item.containsUseSkill)
        {
            return;
        }
        if(!force && (item.useSkillData.status != ChefUseSkillStatus.Unlock))
        {
            return;
        }
        if (item.Config.useSkillConfig.containsBuySkill())
        {
            float rate = item.buy.rate;
            chefBuyRate += rate;
            chefBuyRateInt -= (int)(rate * 100);
        }
    }

    /// <summary>
    /// The opposite guard: without force, the bonus is removed only once the status is no longer
    /// Unlock.
    /// </summary>
    void removeChefUseSkillBonusByData(ChefData item, bool force = false)
    {
        if (!item.containsUseSkill)
        {
            return;
        }
        if (!force && (item.useSkillData.status == ChefUseSkillStatus.Unlock))
        {
            return;
        }
        if (item.Config.useSkillConfig.containsBuySkill())
        {
            float rate = item.buy.rate;
            chefBuyRate -= rate;
            chefBuyRateInt += (int)(rate * 100);
        }
    }

    public void saveChef()
    {
        addCacheData("chef");
    }

    /// <summary>
    /// Null chefs and chefs without a use-skill are skipped, here and in the matching removal.
    /// </summary>
    void registerChefSkillEvent(ChefData chefData)
    {
        if (chefData == null || !chefData.containsUseSkill)
        {
            return;
        }
        chefData.useSkillData.onChefUseSkillLockOverEvent += onChefUseSkillLockOverEvent;
        chefData.useSkillData.onChefUseSkillUnlockOverEvent += onChefUseSkillUnlockOverEvent;
        chefData.useSkillData.onChefUseSkillRefreshOverEvent += onChefUseSkillRefreshOverEvent;
        chefData.useSkillData.onChefUseSkillUnlockUpdateEvent += onChefUseSkillUnlockUpdateEvent;
        chefData.useSkillData.onChefUseSkillRefreshUpdateEvent += onChefUseSkillRefreshUpdateEvent;
    }

    void removeRegisterChefSkillEvent(ChefData chefData)
    {
        if (chefData == null || !chefData.containsUseSkill)
        {
            return;
        }
        chefData.useSkillData.onChefUseSkillLockOverEvent -= onChefUseSkillLockOverEvent;
        chefData.useSkillData.onChefUseSkillUnlockOverEvent -= onChefUseSkillUnlockOverEvent;
        chefData.useSkillData.onChefUseSkillRefreshOverEvent -= onChefUseSkillRefreshOverEvent;
        chefData.useSkillData.onChefUseSkillUnlockUpdateEvent -= onChefUseSkillUnlockUpdateEvent;
        chefData.useSkillData.onChefUseSkillRefreshUpdateEvent -= onChefUseSkillRefreshUpdateEvent;
    }

    /// <summary>
    /// The lock-over handler adds the buy bonus and the unlock-over handler removes it; both go
    /// through the status guard, so the bonus only changes if the status matches at that moment.
    /// </summary>
    void onChefUseSkillLockOverEvent(ChefData chefData)
    {
        addChefUseSkillBonusByData(chefData);
    }

    void onChefUseSkillUnlockOverEvent(ChefData chefData)
    {
        removeChefUseSkillBonusByData(chefData);
    }

    void onChefUseSkillRefreshOverEvent(ChefData chefData)
    {

    }

    void onChefUseSkillUnlockUpdateEvent()
    {

    }

    void onChefUseSkillRefreshUpdateEvent()
    {

    }

    void updateChef(float dt)
    {
        updateMultipleUseSkillChef(dt);
        // Each chef re-syncs with server time, and any chef that reports a change marks the chef
        // module dirty.
        foreach (var chef in chefDataList)
        {
            if (chef.updateByNtpTime(NTPManger.Instance.time))
            {
                saveChef();
            }
        }

        // Chefs collected in the static ExtraUseSkillChefDatas list are applied once here, and the
        // list is then cleared.
        if (ChefData.ExtraUseSkillChefDatas.Count == 0)
        {
            return;
        }

        foreach (var chef in ChefData.ExtraUseSkillChefDatas)
        {
            // An auto-attack skill gives its interval and time to the shared autoAttack boost that
            // gourmet rewards also feed.
            if (chef.Config.useSkillConfig.containsAutoAttackSkill())
            {
                var m = autoAttackMultipleData;
                m.interval = chef.autoAttack.interval;
                m.addRemainTime(chef.autoAttack.time);
            }
            // An attack skill queues count more strikes on the chef's own multiple data, with
            // interval × count × 100 more remaining time: interval 2 and count 3 add 3 strikes and
            // 600.
            if (chef.Config.useSkillConfig.containsAttackSkill())
            {
                var m = chef.useSkillData.multipleData;
                var a = chef.attack;
                m.interval = a.interval;
                m.intervalCount += a.count;
                m.intervalSuccess = true;
                m.addRemainTime(a.interval * a.count * 100);
            }
        }
        ChefData.ExtraUseSkillChefDatas.Clear();
        saveChef();
    }

    /// <summary>
    /// Maps a chef's multiple data back to the chef, so the shared expire and interval handlers
    /// know whose data fired.
    /// </summary>
    Dictionary<ResourceMultipleData, ChefData> _multipleUseSkillMap;
    /// <summary>
    /// Chefs whose use-skill needs multiple data; filled in startMultipleUseSkillChef.
    /// </summary>
    ExtendList<ChefData> _multipleUseSkillChefDatas;

    void startMultipleUseSkillChef()
    {
        _multipleUseSkillChefDatas = new ExtendList<ChefData>();
        _multipleUseSkillMap = new Dictionary<ResourceMultipleData, ChefData>();
        foreach (var chef in chefDataList)
        {
            if (chef.containsUseSkill && chef.useSkillData.needmultipleData)
            {
                _multipleUseSkillChefDatas.Add(chef);
                chef.useSkillData.multipleData.onExpireChange += onMultipleUseSkillChefExpireChange;
                chef.useSkillData.multipleData.onExpireOver += onMultipleUseSkillChefExpireOver;
                chef.useSkillData.multipleData.onExpireCallByInterval += onMultipleUseSkillChefExpireCallByInterval;
                _multipleUseSkillMap[chef.useSkillData.multipleData] = chef;
            }
        }
        // Applies the stored expire times once at start, the same way as on a focus regain.
        refreshMultipleUseSkillChefExpireTime(true);
    }

    void stopMultipleUseSkillChef()
    {
        foreach (var chef in _multipleUseSkillChefDatas.ToArray)
        {
            chef.useSkillData.multipleData.onExpireChange -= onMultipleUseSkillChefExpireChange;
            chef.useSkillData.multipleData.onExpireOver -= onMultipleUseSkillChefExpireOver;
            chef.useSkillData.multipleData.onExpireCallByInterval -= onMultipleUseSkillChefExpireCallByInterval;
        }
        _multipleUseSkillChefDatas.Clear();
        _multipleUseSkillMap.Clear();
    }

    void updateMultipleUseSkillChef(float dt)
    {
        foreach (var chef in _multipleUseSkillChefDatas.ToArray)
        {
            chef.useSkillData.multipleData.update(dt);
        }
    }

    void refreshMultipleUseSkillChefExpireTime(bool focusStatus)
    {
        if (!focusStatus)
        {
            return;
        }

        foreach (var chef in _multipleUseSkillChefDatas.ToArray)
        {
            chef.useSkillData.multipleData.setExpireTime(chef.useSkillData.multipleData.expireTime);
        }
    }

    void onMultipleUseSkillChefExpireChange(ResourceMultipleData data)
    {
        handleMultipleUseSkillChefExpire(data);
    }

    void onMultipleUseSkillChefExpireOver(ResourceMultipleData data)
    {
        handleMultipleUseSkillChefExpire(data);
    }

    /// <summary>
    /// Copies the multiple data's timing state back into the chef's use-skill fields for saving;
    /// skipped unless the data reports expireChanged or force is passed.
    /// </summary>
    void handleMultipleUseSkillChefExpire(ResourceMultipleData data, bool force = false)
    {
        if (!data.expireChanged && !force)
        {
            return;
        }
        ChefData chefData = _multipleUseSkillMap[data];
        chefData.useSkillData.multipleExpiredTime = data.expireTime;
        chefData.useSkillData.multipleInterval = data.interval;
        chefData.useSkillData.multipleIntervalCount = data.intervalCount;
        chefData.useSkillData.multipleIntervalSuccess = data.intervalSuccess;
        saveChef();
    }

    /// <summary>
    /// Each interval strike hits the boss if it can be attacked; otherwise success is set to false
    /// for the caller. Damage is the boss health times 1, or times 0.02 on the stage's last wave,
    /// so 5000 health on the last wave takes 100.
    /// </summary>
    void onMultipleUseSkillChefExpireCallByInterval(ResourceMultipleData data, ref bool success)
    {
        var boss = mainNode.unitMgr.boss;
        if (!boss.canBeAttacked)
        {
            success = false;
            return;
        }

        var addition = bossData.lastWave ? 0.02f : 1f;
        var damage = boss.bossData.health * addition;

        var chefData = _multipleUseSkillMap[data];
        mainNode.playChefAttackAni(chefData.id, damage);
        success = true;
    }

    /// <summary>
    /// Collect keys are the event's food key followed by the id. Id 1 has no reward: claiming it
    /// returns false, and hasClaimFoodCollectReward treats it as already claimed.
    /// </summary>
    public bool claimFoodCollectReward(string foodKey, int id)
    {
        if(id == 1)
        {
            return false;
        }

        return claimCollectReward(foodKey + id);
    }

    /// <summary>
    /// The handler's saveClaimReward decides whether the claim succeeds; only then are the rewards
    /// granted, with savePiggyBank set, and the collect module marked dirty.
    /// </summary>
    public bool claimCollectReward(string key)
    {
        var result = CollectDataHandler.Instance.saveClaimReward(key);
        if (result)
        {
            var rewardList = CollectDataHandler.Instance.getRewardList(key);

            if(rewardList != null)
            {
                ClaimRewardParameters pm = new ClaimRewardParameters();
                pm.savePiggyBank = true;

                claimRewardListByParameters(rewardList, pm);
            }
            addCacheData("collect");
        }
        
        return result;
    }

    public bool hasClaimFoodCollectReward(string foodKey, int id)
    {
        if(id == 1)
        {
            return true;
        }


        return hasClaimCollectReward(foodKey + id);
    }

    public bool hasClaimCollectReward(string key)
    {
        return CollectDataHandler.Instance.getClaimReward(key);
    }

    public ObjectKeyCount getFoodCollectReward(string foodKey, int id)
    {
        return getCollectReward(foodKey + id);
    }

    /// <summary>
    /// Only the first reward of the key's list is shown; null when the key has no list.
    /// </summary>
    public ObjectKeyCount getCollectReward(string key)
    {
        var rewardList = CollectDataHandler.Instance.getRewardList(key);
        if(rewardList == null)
        {
            return null;
        }

        return rewardList[0];
    }

    public bool hasClaimCollectReward()
    {
        return hasClaimFoodCollectReward();
    }

    /// <summary>
    /// Scans each event's food ids from 1 up to its config MaxFoodId and reports any id at or below
    /// the event's historyFoodId whose reward is unclaimed. With historyFoodId 4 and ids 2 and 3
    /// claimed, id 4 is still claimable.
    /// </summary>
    public bool hasClaimFoodCollectReward()
    {
        foreach (var item in allEventDataList)
        {
            var foodKey = item.foodKey;
            var maxFoodId = item.config.MaxFoodId;
            for (int j = 1; j <= maxFoodId; j++)
            {
                var hasClaimed = hasClaimFoodCollectReward(foodKey, j);
                var canClaim = j <= item.historyFoodId;
                if(!hasClaimed && canClaim)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The same scan, returning the first event that has a claimable id, or null.
    /// </summary>
    public EventData getClaimFoodCollectRewardEventData()
    {
        foreach (var item in allEventDataList)
        {
            var foodKey = item.foodKey;
            var maxFoodId = item.config.MaxFoodId;
            for (int j = 1; j <= maxFoodId; j++)
            {
                var hasClaimed = hasClaimFoodCollectReward(foodKey, j);
                var canClaim = j <= item.historyFoodId;
                if (!hasClaimed && canClaim)
                {
                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The same scan for one event, returning its lowest claimable id, or 0.
    /// </summary>
    public int getClaimFoodCollectRewardFoodId(EventData eventData)
    {
        var foodKey = eventData.foodKey;
        var maxFoodId = eventData.config.MaxFoodId;
        for (int j = 1; j <= maxFoodId; j++)
        {
            var hasClaimed = hasClaimFoodCollectReward(foodKey, j);
            var canClaim = j <= eventData.historyFoodId;
            if (!hasClaimed && canClaim)
            {
                return j;
            }
        }
        return 0;
    }

    /// <summary>
    /// Event data for the scene loaded at preload; isEvent marks event scenes, where exp, total
    /// gold and chef bonuses are skipped.
    /// </summary>
    public EventData currentEventData { get; private set; }

    public EventData[] eventDataList
    {
        get
        {
            return EventDataHandler.Instance.eventDataList;
        }
    }

    public EventData[] allEventDataList
    {
        get
        {
            return EventDataHandler.Instance.allEventDataList;
        }
    }

    /// <summary>
    /// Outside event scenes, true when some event is unlocked but has no food made yet
    /// (currentFoodId 0).
    /// </summary>
    public bool hasJustUnlockEvent
    {
        get
        {
            if (currentEventData.isEvent)
            {
                return false;
            }

            var eventDataList = this.eventDataList;
            foreach (var item in eventDataList)
            {
                if (item.status == EventStatus.Unlock && item.currentFoodId == 0)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Outside event scenes, true when any event status comes after Lock in enum order.
    /// </summary>
    public bool hasUnlockEvent
    {
        get
        {
            if (currentEventData.isEvent)
            {
                return false;
            }

            foreach (var item in eventDataList)
            {
                if (item.status > EventStatus.Lock)
                {
                    return true;
                }
            }
            return false;
        }
    }

    void preloadEvent()
    {
        Debug.Log("preloadEvent:" + SettingManager.Instance.currentSceneName);
        // Loaded from the current scene name; its updateUnlockSystem is handed to the unlock
        // handler before any start method checks unlocks.
        currentEventData = EventDataHandler.Instance.getEventData(SettingManager.Instance.currentSceneName);

        UnlockSystemDataHandler.Instance.updateUnlockSystem = currentEventData.updateUnlockSystem;

        addCacheData("event");

        ChannelManager.Instance.TrackingScreenView(currentEventData.config.Key);
    }

    void startEvent()
    {
        // One EventUIData is built per event in allEventDataList, so getEventUIData can index any
        // of those ids directly.
        _eventUIDatas = new Dictionary<int, EventUIData>();

        var datas = allEventDataList;
        foreach (var item in datas)
        {
            var data = new EventUIData(item, this);
            _eventUIDatas[item.id] = data;
        }
    }

    void stopEvent()
    {
        _eventUIDatas.Clear();

        EventDataHandler.Instance.cleanUIData();
    }

    Dictionary<int, EventUIData> _eventUIDatas;

    public EventUIData getEventUIData(int id)
    {
        // The entry is refreshed on every fetch so callers see current values; an id that was not
        // in allEventDataList at start throws from the dictionary indexer.
        var result = _eventUIDatas[id];
        result.updateValue();
        return result;
    }

    void startFaceBook()
    {
        // Login failure and login end events from FacebookManager and UserBaseDataHandler all lead
        // to refreshFacebookMultiply, which redraws the output UI through mainNode.
        FacebookManager.Instance.LoginFailEvent += refreshFacebookMultiply;
        UserBaseDataHandler.Instance.FacebookLoginFailEvent += refreshFacebookMultiply;
        UserBaseDataHandler.Instance.FacebookLoginEndEvent += refreshFacebookMultiply;
    }

    void stopFaceBook()
    {
        FacebookManager.Instance.LoginFailEvent -= refreshFacebookMultiply;
        UserBaseDataHandler.Instance.FacebookLoginFailEvent -= refreshFacebookMultiply;
        UserBaseDataHandler.Instance.FacebookLoginEndEvent -= refreshFacebookMultiply;
    }

    void refreshFacebookMultiply()
    {
        mainNode.updateOutputUI();
    }

    /// <summary>
    /// 总共可现实多少种food
    /// </summary>
    public int maxId
    {
        get
        {
            return FoodDataHandler.Instance.ConfigRoot.MaxId;
        }
    }

    /// <summary>
    /// 最多多少圈
    /// </summary>
    public int maxCircle
    {
        get
        {
            return 100;
        }
    }

    /// <summary>
    /// 生产面包时间
    /// </summary>
    public float produceInterval
    {
        get
        {
            // A chef reduction rate of 0.4 turns a configured interval of 10 into 4.
            return FoodDataHandler.Instance.ConfigRoot.ProduceInterval * chefProduceReduceDelayRate;
        }
    }


    /// <summary>
    /// 最大购买面包等级
    /// </summary>
    public int currentBuyId
    {
        get
        {
            return FoodDataHandler.Instance.getCurrentBuyId;
        }
    }
    /// <summary>
    /// 最大购买面包等级
    /// </summary>
    public int currentLimitBuyId
    {
        get
        {
            return FoodDataHandler.Instance.propertyConfig.LimitBuyId;
        }
    }

    /// <summary>
    /// 历史最高面包等级
    /// </summary>
    public int currentMaxId
    {
        get
        {
            return FoodDataHandler.Instance.currentMaxId;
        }
    }

    /// <summary>
    /// 当前等级面包配置
    /// </summary>
    public FoodPropertyConfig currentFoodPropertyConfig
    {
        get
        {
            // The property list is indexed by food id minus one, so currentMaxId 1 reads entry 0.
            return FoodDataHandler.Instance.ConfigRoot.Property[currentMaxId - 1];
        }
    }

    public bool canTapProperty
    {
        get
        {
            return currentMaxId >= 5;
        }
    }

    void startFood()
    {
        // Output, circle time and base cost are memoized per id for the whole session; stopFood
        // clears only the UI cache.
        _foodOutput = new Dictionary<int, double>();
        _foodCircleTime = new Dictionary<int, float>();
        _foodBaseCost = new Dictionary<int, double>();
        _foodUIDatas = new Dictionary<int, FoodUIData>();

        _foodAutoProduceIndex = 0;
    }

    void stopFood()
    {
        _foodUIDatas.Clear();
    }

    /// <summary>
    /// Position in the auto-produce id rotation; reset whenever the highest food id changes.
    /// </summary>
    int _foodAutoProduceIndex;

    public FoodData getNextFoodData(int id, int source)
    {
        return FoodDataHandler.Instance.getNextFoodData(id, source);
    }

    public IEnumerable<FoodData> getFoodDatas()
    {
        foreach (var item in FoodDataHandler.Instance.foodDatas.Values)
        {
            yield return item;
        }
    }

    public void addFood(FoodData data, int source)
    {
        FoodDataHandler.Instance.addFood(data, source);

        // Only sources listed in CountFoodSources raise the food's count. That count is the
        // exponent in getFoodCost, so these additions make the next gold buy of that id cost more.
        if (FoodSource.CountFoodSources.Contains(source))
        {
            FoodDataHandler.Instance.addFoodCount(data.id, 1);
        }

        // Merges add exp and may raise the highest id with a popup and tracking. Other sources set
        // the highest id only while the event has none yet (currentFoodId 0), and without a popup.
        if ((source == FoodSource.Compound) || (source == FoodSource.AutoCompound))
        {
            FoodDataHandler.Instance.compoundCount++;

            addExp(getFoodExp(data.id));
            int prevMaxId = currentMaxId;
            int maxId = Mathf.Max(prevMaxId, data.id);
            if (maxId > prevMaxId)
            {
                onChangeMaxFoodId(maxId, true, true);
            }
        }
        else if (currentEventData.currentFoodId == 0)
        {
            onChangeMaxFoodId(data.id, false);
        }

        GuideDataHandler.PostNotificationGuide8();

        // The actual count rises for every source.
        FoodDataHandler.Instance.addFoodActualCount(data.id, 1);

        saveFood();
    }

    public void removeFood(FoodData data)
    {
        FoodDataHandler.Instance.removeFood(data);

        saveFood();
    }

    public void saveFood()
    {
        // Food changes also touch plates, so both modules are marked.
        addCacheData("plate");
        addCacheData("food");
    }

    public void addFoodProduce(int id, int source)
    {
        FoodDataHandler.Instance.produceDatas.Add(new FoodProduceData(id, source));
    }

    /// <summary>
    /// Counts foods with status 3; checkFoodCircleCount compares this with maxCircle.
    /// </summary>
    public int getFoodCircleCount()
    {
        int result = 0;
        foreach (var item in getFoodDatas())
        {
            if (item.status == 3)
            {
                result++;
            }
        }
        return result;
    }

    public double getOfflineOutputByNotification()
    {
        // Output estimate for a notification; the time is 43200 or offlineMaxTime, whichever is
        // lower.
        var ti = Mathf.Min(43200, offlineMaxTime);
        return getOfflineOutputByTime(ti);
    }

    /// <summary>
    /// Output without the speed multiplier, times the chef offline addition when byChef is set,
    /// times time: an output of 50, an addition of 1.2 and time 600 give 36000.
    /// </summary>
    public double getOfflineOutputByTime(int time, bool byChef = true)
    {
        return getAllFoodOutputByLogic(false) * (byChef ? chefOfflineAddition : 1) * time;
    }

    /// <summary>
    /// 获取自动生成最大时间的面包产量吧
    /// </summary>
    /// <returns></returns>
    public double getTimePropFoodOutput()
    {
        // Sums the base output of the foods with the highest ids, at most maxCircle of them, taken
        // in descending id order and whatever their status.
        var datas = DictionaryConvert.getValuesList(FoodDataHandler.Instance.foodDatas);
        datas.Sort((x, y) => x.id.CompareTo(y.id) * -1);

        var count = maxCircle;
        var index = 0;
        var result = 0d;
        foreach (var item in datas)
        {
            result += getFoodBaseOutput(item);
            index++;
            if(index >= count)
            {
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Base output of foods with status 2, times the gold multiplier when byGold is set, times 0.08
    /// × 2 and chefOutputRate: a base of 1000 with both multipliers at 1 gives 160.
    /// </summary>
    public double getAllFoodOutputByTime(bool byGold = true)
    {
        var result = 0d;
        foreach (var item in getFoodDatas())
        {
            if (item.status == 2)
            {
                result += getFoodBaseOutput(item);
            }
        }
        var addition = 0.08f;
        return result * (byGold ? multipleGold : 1) * addition * 2 * chefOutputRate;
    }

    /// <summary>
    /// The same status-2 base sum, scaled by gold, optionally by speed, and by the chef output
    /// rate; the offline formulas pass bySpeed false.
    /// </summary>
    public double getAllFoodOutputByLogic(bool bySpeed = true, bool byGold = true)
    {
        return getAllFoodOutput() * (byGold ? multipleGold : 1) * (bySpeed ? multipleSpeed : 1) * chefOutputRate;
    }

    double getAllFoodOutput()
    {
        var result = 0d;
        foreach (var item in getFoodDatas())
        {
            if (item.status == 2)
            {
                result += getFoodBaseOutput(item);
            }
        }
        return result;
    }

    public double getFoodOutput(FoodData data)
    {
        return getFoodOutput(data.id);
    }

    public double getFoodOutput(int foodId)
    {
        return getFoodBaseOutput(foodId) * multipleGold * chefOutputRate;
    }

    Dictionary<int, double> _foodOutput;

    public double getFoodBaseOutput(FoodData data)
    {
        return getFoodBaseOutput(data.id);
    }

    /// <summary>
    /// Base output is Base.Output times one Rate.Output factor per step up to foodId, reusing the
    /// last factor past the end of the list, and is memoized per id. Base 10 with factors [2, 3]
    /// gives 10 × 2 × 3 × 3 = 180 for id 3.
    /// </summary>
    public double getFoodBaseOutput(int foodId)
    {
        double value = 0;
        if (_foodOutput.TryGetValue(foodId, out value))
        {
            return value;
        }
        var Base = FoodDataHandler.Instance.ConfigRoot.Base;
        var Rate = FoodDataHandler.Instance.ConfigRoot.Rate;
        var baseOutput = Base.Output;
        var outputValues = Rate.Output;
        double result = baseOutput;
        for (int i = 0; i < foodId; i++)
        {
            if (i >= outputValues.Count)
            {
                result *= outputValues[outputValues.Count - 1];
            }
            else
            {
                result *= outputValues[i];
            }
        }
        _foodOutput[foodId] = result;
        return result;
    }

    public const float FoodCircleLength = 6f;

    Dictionary<int, float> _foodCircleTime;

    /// <summary>
    /// Time for one circle is FoodCircleLength divided by baseSpeed × rateSpeed^(id-1): baseSpeed
    /// 2, rateSpeed 1.5 and id 3 give a speed of 4.5 and 6 / 4.5 ≈ 1.33. Memoized per id.
    /// </summary>
    public float getFoodCircleTime(FoodData data)
    {
        float value = 0;
        if (_foodCircleTime.TryGetValue(data.id, out value))
        {
            return value;
        }

        var Base = FoodDataHandler.Instance.ConfigRoot.Base;
        var Rate = FoodDataHandler.Instance.ConfigRoot.Rate;
        float baseSpeed = Base.Speed;
        float rateSpeed = Rate.Speed;

        value = Mathf.Pow(rateSpeed, data.id - 1) * baseSpeed;

        value = FoodCircleLength / value;

        _foodCircleTime[data.id] = value;
        return value;
    }

    public double getFoodCirleOutput(FoodData data)
    {
        return getFoodOutput(data) * getFoodCircleTime(data);
    }

    Dictionary<int, double> _foodBaseCost;

    /// <summary>
    /// Gold cost after the chef buy-skill multiplier.
    /// </summary>
    public double getFoodCostByLogic(int foodId)
    {
        return getFoodCost(foodId) * chefBuyRate;
    }

    /// <summary>
    /// Cost is a memoized base, built like base output from Base.Cost and Rate.Cost, then
    /// multiplied by the id's ExtraCost raised to the number of that food counted so far. The memo
    /// holds the value before that power, so purchases never change it. Base 100, Rate.Cost [2] and
    /// id 2 give 400; ExtraCost 1.2 and count 3 give 400 × 1.728 = 691.2.
    /// </summary>
    public double getFoodCost(int foodId)
    {
        var Base = FoodDataHandler.Instance.ConfigRoot.Base;
        var Rate = FoodDataHandler.Instance.ConfigRoot.Rate;
        var baseCost = Base.Cost;
        var costValues = Rate.Cost;

        double old = 0;
        if (!_foodBaseCost.TryGetValue(foodId, out old))
        {
            old = baseCost;
            for (int i = 0; i < foodId; i++)
            {
                if (i >= costValues.Count)
                {
                    old *= costValues[costValues.Count - 1];
                }
                else
                {
                    old *= costValues[i];
                }
            }

            _foodBaseCost[foodId] = old;
        }


        int count = 0;
        // A missing count leaves count at 0, so the power is 1.
        FoodDataHandler.Instance.foodCounts.TryGetValue(foodId, out count);
        var rateValues = Rate.ExtraCost;
        var rate = rateValues[Mathf.Clamp(foodId - 1, 0, rateValues.Count - 1)];
        old *= Mathd.Pow(rate, count);

        return old;
    }

    /// <summary>
    /// The gem price is the first cost entry of the food's GemCostId.
    /// </summary>
    public double getFoodCostGem(int foodId)
    {
        var config = FoodDataHandler.Instance.getPropertyConfig(foodId);
        var keyCount = ConfigHandler<CostDataHandler>.Instance.GetFirstCost(config.GemCostId);

        return keyCount.Count;
    }

    /// <summary>
    /// Cycles through the configured auto-produce ids: with ids [1, 2, 3] and the index at 4, 4 % 3
    /// = 1 gives 2, and the index moves on to 5.
    /// </summary>
    public int getFoodAutoId()
    {
        var autoProduceConfig = FoodDataHandler.Instance.propertyConfig.Produce;
        
        var index = _foodAutoProduceIndex % autoProduceConfig.Id.Count;
        var result = autoProduceConfig.Id[index];

        _foodAutoProduceIndex++;

        return result;
    }

    public int getFirstFoodAutoId()
    {
        return FoodDataHandler.Instance.propertyConfig.Produce.Id[0];
    }

    public bool checkFoodCircleCount()
    {
        return getFoodCircleCount() < maxCircle;
    }

    /// <summary>
    /// Exp per food from the property list, indexed by id minus one.
    /// </summary>
    public long getFoodExp(int foodId)
    {
        return FoodDataHandler.Instance.ConfigRoot.Property[foodId - 1].Exp;
    }

    Dictionary<int, FoodUIData> _foodUIDatas;

    /// <summary>
    /// Cached per id and refreshed on each fetch.
    /// </summary>
    public FoodUIData getFoodUIData(int id)
    {
        FoodUIData food = null;
        if(!_foodUIDatas.TryGetValue(id, out food))
        {
            food = new FoodUIData(id, this);
            _foodUIDatas[id] = food;
        }
        food.updateValue();
        return food;
    }

    public int getPrevCircleDiff(int level)
    {
        return 0;
    }

    /// <summary>
    /// Central update when the highest food id changes. It resets the auto-produce rotation,
    /// updates the handler and the event data (history keeps the maximum), clears the merge
    /// counter, rebuilds the ads upgrade data for the new id, marks unlockSystem and event dirty
    /// and notifies listeners. Tracking runs only when track is set, using the event variant inside
    /// event scenes.
    /// </summary>
    void onChangeMaxFoodId(int maxFoodId, bool popupWindow, bool track = false)
    {
        _foodAutoProduceIndex = 0;

        FoodDataHandler.Instance.currentMaxId = maxFoodId;
        UnlockSystemDataHandler.Instance.checkUnlockSystemByFoodId(maxFoodId);

        currentEventData.currentFoodId = maxFoodId;
        if (currentEventData.historyFoodId < currentEventData.currentFoodId)
        {
            currentEventData.historyFoodId = currentEventData.currentFoodId;
        }

        FoodDataHandler.Instance.compoundCount = 0;

        reloadAdsUpgradeData();
        addCacheData("unlockSystem");

        addCacheData("event");

        changeMaxFoodIdEvent(maxFoodId, popupWindow);

        if(!track)
        {
            return;
        }

        if (currentEventData.isEvent)
        {
            ChannelManager.Instance.TrackingEventLevelAchievedEvent(
                DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, 
                maxFoodId, currentEventData.id);
        }
        else
        {
            ChannelManager.Instance.TrackingLevelAchievedEvent(
                DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId, maxFoodId);
        }
    }

    /// <summary>
    /// Returns the 1-based position of the first property whose LimitBuyId reaches id, or maxId if
    /// none does: LimitBuyIds [1, 1, 2, 3] and id 2 give 3.
    /// </summary>
    public int getUnlockLimitBuyId(int id)
    {
        var searchIndex = 0;
        foreach (var config in FoodDataHandler.Instance.ConfigRoot.Property)
        {
            if(config.LimitBuyId >= id)
            {
                return searchIndex + 1;
            }
            searchIndex++;
        }
        return maxId;
    }

    /// <summary>
    /// Scans ids 1 to currentMaxId for those shown and buyable with gold, and returns the one with
    /// the lowest price, keeping the lower id on ties, or -1 when none qualify.
    /// </summary>
    public int getCheapestFood()
    {
        var cheapestId = -1;
        var minCost = double.MaxValue;
        for (int i = 0; i < currentMaxId; i++)
        {
            var searchId = i + 1;
            var uiData = getFoodUIData(searchId);
            if(!uiData.isShowGold || !uiData.canGoldBuy)
            {
                continue;
            }

            if(uiData.price < minCost)
            {
                cheapestId = searchId;
                minCost = uiData.price;
            }
        }
        return cheapestId;
    }

    public int getActualFoodCount(int foodId)
    {
        int result = 0;
        FoodDataHandler.Instance.foodActualCounts.TryGetValue(foodId, out result);
        return result;
    }

    /// <summary>
    /// Every assignment restarts the phase timer and sets up the new phase. Check and Prepare poll
    /// once a second, and Prepare also fixes the target server time one interval ahead (4 seconds
    /// in test mode). StayPrepare picks the config and announces it, Stay lasts the configured stay
    /// time, and Over ends with delay 0, so the next update moves on to Prepare.
    /// </summary>
    FreeGemGiftStatus freeGemGiftStatus
    {
        get
        {
            return _freeGemGiftStatus;
        }
        set
        {
            var old = _freeGemGiftStatus;
            _freeGemGiftStatus = value;
            _currentFreeGemGiftDelay = 0;
            if (_freeGemGiftStatus == FreeGemGiftStatus.Check)
            {
                _freeGemGiftDelay = 1;
            }
            else if (_freeGemGiftStatus == FreeGemGiftStatus.Prepare)
            {
                _freeGemGiftDelay = 1;
                _freeGemGiftTargetTime = NTPManger.Instance.doubleTime +
                    (_freeGemGiftTest ? 4 : FreeGemGiftDataHandler.Instance.freeGemGiftConfig.interval);
            }
            else if (_freeGemGiftStatus == FreeGemGiftStatus.StayPrepare)
            {
                _currentFreeGemGiftConfig = getCurrentFreeGemGiftConfig();

                prepareAppearFreeGemGiftEvent(_currentFreeGemGiftConfig);
            }
            else if (_freeGemGiftStatus == FreeGemGiftStatus.Stay)
            {
                _freeGemGiftDelay = FreeGemGiftDataHandler.Instance.freeGemGiftConfig.stayTime;
            }
            else if (_freeGemGiftStatus == FreeGemGiftStatus.Over)
            {
                _freeGemGiftDelay = 0;
                // The disappear event fires only when leaving a gift that was shown, not when a
                // gift is cancelled during StayPrepare.
                if (old == FreeGemGiftStatus.Stay)
                {
                    disappearFreeGemGiftEvent(_currentFreeGemGiftConfig);
                }
                _currentFreeGemGiftConfig = null;
            }
        }
    }

    public FreeGemGiftConfig getCurrentFreeGemGiftConfig()
    {
        return getFreeGemGiftConfig();
    }

    /// <summary>
    /// Rewards follow the fixed sequence by claim index. Past its end, one entry of rewardList is
    /// chosen at random, shifted by one and wrapped: with 3 entries and a drawn 2, (2 + 1) % 3 = 0.
    /// </summary>
    FreeGemGiftConfig getFreeGemGiftConfig()
    {
        if (_freeGemGiftIndex >= FreeGemGiftDataHandler.Instance.freeGemGiftConfig.rewardSequence.Count)
        {
            var count = FreeGemGiftDataHandler.Instance.freeGemGiftConfig.rewardList.Count;
            var index = IntConvert.toCCRandomIndex(count) + 1;
            index = index % count;
            return FreeGemGiftDataHandler.Instance.freeGemGiftConfig.rewardList[index];
        }
        else
        {
            return FreeGemGiftDataHandler.Instance.freeGemGiftConfig.rewardSequence[_freeGemGiftIndex];
        }
    }

    public float freeGemGiftStayDelay
    {
        get
        {
            // Seconds left in the Stay phase; 0 in any other phase.
            return freeGemGiftStatus == FreeGemGiftStatus.Stay ? _freeGemGiftDelay - _currentFreeGemGiftDelay : 0f;
        }
    }

    float _currentFreeGemGiftDelay;
    float _freeGemGiftDelay;
    double _freeGemGiftTargetTime;
    int _freeGemGiftIndex;

    bool _freeGemGiftTest;

    FreeGemGiftConfig _currentFreeGemGiftConfig;
    FreeGemGiftStatus _freeGemGiftStatus;

    public bool canUpdateFreeGemGift
    {
        get
        {
            // Gifts keep cycling only while the claim count is below the configured limit.
            return FreeGemGiftDataHandler.Instance.freeGemGiftConfig.claimLimitCount >
                FreeGemGiftDataHandler.Instance.claimCount;
        }
    }

    void startFreeGemGift()
    {
        // An already unlocked system starts the interval wait; otherwise the phase machine polls
        // for the unlock every second. The claim index starts from the handler's stored sequence
        // count.
        var isSystemUnlocked = UnlockSystemDataHandler.Instance.isSystemUnlocked(
                "freeGemGift", null, false);
        freeGemGiftStatus = isSystemUnlocked ? FreeGemGiftStatus.Prepare : FreeGemGiftStatus.Check;

        _freeGemGiftIndex = FreeGemGiftDataHandler.Instance.sequenceCount;
    }

    void updateFreeGemGift(float dt)
    {
        // The once-a-minute claim refresh runs before the limit check, so a reset claim count can
        // restart the cycle. StayPrepare has no timed exit here: it is left through
        // setFreeGemGiftStayStatus, createFreeGemGiftFail or setFreeGemGiftOverStatus.
        updateCheckRefreshFreeGemGift(dt);

        if (!canUpdateFreeGemGift)
        {
            return;
        }

        _currentFreeGemGiftDelay += dt;
        if (_freeGemGiftStatus == FreeGemGiftStatus.Check)
        {
            if (_currentFreeGemGiftDelay >= _freeGemGiftDelay)
            {
                var isSystemUnlocked = UnlockSystemDataHandler.Instance.isSystemUnlocked(
                    "freeGemGift", null, false);
                // Once unlocked, the first gift appears without waiting an interval.
                freeGemGiftStatus = isSystemUnlocked ? FreeGemGiftStatus.StayPrepare : FreeGemGiftStatus.Check;
            }
        }
        else if (_freeGemGiftStatus == FreeGemGiftStatus.Prepare)
        {
            if (_currentFreeGemGiftDelay >= _freeGemGiftDelay)
            {
                if (NTPManger.Instance.doubleTime >= _freeGemGiftTargetTime)
                {
                    freeGemGiftStatus = FreeGemGiftStatus.StayPrepare;
                }
                else
                {
                    // The poll timer starts again until server time reaches the target.
                    _currentFreeGemGiftDelay = 0;
                }
            }
        }
        else if (_freeGemGiftStatus == FreeGemGiftStatus.Stay)
        {
            if (_currentFreeGemGiftDelay >= _freeGemGiftDelay)
            {
                freeGemGiftStatus = FreeGemGiftStatus.Over;
            }
        }
        else if (_freeGemGiftStatus == FreeGemGiftStatus.Over)
        {
            if (_currentFreeGemGiftDelay >= _freeGemGiftDelay)
            {
                freeGemGiftStatus = FreeGemGiftStatus.Prepare;
            }
        }
    }

    public void setFreeGemGiftOverStatus()
    {
        // Cancels a pending or shown gift; other phases are left as they are.
        if (_freeGemGiftStatus == FreeGemGiftStatus.StayPrepare || _freeGemGiftStatus == FreeGemGiftStatus.Stay)
        {
            freeGemGiftStatus = FreeGemGiftStatus.Over;
        }
    }

    void saveFreeGemGift()
    {
        // Keeps the local claim index equal to the handler's sequence count after a claim.
        _freeGemGiftIndex = FreeGemGiftDataHandler.Instance.sequenceCount;

        addCacheData("freeGemGift");
    }

    public void createFreeGemGiftSuccess(FreeGemGiftConfig freeGemGiftConfig)
    {

    }

    public void createFreeGemGiftFail()
    {
        // The fields are set directly, bypassing the setter, so no event fires and the gift is
        // tried again one second later.
        _freeGemGiftStatus = FreeGemGiftStatus.Prepare;
        _freeGemGiftDelay = 1;
        _freeGemGiftTargetTime = NTPManger.Instance.doubleTime + 1;
        _currentFreeGemGiftDelay = 0;
    }

    public void setFreeGemGiftStayStatus(FreeGemGiftConfig freeGemGiftConfig)
    {
        // The gift has been shown: Stay starts its timer and listeners get the appear event.
        freeGemGiftStatus = FreeGemGiftStatus.Stay;
        appearFreeGemGiftEvent(freeGemGiftConfig);
    }

    public void testFreeGemGift()
    {
        // Test mode shortens the Prepare wait to 4 seconds, including the current wait if already
        // in Prepare.
        _freeGemGiftTest = true;
        if (_freeGemGiftStatus == FreeGemGiftStatus.Prepare)
        {
            _freeGemGiftTargetTime = NTPManger.Instance.doubleTime + 4;
        }
    }

    float _currentCheckFreeGemGiftDelay;

    void updateCheckRefreshFreeGemGift(float dt)
    {
        // Limits the claim-count check to once per 60 seconds of accumulated dt.
        _currentCheckFreeGemGiftDelay += dt;
        if(_currentCheckFreeGemGiftDelay < 60)
        {
            return;
        }

        _currentCheckFreeGemGiftDelay = 0;

        checkRefreshFreeGemGift();
    }

    public void checkRefreshFreeGemGift()
    {
        // Resets the claim count when checkFirstLoginByLastTime finds the last refresh before
        // today's local midnight, and records now as the new refresh time; the module is marked
        // dirty in both cases.
        var time = NTPManger.Instance.doubleTime;
        double lastTime = FreeGemGiftDataHandler.Instance.lastRefreshClaimTime;
        var firstLogin = checkFirstLoginByLastTime(lastTime);
        if(firstLogin)
        {
            FreeGemGiftDataHandler.Instance.claimCount = 0;
            FreeGemGiftDataHandler.Instance.lastRefreshClaimTime = time;

            Debug.Log("checkRefresClaimCount, FreeGemGiftDataHandler.Instance.claimCount = 0");
        }

        addCacheData("freeGemGift");
    }

    public bool isGourmetFree
    {
        get
        {
            // A visit counts as free until one free claim has been used.
            return GourmetDataHandler.Instance.freeCount < 1;
        }
    }

    /// <summary>
    /// The same phase machine as the free gem gift, with two additions. Prepare clears the force
    /// flag. StayPrepare decides, before choosing from the forced or normal list, whether this
    /// appearance will advance the list index (only when not free), and Over then advances the
    /// index of the list that was used.
    /// </summary>
    GourmetStatus gourmetStatus
    {
        get
        {
            return _gourmetStatus;
        }
        set
        {
            var old = _gourmetStatus;
            _gourmetStatus = value;
            _currentGourmetDelay = 0;
            if (_gourmetStatus == GourmetStatus.Check)
            {
                _gourmetDelay = 1;
            }
            else if (_gourmetStatus == GourmetStatus.Prepare)
            {
                _gourmetDelay = 1;
                _gourmetTargetTime = NTPManger.Instance.doubleTime +
                    (_gourmetTest ? 4 : GourmetDataHandler.Instance.gourmetConfig.interval);

                _gourmetForce = false;
            }
            else if (_gourmetStatus == GourmetStatus.StayPrepare)
            {
                // Set before the config is chosen, because getGourmetConfig reads it to decide
                // whether to step past entries it cannot use.
                _updateGourmetIndex = !isGourmetFree;
                if (_gourmetForce)
                {
                    _currentGourmetConfig = getCurrentForceGourmetConfig();
                }
                else
                {
                    _currentGourmetConfig = getCurrentGourmetConfig();
                }
                prepareAppearGourmetEvent(_currentGourmetConfig);
            }
            else if (_gourmetStatus == GourmetStatus.Stay)
            {
                _gourmetDelay = GourmetDataHandler.Instance.gourmetConfig.stayTime;
            }
            else if (_gourmetStatus == GourmetStatus.Over)
            {
                _gourmetDelay = 0;
                if (old == GourmetStatus.Stay)
                {
                    disappearGourmetEvent(_currentGourmetConfig);
                }
                if (_updateGourmetIndex)
                {
                    if (_gourmetForce)
                    {
                        _forceGourmetIndex++;
                    }
                    else
                    {
                        _gourmetIndex++;
                    }
                }
                _currentGourmetConfig = null;
            }
        }
    }

    float _currentGourmetDelay;
    float _gourmetDelay;
    double _gourmetTargetTime;
    int _gourmetIndex;
    int _forceGourmetIndex;

    bool _gourmetTest;

    GourmetConfig _currentGourmetConfig;
    bool _gourmetForce;
    bool _updateGourmetIndex;
    GourmetStatus _gourmetStatus;

    public GourmetConfig getCurrentGourmetConfig()
    {
        return getGourmetConfig(GourmetDataHandler.Instance.gourmetConfig.list, ref _gourmetIndex);
    }

    public GourmetConfig getCurrentForceGourmetConfig()
    {
        return getGourmetConfig(GourmetDataHandler.Instance.gourmetConfig.forceList, ref _forceGourmetIndex);
    }

    /// <summary>
    /// Walks the list from the saved index, wrapping with modulo, looking for an entry whose food
    /// id has been reached and which is not autoAttack while auto-attack time remains. When
    /// _updateGourmetIndex is false the index never moves, so every pass checks the same entry and
    /// the result is that entry or null. A chosen gold entry has its amounts recomputed from the
    /// current top-food output.
    /// </summary>
    GourmetConfig getGourmetConfig(List<GourmetConfig> list, ref int index)
    {
        for (int i = 0; i < list.Count; i++)
        {
            var searchItem = list[index % list.Count];
            bool result = searchItem.foodId <= currentMaxId;
            var result1 = autoAttackMultipleData.isExpired || searchItem.type != "autoAttack";
            result = result && result1;

            if (result)
            {
                if(searchItem.type == "gold")
                {
                    var output = getTimePropFoodOutput();
                    // Output 200 and adsDuration 30 give adsGold 6000.
                    searchItem.gold.adsGold = searchItem.gold.adsDuration * output;
                    searchItem.gold.noAdsGold = searchItem.gold.noAdsDuration * output;
                }
                return searchItem;
            }

            if(_updateGourmetIndex)
            {
                index = index + 1;
            }
        }
        return null;
    }

    public float gourmetStayDelay
    {
        get
        {
            // Seconds left in Stay; 0 in any other phase.
            return _gourmetStatus == GourmetStatus.Stay ? _gourmetDelay - _currentGourmetDelay : 0f;
        }
    }

    void startGourmet()
    {
        var isSystemUnlocked = UnlockSystemDataHandler.Instance.isSystemUnlocked("gourmet");
        gourmetStatus = isSystemUnlocked ? GourmetStatus.Prepare : GourmetStatus.Check;

        // Both list indexes start at 0 each session, unlike the free gem gift index, which is
        // restored from the handler.
        _gourmetIndex = 0;

        _forceGourmetIndex = 0;
    }

    void updateGourmet(float dt)
    {
        _currentGourmetDelay += dt;
        if (_gourmetStatus == GourmetStatus.Check)
        {
            if(_currentGourmetDelay >= _gourmetDelay)
            {
                var isSystemUnlocked = UnlockSystemDataHandler.Instance.isSystemUnlocked("gourmet");
                gourmetStatus = isSystemUnlocked ? GourmetStatus.StayPrepare : GourmetStatus.Check;
            }
        }
        else if (_gourmetStatus == GourmetStatus.Prepare)
        {
            if (_currentGourmetDelay >= _gourmetDelay)
            {
                if(NTPManger.Instance.doubleTime >= _gourmetTargetTime)
                {
                    gourmetStatus = GourmetStatus.StayPrepare;
                }
                else
                {
                    _currentGourmetDelay = 0;
                }
            }
        }
        else if (_gourmetStatus == GourmetStatus.Stay)
        {
            if (_currentGourmetDelay >= _gourmetDelay)
            {
                gourmetStatus = GourmetStatus.Over;
            }
        }
        else if (_gourmetStatus == GourmetStatus.Over)
        {
            if (_currentGourmetDelay >= _gourmetDelay)
            {
                gourmetStatus = GourmetStatus.Prepare;
            }
        }
    }

    public void setGourmetOverStatus()
    {
        if(_gourmetStatus == GourmetStatus.StayPrepare || _gourmetStatus == GourmetStatus.Stay)
        {
            gourmetStatus = GourmetStatus.Over;
        }
    }

    void saveGourmet()
    {
        addCacheData("gourmet");
    }

    public void createGourmetSuccess(GourmetConfig gourmetConfig)
    {

    }

    public void createGourmetFail()
    {
        // Direct field writes with no events; the visit is tried again one second later.
        _gourmetStatus = GourmetStatus.Prepare;
        _gourmetDelay = 1;
        _gourmetTargetTime = NTPManger.Instance.doubleTime + 1;
        _currentGourmetDelay = 0;
    }

    public void setGourmetStayStatus(GourmetConfig gourmetConfig)
    {
        gourmetStatus = GourmetStatus.Stay;
        appearGourmetEvent(gourmetConfig);
    }

    /// <summary>
    /// Forces an appearance from the forced list. The flag is set before passing through Over, so
    /// any index step in Over applies to the forced index, and StayPrepare then picks from the
    /// forced list at once. Does nothing while the system is still locked (Check).
    /// </summary>
    public void forcePrepareGourmetByBoss()
    {
        if (_gourmetStatus == GourmetStatus.Check)
        {
            return;
        }

        _gourmetForce = true;

        gourmetStatus = GourmetStatus.Over;
        gourmetStatus = GourmetStatus.StayPrepare;
    }

    public void testGourmet()
    {
        // Test mode shortens the Prepare wait to 4 seconds, including the current wait if already
        // in Prepare.
        _gourmetTest = true;
        if (_gourmetStatus == GourmetStatus.Prepare)
        {
            _gourmetTargetTime = NTPManger.Instance.doubleTime + 4;
        }
    }

    public MissionGroupData missionGroup
    {
        get
        {
            return MissionDataHandler.Instance.missionGroup;
        }
    }

    public MissionData[] missionDatas
    {
        get
        {
            return missionGroup.missionDatas.ToArray;
        }
    }

    public MissionData[] missionDataList
    {
        get
        {
            // Missions other than the All type.
            return missionGroup.missionDatas.FindAll(x => x.config.type != MissionType.All).ToArray();
        }
    }

    public MissionData missionAllData
    {
        get
        {
            // The first All-type mission, or null if there is none.
            return missionGroup.missionDatas.Find(x => x.config.type == MissionType.All);
        }
    }

    public bool hadMissionTips
    {
        get
        {
            // Tips show when the group flags them or when some mission is complete and waiting to
            // be claimed.
            return missionGroup.hadTips || hadClaimMission();
        }
    }

    public void startMission()
    {
        // Starts the mission group for the current highest food id; unlockSystem calls this when
        // the mission system unlocks.
        missionGroup.start(currentMaxId);

        saveMission();
    }

    public void statTapButtonMission()
    {
        statMission(MissionType.TapButton);
    }

    public void statHealZombiesMission()
    {
        statMission(MissionType.HealZombies);
    }

    public void statBuyPlantsMission()
    {
        statMission(MissionType.BuyPlants);
    }

    public void statWatchAdsMission()
    {
        statMission(MissionType.WatchAds);
    }

    public void statMission(int type)
    {
        // Adds to the mission group's counter for the type and marks missions dirty.
        missionGroup.statCount(type);

        saveMission();
    }

    public void claimMissionReward(MissionData missionData)
    {
        // Gems are granted only when the mission accepts the claim.
        var result = missionData.claimReward();
        if (!result)
        {
            return;
        }

        addGem(missionData.config.gem);

        saveMission();
    }


    void saveMission()
    {
        addCacheData("mission");
    }

    bool hadClaimMission()
    {
        foreach (var item in missionDatas)
        {
            if(item.status == MissionStatus.Complete)
            {
                return true;
            }
        }
        return false;
    }

    public int offlineMaxTime
    {
        get
        {
            // The configured maximum plus the chef offline time bonus.
            return OfflineDataHandler.Instance.offlineConfig.maxTime + chefOfflineTime;
        }
    }

    public int offlineMinTime
    {
        get
        {
            return OfflineDataHandler.Instance.offlineConfig.minTime;
        }
    }

    void checkPopupOffline()
    {
        var time = currentEventData.offlineDuration;
        if (currentEventData.offlineDuration <= 0)
        {
            return;
        }

        addCacheData("event");


        // Zeroed before the reward is handled, so a later focus regain cannot pay the same absence
        // twice.
        currentEventData.offlineDuration = 0;

        checkPopupOfflineReward(time);
        checkFillPlateByOperate(time);
    }

    void checkPopupOfflineReward(int time)
    {
        // Gold uses the capped time without the chef bonus, and useGold adds it on; 10000 away
        // with a maximum of 7200 uses 7200. Below the minimum time the gold is added directly with
        // no popup; otherwise both amounts and the gold key are stored for the offline reward
        // popup.
        int useableTime = Mathf.Min(time, offlineMaxTime);
        var outputGold = getOfflineOutputByTime(useableTime, false);
        double useGold = outputGold * chefOfflineAddition;

        Debug.Log(string.Format("EventDataHandler.checkPopupOffline:time.{0}, t.{1}, c.{2}, event:{3}", 
            time, useableTime, outputGold, currentEventData.config.Key));

        if (outputGold <= 0)
        {
            return;
        }

        if (useableTime < offlineMinTime)
        {
            addGold(outputGold);
        }
        else
        {
            OfflineDataHandler.Instance.originOfflineAddGold = outputGold;
            OfflineDataHandler.Instance.offlineAddGold = useGold;
            OfflineDataHandler.Instance.resourceGoldKey = currentEventData.goldKey;
            SingletonData<PopupManager>.Instance.AddPopupOption(PopupNodeOption.OfflineRewardNode);
        }
    }

    public bool needFillFoodByOperate;

    void checkFillPlateByOperate(int time)
    {
        // Absences of 180 or more set needFillFoodByOperate.
        if (time < 180)
        {
            return;
        }
        needFillFoodByOperate = true;
    }

    public int currentPlateCount { get; private set; }//当前解锁多少个盘子

    int plateCount
    {
        get
        {
            // Plates allowed now: the count configured for the current stage plus the plates
            // bought with gems.
            return PlateDataHandler.Instance.plateCountConfigs[stageData.stage].count + PlateDataHandler.Instance.gemPlateCount;
        }
    }

    public PlateData[] plateDatas
    {
        get
        {
            return PlateDataHandler.Instance.plateDatas;
        }
    }

    void startPlate()
    {
        currentPlateCount = 0;
        updatePlateStatusByCount();
    }

    /// <summary>
    /// Unlocks the first c plates and locks the rest: c = 8 with 12 plates unlocks indices 0 to 7.
    /// Returns false without touching the plates when the count is unchanged.
    /// </summary>
    bool updatePlateStatusByCount()
    {
        var c = plateCount;
        if (c == currentPlateCount)
        {
            return false;
        }
        currentPlateCount = c;

        var datas = plateDatas;
        for (int i = 0; i < datas.Length; i++)
        {
            var item = datas[i];
            item.status = i < c ? PlateStatus.Unlock : PlateStatus.Lock;
        }
        return true;
    }

    public void checkUnlockPlateStatus(bool force = false)
    {
        var reload = updatePlateStatusByCount();
        // Listeners are told when the plates changed or when force is set.
        if (reload || force)
        {
            completeUnlockPlateDataEvent();
        }
    }

    public int getPlatePrevCountDiff(int level)
    {
        return PlateDataHandler.Instance.plateCountConfigs[level].prevCountDiff;
    }

    public int getCurrentPlateCount()
    {
        const int min = 6;
        int max = PlateDataHandler.Instance.ConfigRoot.MaxCount;
        // The plate count clamped between 6 and the config MaxCount.
        return Mathf.Clamp(currentPlateCount, min, max);
    }

    public int currentBuyPlateGemCost
    {
        get
        {
       // The gem price list is indexed by the clamped plate count and capped at its last entry, so
       // 8 plates read Gem[8] when that entry exists.
       var result = PlateDataHandler.Instance.ConfigRoot.Gem;
            var index = getCurrentPlateCount();
            return result[Mathf.Min(index, result.Count - 1)];
        }
    }

    public void buyPlateByGem()
    {
        // Adds a gem plate, re-applies the plate statuses and marks plates dirty.
        PlateDataHandler.Instance.gemPlateCount++;
        checkUnlockPlateStatus();
        addCacheData("plate");
    }

    public int currentGoldKey
    {
        get
        {
            return currentEventData.goldKey;
        }
    }

    public string currentGoldObjectKey
    {
        get
        {
            return currentEventData.goldObjectKey;
        }
    }

    public double getRealGold
    {
        get
        {
            return ResourceDataHandler.Instance.GetCacheData(currentGoldKey).count;
        }
    }

    public double getTotalGem
    {
        get
        {
            // Resource id 2 holds gems, as addGem, costGem and checkGemEnough also use it.
            return ResourceDataHandler.Instance.GetCacheData(2).count;
        }
    }

    /// <summary>
    /// Displayed gold total. It follows real gold on adds with updateReal set and on costs, but
    /// rewards claimed with updateReal false leave it behind unless addUIGold is called for them.
    /// </summary>
    public double getTotalGold;

    /// <summary>
    /// Products of the boosts of matching type, recomputed on every updateResource.
    /// </summary>
    public float multipleGold { get; private set; }
    public float multipleSpeed { get; private set; }
    public float multipleOutputTime { get; private set; }
    public float multipleProduce { get; private set; }

    /// <summary>
    /// Timed boosts keyed by module name; the four accessors below throw if startResource has not
    /// run.
    /// </summary>
    Dictionary<string, ResourceMultipleData> _multipleDatas;

    public ResourceMultipleData gourmetMultipleData
    {
        get
        {
            return _multipleDatas["gourmet"];
        }
    }

    public ResourceMultipleData speedupMultipleData
    {
        get
        {
            return _multipleDatas["speedup"];
        }
    }

    public ResourceMultipleData autoAttackMultipleData
    {
        get
        {
            return _multipleDatas["autoAttack"];
        }
    }

    public ResourceMultipleData gourmetProduceMultipleData
    {
        get
        {
            return _multipleDatas["produce"];
        }
    }

    void startResource()
    {
        _multipleDatas = new Dictionary<string, ResourceMultipleData>();

        multipleGold = 1;
        multipleSpeed = 1;
        multipleOutputTime = 1;
        multipleProduce = 1;

        // Builds the four timed boosts from stored handler state: speedup (type 2, speed) and
        // gourmet (type 1, gold), plus autoAttack and produce (type 0, multiplying nothing), which
        // act through interval callbacks instead.
        ResourceMultipleData speedupData = new ResourceMultipleData();
        speedupData.module = "speedup";
        speedupData.type = 2;
        speedupData.remainUpperLimitTime = SpeedupDataHandler.Instance.speedupConfig.upperLimitTime;
        speedupData.setExpireTime(SpeedupDataHandler.Instance.expiredTime);
        speedupData.multiple = SpeedupDataHandler.Instance.speedupConfig.rate;
        _multipleDatas[speedupData.module] = speedupData;

        ResourceMultipleData gourmetData = new ResourceMultipleData();
        gourmetData.module = "gourmet";
        gourmetData.type = 1;
        gourmetData.setExpireTime(GourmetDataHandler.Instance.expiredTime);
        gourmetData.multiple = GourmetDataHandler.Instance.multiple;
        _multipleDatas[gourmetData.module] = gourmetData;

        ResourceMultipleData autoAttackData = new ResourceMultipleData();
        autoAttackData.module = "autoAttack";
        autoAttackData.type = 0;
        autoAttackData.setExpireTime(GourmetDataHandler.Instance.autoAttackExpiredTime);
        autoAttackData.interval = GourmetDataHandler.Instance.autoAttackInterval;
        autoAttackData.onExpireCallByInterval += autoAttackOnExpireCallByInterval;
        _multipleDatas[autoAttackData.module] = autoAttackData;

        ResourceMultipleData produceData = new ResourceMultipleData();
        produceData.module = "produce";
        produceData.type = 0;
        produceData.setExpireTime(GourmetDataHandler.Instance.produceExpiredTime);
        produceData.interval = GourmetDataHandler.Instance.produceInterval;
        produceData.intervalCount = GourmetDataHandler.Instance.produceIntervalCount;
        produceData.onExpireCallByInterval += produceOnExpireCallByInterval;
        _multipleDatas[produceData.module] = produceData;


        // Every boost reports expiry changes to the same handlers, which persist them.
        foreach (var item in _multipleDatas)
        {
            item.Value.onExpireChange += onExpireChange;
            item.Value.onExpireOver += onExpireOver;
        }

        // Seeds the total-gold resource if it is empty, then starts the display total at the real
        // gold.
        addTotalResourceGold(0);
        getTotalGold = getRealGold;
    }

    void startResourceOver()
    {
        updateResource(0);
    }

    void updateResource(float dt)
    {
        // The multipliers restart at 1 on each call and are rebuilt from every boost after it
        // advances by dt: a gourmet boost with multiple 2 gives multipleGold 2.
        multipleGold = 1;
        multipleSpeed = 1;
        multipleOutputTime = 1;
        multipleProduce = 1;

        foreach (var item in _multipleDatas)
        {
            item.Value.update(dt);

            if(item.Value.type == 1)
            {
                multipleGold *= item.Value.multiple;
            }
            if (item.Value.type == 2)
            {
                multipleSpeed *= item.Value.multiple;
            }
            if (item.Value.type == 3)
            {
                multipleOutputTime *= item.Value.multiple;
            }
            if(item.Value.type == 4)
            {
                multipleProduce *= item.Value.multiple;
            }
        }
    }

    public void updateResourceStatus()
    {
        foreach (var item in _multipleDatas)
        {
            item.Value.updateRemainTimeEvent();
        }
    }

    public void addUIGold(double count)
    {
        // Raises only the displayed gold; real gold is not touched.
        getTotalGold += count;
        changeResourceEvent(1);
    }

    public void addGold(double count, bool multiple = false, bool updateReal = true)
    {
        addGold(count, currentGoldKey, multiple, updateReal);
    }

    public void addGold(double count, int goldKey, bool multiple = false, bool updateReal = true)
    {
        // multiple first scales the amount by the current gold boost, so 100 with multipleGold 2
        // adds 200. Real gold, the display total, the resource save and the running total all
        // receive the same scaled amount.
        if (multiple)
        {
            count = count * multipleGold;
        }
        var data = ResourceDataHandler.Instance.GetCacheData(goldKey);
        data.ReloadCount(data.count + count);

        if(updateReal)
        {
            addUIGold(count);
        }
        saveResource(1);

        addTotalResourceGold(count);
    }

    public void addTotalResourceGold(double count = 0)
    {
        // Resource 0 keeps a running gold total outside event scenes; while it is zero or below it
        // is seeded from the current gold before the amount is added.
        if(currentEventData.isEvent)
        {
            return;
        }

        var totalResourceGold = ResourceDataHandler.Instance.GetCacheData(0);
        var totalResourceGoldCount = totalResourceGold.count;
        if(totalResourceGoldCount <= 0)
        {
            totalResourceGoldCount = ResourceDataHandler.Instance.GetCacheData(currentGoldKey).Count;
        }
        totalResourceGold.ReloadCount(
            totalResourceGoldCount + count);
    }

    public ServerErrorCode costGold(double count)
    {
        // Gold is floored at 0 instead of the cost being rejected, and NO_ERROR is returned in
        // every case; checkGoldEnough is the separate check.
        var gold = ResourceDataHandler.Instance.GetCacheData(currentGoldKey);
        gold.ReloadCount(Mathd.Max(gold.count - count, 0));

        getTotalGold = Mathd.Max(getTotalGold - count, 0);

        saveResource(1);
        return ServerErrorCode.NO_ERROR;
    }

    public void addGem(double count)
    {
        var gem = ResourceDataHandler.Instance.GetCacheData(2);
        // Floored at 0, so a negative count can lower gems without going below zero.
        gem.ReloadCount(Mathd.Max(gem.count + count, 0));

        saveResource(2);
    }

    public ServerErrorCode costGem(double count)
    {
        var gem = ResourceDataHandler.Instance.GetCacheData(2);
        gem.ReloadCount(Mathd.Max(gem.count - count, 0));

        saveResource(2);
        return ServerErrorCode.NO_ERROR;
    }

    public bool checkGoldEnough(double cost)
    {
        return ResourceDataHandler.Instance.CheckEnough(currentGoldKey, cost);
    }

    public double getGoldLackCount(double cost)
    {
        return ResourceDataHandler.Instance.GetLackCount(currentGoldKey, cost);
    }

    public bool checkGemEnough(double cost)
    {
        return ResourceDataHandler.Instance.CheckEnough(2, cost);
    }

    public double getGemLackCount(double cost)
    {
        return ResourceDataHandler.Instance.GetLackCount(2, cost);
    }

    public void saveResource(int id)
    {
        // Marks resources dirty and notifies listeners with the resource id: 1 for the gold calls
        // and 2 for the gem calls here.
        addCacheData("resource");

        changeResourceEvent(id);
    }

    void refreshResourceExpireTime(bool focusStatus)
    {
        if(!focusStatus)
        {
            return;
        }

        foreach (var item in _multipleDatas)
        {
            item.Value.setExpireTime(item.Value.expireTime);
        }
    }

    void onExpireChange(ResourceMultipleData data)
    {
        // Writes a boost's new timing back to the handler that stores it. autoAttack and produce
        // are stored by the gourmet handler, so they mark the gourmet module dirty instead of
        // their own name.
        var module = data.module;
        if (data.module == "speedup")
        {
            SpeedupDataHandler.Instance.expiredTime = data.expireTime;
        }
        else if (data.module == "gourmet")
        {
            GourmetDataHandler.Instance.expiredTime = data.expireTime;
            GourmetDataHandler.Instance.multiple = data.multiple;
        }
        else if (data.module == "autoAttack")
        {
            GourmetDataHandler.Instance.autoAttackExpiredTime = data.expireTime;
            GourmetDataHandler.Instance.autoAttackInterval = data.interval;
            module = "gourmet";
        }
        else if(data.module == "produce")
        {
            GourmetDataHandler.Instance.produceExpiredTime = data.expireTime;
            GourmetDataHandler.Instance.produceInterval = data.interval;
            GourmetDataHandler.Instance.produceIntervalCount = data.intervalCount;
            module = "gourmet";
        }
        addCacheData(module);

        if(expireChangeEvent != null)
        {
            expireChangeEvent(data);
        }
    }

    void onExpireOver(ResourceMultipleData data)
    {
        if (expireOverEvent != null)
        {
            expireOverEvent(data);
        }
    }

    void autoAttackOnExpireCallByInterval(ResourceMultipleData data, ref bool success)
    {
        // Each auto-attack interval acts like a tap: every food's tap skill, the tap button
        // animation, tap damage and tapSpeedupProduce.
        foreach (var item in mainNode.unitMgr.foods)
        {
            item.skillManager.tapBtnEvent(false);
        }

        mainNode.tableNode.tapBtn.touchAniEvent();
        mainNode.tapDps();

        mainNode.ruleMgr.tapSpeedupProduce();
    }

    void produceOnExpireCallByInterval(ResourceMultipleData data, ref bool success)
    {
        // Each produce interval spawns the next food in the auto-produce rotation, capped at the
        // highest food id.
        int foodId = Mathf.Min(getFoodAutoId(), currentMaxId);
        mainNode.unitMgr.createFoodByReward(foodId, FoodSource.Produce, true);
    }

    public double claimGourmetRewardFoodCount(GourmetConfig gourmetConfig, bool ads = false, bool free = false)
    {
        // For reward-type configs, the count of the first reward whose key begins with "food"; 0
        // otherwise.
        if(gourmetConfig.type == "reward")
        {
            var rewards = gourmetConfig.reward.getRewards(ads, currentMaxId, maxId, free);
            foreach (var reward in rewards)
            {
                if(reward.Key.StartsWith("food"))
                {
                    return reward.Count;
                }
            }
        }

        return 0;
    }

    public void claimGourmetReward(GourmetConfig gourmetConfig, bool ads = false)
    {
        // Applies the reward by config type, using the ads or no-ads amounts, or the free amounts
        // for multipleGold while the visit is free. isGourmetFree is read before the free counter
        // rises below, so the whole claim is priced as free.
        if (gourmetConfig.type == "reward")
        {
            var list = gourmetConfig.reward.getRewards(ads, currentMaxId, maxId, isGourmetFree);
            claimRewardListByParameters(list, new ClaimRewardParameters(false, 4, false, 0, false, false, 1));
        }
        else if(gourmetConfig.type == "multipleGold")
        {
            var data = gourmetMultipleData;
            if (isGourmetFree)
            {
                data.multiple = gourmetConfig.multipleGold.freeMultiple;
                data.addRemainTime(gourmetConfig.multipleGold.freeDuration);
            }
            else
            {
                data.multiple = ads ? gourmetConfig.multipleGold.adsMultiple : gourmetConfig.multipleGold.noAdsMultiple;
                data.addRemainTime(ads ? gourmetConfig.multipleGold.adsDuration : gourmetConfig.multipleGold.noAdsDuration);
            }
        }
        else if (gourmetConfig.type == "gold")
        {
            addGold(
                ads ? gourmetConfig.gold.adsGold : gourmetConfig.gold.noAdsGold, false);
        }
        else if (gourmetConfig.type == "autoAttack")
        {
            var data = autoAttackMultipleData;
            data.interval = ads ? gourmetConfig.autoAttack.adsInterval : gourmetConfig.autoAttack.noAdsInterval;
            data.addRemainTime(ads ? gourmetConfig.autoAttack.adsDuration : gourmetConfig.autoAttack.noAdsDuration);
        }
        else if(gourmetConfig.type == "produce")
        {
            var data = gourmetProduceMultipleData;
            data.interval = ads ? gourmetConfig.produce.adsInterval : gourmetConfig.produce.noAdsInterval;
            // Produce strikes add up across claims, while the interval is replaced.
            data.intervalCount += ads ? gourmetConfig.produce.adsCount : gourmetConfig.produce.noAdsCount;
            data.addRemainTime(ads ? gourmetConfig.produce.adsDuration : gourmetConfig.produce.noAdsDuration);
        }

        if (isGourmetFree)
        {
            GourmetDataHandler.Instance.freeCount++;
            saveGourmet();
        }
    }

    public void claimFreeGemGiftReward(FreeGemGiftConfig freeGemConfig)
    {
        // Grants the gift, advances both the sequence and the claim count, and syncs the local
        // index.
        claimRewardList (freeGemConfig.rewardList);

        FreeGemGiftDataHandler.Instance.sequenceCount++;
        FreeGemGiftDataHandler.Instance.claimCount++;

        saveFreeGemGift();
    }

    public void claimRewardId(int rewardId)
    {
        claimRewardIdByParamters(rewardId, ClaimRewardParameters.Default);
    }

    public void claimRewardIdByParamters(int rewardId, ClaimRewardParameters parameters)
    {
        claimRewardListByParameters(ConfigHandler<RewardDataHandler>.Instance.GetRewardList(rewardId), parameters);
    }

    public void claimRewardList(List<ObjectKeyCount> list)
    {
        claimRewardListByParameters(list, ClaimRewardParameters.Default);
    }

    public void claimRewardListByParameters(List<ObjectKeyCount> list, ClaimRewardParameters parameters)
    {
        foreach (var item in list)
        {
            claimRewardByParameters(item, parameters);
        }
    }

    public void claimReward(ObjectKeyCount item)
    {
        claimRewardByParameters(item, ClaimRewardParameters.Default);
    }

    public void claimRewardByParameters(ObjectKeyCount item, ClaimRewardParameters parameters, bool updateReal = true)
    {
        // Dispatches on the object config type. A non-zero parameters.multipleGold scales gold
        // before addGold, which may scale it again by the gold boost: 100 with multipleGold 3 and
        // multiple set under a boost of 2 gives 600. Food rewards spawn Count plus foodExtraCount
        // units, and multipleGold rewards set the gourmet boost multiple to the config Fid.
        var config = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(item.Key);

        var type = config.Type;
        if (type == "resource")
        {
            if (item.Key == "resourceGold")
            {
                addGold(DoubleConvert.isZero(parameters.multipleGold) ? item.Count : item.Count * parameters.multipleGold, parameters.multiple, updateReal);
            }
            else if (item.Key == "resourceExp")
            {
                addExp(item.Count);
            }
            else if (item.Key == "resourceGem")
            {
                addGem(item.Count);
            }
        }
        else if (type == "food")
        {
            for (int i = 0; i < item.Count + parameters.foodExtraCount; i++)
            {
                mainNode.unitMgr.createFoodByReward(config.Fid, parameters.foodSource, true);
            }
        }
        else if (type == "multipleSpeed")
        {
            addSpeedupByTime(item.Count);
        }
        else if(type == "multipleGold")
        {
            var data = gourmetMultipleData;
            data.multiple = config.Fid;
            data.addRemainTime(item.Count);
        }
    }

    /// <summary>
    /// Claims each reward without raising the display total and returns the gold it granted,
    /// computed the same way: 100 with multipleGold 0 and multiple off returns 100.
    /// </summary>
    public double bossClaimRewardIdByParamters(int rewardId, ClaimRewardParameters parameters)
    {
        var result = 0d;
        var datas = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(rewardId);
        foreach (var item in datas)
        {
            claimRewardByParameters(item, parameters, false);

            var config = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(item.Key);
            var type = config.Type;
            if (type == "resource" && item.Key == "resourceGold")
            {
                var realResult = DoubleConvert.isZero(parameters.multipleGold) ? item.Count : item.Count * parameters.multipleGold;
                if(parameters.multiple)
                {
                    realResult *= multipleGold;
                }
                result += realResult;
            }
        }
        return result;
    }

    Dictionary<int, RightButtonUIData> _rightButtonDatas;

    void startRightButton()
    {
        _rightButtonDatas = new Dictionary<int, RightButtonUIData>();
    }

    void stopRightButton()
    {
        _rightButtonDatas.Clear();
    }

    /// <summary>
    /// Created on first use; every fetch resets the played status to None, which is why the
    /// SetRemove methods set LeaveStart right after fetching.
    /// </summary>
    public RightButtonUIData getRightButtonUIData(int id)
    {
        RightButtonUIData data = null;
        if (_rightButtonDatas.TryGetValue(id, out data))
        {

        }
        else
        {
            data = new RightButtonUIData(id);
            _rightButtonDatas[id] = data;
        }

        data.rightPlayedStatus = RightPlayedStatus.None;

        return data;
    }

    public void SetRemoveRightButtonUIDataStatus(GourmetConfig config)
    {
        if (config == null)
        {
            return;
        }
        // Gourmet buttons use ids 1000 + config id and free gem gift buttons 10000 + config id,
        // which keeps both kinds apart in one dictionary.
        var id = 1000 + config.id;
        var data = getRightButtonUIData(id);
        data.rightPlayedStatus = RightPlayedStatus.LeaveStart;
    }

    public void RemoveRightButtonUIData(int id)
    {
        _rightButtonDatas.Remove(id);
    }

    public RightButtonUIData getRightButtonUIData(GourmetConfig config)
    {
        RightButtonUIData data = null;
        var id = 1000 + config.id;
        if (_rightButtonDatas.TryGetValue(id, out data))
        {

        }
        else
        {
            data = new RightButtonUIData(config);
            _rightButtonDatas[data.id] = data;
        }

        return data;
    }

    public List<RightButtonUIData> getLeftButtonUIDataList()
    {
        // Only System buttons, sorted by id.
        var list = DictionaryConvert.getValuesList<int, RightButtonUIData>(_rightButtonDatas).FindAll(obj => (obj.type == RightBtnType.System));
        list.Sort((x, y) => x.id.CompareTo(y.id));
        return list;
    }

    public List<RightButtonUIData> getRightButtonUIDataList()
    {
        // Gourmet and free gem gift buttons, sorted by id.
        var list = DictionaryConvert.getValuesList<int, RightButtonUIData>(_rightButtonDatas).FindAll(obj => (obj.type == RightBtnType.FreeGemGift||obj.type == RightBtnType.Gourmet));
        list.Sort((x, y) => x.id.CompareTo(y.id));
        return list;
    }

    public RightButtonUIData getRightButtonUIData(FreeGemGiftConfig config)
    {
        RightButtonUIData data = null;
        var id = 10000 + config.id;
        if (_rightButtonDatas.TryGetValue(id, out data))
        {

        }
        else
        {
            data = new RightButtonUIData(config);
            _rightButtonDatas[data.id] = data;
        }
        return data;
    }

    public void SetRemoveRightButtonUIDataStatus(FreeGemGiftConfig config)
    {
        if (config == null)
        {
            return;
        }
        var id = 10000 + config.id;
        var data = getRightButtonUIData(id);
        data.rightPlayedStatus = RightPlayedStatus.LeaveStart;
    }

    public void claimShopProductReward(ShopProductConfig productConfig)
    {
        // Records one more purchase of the product and grants its reward with cacheTimeProp set.
        var productData = ShopDataHandler.Instance.shopProductDatas[productConfig.ProductId];
        productData.currentCount++;

        ClaimRewardParameters pm = new ClaimRewardParameters();
        pm.cacheTimeProp = true;
        claimRewardIdByParamters(productConfig.RewardId, pm);

        addCacheData("shop");
    }

    public float speedupDelay
    {
        get
        {
            var multipleData = speedupMultipleData;
            return (float)multipleData.remainTime;
        }
    }

    public double speedDelayValue
    {
        get
        {
            var multipleData = speedupMultipleData;
            // Remaining speedup as a percentage of the cap: 300 left of 1200 gives 25.
            var values = multipleData.remainTime / multipleData.remainUpperLimitTime;
            return values * 100;
        }
    }

    public void addSpeedup()
    {

        var interval = SpeedupDataHandler.Instance.speedupConfig.interval;
        addSpeedupByTime(interval);
    }

    public void addSpeedupByTime(double time)
    {
        var multipleData = speedupMultipleData;
        multipleData.addRemainTime(time);
    }

    public void testAddSpeedup(double time)
    {
        addSpeedupByTime(time);
    }

    void saveSpeedup()
    {
        addCacheData("speedup");
    }

    public StageData stageData
    {
        get
        {
            return StageDataHandler.Instance.stageData;
        }
    }

    public BossData bossData
    {
        get
        {
            return stageData.bossData;
        }
    }

    /// <summary>
    /// While its result is true, stage updates stop.
    /// </summary>
    public BoolObject pauseObject;

    void startStage()
    {
        pauseObject = new BoolObject(false);
        stageData.onStageDataChangeStageSuccessEvent += 
                    onStageDataChangeStageSuccessEvent;
    }

    void stopStage()
    {
        stageData.onStageDataChangeStageSuccessEvent -= 
                    onStageDataChangeStageSuccessEvent;
    }

    public void fightBoss()
    {
        // Moves to the next boss; the last argument is true except on the last wave.
        stageData.changeNextBoss(false, true, !stageData.lastWave);

        GuideDataHandler.PostNotificationGuide9();

        saveStage();
    }

    public void updateStage(float dt)
    {
        if(pauseObject.result)
        {
            return;
        }

        var result = stageData.update(dt);
        // A true result marks the stage dirty.
        if (result)
        {
            saveStage();
        }
    }

    public void saveStage()
    {
        addCacheData("stage");
    }

    void onStageDataChangeStageSuccessEvent(int nextStage)
    {
        // On a stage change the area and its event come first, then stage listeners, then chef
        // unlocks and plate counts for the new stage.
        updateAreaByStage(nextStage);

        if(stageChangeEvent != null)
        {
            stageChangeEvent(nextStage);
        }

        unlockingChef(nextStage);

        checkUnlockPlateStatus();
    }

    public void saveStat()
    {
        addCacheData("stat");
    }

    void startSubscription()
    {
    }

    void preloadSubscriptionOver()
    {
    }

    void updateSubscription(float dt)
    {
    }

    public void updateSubscriptionExpireTime(double expireTime)
    {
    }

    void stopSubscription()
    {
        
    }

    void refreshSubscriptionExpireTime(bool focusStatus)
    {
    }

    void onSubscriptionExpireChange(ResourceMultipleData data)
    {
        handleSubscriptionExpire(data);
    }

    void onSubscriptionExpireOver(ResourceMultipleData data)
    {
        handleSubscriptionExpire(data);
    }

    void handleSubscriptionExpire(ResourceMultipleData data, bool force = false)
    {
    }

    public void checkPopupSubscriptionGem(bool popup = false)
    {
    }


    void checkPopupSubscriptionWindow()
    {
    }

    bool checkFirstLoginByLastTime(double lastTime)
    {
        var time = NTPManger.Instance.doubleTime;
        bool firstLogin = false;

        Debug.Log($"subscription.checkFirstLoginByLastTime time:{time}, lastTime:{lastTime}");

        // Both times are seconds added to DTC.UnixDateTime converted to local time, and the window
        // runs from today's local midnight to the next one. A last time inside the window gives
        // false, one before it gives true, and one exactly at today's midnight or at or after the
        // next midnight gives false. With no last time (0 or less) the result is true. Now at
        // 15:00 with the last time at 23:00 the day before gives true.
        if (lastTime > 0)
        {
            var dt = TimeZone.CurrentTimeZone.ToLocalTime(DTC.UnixDateTime);
            var localDt = dt.AddSeconds(time);
            var lastDt = dt.AddSeconds(lastTime);

            var localDt1 = new DateTime(localDt.Year, localDt.Month, localDt.Day);
            var localDt2 = localDt1.AddSeconds(24 * 3600);

            Debug.Log($"subscription.checkFirstLoginByLastTime localDt:{localDt}");
            Debug.Log($"subscription.checkFirstLoginByLastTime lastDt:{lastDt}");
            Debug.Log($"subscription.checkFirstLoginByLastTime localDt1:{localDt1}");
            Debug.Log($"subscription.checkFirstLoginByLastTime localDt2:{localDt2}");

            if (localDt1 < lastDt && lastDt < localDt2)
            {
                Debug.Log($"subscription.checkFirstLoginByLastTime localDt1 < lastDt && lastDt < localDt2");
                firstLogin = false;
            }
            else if (localDt1 > lastDt)
            {
                Debug.Log($"subscription.checkFirstLoginByLastTime localDt1 > lastDt");
                firstLogin = true;
            }
            else
            {
                Debug.Log($"subscription.checkFirstLoginByLastTime lastDt > localDt2");
                firstLogin = false;
            }
        }
        else
        {
            Debug.Log($"subscription.checkFirstLoginByLastTime lastTime = 0");
            firstLogin = true;
        }
        return firstLogin;
    }

    public TurntableData turntableData
    {
        get
        {
            return TurntableDataHandler.Instance.turntableData;
        }
    }

    public List<ObjectKeyCount> getTurntableRewards(out int id)
    {
        return turntableData.getRewards(currentMaxId, out id);
    }

    public void claimTurntableReward(List<ObjectKeyCount> keyCounts)
    {
        // Rewards are granted only for a non-empty list, but the turntable's claimRewards runs
        // either way.
        if(keyCounts != null && keyCounts.Count > 0)
        {
            claimRewardList(keyCounts);
        }

        turntableData.claimRewards();

        addCacheData("turntable");
    }

    public void expendTurntableCount()
    {
        turntableData.expendCount();

        addCacheData("turntable");
    }

    public bool checkTurntableCountEnough()
    {
        return turntableData.checkCountEnough();
    }

    public GameUserData userData
    {
        get
        {
            return UserDataHandler.Instance.GameUserData;
        }
    }

    void startUser()
    {
        changeLevelEvent += onChangeLevelEvent;
    }

    void stopUser()
    {
        changeLevelEvent -= onChangeLevelEvent;
    }

    public double getNeedExp(int level)
    {
        // Reads needExp from the level config entry keyed by the level as a string; a missing
        // entry gives 0.
        return DictionaryConvert.doubleValue(
            DictionaryConvert.dictionaryValue(UserDataHandler.Instance.GetUserLevelConfig(),
            ObjectConvert.toString(level), null),
            "needExp", 0);
    }

    public void addExp(double addExp)
    {
        // Ignored in event scenes. UserAddExp works out the new level and exp, and a false result
        // leaves everything unchanged. A level rise fires changeLevelEvent, which startUser wired
        // to onChangeLevelEvent.
        if(currentEventData.isEvent)
        {
            return;
        }

        var data = userData;
        var prevLevel = data.userLevel;
        var newLevel = prevLevel;
        var newExp = data.exp;

        if (!data.UserAddExp(addExp, ref newLevel, ref newExp))
        {
            return;
        }

        data.ReloadData(new Dictionary<string, object>()
            {
                    { "level", newLevel},
                    { "exp", newExp }
            });

        if (prevLevel < newLevel)
        {
            changeLevelEvent(newLevel);
        }

        saveUser();
    }

    void saveUser()
    {
        addCacheData("user");

        changeUserDataEvent();
    }

    void onChangeLevelEvent(int level)
    {
        // Unlocks systems by the new level, refreshes the right buttons and marks unlockSystem
        // dirty.
        UnlockSystemDataHandler.Instance.checkUnlockSystemByLevel(level);

        EducationUI.EducationNode.Instance.updateRightButtonUI();

        addCacheData("unlockSystem");
    }

    public void onChangeLevelEventByUI()
    {
        
    }
}
