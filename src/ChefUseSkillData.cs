/*
 * Runs a timed skill cycle for a chef: Lock, then Unlock for limitTime, then Refresh for
 * refreshTime, then back to Lock. updateByNtpTime takes the current time, compares it with the
 * stored target times, changes state and raises events. Target times are saved by toDictionary and
 * restored by reloadDataByData, and remaining times are recomputed on the next update. chefData
 * must be set before loading, because updateValue and limitTime read it.
 */
using System.Collections.Generic;

public class ChefUseSkillStatus
{
    public const int None = 0;
    public const int Lock = 1;
    public const int Unlock = 2;
    public const int Refresh = 3;
}

public class ChefUseSkillData
{
    public ChefUseSkillConfig config;

    public int status;
    /// <summary>
    /// Absolute end times of the Unlock and Refresh phases; 0 means no target is set, and
    /// updateByNtpTime handles that case separately.
    /// </summary>
    public int limitTargetTime;
    public int refreshTargetTime;

    public int limitRemainTime;
    public int refreshRemainTime;

    public ChefData chefData;

    public ResourceMultipleData multipleData;
    public double multipleExpiredTime;
    public float multipleInterval;
    public int multipleIntervalCount;
    public bool multipleIntervalSuccess;

    private Dictionary<string, object> cacheData;

    public int id { get; private set; }
    public int limitTime
    {
        get
        {
            // If the config has an auto attack skill, the duration comes from
            // chefData.autoAttack.time instead of the config.
            int time = config.limitTime;
            if (config.containsAutoAttackSkill())
            {
                time = chefData.autoAttack.time;
            }
            return time;
        }
    }

    public int refreshTime
    {
        get
        {
            return config.refreshTime;
        }
    }

    public int displayLimitTime
    {
        get
        {
            if (status == ChefUseSkillStatus.Unlock)
            {
                return limitRemainTime;
            }
            return limitTime;
        }
    }

    public int displayRefreshTime
    {
        get
        {
            if (status == ChefUseSkillStatus.Refresh)
            {
                return refreshRemainTime;
            }
            return refreshTime;
        }
    }

    public event OnChefUseSkillLockOver onChefUseSkillLockOverEvent;
    public event OnChefUseSkillRefreshOver onChefUseSkillRefreshOverEvent;
    public event OnChefUseSkillUnlockOver onChefUseSkillUnlockOverEvent;

    public event OnChefUseSkillRefreshUpdate onChefUseSkillRefreshUpdateEvent;
    public event OnChefUseSkillUnlockUpdate onChefUseSkillUnlockUpdateEvent;

    /// <summary>
    /// Only configs with an attack skill keep multiplier state, and this check controls loading,
    /// saving and building multipleData.
    /// </summary>
    public bool needmultipleData
    {
        get
        {
            return config.containsAttackSkill();
        }
    }

    public void reloadDataByData(Dictionary<string, object> parameters, ChefUseSkillConfig useSkillConfig)
    {
        config = useSkillConfig;

        id = DictionaryConvert.intValue(parameters, "id");

        // A saved id that differs from the config's id means the saved state is for another skill,
        // so it is dropped and the skill starts locked; the multiplier fields are still read
        // below.
        if (id != useSkillConfig.id)
        {
            id = useSkillConfig.id;
            useSkillLock();
        }
        else
        {
            status = DictionaryConvert.intValue(parameters, "status");
            limitTargetTime = DictionaryConvert.intValue(parameters, "limitTargetTime");
            refreshTargetTime = DictionaryConvert.intValue(parameters, "refreshTargetTime");

            // These stay at 0 until the next updateByNtpTime recomputes them from the target
            // times.
            limitRemainTime = 0;
            refreshRemainTime = 0;
        }

        if (needmultipleData)
        {
            multipleExpiredTime = DictionaryConvert.doubleValue(parameters, "multipleExpiredTime");
            multipleInterval = DictionaryConvert.floatValue(parameters, "multipleInterval");
            multipleIntervalCount = DictionaryConvert.intValue(parameters, "multipleIntervalCount");
            multipleIntervalSuccess = DictionaryConvert.boolValue(parameters, "multipleIntervalSuccess");
        }

        updateValue();
    }

    public void reloadDataByConfig(ChefUseSkillConfig useSkillConfig)
    {
        this.config = useSkillConfig;

        id = useSkillConfig.id;
        useSkillLock();

        if (needmultipleData)
        {
            multipleExpiredTime = 0;
            multipleInterval = 0;
            multipleIntervalCount = 0;
            multipleIntervalSuccess = false;
        }

        updateValue();
    }

