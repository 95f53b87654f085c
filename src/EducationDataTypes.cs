/*
 * Holds the save-state records, screen-facing view models and parsed config tables for the food
 * and event features. Every type is filled from nested string-keyed dictionaries through
 * DictionaryConvert, and the saved records go back out through toDictionary, which refills one
 * reused dictionary per instance. EventUIData and FoodUIData wrap an EventData or a food id and
 * pull prices, output and unlock state from EducationData. The gather classes turn config lists
 * into FreeGemGiftConfig or GourmetConfig items, and GourmetConfig builds one sub-config chosen by
 * its type string. An EventData must be reloaded before it is serialized or wrapped in
 * EventUIData, and FoodUIData.updateValue must run before its price fields are read.
 */
using System;
using System.Collections.Generic;

public struct ClaimRewardParameters
{
    /// <summary>
    /// Canonical option set. The object initializer sets every field, so it matches the
    /// constructor's defaults. Being a struct, a copy taken from Default can be changed without
    /// affecting Default itself.
    /// </summary>
    public static ClaimRewardParameters Default = new ClaimRewardParameters
    {
        multiple = false,         // 是否倍领
        foodSource = FoodSource.Reward,           // 食物来源
        useTimeProp = false,      // 是否使用双倍efficiency
        foodExtraCount = 0,       // 食物额外数量

        savePiggyBank = false,    // 是否存储piggyBank
        cacheTimeProp = false,    // 是否保留双倍Efficiency

        multipleGold = 1          // 倍领多少倍
    };

    public bool multiple;
    public int foodSource;
    public bool useTimeProp;
    public int foodExtraCount;

    public bool savePiggyBank;
    public bool cacheTimeProp;

    /// <summary>
    /// Reward multiplier; 1 means no extra multiplication.
    /// </summary>
    public double multipleGold;

    /// <summary>
    /// In C#, a struct written as new ClaimRewardParameters() with no arguments is zero-initialized
    /// (multipleGold 0, foodSource 0) and does not run this constructor, so use Default or pass at
    /// least one argument to get these defaults.
    /// </summary>
    public ClaimRewardParameters(  
        bool multiple = false,
        int foodSource = FoodSource.Reward,
        bool useTimeProp = false,
        int foodExtraCount = 0,
        bool savePiggyBank = false,
        bool cacheTimeProp = false,
        double multipleGold = 1)
    {
        this.multiple = multiple;
        this.foodSource = foodSource;
        this.useTimeProp = useTimeProp;
        this.foodExtraCount = foodExtraCount;
        this.savePiggyBank = savePiggyBank;
        this.cacheTimeProp = cacheTimeProp;
        this.multipleGold = multipleGold;
    }
}

public class EventNotification
{
    public const string UnlockOver = "UnlockOver";
    public const string RefreshOver = "RefreshOver";
}

public class EventData
{
    public int id { get; private set; }
    /// <summary>
    /// Holds an EventStatus value; reloadDataByConfig and eventUnlock both set it to
    /// EventStatus.Unlock.
    /// </summary>
    public int status;
    public int currentFoodId;
    public int historyFoodId;
    public EventUIData uiData;
    public int lastOfflineTime;
    public int offlineDuration;
    public EventConfig config { get; private set; }
    public bool isEvent { get; private set; }
    public int goldKey { get; private set; }
    public string goldObjectKey { get; private set; }
    public bool updateUnlockSystem { get; private set; }
    public string foodKey { get; private set; }
    /// <summary>
    /// Reused output of toDictionary. It is replaced by updateValue on every reload and stays null
    /// until the first reload.
    /// </summary>
    private Dictionary<string, object> cacheData;

    public bool isComingSoon => id == 4;

    // 美食活动刷新结束回调
    public event OnEventRefreshOver onEventRefreshOverEvent;

    // 美食活动刷新UI结束回调
    public event OnEvenUnlockOver onEventUnlockOverEvent;

    // 刷新UI
    public event OnEventRefreshUpdate onEventRefreshUpdateEvent;

