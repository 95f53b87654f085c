/*
 * Holds the turntable's spin count, reward order and big-reward progress, loaded either from saved
 * values or from config defaults. getRewards picks a reward id, first from a fixed sequence and
 * then from a random pool. claimRewards then advances the sequence or removes the drawn entry, so
 * getRewards must run first. expendCount spends a spin and advances big-reward progress.
 * updateByNtpTime regains spins over time up to limitCount, raises refresh events and schedules a
 * local notification, and toDictionary writes the state back for saving.
 */
using System.Collections.Generic;

public class TurntableData
{
    /// <summary>
    /// A reused dictionary returned by toDictionary. It is created in updateValue, so a reload must
    /// run before saving.
    /// </summary>
    Dictionary<string, object> cacheData;
    /// <summary>
    /// Set when the refresh timing changes; updateByNtpTime schedules a notification and then
    /// clears it.
    /// </summary>
    bool _needRegisterNotification;

    public event OnTurntableRefreshUpdate onTurntableRefreshUpdateEvent;
    public event OnTurntableRefreshOver onTurntableRefreshOverEvent;
    public event OnTurntableGetBigReward onTurntableGetBigReward;

    public TurntableConfig config { get; private set; }

    public int currentCount { get; private set; }
    public int rewardSequenceIndex { get; private set; }
    public List<int> rewardRandomSequence { get; private set; }
    public int refreshTargetTime { get; private set; }
    public int refreshRemainTime { get; private set; }

    public int bigRewardIndex { get; private set; }
    public int bigRewardCount { get; private set; }
    public int currentBigRewardCount { get; private set; }

    public TurntableBigRewardConfig currentBigRewardConfig;

    public int limitCount{ get { return this.config.limitCount; } }

    /// <summary>
    /// Index of the last random draw, consumed by claimRewards and set to -1 there.
    /// </summary>
    public int currentRewardRandomIndex { get; private set; }

    public TurntableData()
    {
    }

    public void reloadDataByData(Dictionary<string, object> parameters, TurntableConfig config)
    {
        this.config = config;
        this.currentCount = DictionaryConvert.intValue(parameters, "currentCount", 0);
        this.rewardSequenceIndex = DictionaryConvert.intValue(parameters, "rewardSequenceIndex", 0);
        // Saved entries are copied into a new int list through ObjectConvert.toInt, with 0 as the
        // fallback.
        this.rewardRandomSequence = new List<int>();
        // A missing "rewardRandomSequence" key yields an empty list here, so the foreach below
        // always has a list.
        List<object> ll = DictionaryConvert.listValue(parameters, "rewardRandomSequence", new List<object>());
        foreach(object obj in ll)
        {
            this.rewardRandomSequence.Add(ObjectConvert.toInt(obj, 0));
        }
        this.refreshTargetTime = DictionaryConvert.intValue(parameters, "refreshTargetTime", 0);
        this.bigRewardIndex = DictionaryConvert.intValue(parameters, "bigRewardIndex", 0);
        this.currentBigRewardCount = DictionaryConvert.intValue(parameters, "bigRewardCount", 0);
        this.updateValue();
    }

    public void reloadDataByConfig(TurntableConfig config)
    {
        this.config = config;
        // A reload from config starts with initCount spins and the full random pool.
        this.currentCount = this.config.initCount;
        this.rewardSequenceIndex = 0;
        this.rewardRandomSequence = new List<int>();
        this.rewardRandomSequence.AddRange(this.config.rewardRandomList);
        this.refreshTargetTime = 0;
        this.bigRewardIndex = 0;
        this.currentBigRewardCount = 0;
        this.updateValue();
    }