    public bool updateByNtpTime(int ntpTime)
    {
        bool updateStatus = false;
        // A locked skill moves on only if it is auto-trigger and its chef is unlocked, and it goes
        // straight to Unlock; this branch never sets updateStatus.
        if (status == ChefUseSkillStatus.Lock)
        {
            //autoTrigger custom
            useSkillUnlockByAutoTrigger();
        }
        else if (status == ChefUseSkillStatus.Unlock)
        {
            if (limitTargetTime > 0)
            {
                if (limitTargetTime <= ntpTime)
                {
                    // Example: target 100, time 130, refreshTime 60 gives diffTime 30, which is
                    // below 60, so Refresh starts with 30 remaining. If diffTime reaches
                    // refreshTime, the refresh has already passed unseen and the skill returns to
                    // Lock with no events.
                    int diffTime = ntpTime - limitTargetTime;
                    if (diffTime < config.refreshTime)
                    {
                        useSkillRefresh(diffTime);

                        if (onChefUseSkillUnlockUpdateEvent != null)
                        {
                            onChefUseSkillUnlockUpdateEvent();
                        }
                        if (onChefUseSkillUnlockOverEvent != null)
                        {
                            onChefUseSkillUnlockOverEvent(chefData);
                        }
                    }
                    else
                    {
                        useSkillLock();
                    }
                    updateStatus = true;
                }
                else
                {
                    limitRemainTime = limitTargetTime - ntpTime;
                    if (onChefUseSkillUnlockUpdateEvent != null)
                    {
                        onChefUseSkillUnlockUpdateEvent();
                    }
                }
            }
            else
            {
                // With no target time, Unlock stays in place and only the update event fires.
                if (onChefUseSkillUnlockUpdateEvent != null)
                {
                    onChefUseSkillUnlockUpdateEvent();
                }
            }
        }
        else if (status == ChefUseSkillStatus.Refresh)
        {
            if (refreshTargetTime > 0)
            {
                if (refreshTargetTime <= ntpTime)
                {
                    useSkillLock();
                    if (onChefUseSkillRefreshOverEvent != null)
                    {
                        onChefUseSkillRefreshOverEvent(chefData);
                    }
                    updateStatus = true;
                }
                else
                {
                    refreshRemainTime = refreshTargetTime - ntpTime;
                    if (onChefUseSkillRefreshUpdateEvent != null)
                    {
                        onChefUseSkillRefreshUpdateEvent();
                    }
                }
            }
            else
            {
                // A Refresh without a target time counts as finished and returns to Lock without
                // the refresh-over event.
                useSkillLock();
                updateStatus = true;
            }
        }
        // True only when a phase ended because of the time check, and false for an auto-unlock
        // from Lock.
        return updateStatus;
    }

    public void useSkillLock()
    {
        status = ChefUseSkillStatus.Lock;

        refreshRemainTime = 0;
        refreshTargetTime = 0;

        limitRemainTime = 0;
        limitTargetTime = 0;
    }

    public void useSkillUnlock()
    {
        // The lock-over event fires only on a move from Lock, not when Unlock restarts from
        // another state.
        bool lockOver = status == ChefUseSkillStatus.Lock;
        status = ChefUseSkillStatus.Unlock;
        if (lockOver)
        {
            if (onChefUseSkillLockOverEvent != null)
            {
                onChefUseSkillLockOverEvent(chefData);
            }
        }

        refreshRemainTime = 0;
        refreshTargetTime = 0;

        limitRemainTime = limitTime;
        // Example: current time 1000 and limitTime 300 give a target of 1300.
        limitTargetTime = NTPManger.Instance.time + limitRemainTime;
        ChefData.ExtraUseSkillChefDatas.Add(chefData);

        // For manual skills, a notification is scheduled for the end of both phases, for example
        // 300 + 600 = 900 after now.
        if (!config.autoTrigger)
        {
            int notifyTime = limitRemainTime + config.refreshTime;
            SingletonData<NotificationManager>.Instance.ScheduleChefUseSkill(notifyTime);
        }
    }

    public void useSkillUnlockByAutoTrigger()
    {
        // Both checks must pass, so a manual skill or a locked chef stays in Lock.
        if (!chefData.isUnlock) return;
        if (!config.autoTrigger) return;

        useSkillUnlock();
    }

    public void useSkillRefresh(int diffTime = 0)
    {
        status = ChefUseSkillStatus.Refresh;

        // diffTime is time already spent in Refresh, so the countdown starts shorter; the default
        // 0 gives the full refreshTime.
        refreshRemainTime = config.refreshTime - diffTime;
        refreshTargetTime = NTPManger.Instance.time + refreshRemainTime;

        limitRemainTime = 0;
        limitTargetTime = 0;

    }

    private void updateValue()
    {
        // Each reload gets a new cache, and multipleData is rebuilt with a module name made from
        // the chef id and the stored expiry time.
        cacheData = new Dictionary<string, object>();
        if (needmultipleData)
        {
            multipleData = new ResourceMultipleData();
            multipleData.module = "chef" + chefData.id;
            multipleData.setExpireTime(multipleExpiredTime);
        }
    }

    public Dictionary<string, object> toDictionary()
    {
        // Overwrites the cache created by updateValue and returns that same dictionary each time;
        // remaining times are not saved.
        cacheData["id"] = id;
        cacheData["status"] = status;
        cacheData["limitTargetTime"] = limitTargetTime;
        cacheData["refreshTargetTime"] = refreshTargetTime;

        if (needmultipleData)
        {
            cacheData["multipleExpiredTime"] = multipleExpiredTime;
            cacheData["multipleInterval"] = multipleInterval;
            cacheData["multipleIntervalCount"] = multipleIntervalCount;
            cacheData["multipleIntervalSuccess"] = multipleIntervalSuccess;
        }
        return cacheData;
    }
}