    // 刷新挑战UI
    public event OnEventUnlockUpdate onEventUnlockUpdateEvent;

    public void reloadData(Dictionary<string, object> parameters, EventConfigRoot configRoot)
    { 
        id = DictionaryConvert.intValue(parameters, "id");
        status = DictionaryConvert.intValue(parameters, "status");  
        currentFoodId = DictionaryConvert.intValue(parameters, "currentFoodId");
        // Keeps historyFoodId from ever being lower than currentFoodId, e.g. stored history 3 with
        // current 5 gives 5.
        historyFoodId = Math.Max(DictionaryConvert.intValue(parameters, "historyFoodId"), currentFoodId);
        lastOfflineTime = DictionaryConvert.intValue(parameters, "lastOfflineTime");
        offlineDuration = DictionaryConvert.intValue(parameters, "offlineDuration");

        config = configRoot.Events[id];

        // Reset before updateValue, so the non-event key branch is chosen.
        this.isEvent = false;

        this.updateValue();
    }

    /// <summary>
    /// Starts a record from config alone: unlocked, currentFoodId 0. historyFoodId and the offline
    /// fields keep whatever values they already had.
    /// </summary>
    public void reloadDataByConfig(EventConfig config)
    {
        this.config = config;

        this.id = this.config.Id;

        this.status = EventStatus.Unlock;
        this.currentFoodId = 0;
        this.isEvent = false;
        
        this.updateValue();
    }

    /// <summary>
    /// Derives the storage keys from isEvent, id and config. It must run after both of those are
    /// set, which both reload methods do as their last step.
    /// </summary>
    private void updateValue()
    {
        if (this.isEvent)
        {
            // Event records get a per-id gold key and config-prefixed object keys, e.g. id 3 gives
            // goldKey 5, and config Key "k" gives "kresourceGold" and "kfood". The other branch
            // uses the shared key 1 and unprefixed names.
            this.goldKey = 2 + this.id;
            this.goldObjectKey = this.config.Key + "resourceGold";
            this.updateUnlockSystem = false;

            this.foodKey = this.config.Key + "food";
        } else
        {
            this.goldKey = 1;
            this.goldObjectKey = "resourceGold";
            this.updateUnlockSystem = true;

            this.foodKey = "food";
        }
        // A fresh dictionary, so dictionaries returned by toDictionary before this reload are no
        // longer updated by later calls.
        this.cacheData = new Dictionary<string, object>();
    }

    public bool updateByNtpTime(int ntpTime)
    {
        return false;
    }

    public void eventUnlock()
    {
        this.status = EventStatus.Unlock;
    }

    /// <summary>
    /// Writes the six persisted fields into the shared cacheData and returns that same dictionary.
    /// A caller holding it sees later calls overwrite its values. Calling this before any reload
    /// fails because cacheData is still null.
    /// </summary>
    public Dictionary<string, object> toDictionary()
    {
        this.cacheData["status"] = this.status;
        this.cacheData["id"] = this.id;
        this.cacheData["currentFoodId"] = this.currentFoodId;
        this.cacheData["historyFoodId"] = this.historyFoodId;
        this.cacheData["lastOfflineTime"] = this.lastOfflineTime;
        this.cacheData["offlineDuration"] = this.offlineDuration;

        return this.cacheData;
    }

    /// <summary>
    /// Resets progress to food 1 and clears the offline time and duration. id, status and config
    /// are left unchanged.
    /// </summary>
    public void revertInit()
    {
        currentFoodId = 1;
        historyFoodId = 1;
        lastOfflineTime = 0;
        offlineDuration = 0;
    }
}

/// <summary>
/// View model for one event. Building it links itself into eventData.uiData, so the two objects
/// refer to each other.
/// </summary>
public class EventUIData
{
    public const string EventTypeNameMain = "main";
    public const string EventTypeNameParis = "paris";

    private EducationData mainData;
    public EventData eventData;
    private int id;
    public string idString;
    public string name;
    public ObjectConfig objectConfig;
    public string ShowURL;
    public string shadowUrl;