    void updateValue()
    {
        this.cacheData = new Dictionary<string, object>();
        this._needRegisterNotification = true;
        // If the lookup at the saved bigRewardIndex yields null, progress resets to the first big
        // reward.
        TurntableBigRewardConfig tbrc = ListConvert.objectValue<TurntableBigRewardConfig>(this.config.bigRewardList,  this.bigRewardIndex);
        if(tbrc == null)
        {
            this.bigRewardIndex = 0;
            this.currentBigRewardCount = 0;
        }
        this.currentBigRewardConfig = ListConvert.objectValue<TurntableBigRewardConfig>(this.config.bigRewardList, this.bigRewardIndex);
    }

    void refreshRewardRandomSequence()
    {
        // The pool is refilled only once it is empty, so draws do not repeat until every entry has
        // been used.
        if(this.rewardRandomSequence.Count > 0)
        {
            return;
        }
        this.rewardRandomSequence.AddRange(this.config.rewardRandomList);
    }

    public bool checkCountEnough()
    {
        return currentCount > 0;
    }

    public List<ObjectKeyCount> getRewards(int foodId, out int id)
    {
        int rewardId = 0;
        // Entries in the fixed sequence are used first, in order. After that, a random index into
        // the pool is drawn and kept for claimRewards.
        if(this.rewardSequenceIndex < this.config.rewardSequenceList.Length)
        {
            rewardId = this.config.rewardSequenceList[this.rewardSequenceIndex];
        }else{
            this.refreshRewardRandomSequence();
            this.currentRewardRandomIndex = IntConvert.toWDRandomIndex(this.rewardRandomSequence.Count);
            rewardId = this.rewardRandomSequence[this.currentRewardRandomIndex];
        }
        id = rewardId;
        List<ObjectKeyCount>[] list = this.config.rewardList[rewardId];
        // Rewards are listed per food id, and the index is clamped to the list. With 8 entries,
        // foodId 0 uses index 0 and foodId 12 uses index 7.
        return list[UnityEngine.Mathf.Clamp(foodId - 1, 0, list.Length - 1)];
    }

    public void claimRewards()
    {
        if(this.currentCount == 0)
        {
            return;
        }
        // Claiming with no spins left does nothing. Otherwise either the fixed sequence moves on,
        // or the drawn entry is removed from the pool.
        if(this.rewardSequenceIndex < this.config.rewardSequenceList.Length)
        {
            this.rewardSequenceIndex++;
        }else{
            if(this.currentRewardRandomIndex >= 0 && this.currentRewardRandomIndex < this.rewardRandomSequence.Count)
            {
                this.rewardRandomSequence.RemoveAt(this.currentRewardRandomIndex);
            }
            this.currentRewardRandomIndex = -1;
        }
    }

    public bool expendCount()
    {
        if(this.currentCount == 0)
        {
            return false;
        }
        this.currentCount--;
        this.updateBigRewardStatus();
        this._needRegisterNotification = true;
        return true;
    }

    /// <summary>
    /// Each spent spin counts toward the current big reward. Reaching its count fires the event,
    /// moves to the next big reward and restarts the count. The index stops at the last entry, so
    /// the last big reward repeats.
    /// </summary>
    void updateBigRewardStatus()
    {
        this.currentBigRewardCount++;
        if(this.currentBigRewardCount >= this.currentBigRewardConfig.count)
        {
            if(this.onTurntableGetBigReward != null)
            {
                this.onTurntableGetBigReward(this.currentBigRewardConfig);
            }
            this.bigRewardIndex++;
            if(this.bigRewardIndex >= this.config.bigRewardList.Count)
            {
                this.bigRewardIndex = this.config.bigRewardList.Count - 1;
            }
            this.currentBigRewardConfig = ListConvert.objectValue<TurntableBigRewardConfig>(this.config.bigRewardList,  this.bigRewardIndex);
            this.currentBigRewardCount = 0;
        }
    }


    void refreshTurntableUpdate()
    {
        if(this.onTurntableRefreshUpdateEvent != null)
        {
            this.onTurntableRefreshUpdateEvent();
        }
    }

