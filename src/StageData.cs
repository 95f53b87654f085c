/*
 * Tracks stage and wave progress together with the boss of the current wave. StageData holds
 * 1-based stage and wave indexes into StageConfigRoot and rebuilds its BossData from the matching
 * StageBossConfig whenever progress changes. BossData is either restored from a saved dictionary
 * or built fresh from config. It ticks a once-per-second countdown while unlocked and raises
 * events; StageData subscribes to the countdown-over event to send play back to wave 1. Both
 * classes serialize into reused cache dictionaries through toDictionary, using the same keys that
 * reloadDataByData reads.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

public class BossData 
{
    public int id;
    public double currentHealth;
    public double health;
    public int status;
    public bool lastWave;
    //目标解除冰冻的时间戳 有些Boss没有限制时间 0为没有
    public int limitTargetTime;
    //解除冰冻的剩余秒数 
    public int limitRemainTime;
    /// <summary>
    /// Reused by toDictionary, so every call returns the same dictionary instance with its values
    /// overwritten.
    /// </summary>
    private Dictionary<string, object> cacheData;

    public StageBossConfig stageBossConfig;
    public BossConfig bossConfig;

    public event OnBossReloadData onBossReloadDataEvent;
    public event OnBossUnlockStart onBossUnlockStartEvent;
    public event OnBossUnlockOver onBossUnlockOverEvent;
    public event OnBossUnlockUpdate onBossUnlockUpdateEvent;

    /// <summary>
    /// Accumulates frame time for the once-per-second countdown tick.
    /// </summary>
    private float _currentDelay = 0;

    public BossData()
    {
        cacheData = new Dictionary<string, object>();
    }

    public void reloadDataByData(Dictionary<string, object> parameters, StageBossConfig stageBossConfig, BossConfigRoot bossConfigRoot)
    {
        id = DictionaryConvert.intValue(parameters, "id");
        currentHealth = DictionaryConvert.doubleValue(parameters, "currentHealth");
        health = DictionaryConvert.doubleValue(parameters, "health");
        status = DictionaryConvert.intValue(parameters, "status");
        limitTargetTime = DictionaryConvert.intValue(parameters, "limitTargetTime");
        limitRemainTime = DictionaryConvert.intValue(parameters, "limitRemainTime");
        lastWave = DictionaryConvert.boolValue(parameters, "lastWave");

        // Unlike reloadDataByConfig, there is no fallback to boss config 1 here.
        bossConfig = bossConfigRoot.Property[id];
        this.stageBossConfig = stageBossConfig;
    }

    public void reloadDataByConfig(bool lastWave, StageBossConfig stageBossConfig, BossConfigRoot bossConfigRoot)
    {
        id = stageBossConfig.Id;
        BossConfig config = null;
        // An unknown boss id falls back to boss config 1.
        if (!bossConfigRoot.Property.TryGetValue(id, out config))
        {
            config = bossConfigRoot.Property[1];
        }

        bossConfig = config;
        this.stageBossConfig = stageBossConfig;
        // For example, Health 1000 with HealthRate 1.5 gives 1500, and the boss starts at full
        // health.
        health = bossConfig.Health * stageBossConfig.HealthRate;
        currentHealth = health;
        status = StageBossStatus.Lock;
        this.lastWave = lastWave;

        // 倒计时
        limitTargetTime = 0;
        limitRemainTime = 0;
        // A LimitTime of 0 or less leaves both fields at 0, which means no countdown. Otherwise
        // the target is an absolute NTP timestamp, while the remaining seconds are counted
        // separately by update.
        if (stageBossConfig.LimitTime > 0)
        {
            limitTargetTime = NTPManger.Instance.time + stageBossConfig.LimitTime;
            limitRemainTime = stageBossConfig.LimitTime;
        }
    }

    /// <summary>
    /// The reload event fires first, then the boss becomes Unlock before the unlock-start event
    /// fires.
    /// </summary>
    public void startEvent()
    {
        if (onBossReloadDataEvent != null) onBossReloadDataEvent();

        status = StageBossStatus.Unlock;
        if (onBossUnlockStartEvent != null) onBossUnlockStartEvent();
    }

    public bool update(float dt)
    {
        // Ticks only once at least 1 second has accumulated, then resets to 0 and drops any
        // remainder; for example, dt 0.7 then 0.7 gives one tick and loses 0.4.
        _currentDelay += dt;
        if (_currentDelay < 1) return false;
        _currentDelay = 0;

        bool over = false;

        // The countdown runs only for an unlocked boss with a time limit; remaining seconds drop
        // by one per tick, without checking limitTargetTime against the clock.
        if (status == StageBossStatus.Unlock && limitTargetTime > 0)
        {
            limitRemainTime -= 1;
            // On reaching zero, the update event fires before the over event, and update returns
            // true for that tick.
            if (limitRemainTime <= 0)
            {
                if (onBossUnlockUpdateEvent != null) onBossUnlockUpdateEvent();
                if (onBossUnlockOverEvent != null) onBossUnlockOverEvent();
                over = true;
            }
            else
            {
                if (onBossUnlockUpdateEvent != null) onBossUnlockUpdateEvent();
            }
        }

        return over;
    }

    public Dictionary<string, object> toDictionary()
    {
        cacheData["id"] = id;
        cacheData["currentHealth"] = currentHealth;
        cacheData["health"] = health;
        cacheData["status"] = status;
        cacheData["limitTargetTime"] = limitTargetTime;
        cacheData["limitRemainTime"] = limitRemainTime;
        cacheData["lastWave"] = lastWave;
        return cacheData;
    }
}

public class StageData 
{
    public const int MinStage = 1;
    public const int MinWave = 1;

    /// <summary>
    /// Reused by toDictionary, like BossData's cache.
    /// </summary>
    private Dictionary<string, object> cacheData;

    public StageConfigRoot stageConfigRoot;
    public BossConfigRoot bossConfigRoot;

    public event OnStageDataChangeStageSuccess onStageDataChangeStageSuccessEvent;


    public StageData()
    {
        bossData = new BossData();
        cacheData = new Dictionary<string, object>();
    }

    public int stage { get; private set; }

    public int wave { get; private set; }

    /// <summary>
    /// Returns Wave.Count minus 1, while lastWave compares wave with Wave.Count; with 5 waves,
    /// maxWave is 4 and lastWave is true at wave 5.
    /// </summary>
    public int maxWave
    {
        get
        {
            return getStageConfig(stage).Wave.Count - 1;
        }
    }

    public bool lastWave
    {
        get
        {
            // Waves are 1-based, so the final wave equals the wave count.
            return wave == getStageConfig(stage).Wave.Count;
        }
    }

    /// <summary>
    /// Set when play advances into the last wave, and cleared when it moves to a higher stage.
    /// </summary>
    public bool canFightBoss { get; private set; }
    public BossData bossData { get; private set; }

    public void reloadDataByData(Dictionary<string, object> parameters, StageConfigRoot stageConfigRoot, BossConfigRoot bossConfigRoot)
    {
        this.stageConfigRoot = stageConfigRoot;
        this.bossConfigRoot = bossConfigRoot;

        stage = DictionaryConvert.intValue(parameters, "stage");
        wave = DictionaryConvert.intValue(parameters, "wave");
        canFightBoss = DictionaryConvert.boolValue(parameters, "canFightBoss");
        StageBossConfig stageBossConfig = getStageBossConfig(stage, wave);
        // The boss is restored from the nested "bossData" dictionary, using the config for the
        // saved stage and wave.
        bossData.reloadDataByData(DictionaryConvert.dictionaryValue(parameters, "bossData"), stageBossConfig, bossConfigRoot);

        updateValue();
    }

    public void reloadDataByConfig(StageConfigRoot stageConfigRoot, BossConfigRoot bossConfigRoot)
    {
        this.stageConfigRoot = stageConfigRoot;
        this.bossConfigRoot = bossConfigRoot;

        stage = MinStage;
        wave = MinWave;
        canFightBoss = false;

        // On a new game, lastWave is computed from config (true when stage 1 has a single wave),
        // and the start events fire.
        reloadBossDataByConfig(true);
        updateValue();

        // Progress is reported to the channel only when a user id exists.
        var uid = DataHandler<UserBaseDataHandler>.Instance.GameBaseUserData.userId;
        if (uid != null)
            GameSDK.ChannelManager.Instance.TrackingStageProgress(uid, stage, wave);
    }

    public void reloadBossDataByConfig(bool updateEvent)
    {
        // lastWave is read before the boss is rebuilt, so the boss receives the flag for the
        // current position.
        bool lastWave = this.lastWave;
        StageBossConfig stageBossConfig = getStageBossConfig(stage, wave);
        bossData.reloadDataByConfig(lastWave, stageBossConfig, bossConfigRoot);
        if (updateEvent) bossData.startEvent();
    }

    /// <summary>
    /// Handlers are added with += and nothing here removes them, so each reload call adds another
    /// subscription.
    /// </summary>
    private void updateValue()
    {
        bossData.onBossUnlockOverEvent += onBossUnlockOverEvent;
        bossData.onBossUnlockUpdateEvent += onBossUnlockUpdateEvent;
    }

    public bool update(float dt)
    {
        return bossData.update(dt);
    }

   
    public void changeNextBoss(bool success,bool updateEvent,bool fightBoss=false)
    {
        // With fightBoss set, wave jumps to the stage's last wave whatever success says.
        if(fightBoss)
        {
            wave = getStageConfig(stage).Wave.Count;
        }
        else
        {
            // On failure, wave returns to 1 of the same stage.
            if (success)
            {
                // For example, with 10 stages, success on stage 10's last wave keeps stage at 10
                // and resets wave to 1, leaves canFightBoss unchanged, and still passes 11 to the
                // event.
                if (lastWave)
                {
                    int oldStage = stage;
                    int newstage = stage + 1;
                    stage = Mathf.Min(newstage, stageConfigRoot.Property.Count);
                    wave = MinWave;

                    if (stage > oldStage)
                    {
                        canFightBoss = false;
                    }
                    if (onStageDataChangeStageSuccessEvent != null) onStageDataChangeStageSuccessEvent(newstage);
                }
                else
                {
                    // After stepping forward, reaching the last wave enables canFightBoss.
                    wave += 1;
                    //是不是最后一波
                    if (lastWave) canFightBoss = true;
                }
            }
            else wave = MinWave;
        }
        

        // In every case the boss is rebuilt from config for the new position; updateEvent decides
        // whether its start events fire.
        reloadBossDataByConfig(updateEvent);
    }

    public bool checkChangeArea(bool success)
    {
        // Only a success on the last wave leaves the stage; AreaDataHandler is asked about stage
        // plus 1 without changing any state.
        if (success && lastWave)
        {
            // 即将切换关卡
            int newStage = stage + 1;

            // 关卡是否切换过变化区
            return DataHandler<AreaDataHandler>.Instance.checkChangeArea(newStage);
        }

        return false;
    }

    public StageConfig getStageConfig(int stage)
    {
        // Stages are 1-based, so stage 1 reads index 0.
        return stageConfigRoot.Property[stage - 1];
    }

    public StageBossConfig getStageBossConfig(int stage, int wave)
    {
        // Waves are 1-based, so wave 1 reads index 0.
        return getStageConfig(stage).Wave[wave - 1];
    }

    public Dictionary<string, object> toDictionary()
    {
        cacheData["stage"] = stage;
        cacheData["wave"] = wave;
        cacheData["canFightBoss"] = canFightBoss;
        // The nested value is BossData's own reused cache dictionary.
        cacheData["bossData"] = bossData.toDictionary();
        return cacheData;
    }

    private void onBossUnlockOverEvent()
    {
        // Countdown expiry counts as a failure: back to wave 1 with a new boss and its start
        // events, then the guide notification is posted.
        changeNextBoss(false, true);

        GuideDataHandler.PostNotificationGuide9();
    }

    private void onBossUnlockUpdateEvent()
    {
    }
}