    /// <summary>
    /// eventData must already be reloaded, because its config.Key selects the ObjectConfig whose
    /// Title is localized into name.
    /// </summary>
    public EventUIData(EventData eventData, EducationData mainData)
    {
        this.mainData = mainData;
        this.eventData = eventData;

        this.id = this.eventData.id;
        this.idString = this.id.ToString();
        this.objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(this.eventData.config.Key);
        this.name = Common.LocalizedStringForKey(this.objectConfig.Title);
        // Icon file name built from the id, e.g. id 2 resolves "EventIcon2.png" through FileUtils.
        this.ShowURL = SingletonData<FileUtils>.Instance.GetFullPath($"EventIcon{this.id}.png");

        this.eventData.uiData = this;

        this.shadowUrl = FairyGUI.UIPackage.NormalizeURL($"ui://CommonUI/City{this.id}ShadowIcon");
    }

    public void updateValue()
    {
    }
}


public class FoodCircleConfig
{
    public int level;
    public int circleCount;
    public int prevCircleDiff;
}

/// <summary>
/// Saved record of one food instance. It is loaded through ReloadData (parameterless constructor)
/// or created directly with its values.
/// </summary>
public class FoodData : IReloadData
{
    public int instanceId { get; private set; }
    public int status;
    public int id;
    public int source;
    /// <summary>
    /// Reused by every toDictionary call; the returned dictionary is the same instance each time.
    /// </summary>
    private Dictionary<string, object> cacheData;

    public FoodData()
    {
        this.cacheData = new Dictionary<string, object>();
    }

    /// <summary>
    /// id defaults to 1 when only instanceId, status and source are given.
    /// </summary>
    public FoodData(int instanceId, int status, int source, int id = 1)
    {
        this.instanceId = instanceId;
        this.status = status;
        this.id = id;
        this.source = source;

        this.cacheData = new Dictionary<string, object>();
    }

    public Dictionary<string, object> toDictionary()
    {
        this.cacheData["instanceId"] = this.instanceId;
        this.cacheData["status"] = this.status;
        this.cacheData["id"] = this.id;
        this.cacheData["source"] = this.source;

        return this.cacheData;
    }

    public ObjectConfig GetObjectData { get; private set; }

    public long count { get; private set; }
    public bool CheckEnough(long cost)
    {
        return true;
    }

    public long GetLackCount(long cost)
    {
        return 0;
    }

    public Dictionary<string, object> Data { get; private set; }
    /// <summary>
    /// Keeps a reference to the incoming dictionary in Data, then copies the four persisted fields
    /// out of it. The serialization dictionary cacheData stays separate from Data.
    /// </summary>
    public void ReloadData(Dictionary<string, object> data)
    {
        this.Data = data;
        this.instanceId = DictionaryConvert.intValue(data, "instanceId");
        this.status = DictionaryConvert.intValue(data, "status");
        this.id = DictionaryConvert.intValue(data, "id");
        this.source = DictionaryConvert.intValue(data, "source");
    }
}
/// <summary>
/// Pending food production entry with an id and source.
/// </summary>
public class FoodProduceData
{
    public int id;
    public int source;
    /// <summary>
    /// Not read by ReloadData and not written by toDictionary, so it is kept only in memory.
    /// </summary>
    public bool deleteLater;
    private Dictionary<string, object> cacheData;

    public FoodProduceData()
    {
        this.cacheData = new Dictionary<string, object>();
    }
    public FoodProduceData(int id, int source)
    {
        this.id = id;
        this.source = source;

        this.cacheData = new Dictionary<string, object>();
    }
    public void ReloadData(Dictionary<string, object> data)
    {
        this.id = DictionaryConvert.intValue(data, "id");
        this.source = DictionaryConvert.intValue(data, "source");
    }

    /// <summary>
    /// Refills and returns the same cached dictionary on each call.
    /// </summary>
    public Dictionary<string, object> toDictionary()
    {
        this.cacheData["id"] = this.id;
        this.cacheData["source"] = this.source;
        return this.cacheData;
    }
}