    void refreshTurntableOver()
    {
        this.refreshRemainTime = 0;
        this.refreshTargetTime = 0;
        if(this.onTurntableRefreshUpdateEvent != null)
        {
            this.onTurntableRefreshUpdateEvent();
        }
        if(this.onTurntableRefreshOverEvent != null)
        {
            this.onTurntableRefreshOverEvent();
        }
        NotificationManager.Instance.CancelNotification(UTNotificationId.Turntable);
    }

    public bool updateByNtpTime(int ntpTime)
    {
        bool result = false;
        // With no timer running, a timer starts unless the spins are full. With a timer running
        // and the spins full, the refresh ends.
        if(this.refreshTargetTime == 0)
        {
            if(this.currentCount >= this.limitCount)
            {
                return false;
            }
            // The new timer starts from NTPManger's current time, not from ntpTime.
            this.refreshTargetTime = NTPManger.Instance.time + this.config.refreshTime;
            this._needRegisterNotification = true;
            result = true;
        }else if(this.currentCount >= this.limitCount){
            this.refreshTurntableOver();
            return true;
        }
        // Catches up on missed refreshes. With refreshTime 600, limit 5, target 1000 and ntpTime
        // 1700, remainTime is 700 and more is 1. From 3 spins this gives min(5, 3+1+1) = 5 and
        // ends the refresh. From 2 spins it gives 4, with remainTime 100, refreshRemainTime 500
        // and a new target of 2200.
        if(ntpTime >= this.refreshTargetTime)
        {
            int increaseCount = 1;
            int remainTime = ntpTime - this.refreshTargetTime;
            int more = remainTime / this.config.refreshTime;
            this.currentCount = UnityEngine.Mathf.Min(this.limitCount, this.currentCount + increaseCount + more);
            // refreshTurntableOver clears both times and fires its events before a new target is
            // set, so listeners see the end before the next timer starts.
            this.refreshTurntableOver();
            if(this.currentCount < this.limitCount)
            {
                remainTime = remainTime - this.config.refreshTime * more;
                this.refreshRemainTime = this.config.refreshTime - remainTime;
                this.refreshTargetTime = ntpTime + this.refreshRemainTime;
                this._needRegisterNotification = true;
                this.refreshTurntableUpdate();
            }
            result = true;
        }else{
            this.refreshRemainTime = this.refreshTargetTime - ntpTime;
            this.refreshTurntableUpdate();
        }
        // The notification delay counts until the spins are full. With 4 of 5 spins and 500 left,
        // it is 500 + 600*(5-4-1) = 500. With 0 spins it is twice the remaining time, and with 1
        // spin it is the remaining time.
        if(this._needRegisterNotification && this.currentCount < this.limitCount)
        {
            int new_t = 0;
            if(this.currentCount == 0)
            {
                new_t = this.refreshRemainTime * 2;
            }else if(this.currentCount == 1){
                new_t = this.refreshRemainTime;
            }else{
                new_t = this.refreshRemainTime + this.config.refreshTime * (this.limitCount - this.currentCount - 1);
            }
            NotificationManager.Instance.ScheduleTurntable(new_t);
            this._needRegisterNotification = false;
        }
        return result;
    }

    public Dictionary<string, object> toDictionary(){
        // The values go into the cached dictionary; rewardRandomSequence is stored as the same
        // list object, not a copy.
        cacheData["currentCount"] = this.currentCount;
        cacheData["rewardSequenceIndex"] = this.rewardSequenceIndex;
        cacheData["rewardRandomSequence"] = this.rewardRandomSequence;
        cacheData["refreshTargetTime"] = this.refreshTargetTime;
        cacheData["bigRewardIndex"] = this.bigRewardIndex;
        cacheData["bigRewardCount"] = this.currentBigRewardCount;
        return cacheData;
    }

    public TurntableBigRewardConfig getTurntableBigRewardConfig(int id)
    {
        return config.getTurntableBigRewardConfig(id);
    }
}