public class FoodUIData
{
    /// <summary>
    /// Divisor that turns a food id into a 0–100 scale, e.g. id 15 gives 25. Ids above 60 go past
    /// 100.
    /// </summary>
    private const float MaxId = 60f;

    public EducationData mainData;
    private int id;
    public string idString;
    public string name;
    /// <summary>
    /// 食物气势
    /// </summary>
    public double popularityValue;

    public double priceValue;
    /// <summary>
    /// 升级花费金币
    /// </summary>
    public double price;
    public string priceString;
    public double gem;
    public string gemString;

    public bool isShowGold;
    public bool canGoldBuy;
    public bool canGemBuy;

    public ObjectConfig objectConfig;
    
    /// <summary>
    /// Needs mainData.currentEventData already set, since its foodKey forms the config key. For
    /// example, foodKey "food" with id 7 looks up "food7". Price fields stay zero until updateValue
    /// runs.
    /// </summary>
    public FoodUIData(int foodId, EducationData mainData)
    {
        this.mainData = mainData;
        
        this.id = foodId;
        this.idString = foodId.ToString();
        this.popularityValue = (this.id / MaxId) * 100f;
        
        this.objectConfig = ConfigHandler<ObjectDataHandler>.Instance.GetObjectConfig(this.mainData.currentEventData.foodKey + this.id);
        this.name = Common.LocalizedStringForKey(this.objectConfig.Title);
    }

    public bool isShowGemBuy => this.mainData.CheckShowGemBuy(this.id);

    public bool isShowAdBuy => this.mainData.CheckShowAdBuy(this.id);

    /// <summary>
    /// A food counts as unlocked up to and including currentMaxId.
    /// </summary>
    public bool isUnlock => this.id <= this.mainData.currentMaxId;

    public string lockString => this.mainData.getUnlockLimitBuyId(this.id).ToString();

    public double output => this.mainData.getFoodOutput(this.id);

    /// <summary>
    /// Looks up the id in FoodSource.CowboySas and falls back to the entry for id 1 when the lookup
    /// yields 0.
    /// </summary>
    public int saId
    {
        get
        {
            int a = DictionaryConvert.intValue(FoodSource.CowboySas, this.id);
            if (a == 0)
            {
                a = DictionaryConvert.intValue(FoodSource.CowboySas, 1);
            }
            return a;
        }
    }

    /// <summary>
    /// Recomputes the purchase state against the current gold and gem totals. Call it again
    /// whenever totals or limits change, because the fields are snapshots.
    /// </summary>
    public void updateValue()
    {
        double totalGold = this.mainData.getTotalGold;
        double totalGem = this.mainData.getTotalGem;

        this.price = this.mainData.getFoodCostByLogic(this.id);
        this.gem = this.mainData.getFoodCostGem(this.id);
        this.gemString = this.gem.ToString();
        this.canGoldBuy = this.price <= totalGold;
        this.canGemBuy = this.gem <= totalGem;
        // Gold price is shown only for ids at or below currentLimitBuyId.
        this.isShowGold = this.mainData.currentLimitBuyId >= this.id;

        this.priceString = string.Format(EducationUI.EducationNode.GoldShowString, ObjectConvert.toMPString(this.price));
        // Same scale as popularityValue, e.g. id 30 gives 50.
        this.priceValue = (this.id / MaxId) * 100f;
    }
}
/// <summary>
/// Parsed free-gem gift settings. Both lists are rebuilt on every reload and are empty rather than
/// null when their key is missing.
/// </summary>
public class FreeGemGiftConfigGather
{
    /// <summary>
    /// Stays at its previous value when the config has no "reward" list.
    /// </summary>
    public string GemCountString = string.Empty;

    public Dictionary<string, object> Config { get; private set; }
    public float interval { get; private set; }
    public float stayTime { get; private set; }
    public int claimLimitCount { get; private set; }
    public List<FreeGemGiftConfig> rewardList { get; private set; }
    public List<FreeGemGiftConfig> rewardSequence { get; private set; }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        this.Config = config;
        this.interval = DictionaryConvert.floatValue(this.Config, "interval");
        this.stayTime = DictionaryConvert.floatValue(this.Config, "stayTime");
        this.claimLimitCount = DictionaryConvert.intValue(this.Config, "claimLimitCount");

        List<FreeGemGiftConfig> rewardList = new List<FreeGemGiftConfig>();
        List<object> rewards = DictionaryConvert.listValue(this.Config, "reward");
        if (rewards != null)
        {
            // Running bounds over each reward's gem total, formatted as "min-max". For example,
            // rewards with 5, 20 and 10 gems give "5-20".
            double minGem = 100_000;
            double maxGem = 0;
            foreach (object v in rewards)
            {
                FreeGemGiftConfig item = new FreeGemGiftConfig();
                item.ReloadConfig(ObjectConvert.toDictionary(v));
                rewardList.Add(item);

                if (item.gemCount >= maxGem) {
                    maxGem = item.gemCount;
                }

                if (item.gemCount <= minGem)
                {
                    minGem = item.gemCount;
                }
            }

            this.GemCountString = string.Format("{0}-{1}", minGem, maxGem);
        }
        this.rewardList = rewardList;

        List<FreeGemGiftConfig> rewardSequence = new List<FreeGemGiftConfig>();
        List<object> rewardSequences = DictionaryConvert.listValue(this.Config, "rewardSequence");
        if (rewardSequences != null) { 
            foreach (object v in rewardSequences)
            {
                FreeGemGiftConfig item = new FreeGemGiftConfig();
                item.ReloadConfig(ObjectConvert.toDictionary(v));
                rewardSequence.Add(item);
            }
        }
        this.rewardSequence = rewardSequence;
    }
}
/// <summary>
/// One gift entry whose gem value is derived from the reward list its rewardId resolves to.
/// </summary>
public class FreeGemGiftConfig
{
    public int id { get; private set; }
    public int rewardId { get; private set; }
    public List<ObjectKeyCount> rewardList;
    public double gemCount;

    public void ReloadConfig(Dictionary<string, object> config)
    {
        this.id = DictionaryConvert.intValue(config, "id");
        this.rewardId = DictionaryConvert.intValue(config, "rewardId");

        // A failing lookup is logged with the id instead of thrown. On a fresh item rewardList
        // then stays null and the early return leaves gemCount at 0.
        try
        { 
            this.rewardList = ConfigHandler<RewardDataHandler>.Instance.GetRewardList(this.rewardId);
        } catch
        {
            UnityEngine.Debug.LogError("this.rewardId " + this.rewardId);
        }

        this.gemCount = 0;
        if (this.rewardList == null)
        {
            return;
        }
        // Sums the Count of every "resourceGem" entry, e.g. entries of 10 and 5 give 15. Other
        // keys are ignored.
        foreach (ObjectKeyCount x in this.rewardList) 
        {
            if (x.Key == "resourceGem")
            {
                this.gemCount += x.Count;
            }
        }
    }
}

/// <summary>
/// Parsed gourmet settings with a regular list and a forced list, each rebuilt on reload and empty
/// when its key is missing.
/// </summary>
public class GourmetConfigGather
{
    public Dictionary<string, object> Config { get; private set; }
    public float interval { get; private set; }
    public float stayTime { get; private set; }
    public int stage { get; private set; }
    public List<GourmetConfig> list { get; private set; }
    public List<GourmetConfig> forceList { get; private set; }

    public void ReloadConfig(Dictionary<string, object> config)
    {
        this.Config = config;
        this.interval = DictionaryConvert.floatValue(this.Config, "interval");
        this.stayTime = DictionaryConvert.floatValue(this.Config, "stayTime");
        this.stage = DictionaryConvert.intValue(this.Config, "stage");

        List<GourmetConfig> list = new List<GourmetConfig>();
        List<object> cacheList = DictionaryConvert.listValue(this.Config, "list");
        if (cacheList != null)
        {
            foreach (object v in cacheList)
            {
                GourmetConfig item = new GourmetConfig();
                item.ReloadConfig(ObjectConvert.toDictionary(v));
                list.Add(item);
            }
        }
        this.list = list;

        List<GourmetConfig> forceList = new List<GourmetConfig>();
        List<object> cacheForceList = DictionaryConvert.listValue(this.Config, "forceList");
        if (cacheForceList != null)
        {
            foreach (object v in cacheForceList)
            {
                GourmetConfig item = new GourmetConfig();
                item.ReloadConfig(ObjectConvert.toDictionary(v));
                forceList.Add(item);
            }
        }
        this.forceList = forceList;
    }

    /// <summary>
    /// Cycles through list, e.g. 3 entries and index 7 give list[1]. An empty list makes the modulo
    /// throw DivideByZeroException, and a negative index gives a negative position.
    /// </summary>
    public GourmetConfig getGourmetConfig(int index)
    {
        return this.list[index % this.list.Count];
    }
}

// 奖励美食
public class RewardGourmetConfig
{
    public List<ObjectKeyCount>[] adsRewards;
    public List<ObjectKeyCount>[] noAdsRewards;
    public List<ObjectKeyCount>[] freeRewards;

    /// <summary>
    /// Builds one reward list per reward id in each inclusive minId..maxId range of the "ads",
    /// "noAds" and "free" blocks. Array slot 0 holds minId, e.g. minId 101 and maxId 103 give three
    /// slots. If minId is greater than maxId, the array is empty.
    /// </summary>
    public RewardGourmetConfig(Dictionary<string, object> parameters)
    {
        //ads
        List<List<ObjectKeyCount>> cacheAdsRewards = new List<List<ObjectKeyCount>>();
        Dictionary<string, object> ads = DictionaryConvert.dictionaryValue(parameters, "ads");
        int adsMinId = DictionaryConvert.intValue(ads, "minId");
        int adsMaxId = DictionaryConvert.intValue(ads, "maxId");

        for (int i = adsMinId; i <= adsMaxId; ++i)
        {
            cacheAdsRewards.Add(ConfigHandler<RewardDataHandler>.Instance.GetRewardList(i));
        }

        this.adsRewards = cacheAdsRewards.ToArray();

        //noAds
        List<List<ObjectKeyCount>> cacheNoAdsRewards = new List<List<ObjectKeyCount>>();
        Dictionary<string, object> noAds = DictionaryConvert.dictionaryValue(parameters, "noAds");
        int noAdsMinId = DictionaryConvert.intValue(noAds, "minId");
        int noAdsMaxId = DictionaryConvert.intValue(noAds, "maxId");

        for (int i = noAdsMinId; i <= noAdsMaxId; ++i)
        {
            cacheNoAdsRewards.Add(ConfigHandler<RewardDataHandler>.Instance.GetRewardList(i));
        }

        this.noAdsRewards = cacheNoAdsRewards.ToArray();

        //free
        List<List<ObjectKeyCount>> cacheFreeRewards = new List<List<ObjectKeyCount>>();
        Dictionary<string, object> free = DictionaryConvert.dictionaryValue(parameters, "free");
        int freeMinId = DictionaryConvert.intValue(free, "minId");
        int freeMaxId = DictionaryConvert.intValue(free, "maxId");

        for (int i = freeMinId; i <= freeMaxId; ++i)
        {
            cacheFreeRewards.Add(ConfigHandler<RewardDataHandler>.Instance.GetRewardList(i));
        }

        this.freeRewards = cacheFreeRewards.ToArray();
    }

    /// <summary>
    /// free takes priority over ads. currentId is 1-based and clamped into the array, e.g.
    /// currentId 2 with minId 101 gives reward 102, and currentId 10 with 4 slots gives the last
    /// slot.
    /// </summary>
    public List<ObjectKeyCount> getRewards(bool ads, int currentId, int maxId, bool free = false)
    {
        List<ObjectKeyCount>[] rewards = ads ? this.adsRewards : this.noAdsRewards;
        if (free)
        {
            rewards = this.freeRewards;
        }
        return rewards[UnityEngine.Mathf.Clamp(currentId - 1, 0, rewards.Length - 1)];
    }
}

// 金币美食
public class GoldGourmetConfig  
{
    public double adsGold;
    public double noAdsGold;

    /// <summary>
    /// 广告持续时间
    /// </summary>
    public float adsDuration { get; private set; }

    /// <summary>
    /// 非广告玩家持续时间
    /// </summary>
    public float noAdsDuration { get; private set; }

    /// <summary>
    /// Reads only the duration of each block. adsGold and noAdsGold keep their default 0 here.
    /// </summary>
    public GoldGourmetConfig(Dictionary<string, object> parameters)
    {
        Dictionary<string, object> ads = DictionaryConvert.dictionaryValue(parameters, "ads");
        this.adsDuration = DictionaryConvert.floatValue(ads, "duration");

        Dictionary<string, object> noAds = DictionaryConvert.dictionaryValue(parameters, "noAds");
        this.noAdsDuration = DictionaryConvert.floatValue(noAds, "duration");
    }
}

// 多倍金币美食
public class MultipleGoldGourmetConfig
{
    /// <summary>
    /// 广告翻倍数
    /// </summary>
    public float adsMultiple { get; private set; }
    /// <summary>
    /// 广告持续时间
    /// </summary>
    public float adsDuration { get; private set; }

    /// <summary>
    /// 非广告玩家翻倍数
    /// </summary>
    public float noAdsMultiple { get; private set; }
    /// <summary>
    /// 非广告玩家持续时间
    /// </summary>
    public float noAdsDuration { get; private set; }

    /// <summary>
    /// 免费领取翻倍数
    /// </summary>
    public float freeMultiple { get; private set; }
    /// <summary>
    /// 免费领取持续时间
    /// </summary>
    public float freeDuration { get; private set; }

    /// <summary>
    /// Reads a multiple and a duration from each of the "ads", "noAds" and "free" blocks in the
    /// passed config.
    /// </summary>
    public MultipleGoldGourmetConfig(Dictionary<string, object> parameters)
    {
        Dictionary<string, object> ads = DictionaryConvert.dictionaryValue(parameters, "ads");
        this.adsMultiple = DictionaryConvert.floatValue(ads, "multiple");
        this.adsDuration = DictionaryConvert.floatValue(ads, "duration");

        Dictionary<string, object> noAds = DictionaryConvert.dictionaryValue(parameters, "noAds");
        this.noAdsMultiple = DictionaryConvert.floatValue(noAds, "multiple");
        this.noAdsDuration = DictionaryConvert.floatValue(noAds, "duration");

        Dictionary<string, object> free = DictionaryConvert.dictionaryValue(parameters, "free");
        this.freeMultiple = DictionaryConvert.floatValue(free, "multiple");
        this.freeDuration = DictionaryConvert.floatValue(free, "duration");
    }
}
// 自动攻击美食
public class AutoAttackGourmetConfig
{
    /// <summary>
    /// 广告时间间隔
    /// </summary>
    public float adsInterval { get; private set; }

    /// <summary>
    /// 广告持续时间
    /// </summary>
    public float adsDuration { get; private set; }

    /// <summary>
    /// 非广告玩家时间间隔
    /// </summary>
    public float noAdsInterval { get; private set; }

    /// <summary>
    /// 非广告玩家持续时间
    /// </summary>
    public float noAdsDuration { get; private set; }

    /// <summary>
    /// Reads an interval and a duration from each of the "ads" and "noAds" blocks.
    /// </summary>
    public AutoAttackGourmetConfig(Dictionary<string, object> parameters)
    {
        Dictionary<string, object> ads = DictionaryConvert.dictionaryValue(parameters, "ads");
        this.adsInterval = DictionaryConvert.floatValue(ads, "interval");
        this.adsDuration = DictionaryConvert.floatValue(ads, "duration");

        Dictionary<string, object> noAds = DictionaryConvert.dictionaryValue(parameters, "noAds");
        this.noAdsInterval = DictionaryConvert.floatValue(noAds, "interval");
        this.noAdsDuration = DictionaryConvert.floatValue(noAds, "duration");
    }
}

// 生产美食
public class ProduceGourmetConfig
{
    /// <summary>
    /// 广告食物生产数量
    /// </summary>
    public int adsCount { get; private set; }
    /// <summary>
    /// 广告时间间隔
    /// </summary>
    public float adsInterval { get; private set; }

    /// <summary>
    /// 广告持续时间
    /// </summary>
    public float adsDuration { get; private set; }

    /// <summary>
    /// 非广告玩家食物生产数量
    /// </summary>
    public int noAdsCount { get; private set; }

    /// <summary>
    /// 非广告玩家时间间隔
    /// </summary>
    public float noAdsInterval { get; private set; }
    /// <summary>
    /// 非广告玩家持续时间
    /// </summary>
    public float noAdsDuration { get; private set; }

    /// <summary>
    /// Duration is not read from config. It is count times interval times 1000, e.g. count 5 and
    /// interval 2 give 10000.
    /// </summary>
    public ProduceGourmetConfig(Dictionary<string, object> parameters)
    {
        Dictionary<string, object> ads = DictionaryConvert.dictionaryValue(parameters, "ads");
        this.adsCount = DictionaryConvert.intValue(ads, "count");
        this.adsInterval = DictionaryConvert.floatValue(ads, "interval");
        this.adsDuration = this.adsCount * this.adsInterval * 1000;

        Dictionary<string, object> noAds = DictionaryConvert.dictionaryValue(parameters, "noAds");
        this.noAdsCount = DictionaryConvert.intValue(noAds, "count");
        this.noAdsInterval = DictionaryConvert.floatValue(noAds, "interval");
        this.noAdsDuration = this.noAdsCount * this.noAdsInterval * 1000;
    }

}


/// <summary>
/// One gourmet entry. Its type string decides which single sub-config is built from the same
/// dictionary.
/// </summary>
public class GourmetConfig
{
    public const string Reward = "reward";
    public const string MultipleGold = "multipleGold";
    public const string Gold = "gold";
    public const string AutoAttack = "autoAttack";
    public const string Produce = "produce";


    public int id { get; private set; }
    public string type { get; private set; }

    public int foodId { get; private set; }
    public int gem { get; private set; }

    public MultipleGoldGourmetConfig multipleGold { get; private set; }
    public RewardGourmetConfig reward { get; private set; }
    public GoldGourmetConfig gold { get; private set; }
    public AutoAttackGourmetConfig autoAttack;
    public ProduceGourmetConfig produce;

    /// <summary>
    /// Only the sub-config matching type is created. The others keep their previous values (null on
    /// a fresh instance), and an unknown type builds none.
    /// </summary>
    public void ReloadConfig(Dictionary<string, object> config)
    {
        this.id = DictionaryConvert.intValue(config, "id");
        this.type = DictionaryConvert.stringValue(config, "type");
        this.foodId = DictionaryConvert.intValue(config, "foodId");
        this.gem = DictionaryConvert.intValue(config, "gem");

        if (this.type == Reward)
        {
            // The whole entry dictionary is passed down, and each sub-config reads its own nested
            // blocks from it.
            this.reward = new RewardGourmetConfig(config);

        }else if (this.type == MultipleGold)
        {
            this.multipleGold = new MultipleGoldGourmetConfig(config);

        } else if (this.type == Gold)
        {
            this.gold = new GoldGourmetConfig(config);

        }else if (this.type == AutoAttack)
        {
            this.autoAttack = new AutoAttackGourmetConfig(config);

        }else if (this.type == Produce)
        {
            this.produce = new ProduceGourmetConfig(config);
        }
    }
}
